using UnityEngine;

/// <summary>
/// Turns the missile toward its target as it flies; its ShotBehavior moves it.
/// </summary>
public class Missle : MonoBehaviour {
	public GameObject target;
	public float turnSpeed;		// Radians per second

	void Update () {
		if(target != null)
		{
			transform.forward = Vector3.RotateTowards(transform.forward,
				target.transform.position - transform.position, turnSpeed * Time.deltaTime, 0);
		}
	}
}
