/*
 * Drops a meteor down the screen at a random speed while spawning fire objects beside it every 0.1
 * seconds. Start picks the speed and launches createFire. createFire waits, instantiates fire at
 * the firePos that Update last computed, then calls resetFire, which starts createFire again in an
 * endless chain.
 */
using UnityEngine;
using System.Collections;

public class MeteorScript : MonoBehaviour 
{

	public int rotSpeed = 1;
	public double speed;
	public GameObject fire;

	public Vector3 firePos;
	public Quaternion rot = Quaternion.identity;


	// Use this for initialization
	public virtual void Start () {
		// Update subtracts speed*2 per frame, so the meteor falls 0.14 to 0.2 units each frame.
		speed = Random.Range(0.07f,0.1f);
		StartCoroutine(createFire());
	}
	
	// Update is called once per frame
	public virtual void Update () 
	{
		firePos = new Vector3(transform.position.x + Random.Range(-0.1f, 0.8f), transform.position.y, 0);
		Vector3 pos = transform.position;
		pos.y = (float)(pos.y - speed*2);
		transform.position = pos;
		rotSpeed += 1;

	}

	public virtual IEnumerator createFire()
	{
		yield return new WaitForSeconds (0.1f);
		Instantiate(fire, firePos, rot);
		Vector3 newFirePos = fire.transform.position;
		newFirePos.x = transform.position.x;
		fire.transform.position = newFirePos;
		newFirePos.x = fire.transform.position.x + 0.2f;
		fire.transform.position = newFirePos;
		newFirePos.y = transform.position.y;
		fire.transform.position = newFirePos;
		resetFire();
	}

	public virtual void resetFire()

	{
		StartCoroutine(createFire());
	}
}
