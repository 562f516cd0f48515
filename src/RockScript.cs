/*
 * Destroys its game object five seconds after it starts.
 */
using UnityEngine;
using System.Collections;

public class RockScript : MonoBehaviour {

	// Use this for initialization
	public virtual IEnumerator Start () {
	
		yield return new WaitForSeconds (5);
		Destroy (gameObject);
	}
}
