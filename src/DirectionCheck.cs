using UnityEngine;

/// <summary>
/// Hides the direction buttons unless direction controls are selected.
/// </summary>
public class DirectionCheck : MonoBehaviour {

	// Deactivates the buttons if direction controls are not active
	void Start () {
		if(!GameManagerMain.directionControls)
		{
			gameObject.SetActive(false);
		}
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
