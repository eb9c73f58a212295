using UnityEngine;

public class PowerManager : MonoBehaviour {
	public static PowerManager Instance;
	public static float FireRateBonus = 0.1f;	// Seconds off the fire rate from bullet level 2

	public Sprite oneBulletSprite;
	public Sprite twoBulletSprite;
	public Sprite laserSprite;
	public Sprite bombSprite;

	public GameObject[] powerUps;
	public float dropChance;

	void Awake () {
		Instance = this;
	}

	// One of the power-ups at random, or null when none drops
	public static GameObject GetRandomPowerUp () {
		if(Instance.powerUps.Length == 0 || Random.Range(0.0f, 1.0f) >= Instance.dropChance)
		{
			return null;
		}
		return Instance.powerUps[Random.Range(0, Instance.powerUps.Length)];
	}
}
