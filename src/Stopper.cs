using UnityEngine;

/// <summary>
/// Counts the run's time; finishedTime holds it once the game has ended.
/// </summary>
public class Stopper : MonoBehaviour {
	public float finishedTime;
	private float time;
	private bool stopped;

	void Update () {
		if(!stopped)
		{
			time += Time.deltaTime;
		}
	}

	public void Stop () {
		stopped = true;
		finishedTime = time;
	}
}
