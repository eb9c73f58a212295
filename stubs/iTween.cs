// Small working replacement for iTween, a Unity tweening plug-in no registry serves: each call adds
// its own tween to the object, which runs over time on the renderer's colour or the rotation and,
// when done, sends oncomplete to its target. A later call doesn't cancel an earlier one.
using System.Collections;
using UnityEngine;

public class iTween : MonoBehaviour
{
	bool rotate;
	Color fromColor, toColor;
	Quaternion fromRotation, toRotation;
	float time, elapsed;
	string oncomplete;
	GameObject oncompletetarget;

	public static Hashtable Hash(params object[] args)
	{
		var hash = new Hashtable();
		for (int i = 0; i + 1 < args.Length; i += 2)
			hash[args[i]] = args[i + 1];
		return hash;
	}

	public static void ColorTo(GameObject target, Hashtable args)
	{
		var tween = target.AddComponent<iTween>();
		tween.fromColor = target.GetComponent<Renderer>().color;
		tween.toColor = (Color)args["color"];
		tween.time = (float)args["time"];
		tween.oncomplete = args["oncomplete"] as string;
		tween.oncompletetarget = args["oncompletetarget"] as GameObject ?? target;
	}

	public static void ColorTo(GameObject target, Color color, float time)
	{
		ColorTo(target, Hash("color", color, "time", time));
	}

	public static void RotateTo(GameObject target, Vector3 rotation, float time)
	{
		var tween = target.AddComponent<iTween>();
		tween.rotate = true;
		tween.fromRotation = target.transform.rotation;
		tween.toRotation = Quaternion.Euler(rotation);
		tween.time = time;
	}

	void Update()
	{
		elapsed += Time.deltaTime;
		float t = time > 0 ? Mathf.Clamp(elapsed / time, 0, 1) : 1;
		if (rotate)
			transform.rotation = Quaternion.Slerp(fromRotation, toRotation, t);
		else
			GetComponent<Renderer>().color = Color.Lerp(fromColor, toColor, t);
		if (t < 1)
			return;
		if (oncomplete != null)
			oncompletetarget.SendMessage(oncomplete);
		Destroy(this);
	}
}
