/*
 * Configures the Ouya input layer for one player, then polls every stick, trigger and button of
 * that player each frame in several forms. Start applies scanning, deadzone and trigger threshold
 * before its first UpdateControllers. Update refreshes the controllers before any read. Press and
 * release edges are read only when continuous scanning is on, and each result is held in a local
 * of Update.
 */
using UnityEngine;

[System.Serializable]
public class InputHandlerPattern : MonoBehaviour {
	
	public bool continuousScan = true;
	public OuyaPlayer player = OuyaPlayer.Player01;
	/// <summary>
	/// deadzoneType and triggerThreshold reach OuyaInput only in Start; deadzone is also passed
	/// again to the explicit checks in Update.
	/// </summary>
	public DeadzoneType deadzoneType = DeadzoneType.Rescaled;
	public float deadzone = 0.25f;
	public float triggerThreshold = 0.2f;
	
	// Use this for initialization
	public virtual void Start () {
		
		OuyaInput.SetContinuousScanning(continuousScan);
		OuyaInput.SetDeadzone(deadzoneType, deadzone);
		OuyaInput.SetTriggerThreshold(triggerThreshold);
		// Polls once after the settings are applied, so the first state read already uses them.
		OuyaInput.UpdateControllers();
		
	}
	
	// Update is called once per frame
	public virtual void Update () {
		
		OuyaInput.UpdateControllers();
		// Axes are read one at a time here; the GetJoystick calls below fetch the same sticks as
		// pairs.
		float joyLeftStickX = OuyaInput.GetAxis(OuyaAxis.Left_Stick_X, player);
		float joyLeftStickY = OuyaInput.GetAxis(OuyaAxis.Left_Stick_Y, player);
		float joyRightStickX = OuyaInput.GetAxis(OuyaAxis.Right_Stick_X, player);
		float joyRightStickY = OuyaInput.GetAxis(OuyaAxis.Right_Stick_Y, player);
		float joyDpadX = OuyaInput.GetAxis(OuyaAxis.Dpad_X, player);
		float joyDpadY = OuyaInput.GetAxis(OuyaAxis.Dpad_Y, player);
		float triggerLeft = OuyaInput.GetAxis(OuyaAxis.Trigger_Button_L2, player);
		float triggerRight = OuyaInput.GetAxis(OuyaAxis.Trigger_Button_R2, player);
		// The same radius is applied in two ways: circular for the left stick, and rescaled for
		// the right stick and the d-pad.
		Vector2 leftStick1 = OuyaInput.CheckDeadzoneCircular(joyLeftStickX, joyLeftStickY, deadzone);
		Vector2 rightStick1 = OuyaInput.CheckDeadzoneRescaled(joyRightStickX, joyRightStickY, deadzone);
		Vector2 dPad1 = OuyaInput.CheckDeadzoneRescaled(joyDpadX, joyDpadY, deadzone);
		Vector2 leftStick2 = OuyaInput.GetJoystick(OuyaJoystick.Left_Stick, player);
		Vector2 rightStick2 = OuyaInput.GetJoystick(OuyaJoystick.Right_Stick, player);
		Vector2 dPad2 = OuyaInput.GetJoystick(OuyaJoystick.Dpad, player);
		// Trigger values come through the trigger API as well as through the L2 and R2 axes read
		// above.
		float triggerLeft2 = OuyaInput.GetTrigger(OuyaTrigger.L2, player);
		float triggerRight2 = OuyaInput.GetTrigger(OuyaTrigger.R2, player);
		bool buttonO = OuyaInput.GetButton(OuyaButton.O, player);
		bool buttonU = OuyaInput.GetButton(OuyaButton.U, player);
		bool buttonY = OuyaInput.GetButton(OuyaButton.Y, player);
		bool buttonA = OuyaInput.GetButton(OuyaButton.A, player);
		// GetButton reads the held state; the blocks below use GetButtonDown and GetButtonUp for
		// the press and release edges.
		bool dPadUp = OuyaInput.GetButton(OuyaButton.DS, player);
		bool dPadDown = OuyaInput.GetButton(OuyaButton.DD, player);
		bool dPadLeft = OuyaInput.GetButton(OuyaButton.DL, player);
		bool dPadRight = OuyaInput.GetButton(OuyaButton.DR, player);
		bool buttonL1 = OuyaInput.GetButton(OuyaButton.L1, player);
		bool buttonR1 = OuyaInput.GetButton(OuyaButton.R1, player);
		bool leftThumb = OuyaInput.GetButton(OuyaButton.LS, player);
		bool rightThumb = OuyaInput.GetButton(OuyaButton.RS, player);
		bool buttonMenu = OuyaInput.GetButton(OuyaButton.Menu, player);
		// Edge reads depend on continuousScan, the same flag passed to SetContinuousScanning in
		// Start.
		if (continuousScan == true)
		{
			bool buttonOdwn = OuyaInput.GetButtonDown(OuyaButton.O, player);
			bool buttonUdwn = OuyaInput.GetButtonDown(OuyaButton.U, player);
			bool buttonYdwn = OuyaInput.GetButtonDown(OuyaButton.Y, player);
			bool buttonAdwn = OuyaInput.GetButtonDown(OuyaButton.A, player);
			bool dPadUpdwn = OuyaInput.GetButtonDown(OuyaButton.DS, player);
			bool dPadDowndwn = OuyaInput.GetButtonDown(OuyaButton.DD, player);
			bool dPadLeftdwn = OuyaInput.GetButtonDown(OuyaButton.DL, player);
			bool dPadRightdwn = OuyaInput.GetButtonDown(OuyaButton.DR, player);
			bool buttonL1dwn = OuyaInput.GetButtonDown(OuyaButton.L1, player);
			bool buttonR1dwn = OuyaInput.GetButtonDown(OuyaButton.R1, player);
			bool leftThumbdwn = OuyaInput.GetButtonDown(OuyaButton.LS, player);
			bool rightThumbdwn = OuyaInput.GetButtonDown(OuyaButton.RS, player);
			bool buttonMenudwn = OuyaInput.GetButtonDown(OuyaButton.Menu, player);
		}
		// This checks the same flag again; nothing between the two blocks changes it, so both run
		// or neither runs.
		if (continuousScan == true)
		{
			bool buttonOup = OuyaInput.GetButtonUp(OuyaButton.O, player);
			bool buttonUup = OuyaInput.GetButtonUp(OuyaButton.U, player);
			bool buttonYup = OuyaInput.GetButtonUp(OuyaButton.Y, player);
			bool buttonAup = OuyaInput.GetButtonUp(OuyaButton.A, player);
			bool dPadUpup = OuyaInput.GetButtonUp(OuyaButton.DS, player);
			bool dPadDownup = OuyaInput.GetButtonUp(OuyaButton.DD, player);
			bool dPadLeftup = OuyaInput.GetButtonUp(OuyaButton.DL, player);
			bool dPadRightup = OuyaInput.GetButtonUp(OuyaButton.DR, player);
			bool buttonL1up = OuyaInput.GetButtonUp(OuyaButton.L1, player);
			bool buttonR1up = OuyaInput.GetButtonUp(OuyaButton.R1, player);
			bool leftThumbup = OuyaInput.GetButtonUp(OuyaButton.LS, player);
			bool rightThumbup = OuyaInput.GetButtonUp(OuyaButton.RS, player);
			bool buttonMenuup = OuyaInput.GetButtonUp(OuyaButton.Menu, player);
		}
	}
	
	public virtual void Main() {
	}
}
