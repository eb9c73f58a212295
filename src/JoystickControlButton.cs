/*
 * Button handler that switches the game to joystick controls through GameManagerMain.
 */
using UnityEngine;

public class JoystickControlButton : MonoBehaviour {

	// Sets joystick controls
	public void Joystick()
	{
		GameManagerMain.SetJoystickControls();
	}
}
