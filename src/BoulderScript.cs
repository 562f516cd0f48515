/*
 * Drives a falling boulder that moves left at a fixed speed and spins until it touches ground or
 * the player. It then explodes, bounces once and is destroyed 0.35 seconds later. Touching the
 * player first sets PlayerScript.dead. Dropping below y -2.5 spawns one splash.
 */
using System.Collections;
using UnityEngine;

[System.Serializable]
public class BoulderScript : MonoBehaviour {

	public double offset;
	public double bounciness = 7;
	public Animator animator;
	public bool Destroyed;
	public Quaternion rot  = Quaternion.identity;
	public GameObject splash;
	public bool splashed;
	// Use this for initialization
	public virtual void Start () {
		
		Physics2D.IgnoreLayerCollision(LayerMask.NameToLayer("Boulder"), LayerMask.NameToLayer("Walls"), true);
		// Replaces the inspector value, so bounciness starts between 5 and 6.
		bounciness = Random.Range(5f, 6f);
		animator = GetComponent<Animator>();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		Vector2 velocity = rigidbody2D.velocity;
		// Horizontal speed is forced every frame; only the vertical component is left to physics.
		velocity.x = -9;
		rigidbody2D.velocity = velocity;
		if (!Destroyed)
		{
			transform.rotation = Quaternion.Euler(0, 0, (float)offset);
			// The spin grows 5 degrees per frame while the boulder is intact.
			offset += 5;
		}
		else
		{
			transform.rotation = Quaternion.Euler(0, 0, 0);
		}
		if (transform.position.y < -2.5f && !splashed)
		{
			Vector3 pos = new Vector3(transform.position.x, transform.position.y - 1, 0);
			Instantiate(splash, pos, rot);
			splashed = true;
		}
		
	}
	
	public virtual void OnCollisionEnter2D (Collision2D colInfo) {
		
		if (colInfo.collider.tag == "ground" || colInfo.collider.tag == "player")
		{
			animator.SetInteger("explode", 1);
			// Destroyed guards the sound and the death flag, so repeat contacts during the bounce
			// do not trigger them again.
			if (!Destroyed)
				audio.Play();
      		if (!Destroyed && colInfo.collider.tag == "player")
      			PlayerScript.dead = true;
      		Destroyed = true;
      		Vector2 velocity = rigidbody2D.velocity;
      		velocity.y = (float)bounciness;
      		rigidbody2D.velocity = velocity;
			// After the first hit this leaves between 0 and 1, for example 5.6 becomes 0.6, so a
			// second contact barely bounces.
			if (bounciness >= 5)
				bounciness -= 5;
			StartCoroutine(destroyStuff());
			
		}
		
	}
	
	public virtual IEnumerator destroyStuff () {
		
		yield return new WaitForSeconds(0.35f);
		Destroy(gameObject);
		
	}
	public virtual void Main() {
	}
}
