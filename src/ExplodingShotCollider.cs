/*
 * Destroys its object once lifespan seconds of scaled game time have counted down.
 */
using UnityEngine;

public class ExplodingShotCollider : MonoBehaviour {
	public float lifespan;
	
	// Destroy exploding shot
	void Update () {
		lifespan -= Time.deltaTime;
		
		if(lifespan <= 0.0f)
		{
			Destroy(gameObject);
		}
	}
}
