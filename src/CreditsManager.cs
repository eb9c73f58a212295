using UnityEngine;
using UnityEngine.UI;

public class CreditsManager : MonoBehaviour {
	public static CreditsManager Instance;
	public int levelCredits;
	public GameObject floatingCredits;

	void Awake () {
		Instance = this;
	}

	// Adds the credits and shows a floating "+N" where the enemy died
	public void AddCreditsFromEnemy (int credits, Vector3 position) {
		levelCredits += credits;
		var floating = Instantiate(floatingCredits, position, Quaternion.identity);
		floating.GetComponent<Text>().text = "+" + credits;
	}
}
