/*
 * Drives a three-item main menu. Selected indexes start, how-to-play and credits. Keyboard up and
 * down change it, and Update clamps it to 0 through 2. A hat marker eases toward the chosen item,
 * and O activates it: loading GamePlay, or setting atHTP or atCredits, which pan the camera to x
 * 80 or -80. U returns the camera to the menu. OnGUI draws the instructions label at thePos's
 * screen position.
 */
using UnityEngine;

public class SelectMenu : MonoBehaviour 
{

	public KeyCode pressUp;
	public KeyCode pressDown;

	public bool pressedUp;
	public bool pressedDown;




	/// <summary>
	/// Compared only to whole numbers. A press past either end is undone by the clamp at the end of
	/// the same Update.
	/// </summary>
	public double Selected = 0;



	public bool continuousScan = true;
	public OuyaPlayer player = OuyaPlayer.Player01;
	
	// Managed Elements
	public GameObject startBtn;
	public GameObject hat;
	public GameObject htp;
	public GameObject credits;
	public bool atHTP;
	public DeadzoneType deadzoneType = DeadzoneType.Hybrid;
	public float deadzone = .25f;
	public float triggerThreshold = .1f;

	public GUISkin theSkin;
	public GameObject thePos;

	public Camera mainCam;

	public bool atCredits;

	// Use this for initialization
	public virtual void Start ()
	{
		//Setup
		OuyaInput.SetContinuousScanning(continuousScan);
		OuyaInput.UpdateControllers();
		// Applies the deadzone and trigger settings once for the menu's controller input.
		OuyaInput.SetDeadzone(deadzoneType, deadzone);
		OuyaInput.SetTriggerThreshold(triggerThreshold);
	}

	// Update is called once per frame
	public virtual void Update () {
		
		OuyaInput.UpdateControllers();


		// Up and down are ignored while the how-to-play screen is shown. Each pressed flag resets
		// on the next frame.
		if (Input.GetKeyDown(pressUp) && (pressedUp == false) && atHTP == false) {pressedUp = true; Selected = Selected - 1;} else {pressedUp = false;}
		if (Input.GetKeyDown(pressDown) && (pressedDown == false) && atHTP == false) {pressedDown = true; Selected = Selected + 1;} else {pressedDown = false;}

		// The hat moves a fifth of its gap per frame toward a point 10 units left of the start
		// button. A gap of 10 becomes 8, then 6.4.
		if (Selected == 0) 
		{Vector3 hatPos = hat.transform.position; hatPos.x = hatPos.x + (startBtn.transform.position.x - 10 - hatPos.x)/5; hatPos.y = hatPos.y + (startBtn.transform.position.y - hatPos.y)/5; hat.transform.position = hatPos;
			if (OuyaInput.GetButtonDown(OuyaButton.O, player)) {Application.LoadLevel("GamePlay");}}  

		if (Selected == 1) 
		{Vector3 hatPos = hat.transform.position; hatPos.x = hatPos.x + (htp.transform.position.x - 14 - hatPos.x)/5; hatPos.y = hatPos.y + (htp.transform.position.y - hatPos.y)/5; hat.transform.position = hatPos;
			if (OuyaInput.GetButtonDown(OuyaButton.O, player)) {atHTP = true;}}

		if (Selected == 2) 
		{Vector3 hatPos = hat.transform.position; hatPos.x = hatPos.x + (credits.transform.position.x - 11 - hatPos.x)/5; hatPos.y = hatPos.y + (credits.transform.position.y - hatPos.y)/5; hat.transform.position = hatPos;
			if (OuyaInput.GetButtonDown(OuyaButton.O, player)) {atCredits = true;}}
 
		Vector3 camPos = Camera.main.transform.position;
		// How-to-play takes precedence over credits. The camera eases a fifth of the way per frame
		// toward x 80, 0 or -80.
		if (atHTP == true)
		{ camPos.x = camPos.x + (80 - camPos.x)/5;}
		else if (atCredits == false) 
		{camPos.x = camPos.x + (0 - camPos.x)/5;} 
		else {camPos.x = camPos.x + (-80 - camPos.x)/5;}
		Camera.main.transform.position = camPos;

		// U leaves whichever sub-screen is open.
		if (OuyaInput.GetButtonDown(OuyaButton.U, player) && atHTP == true) {atHTP = false;}
		
		if (OuyaInput.GetButtonDown(OuyaButton.U, player) && atCredits == true) {atCredits = false;}

		// Clamps Selected back into the 0 to 2 range.
		if (Selected > 2) {Selected = 2;}
		if (Selected < 0) {Selected = 0;}

		}

	
	public virtual void OnGUI() {
		
	GUI.skin = theSkin;
	// Converts thePos's world position to screen coordinates with this object's camera.
	GUI.Label(new Rect(camera.WorldToScreenPoint(thePos.transform.position).x, camera.WorldToScreenPoint(thePos.transform.position).y, 500, 500), "Use the D-PAD to speed up/down, and O to jump. Don't fall into the lava, and try to get as far as you can!");

		}

	

}
