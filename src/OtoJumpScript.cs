using UnityEngine;

public class OtoJumpScript : MonoBehaviour {

	// Update is called once per frame
	public virtual void Update () {
		Vector3 pos = transform.position;
		// Drifts right 0.05 units each frame with no stopping point.
		pos.x = pos.x + 0.05f;
		transform.position = pos;
	}
}
