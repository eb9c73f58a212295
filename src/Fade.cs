using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades the overlay image out over 3 seconds when it starts.
/// </summary>
public class Fade : MonoBehaviour {
	bool fadeIn;
	bool fadeOut;
	RawImage image;
	int alpha =255;

	// At started, fade the image, make it disapear by his alpha
	void Start () {
		fadeOut  = true;
		image = GetComponent<RawImage>();
		// CrossFadeAlpha changes the canvas renderer rather than image.color.
		image.CrossFadeAlpha (0, 3, false);
	}

	// Turns off his image at the end of the fade animation
	void Update () {
		if(image.canvasRenderer.GetAlpha() == 0)
		{
			image.enabled = false;
		}
	}
}
