/*
 * Returns to the MainMenu scene when the first Ouya controller's O button is pressed.
 */
using UnityEngine;

[System.Serializable]
public class ContinueScript : MonoBehaviour {

	public bool continuousScan = true;
	public OuyaPlayer player = OuyaPlayer.Player01;
	
	public virtual void Start () {
		
		OuyaInput.SetContinuousScanning(continuousScan);
		OuyaInput.UpdateControllers();
		
	}
	
	public virtual void Update () {
		
		// Controllers are refreshed each frame before the button is read.
		OuyaInput.UpdateControllers(); 
		if (OuyaInput.GetButtonDown(OuyaButton.O, player))
		Application.LoadLevel("MainMenu");
		
	}
	public virtual void Main() {
	}
}
