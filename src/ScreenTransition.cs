using UnityEngine;

/// <summary>
/// Switches screens behind the black mask; the mask's fade animation calls back through
/// BlackMaskScript, so this sits on the game-manager object.
/// </summary>
public class ScreenTransition : MonoBehaviour {
	public static ScreenTransition Instance;
	public GameObject blackMask;
	public GameObject mainMenu;
	public GameObject[] screens;

	void Awake () {
		Instance = this;
	}

	public void MainMenu () {
		blackMask.SetActive(true);
	}

	// The mask covers everything, so the screens change now
	void onHalfFadeFinished () {
		foreach(GameObject screen in screens)
			screen.SetActive(false);
		mainMenu.SetActive(true);
	}

	void onFadeFinished () {
		blackMask.SetActive(false);
	}
}
