// Replacement for the OuyaInput controller plug-in: reads the controller that the host holds for
// each player, once a frame, and gives buttons, edges, axes, sticks and triggers as the scripts ask.
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public enum OuyaPlayer { Player01 }

// DS, DD, DL and DR are the D-pad's up, down, left and right.
public enum OuyaButton { O, U, Y, A, DS, DD, DL, DR, L1, R1, LS, RS, Menu }

public enum OuyaAxis { Left_Stick_X, Left_Stick_Y, Right_Stick_X, Right_Stick_Y, Dpad_X, Dpad_Y, Trigger_Button_L2, Trigger_Button_R2 }

public enum OuyaJoystick { Left_Stick, Right_Stick, Dpad }

public enum OuyaTrigger { L2, R2 }

public enum DeadzoneType { Rescaled, Hybrid }

public static class OuyaInput
{
	static readonly Dictionary<OuyaPlayer, OuyaButton[]> held = new Dictionary<OuyaPlayer, OuyaButton[]>();
	static Dictionary<OuyaPlayer, OuyaButton[]> reading = new Dictionary<OuyaPlayer, OuyaButton[]>();
	static Dictionary<OuyaPlayer, OuyaButton[]> lastReading = new Dictionary<OuyaPlayer, OuyaButton[]>();
	static OuyaPlayer[] connected = new OuyaPlayer[0];
	static int readFrame = -1;
	static bool continuousScanning;
	static DeadzoneType deadzoneType = DeadzoneType.Rescaled;
	static float deadzone = 0.25f;
	static float triggerThreshold = 0.1f;

	// The host's side: the buttons held on this player's controller from now on.
	public static void Hold(OuyaPlayer player, params OuyaButton[] buttons)
	{
		held[player] = buttons;
	}

	// With scanning off, the controllers found by the first scan are the only ones read.
	public static void SetContinuousScanning(bool scan)
	{
		continuousScanning = scan;
	}

	public static void SetDeadzone(DeadzoneType type, float radius)
	{
		deadzoneType = type;
		deadzone = radius;
	}

	public static void SetTriggerThreshold(float threshold)
	{
		triggerThreshold = threshold;
	}

	// The first call of a frame takes a new reading; later calls in the same frame keep it.
	public static void UpdateControllers()
	{
		if (readFrame == Time.frameCount)
			return;
		if (continuousScanning || readFrame < 0)
			connected = held.Keys.ToArray();
		readFrame = Time.frameCount;
		lastReading = reading;
		reading = connected.ToDictionary(player => player, player => held[player].ToArray());
	}

	static bool Held(Dictionary<OuyaPlayer, OuyaButton[]> from, OuyaButton button, OuyaPlayer player)
	{
		OuyaButton[] buttons;
		return from.TryGetValue(player, out buttons) && buttons.Contains(button);
	}

	public static bool GetButton(OuyaButton button, OuyaPlayer player)
	{
		return Held(reading, button, player);
	}

	public static bool GetButtonDown(OuyaButton button, OuyaPlayer player)
	{
		return Held(reading, button, player) && !Held(lastReading, button, player);
	}

	public static bool GetButtonUp(OuyaButton button, OuyaPlayer player)
	{
		return !Held(reading, button, player) && Held(lastReading, button, player);
	}

	// The D-pad's axes follow its buttons; the host's controller has no stick or trigger moved.
	public static float GetAxis(OuyaAxis axis, OuyaPlayer player)
	{
		if (axis == OuyaAxis.Dpad_X)
			return (GetButton(OuyaButton.DR, player) ? 1 : 0) - (GetButton(OuyaButton.DL, player) ? 1 : 0);
		if (axis == OuyaAxis.Dpad_Y)
			return (GetButton(OuyaButton.DS, player) ? 1 : 0) - (GetButton(OuyaButton.DD, player) ? 1 : 0);
		return 0;
	}

	// Rescaled: the circular deadzone, then the rest of the way stretched to 0..1.
	// Hybrid: each axis on its own, under the deadzone 0, the rest stretched to 0..1.
	public static Vector2 GetJoystick(OuyaJoystick joystick, OuyaPlayer player)
	{
		var x = GetAxis(OuyaAxis.Left_Stick_X + 2 * (int)joystick, player);
		var y = GetAxis(OuyaAxis.Left_Stick_Y + 2 * (int)joystick, player);
		if (deadzoneType == DeadzoneType.Rescaled)
			return CheckDeadzoneRescaled(x, y, deadzone);
		return new Vector2(Stretch(x, deadzone), Stretch(y, deadzone));
	}

	static float Stretch(float value, float radius)
	{
		return Math.Abs(value) < radius ? 0 : Math.Sign(value) * (Math.Abs(value) - radius) / (1 - radius);
	}

	public static float GetTrigger(OuyaTrigger trigger, OuyaPlayer player)
	{
		var value = GetAxis(OuyaAxis.Trigger_Button_L2 + (int)trigger, player);
		return value < triggerThreshold ? 0 : value;
	}

	// A stick inside the circle reads 0; outside it is left as it is.
	public static Vector2 CheckDeadzoneCircular(float x, float y, float radius)
	{
		return Math.Sqrt(x * x + y * y) < radius ? new Vector2(0, 0) : new Vector2(x, y);
	}

	public static Vector2 CheckDeadzoneRescaled(float x, float y, float radius)
	{
		var length = (float)Math.Sqrt(x * x + y * y);
		if (length < radius)
			return new Vector2(0, 0);
		var scale = Stretch(length, radius) / length;
		return new Vector2(x * scale, y * scale);
	}
}
