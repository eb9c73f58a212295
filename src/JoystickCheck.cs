using UnityEngine;

/// <summary>
/// Hides the joystick graphic unless joystick controls are selected.
/// </summary>
public class JoystickCheck : MonoBehaviour {
	// Deactivates the Joystick visual if is not using joystick controls
	void Start () {
		if(!GameManagerMain.joystickControls)
		{
			gameObject.SetActive(false);
		}
	}
}
