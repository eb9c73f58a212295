/*
 * Plays the assigned click clip through the shared music player whenever a pointer presses this UI
 * element.
 */
using UnityEngine;
using UnityEngine.EventSystems;

public class ClickSound : MonoBehaviour, IPointerDownHandler {
	
	public AudioClip clickSound;
	
	// Use this for initialization
	void Start () {
	
	}
	
	public void OnPointerDown(PointerEventData data)
	{
		PlayClickSound();
	}
	
	private void PlayClickSound()
	{
		GameManagerMain.MusicPlayer.PlayOneShot(clickSound);
	}
}
