/*
 * Drifts a spawned fire sprite up and to the right while it fades, and destroys it one second
 * after it starts.
 */
using UnityEngine;
using System.Collections;

public class MoveFire : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Start () {
		
		yield return new WaitForSeconds (1);
		Destroy (gameObject);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		Vector3 pos = transform.position;
		pos.x = pos.x + 0.2f;
		transform.position = pos;
		pos = transform.position;
		pos.y = pos.y + 0.1f;
		transform.position = pos;

		SpriteRenderer sprite = GetComponent<SpriteRenderer>();
		Color fireColor = sprite.color;
		// Starting from alpha 1, ten frames reach zero, so above 10 fps the sprite is invisible
		// before it is destroyed.
		fireColor.a = fireColor.a - 0.1f;
		sprite.color = fireColor;
	
		}
}
