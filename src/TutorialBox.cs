/*
 * Starts this box's fade-out animation and can deactivate the box.
 */
using UnityEngine;

public class TutorialBox : MonoBehaviour {

	public void FadeOut () {
		// Speed is multiplied, so a timeScale of 0 freezes the fade.
		GetComponent<Animator>().speed *= Time.timeScale;
		GetComponent<Animator>().SetBool("fadingOut", true);
	}

	void Disable () {
		gameObject.SetActive(false);
	}

}
