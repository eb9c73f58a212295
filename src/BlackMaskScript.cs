/*
 * Forwards fade-finished callbacks to the game manager object by SendMessage.
 */
using UnityEngine;

public class BlackMaskScript : MonoBehaviour
{
	public GameObject gameManager;
	void FadeFinished ()
	{
		gameManager.SendMessage("onFadeFinished");
	}
	void HalfFadeFinished ()
	{
		gameManager.SendMessage("onHalfFadeFinished");
	}
}
