/*
 * Runs the player in an endless runner. Horizontal velocity comes from the shared currentSpeed
 * plus a steering offset, and O jumps while grounded. Two coroutine chains run alongside: one
 * raises speed every 10 seconds, the other adds a point every 0.1 seconds. Collisions tagged
 * "danger" set the static dead flag, which switches the score text to the restart screen. Static
 * fields such as timeyWimey, paused and currentSpeed are read by the background, lava and camera
 * scripts, which copy timeyWimey into Time.timeScale.
 */
using UnityEngine;
using System.Collections;

public class PlayerScript : MonoBehaviour 
	
{
	
	public KeyCode spaceKey;
	public KeyCode rightKey;
	public KeyCode leftKey;
	/// <summary>
	/// Set only by a "danger" collision and cleared in Start, so it lasts until the scene reloads.
	/// </summary>
	public static bool dead;
	public double health = 3;
	/// <summary>
	/// Start resets this to 0.5 and speedUp raises it. The lava script scales its width by this
	/// value times 90.
	/// </summary>
	public static double currentSpeed = 0.20f;
	public static bool touchingGround;
	public Camera mainCam;
	public bool continuousScan = true;
	public GameObject restartScreen;
	public OuyaPlayer player = OuyaPlayer.Player01;
	public GUISkin theSkin;
	public GUISkin theSkin2;
	/// <summary>
	/// Static, so it outlives a scene reload, which is why both restart paths zero it before
	/// loading.
	/// </summary>
	public static double score;
	public Transform target;
	public Rect rect = new Rect(0, 0, 300, 100);
	public Rect rect2 = new Rect(0, 0, 300, 100);                
	public Rect rect3 = new Rect(0, 0, 300, 100);
	/// <summary>
	/// Static, so it holds its value across scene reloads; Start reads the stored value.
	/// </summary>
	public static int highScore;
	public Vector2 offset = new Vector2(0, 0);
	public double speedOffset = 0;
	/// <summary>
	/// Either 0 (paused) or 1 (running). Each frame it is written to Time.timeScale here and in the
	/// other scripts.
	/// </summary>
	public static double timeyWimey = 1;
	public static bool paused;
	public GameObject thePlayer;
	public float easing = 0.5f;
	public bool newHigh;
	public DeadzoneType deadzoneType = DeadzoneType.Hybrid;
	public float deadzone = .25f;
	public float triggerThreshold = .1f;
	public GameObject scoreText;

	public GameObject finalScore;
	public GameObject bestScore;

	// Use this for initialization
	public virtual void Start ()
	{	
		highScore = PlayerPrefs.GetInt("highscore");

		dead = false;
		// Overrides the 0.20 initializer on every scene load.
		currentSpeed = 0.5f;
		OuyaInput.SetContinuousScanning(continuousScan);
		OuyaInput.UpdateControllers();
		restartScreen = GameObject.FindGameObjectWithTag("restart");
		StartCoroutine(speedUp());
		StartCoroutine(getPoint());
	
		// Draws the end-of-round texts above sorting order 0 and below.
		bestScore.renderer.sortingOrder = 3;
		finalScore.renderer.sortingOrder = 3;
		}
	
	// Update is called once per frame
	public virtual void Update () 
	{
	// Parks the best and final score texts 5.5 and 3.5 units below the restart screen, so they
	// travel with it.
	Vector3 bestPos = bestScore.transform.position;
	bestPos.x = restartScreen.transform.position.x;
	bestPos.y = restartScreen.transform.position.y - 5.5f;
	bestScore.transform.position = bestPos;

	Vector3 finalPos = finalScore.transform.position;
	finalPos.x = restartScreen.transform.position.x;
	finalPos.y = restartScreen.transform.position.y - 3.5f;
	finalScore.transform.position = finalPos;
	
	if (newHigh == false && dead != true) {scoreText.GetComponent<TextMesh>().text = "" + score + "ft";}
	if (newHigh == true && dead != true) {scoreText.GetComponent<TextMesh>().text = "" + score + "ft" + "\n" + "NEW RECORD!";}

	// After death, the running score is cleared and the results appear on the restart screen.
	// Without a record, the stored best is shown as well.
	if (dead == true && newHigh == false)
		{
		scoreText.GetComponent<TextMesh>().text = "";
		finalScore.GetComponent<TextMesh>().text = "Your score: " + score + "ft";
		bestScore.GetComponent<TextMesh>().text = "Your best: " + highScore + "ft";
		}


	if (dead == true && newHigh == true)
		{
		scoreText.GetComponent<TextMesh>().text = "";
		finalScore.GetComponent<TextMesh>().text = "NEW HIGHSCORE: " + score + "ft";
		bestScore.GetComponent<TextMesh>().text = "";
		}

	Vector3 scorePos = scoreText.transform.position;
	scorePos.x = mainCam.transform.position.x;
	scoreText.transform.position = scorePos;

	// Creates the key at 0 on first run so the read below has a stored value.
	if (!PlayerPrefs.HasKey("highscore")) {
		PlayerPrefs.SetInt("highscore", 0);
		PlayerPrefs.Save();
	}

	highScore = PlayerPrefs.GetInt("highscore");
	// newHigh stays true until a restart clears it, even though highScore catches up next frame.
	if (score > highScore) { 
		PlayerPrefs.SetInt("highscore", (int)score);
		PlayerPrefs.Save();
		newHigh = true;
		}
	

	// A pause or death freezes forward motion but leaves vertical velocity to physics.
	if (paused != true && dead != true){
			Vector2 velocity = rigidbody2D.velocity;
			velocity.x = (float)((currentSpeed + speedOffset)*30); 
			rigidbody2D.velocity = velocity;
		} 
		if (dead == true) {Vector2 velocity = rigidbody2D.velocity; velocity.x = 0; rigidbody2D.velocity = velocity;} 

		OuyaInput.UpdateControllers();
		// A jump sets vertical speed to 25 and plays the clip at a random pitch between 0.7 and
		// 1.3.
		if (OuyaInput.GetButtonDown(OuyaButton.O, player) && touchingGround == true && paused != true) 
			{
			Vector2 velocity = rigidbody2D.velocity;
			velocity.y = 25;
			rigidbody2D.velocity = velocity;
			audio.pitch = Random.Range(0.7f,1.3f);
			audio.Play();
			}

		else if (rigidbody2D.gravityScale < 3) {rigidbody2D.gravityScale = rigidbody2D.gravityScale + 0.5f;}

		
		// Moves the easing fraction of the way toward the target each frame.
		if (Input.GetKey(rightKey) && paused != true) {speedOffset += (0.15f - speedOffset)*easing;} 

		else if (Input.GetKey(leftKey) && paused != true) {speedOffset += (-0.2f - speedOffset)*easing;}
		
		else {speedOffset += (0 - speedOffset)*easing;}

		// Slides the restart screen a fifth of the remaining gap toward the camera's y each frame.
		// A gap of 10 becomes 8, then 6.4.
		if (dead == true) 
		{
			Vector3 restartPos = restartScreen.transform.position;
			restartPos.y = restartPos.y + (Camera.main.transform.position.y - restartPos.y)/5;
			restartScreen.transform.position = restartPos;

		// U reloads the current scene, so the statics are reset here by hand.
		if (OuyaInput.GetButtonDown(OuyaButton.U, player)) 
		{
			currentSpeed = 0.5f;
			newHigh = false;
			score = 0;
			Application.LoadLevel(Application.loadedLevel);
		}

		if (OuyaInput.GetButtonDown(OuyaButton.Y, player)) 
		{
			currentSpeed = 0.5f;
			score = 0;
			Application.LoadLevel("MainMenu");
			PlayerPrefs.SetInt("audioTime", 0);
			
		}

		}


		else 
		{
			// While alive, Y pauses and U resumes. Both set timeyWimey, which stops scaled-time
			// coroutines such as getPoint.
			if (OuyaInput.GetButtonDown(OuyaButton.Y, player) && paused != true)
			{
				
				timeyWimey = 0;
				paused = true;
			}

			if (OuyaInput.GetButtonDown(OuyaButton.U, player) && paused == true)
			{
				
				timeyWimey = 1;
				paused = false;
			}
		}


		// Keeps the restart screen 7 units ahead of the player, the same lead the camera script
		// uses.
		Vector3 screenPos = restartScreen.transform.position;
		screenPos.x = transform.position.x + 7;
		restartScreen.transform.position = screenPos;



		Time.timeScale = (float)timeyWimey;


	}
	
	public virtual void OnCollisionEnter2D(Collision2D colInfo) 
	{
		// A contact with an object tagged "ground" allows a jump until OnCollisionExit2D clears
		// the flag.
		if (colInfo.gameObject.tag == "ground") {touchingGround = true; Debug.Log(touchingGround);}
		if(colInfo.gameObject.tag == "danger") dead = true;
	}
	
	public virtual void OnCollisionExit2D( Collision2D colInfo ) 
	{
		if(colInfo.collider.tag == "ground")
		{
			touchingGround = false; 
			Debug.Log(touchingGround);
		}
	}

	/// <summary>
	/// Every 10 seconds speed rises by 0.05. Starting from 0.5, six raises reach about 0.8, and
	/// speedUpLoop then stops the chain.
	/// </summary>
	public virtual IEnumerator speedUp()
	{
		yield return new WaitForSeconds (10);
		currentSpeed += 0.05f;
		speedUpLoop();
	}

	public virtual void speedUpLoop()
	{
		if (currentSpeed < 0.80) {StartCoroutine(speedUp());} 
	}

	/// <summary>
	/// Adds one point every 0.1 seconds of scaled time. The chain ends at death and restarts with
	/// Start after a reload.
	/// </summary>
	public virtual IEnumerator getPoint()
	{
		yield return new WaitForSeconds (0.1f);
		if (dead != true) {score = score + 1; getPointLoop();}
	}

	public virtual void getPointLoop()
	{
		StartCoroutine(getPoint());
	}

	public virtual void OnApplicationQuit()
	{	
		// Score is static, so it is zeroed on quit.
		score = 0;
	}

	
}
