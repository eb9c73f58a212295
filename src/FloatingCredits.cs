/*
 * Destroys its own object on demand through the public Delete method.
 */
using UnityEngine;

public class FloatingCredits : MonoBehaviour {
	// Delete gameobject
	public void Delete()
	{
		Destroy(gameObject);
	}
}
