/*
 * Publishes itself as Instance on Awake and reads and writes the EnemyPlanesDestroyed count
 * straight through PlayerPrefs.
 */
using UnityEngine;

public class AchivementManager : MonoBehaviour {
	public static AchivementManager Instance;

	void Awake () {
		Instance = this;
	}

	// Kept across games
	public int EnemyPlanesDestroyed {
		get
		{
			return PlayerPrefs.GetInt("EnemyPlanesDestroyed");
		}
		set
		{
			PlayerPrefs.SetInt("EnemyPlanesDestroyed", value);
		}
	}
}
