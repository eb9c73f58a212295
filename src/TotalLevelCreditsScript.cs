/*
 * Shows the level's credits plus a bonus in its Text; enabling it shows the credits with no bonus.
 */
using UnityEngine;
using UnityEngine.UI;

public class TotalLevelCreditsScript : MonoBehaviour {

	void OnEnable () {
		CalculateCreditsWithBonus(0);
	}

	public void CalculateCreditsWithBonus (int bonus) {
		GetComponent<Text>().text = (CreditsManager.Instance.levelCredits + bonus).ToString();
	}
}
