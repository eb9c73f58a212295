using UnityEngine;

public class TutorialManager : MonoBehaviour {
	public static TutorialManager Instance;
	public GameObject rotateTutorial;	// TutorialBox with the rotate hint

	void Awake () {
		Instance = this;
	}

	// Shows the rotate hint the first time only
	public void CheckRotateTutorial () {
		if(PlayerPrefs.GetInt("RotateTutorialShown") == 0)
		{
			PlayerPrefs.SetInt("RotateTutorialShown", 1);
			rotateTutorial.SetActive(true);
		}
	}
}
