using UnityEngine;

/// <summary>
/// UI hook that switches the game to direction-button controls.
/// </summary>
public class DirectionsButton : MonoBehaviour {

	// Sets directions controls, so that has buttons to control the cannon movement
	// Visually activates and deactivates joystick and directions buttons
	public void SetDirectionsMovement()
	{
		GameManagerMain.SetDirectionControls();
	}
}
