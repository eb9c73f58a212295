/*
 * On enable, shows the best time and saves and flags a new record when the stopper's finished time
 * beats the stored one.
 */
using UnityEngine;
using UnityEngine.UI;

public class BestTimeText : MonoBehaviour
{
	public Stopper stopper;
	public GameObject bestTimeText;
	void OnEnable()
	{
		var bestTime = PlayerPrefs.GetFloat("BestTime", 0);
		// A longer time counts as better, and with nothing saved the default 0 makes any positive
		// time a record.
		if(stopper.finishedTime > bestTime)
		{
			bestTime = stopper.finishedTime;
			bestTimeText.SetActive(true);
			PlayerPrefs.SetFloat("BestTime", bestTime);
		}
		GetComponent<Text>().text = GameManagerMain.GetTimePattern(bestTime);
	}
}
