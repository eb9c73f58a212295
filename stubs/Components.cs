// Stand-in for Unity's built-in components and services (UnityEngine): rigidbodies, contacts,
// animators, audio, renderers, saved preferences and input. Plain, written from how the game's
// scripts call them: no physics engine, clips or rendering, only the state those calls change.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Text.Json;

namespace UnityEngine
{
	// Mass 1; velocity moves the body each fixed step; a kinematic body ignores forces.
	public class Rigidbody : Component
	{
		public Vector3 velocity, angularVelocity;
		public bool isKinematic;
		Vector3 force, torque;

		public void AddForce(Vector3 f) { force += f; }
		public void AddForce(float x, float y, float z, ForceMode mode = ForceMode.Force) { AddForce(new Vector3(x, y, z)); }

		// Pushes away from the centre, weaker toward the radius.
		public void AddExplosionForce(float explosionForce, Vector3 explosionPosition, float explosionRadius, float upwardsModifier)
		{
			var away = transform.position - explosionPosition;
			// Ignores upwardsModifier and gives no push at radius 0. Unity lifts the push point by
			// upwardsModifier and, at radius 0, pushes at full force at any distance.
			if (away.magnitude < explosionRadius)
				AddForce(away.normalized * (explosionForce * (1 - away.magnitude / explosionRadius)));
		}

		public void AddForceAtPosition(Vector3 f, Vector3 position)
		{
			AddForce(f);
			var r = position - transform.position;
			torque += new Vector3(r.y * f.z - r.z * f.y, r.z * f.x - r.x * f.z, r.x * f.y - r.y * f.x);
		}

		internal void Step(float dt)
		{
			// No gravity is applied here, unlike Unity, where a non-kinematic body falls by
			// default.
			if (!isKinematic)
			{
				velocity += force * dt;
				angularVelocity += torque * dt;
				transform.position += velocity * dt;
				if (angularVelocity.magnitude > 0)
					transform.rotation = Quaternion.AngleAxis(angularVelocity.magnitude * dt, angularVelocity) * transform.rotation;
			}
			force = torque = Vector3.zero;
		}
	}

	public class Collider : Component
	{
		public bool isTrigger;
	}

	public class Collision
	{
		public GameObject gameObject;
		public Collider collider;
	}

	// No clips play: the current state is the one last played or the bool last set true.
	public class Animator : Behaviour
	{
		public float speed = 1;
		public string state { get; private set; }
		List<string> bools = new List<string>(), on = new List<string>();

		public AnimatorControllerParameter[] parameters
		{
			get { return bools.Select(n => new AnimatorControllerParameter { name = n }).ToArray(); }
		}

		public void SetBool(string name, bool value)
		{
			// An unknown bool is added here, unlike Unity, where the controller declares
			// parameters and setting an unknown one only logs a warning.
			if (!bools.Contains(name))
				bools.Add(name);
			on.Remove(name);
			if (value)
			{
				on.Add(name);
				state = name;
			}
		}

		public bool GetBool(string name) { return on.Contains(name); }
		public void Play(string stateName) { state = stateName; }
		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) { return new AnimatorStateInfo { state = state }; }
	}

	public struct AnimatorStateInfo
	{
		internal string state;
		public bool IsName(string name) { return name == state; }
	}

	public class AnimatorControllerParameter
	{
		public string name;
	}

	public class AudioClip : Object { }
	public class Sprite : Object { }

	// Remembers what it played.
	public class AudioSource : Behaviour
	{
		public List<AudioClip> played = new List<AudioClip>();
		public void PlayOneShot(AudioClip clip) { played.Add(clip); }
	}

	public class Renderer : Behaviour
	{
		public Color color = Color.white;
	}

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite;
	}

	// Kept in the file that PLAYERPREFS_FILE names, when set; in memory otherwise.
	public static class PlayerPrefs
	{
		static Dictionary<string, string> prefs;
		static string FilePath { get { return Environment.GetEnvironmentVariable("PLAYERPREFS_FILE"); } }

		static Dictionary<string, string> Prefs
		{
			get
			{
				return prefs ??= FilePath != null && File.Exists(FilePath)
					? JsonSerializer.Deserialize<Dictionary<string, string>>(File.ReadAllText(FilePath))
					: new Dictionary<string, string>();
			}
		}

		static void Set(string key, string value)
		{
			Prefs[key] = value;
			if (FilePath != null)
				File.WriteAllText(FilePath, JsonSerializer.Serialize(prefs));
		}

		public static int GetInt(string key, int defaultValue = 0) { return Prefs.TryGetValue(key, out var v) ? int.Parse(v) : defaultValue; }
		public static float GetFloat(string key, float defaultValue = 0) { return Prefs.TryGetValue(key, out var v) ? float.Parse(v, CultureInfo.InvariantCulture) : defaultValue; }
		public static string GetString(string key, string defaultValue = "") { return Prefs.TryGetValue(key, out var v) ? v : defaultValue; }
		public static void SetInt(string key, int value) { Set(key, value.ToString()); }
		public static void SetFloat(string key, float value) { Set(key, value.ToString(CultureInfo.InvariantCulture)); }
		public static void SetString(string key, string value) { Set(key, value); }
	}

	public static class Input
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();
		public static Vector3 acceleration { get; set; }
		public static float GetAxis(string axisName) { return axes.GetValueOrDefault(axisName); }
		public static void SetAxis(string axisName, float value) { axes[axisName] = value; }
	}
}
