using UnityEngine;

public class MoveCamera : MonoBehaviour {

	public GameObject thePlayer;
	public GameObject theBG;
	// Use this for initialization
	public virtual void Start () {

		thePlayer = GameObject.FindGameObjectWithTag("player");
		theBG = GameObject.FindGameObjectWithTag("bg");
		}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		Vector3 pos = transform.position;
		// Keeps the camera 7 units right of the player so there is room to see what comes next.
		pos.x = thePlayer.transform.position.x + 7;
		transform.position = pos;
		// Reapplied every frame so pause, which sets timeyWimey to 0, stops everything.
		Time.timeScale = (float)PlayerScript.timeyWimey;
	}
}
