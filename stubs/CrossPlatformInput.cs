// Stand-in for the CrossPlatformInput sample asset, Unity's on-screen joystick and buttons: the
// example moves a stick or holds a button through the setters, the scripts read them.
using System.Collections.Generic;

namespace UnitySampleAssets.CrossPlatformInput
{
	public static class CrossPlatformInputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		static readonly HashSet<string> held = new HashSet<string>();

		public static float GetAxis(string name) { return axes.GetValueOrDefault(name); }
		public static void SetAxis(string name, float value) { axes[name] = value; }
		public static bool GetButton(string name) { return held.Contains(name); }

		public static void SetButton(string name, bool down)
		{
			if (down)
				held.Add(name);
			else
				held.Remove(name);
		}
	}
}
