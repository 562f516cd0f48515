/*
 * Spawns a lava prefab every three seconds at this object's x and at y -28, restarting its
 * coroutine after each spawn.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class LavaEmitter : MonoBehaviour {

	public GameObject lava;
	public Vector3 lavaPos;
	public Quaternion rot  = Quaternion.identity;
	// Use this for initialization
	public virtual void Start () {
		
		StartCoroutine(makeLava());
		// Set after the coroutine starts but before its first spawn, since that spawn waits three
		// seconds.
		lavaPos = new Vector3(transform.position.x, -28, 0);
		
	}
	
	public virtual IEnumerator makeLava () {
		
		yield return new WaitForSeconds(3);
		Instantiate(lava, lavaPos, rot);
		resetLava();
		
	}
	
	public virtual void resetLava () {
		
		StartCoroutine(makeLava());
		
	}
	public virtual void Main() {
	}
}
