using UnityEngine;

public class MoveLava : MonoBehaviour {

	// Use this for initialization
	public virtual void Start () {
	
	}
	
	// Update is called once per frame
	public virtual void Update () {


		Vector3 scale = transform.localScale;
		// Width follows run speed: at 0.5 the scale is 45, at the cap about 0.8 it is 72.
		scale.x = (float)(PlayerScript.currentSpeed*90);
		transform.localScale = scale;
		if (PlayerScript.paused != true) {Vector3 pos = transform.position; pos.x = pos.x - 0.1f; transform.position = pos;} 
		Time.timeScale = (float)PlayerScript.timeyWimey;
	}
}
