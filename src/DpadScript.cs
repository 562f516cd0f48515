/*
 * Keeps its object for two seconds the first time only and records "alreadyTold" in PlayerPrefs;
 * on later runs it destroys itself at once.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class DpadScript : MonoBehaviour {
	
	
	// Use this for initialization
	public virtual IEnumerator Start () {
	
		if	(!PlayerPrefs.HasKey("alreadyTold"))
		{
			yield return new WaitForSeconds(2f);
			PlayerPrefs.SetString("alreadyTold", "true");
			Destroy(gameObject);
		}
		else
			Destroy(gameObject);
		
	}
	
	public virtual void Main() {
	}
}
