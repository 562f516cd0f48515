/*
 * Keeps a background at the main camera's x plus an offset that drifts left 0.1 per unpaused frame
 * and wraps from below -300 back to 0.
 */
using UnityEngine;

public class MoveBG : MonoBehaviour {

	public Camera mainCam;
	public double offset;
	public double originalPos;
	
	// Use this for initialization
	public virtual void Start () 
	{
		originalPos = transform.position.x;
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		Vector3 pos = transform.position;
		pos.x = (float)(Camera.main.transform.position.x + offset);
		transform.position = pos;
		if (PlayerScript.paused != true) {offset = offset - 0.1f;}
		
		if (offset < -300)
		{
		offset = 0;
		}
		// Applies PlayerScript's shared pause scale.
		Time.timeScale = (float)PlayerScript.timeyWimey;
	}
}
