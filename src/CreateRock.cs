/*
 * Spawns obstacles ahead of the camera through five self-restarting coroutine loops. Each loop
 * waits a random or fixed delay, instantiates its prefab, then starts itself again. Update
 * recomputes every spawn position from the camera each frame, so a loop uses wherever the camera
 * is when its wait ends. Holding the left or right key changes the large-rock interval through no1
 * and no2.
 */
using System.Collections;

using UnityEngine;

[System.Serializable]
public class CreateRock : MonoBehaviour {

	public Camera mainCam;
	public GameObject Rock1;
	public GameObject RockLarge;
	public GameObject RockLarge2;
	
	public GameObject Lava;
	
	public GameObject Meteor;
	
	public GameObject Boulder;
	
	public Vector3 rockPos;
	public Vector3 rockLargePos;
	public Vector3 lavaPos;
	public Vector3 bgPos;
	public Vector3 meteorPos;
	public Vector3 boulderPos;
	public Quaternion rot = Quaternion.identity;
	
	public KeyCode leftKey;
	
	public KeyCode rightKey;
	public float no1 = 1.2f;
	public float no2 = 1.3f;
	public float no1new = 1.2f;
	public float no2new = 1.3f;
	
	// Use this for initialization
	public virtual void Start () {
		
		StartCoroutine(createLargeRock());
		StartCoroutine(createLava());
		StartCoroutine(createRock());
		StartCoroutine(createMeteor());
		StartCoroutine(createBoulder());
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		rockPos = new Vector3(mainCam.transform.position.x + 20, Random.Range(-3.0f, -2.0f), 0);
		rockLargePos = new Vector3(mainCam.transform.position.x + 25, Random.Range(-4.0f, -2.0f), 0);
		lavaPos = new Vector3(mainCam.transform.position.x + 30, -5, 0);
		bgPos = new Vector3(mainCam.transform.position.x + 30, 10, 0);
		meteorPos = new Vector3(mainCam.transform.position.x + Random.Range(-5.0f, 30.0f), 15, 0);
		// Boulders spawn farther ahead as PlayerScript.currentSpeed rises: at speed 3 they appear
		// 32 units past the camera.
		boulderPos = new Vector3((float)(mainCam.transform.position.x + (20 + PlayerScript.currentSpeed * 4)), Random.Range(5.0f, 15.0f), 0);
		// no1 and no2 follow the held key and set the large-rock delay.
		if (Input.GetKey(leftKey))
		{
			// Holding left gives 1.5 to 1.8 s between large rocks, holding right gives 0.65 to 0.7
			// s, and holding neither gives 1.2 to 1.3 s.
			no1 = 1.5f;
			no2 = 1.8f;
		}
		else if (Input.GetKey(rightKey))
		{
			no1 = 0.65f;
			no2 = 0.7f;
		}
		else
		{
			no1 = 1.2f;
			no2 = 1.3f;
		}
		
	}
	
	public virtual IEnumerator createRock () {
		
		yield return new WaitForSeconds(Random.Range(5.0f, 6.0f));
		Instantiate(Rock1, rockPos, rot);
		// Starts a fresh copy of this coroutine, so a rock follows every 5 to 6 seconds for as
		// long as the object runs coroutines.
		resetRocks();
		
	}
	
	public virtual void resetRocks () {
		
		StartCoroutine(createRock());
		
	}
	
	public virtual IEnumerator createLargeRock () {
		
		// Paused is checked only when the loop starts. If it is true, the loop ends here and
		// nothing in this class restarts it.
		if (!PlayerScript.paused)
		{
			yield return new WaitForSeconds(Random.Range(no1, no2));
			// Each value picks a branch with about even odds: the first chooses the prefab and the
			// second chooses the facing.
			float randomNumber = Random.Range(0, 2.0f);
			float randomNumber2 = Random.Range(0, 2.0f);
			if (randomNumber > 1)
			{
				Instantiate(RockLarge, rockLargePos, rot);
				if (randomNumber2 > 1)
				{
					// The scale is written to the prefab after Instantiate, so it sets the facing
					// of the next rock made from that prefab.
					Vector3 scale = RockLarge.transform.localScale;
					scale.x = 10;
					RockLarge.transform.localScale = scale;
				}
				if (randomNumber2 < 1)
				{
					Vector3 scale = RockLarge.transform.localScale;
					scale.x = -10;
					RockLarge.transform.localScale = scale;
				}
			}
			if (randomNumber < 1)
			{
				Instantiate(RockLarge2, rockLargePos, rot);
				if (randomNumber2 > 1)
				{
					Vector3 scale = RockLarge2.transform.localScale;
					scale.x = 10;
					RockLarge2.transform.localScale = scale;
				}
				if (randomNumber2 < 1)
				{
					Vector3 scale = RockLarge2.transform.localScale;
					scale.x = -10;
					RockLarge2.transform.localScale = scale;
				}
			}
			resetLargeRocks();
		}
		
	}
	
	public virtual void resetLargeRocks () {
		
		StartCoroutine(createLargeRock());
		
	}
	
	public virtual IEnumerator createLava () {
		
		yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
		Instantiate(Lava, lavaPos, rot);
		resetLava();
		
	}
	
	public virtual void resetLava () {
		
		StartCoroutine(createLava());
		
	}
	
	public virtual IEnumerator createMeteor () {
		
		yield return new WaitForSeconds(1);
		Instantiate(Meteor, meteorPos, rot);
		resetMeteor();
		
	}
	
	public virtual void resetMeteor () {
		
		StartCoroutine(createMeteor());
		
	}
	
	public virtual IEnumerator createBoulder () {
		
		if (!PlayerScript.paused)
		{
			// The integer Range excludes its upper bound, so the wait is 2, 3 or 4 seconds.
			yield return new WaitForSeconds(Random.Range(2, 5));
			Instantiate(Boulder, boulderPos, rot);
			resetBoulders();
		}
		
	}
	
	public virtual void resetBoulders () {
		
		StartCoroutine(createBoulder());
		
	}
	public virtual void Main() {
	}
}
