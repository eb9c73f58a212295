using UnityEngine;

/// <summary>
/// Switches the renderer on and off; removing it leaves the renderer on.
/// </summary>
public class Blinking : MonoBehaviour {
	public float interval = 0.1f;
	private float timer;

	void Update () {
		timer += Time.deltaTime;
		if(timer >= interval)
		{
			timer = 0;
			GetComponent<Renderer>().enabled = !GetComponent<Renderer>().enabled;
		}
	}

	void OnDestroy () {
		GetComponent<Renderer>().enabled = true;
	}
}
