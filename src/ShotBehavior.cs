using UnityEngine;

/// <summary>
/// A shot of the player or of an enemy: spawned at an origin, flies forward and hurts what it hits.
/// </summary>
public class ShotBehavior : MonoBehaviour {
	public AudioClip SoundEffect;
	public ShotTypes shotType;
	public int Damage;
	public float speed;

	// Sent by whoever fires, with the barrel tip or fire point
	void Spawn (GameObject origin) {
		transform.position = origin.transform.position;
		transform.rotation = origin.transform.rotation;
	}

	void Update () {
		transform.Translate(transform.forward * speed * Time.deltaTime);
	}

	void OnCollisionEnter (Collision col) {
		CannonControler cannon;
		if((cannon = col.gameObject.GetComponent<CannonControler>()) != null)
		{
			cannon.HitPoints -= Damage;
		}
		// A laser makes what it hits flash
		LaserHit laserHit;
		if(shotType == ShotTypes.Laser && (laserHit = col.gameObject.GetComponent<LaserHit>()) != null)
		{
			laserHit.Hurt = true;
		}
		Destroy(gameObject);
	}
}
