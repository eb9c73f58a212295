using UnityEngine;
using UnityEngine.EventSystems;

/// <summary>
/// Hold-to-move button: sets the player's horizontal movement to its sensitivity while pressed and
/// back to 0 when released.
/// </summary>
public class DirectionButton : MonoBehaviour, IPointerDownHandler, IPointerUpHandler {
	
	/// <summary>
	/// The sign sets the direction, so left and right buttons use opposite values.
	/// </summary>
	public float sensivity;

	// Controll the movement in a direction, using multiplier for left and right
	public void OnPointerDown()
	{
		GameManagerMain.Player.xMovement = sensivity;
	}
	
	public void OnPointerUp()
	{
		GameManagerMain.Player.xMovement = 0;
	}
	
	public void OnPointerDown(PointerEventData eventData)
	{
		OnPointerDown();
	}
	
	public void OnPointerUp(PointerEventData eventData)
	{
		OnPointerUp();
	}
	
	// Update is called once per frame
	public void Update () {
	
		
	}
}
