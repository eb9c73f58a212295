/*
 * Writes the hit points and ammo it is handed into two UI texts as plain integers.
 */
using UnityEngine;
using UnityEngine.UI;

public class HudManager : MonoBehaviour {
	public Text healthText;
	public Text ammoText;

	public void UpdateHealth (int hitPoints) {
		healthText.text = hitPoints.ToString();
	}

	public void UpdateAmmo (int ammo) {
		ammoText.text = ammo.ToString();
	}
}
