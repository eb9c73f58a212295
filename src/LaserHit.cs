using UnityEngine;

public class LaserHit : MonoBehaviour {

	public static float animationSpeed = 0.12f; //speed in secoonds from ćolor to color.

	public bool  Hurt = false;
	public Color hurtColor;
	
	// Changes the color in the animation of the hurted enemy
	void Update () {
		// A new colour tween starts every frame while Hurt is true, until the first one finishes
		// and clears the flag.
		if(Hurt)
		{
				iTween.ColorTo(gameObject, iTween.Hash(
					"color", hurtColor, 
					"time", animationSpeed, 
					"oncomplete", "ColorChanged", 
					"oncompletetarget", gameObject));
		}
	}
	
	// Changes the color after animation
	public void ColorChanged()
	{
		// After turning to the hurt colour, the object fades back to white over the same time.
		iTween.ColorTo(gameObject, Color.white, animationSpeed);
		Hurt = false;	
	}

}
