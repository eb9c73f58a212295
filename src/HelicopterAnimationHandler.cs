/*
 * When StoppedFinished is invoked, sets every animator parameter to false through SetBool, then
 * sets only Stopped true, so one state flag stays raised.
 */
using UnityEngine;

public class HelicopterAnimationHandler : MonoBehaviour {
	
	void StoppedFinished()            // just for helicopterBehavior
	{
		setAnimationParamatersFalse ();
		GetComponent<Animator> ().SetBool ("Stopped", true);
	}


	private void setAnimationParamatersFalse()
	{
		foreach (AnimatorControllerParameter parameter in GetComponent<Animator>().parameters) {
			GetComponent<Animator>().SetBool(parameter.name, false);
		}		
	}
}
