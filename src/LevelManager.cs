/*
 * Publishes itself as Instance on Awake and holds the destroyed-enemies counter.
 */
using UnityEngine;

public class LevelManager : MonoBehaviour {
	public static LevelManager Instance;
	public int numberOfEnemiesDestroyed;

	void Awake () {
		Instance = this;
	}
}
