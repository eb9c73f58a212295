/*
 * Publishes itself as Instance on Awake, holding the selected and unselected cannon sprites.
 */
using UnityEngine;

public class StoreManager : MonoBehaviour {
	public static StoreManager Instance;
	public Sprite CannonSelectedSprite;
	public Sprite CannonNotSelectedSprite;

	void Awake () {
		Instance = this;
	}
}
