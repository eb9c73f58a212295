/// <summary>
/// Kinds of shot; ShotBehavior makes a Laser hit flash LaserHit targets.
/// </summary>
public enum ShotTypes {
	Normal,
	Laser,
	Bomb
}
