using UnityEngine;

/// <summary>
/// Sits on the scene's game-manager object: keeps the chosen controls, the player and the music
/// player, and shows the post-game screen.
/// </summary>
public class GameManagerMain : MonoBehaviour {
	public static bool joystickControls = true;
	public static bool accelerometerControls;
	public static bool directionControls;
	public static bool pcControls;		// Mouse aiming, set by the platform

	public static CannonControler Player;
	public static AudioSource MusicPlayer;
	public static bool isQuitting;

	public GameObject postGameScreen;
	private static GameManagerMain instance;

	void Awake () {
		instance = this;
		Player = GameObject.Find("Cannon").GetComponent<CannonControler>();
		MusicPlayer = GetComponent<AudioSource>();
	}

	void OnApplicationQuit () {
		isQuitting = true;
	}

	// Each choice turns its own control on and the other two off
	public static void SetJoystickControls () {
		SetControls(true, false, false);
	}

	public static void SetAccelerometerControls () {
		SetControls(false, true, false);
	}

	public static void SetDirectionControls () {
		SetControls(false, false, true);
	}

	private static void SetControls (bool joystick, bool accelerometer, bool directions) {
		joystickControls = joystick;
		accelerometerControls = accelerometer;
		directionControls = directions;
	}

	// Seconds as "mm:ss"
	public static string GetTimePattern (float seconds) {
		return string.Format("{0:00}:{1:00}", (int)seconds / 60, (int)seconds % 60);
	}

	// Stops the time before the screen shows it
	public static void ShowPostGameScreen (EndGameState state) {
		instance.GetComponent<Stopper>().Stop();
		instance.postGameScreen.SetActive(true);
	}
}
