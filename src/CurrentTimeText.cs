using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Shows the finished time when the post-game screen becomes visible.
/// </summary>
public class CurrentTimeText : MonoBehaviour {
	public Stopper stopper;
	
	// Update the time in the PostGameScreen
	void OnEnable () {
		GetComponent<Text>().text = GameManagerMain.GetTimePattern(stopper.finishedTime);
	}
}
