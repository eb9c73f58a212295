/*
 * Runs the game's scripts as xUnit tests on the engine stub. The constructor rebuilds the one
 * shared scene for each test. Each test then sets inputs through CrossPlatformInputManager, Input,
 * Time.timeScale or direct property writes, advances whole frames with Engine.Frame, and checks
 * objects looked up by name in Engine.objects. Contacts go through Engine.Contact and named
 * handlers are called with SendMessage, so both act at once without a frame. Destroyed objects are
 * checked with Unity's null rule, which turns true only after the frame in which Destroy was
 * called has ended.
 */
using System;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using UnitySampleAssets.CrossPlatformInput;
using Xunit;

// The tests share the engine's one scene.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
	// Each test starts a new scene with its own saved values, controls and input.
	public GameTests()
	{
		Environment.SetEnvironmentVariable("PLAYERPREFS_FILE", null);
		// prefs is private and static, so it can only be reset by reflection.
		typeof(PlayerPrefs).GetField("prefs", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
		GameManagerMain.pcControls = false;
		GameManagerMain.SetJoystickControls();
		Time.timeScale = 1;
		foreach (var axis in new[] { "Horizontal", "HorizontalRotate", "VerticalRotate" })
			CrossPlatformInputManager.SetAxis(axis, 0);
		CrossPlatformInputManager.SetButton("firing", false);
		Input.SetAxis("Mouse X", 0);
		Input.acceleration = Vector3.zero;
		NewScene();
		// One frame runs Awake and OnEnable, then Start, on every behaviour of the new scene, so
		// each test begins from a started scene.
		Frames(1);
	}

	static void NewScene()
	{
		// Quit sends OnApplicationQuit and destroys every object the previous test left, running
		// OnDestroy on awoken behaviours. isQuitting is cleared only afterwards, so the new scene
		// starts with it false.
		Engine.Quit();
		GameManagerMain.isQuitting = false;
		Scene.Build();
	}

	/// <summary>
	/// Reads GameManagerMain.Player afresh on each use, so after a new scene it gives that scene's
	/// cannon.
	/// </summary>
	static CannonControler Cannon { get { return GameManagerMain.Player; } }
	static void Frames(int n) { while (n-- > 0) Engine.Frame(); }
	/// <summary>
	/// Unlike GameObject.Find, this also finds inactive objects such as hidden screens and labels.
	/// First throws when no object has the name.
	/// </summary>
	static GameObject Find(string name) { return Engine.objects.First(g => g.name == name); }
	/// <summary>
	/// Counts inactive objects too. A destroyed object still counts until the frame that destroyed
	/// it ends.
	/// </summary>
	static int Count(string name) { return Engine.objects.Count(g => g.name == name); }
	/// <summary>
	/// The clone is not awoken until the next Engine.Frame, which is why most tests run a frame
	/// after spawning before they read its state.
	/// </summary>
	static GameObject Spawn(string prefab, float x, float y) { return UnityEngine.Object.Instantiate(Scene.prefabs[prefab], new Vector3(x, y, 0), Quaternion.identity); }
	/// <summary>
	/// Two vectors match when they are less than 0.001 apart; the message shows both.
	/// </summary>
	static void Near(Vector3 expected, Vector3 actual) { Assert.True(Vector3.Distance(expected, actual) < 1e-3f, expected + " != " + actual); }
	static Animator AnimatorOf(string name) { return Find(name).GetComponent<Animator>(); }

	[Fact]
	public void ControlButtonsChooseTheControlsAndTheLevelShowsOnlyItsHud()
	{
		NewScene();
		Find("ControlAccelerometer").SendMessage("Accelerometer");
		Assert.True(GameManagerMain.accelerometerControls && !GameManagerMain.joystickControls);
		Find("ControlDirections").SendMessage("SetDirectionsMovement");
		Assert.True(GameManagerMain.directionControls && !GameManagerMain.accelerometerControls);
		// After one frame, the level's HUD is expected to follow the direction controls: the
		// joystick hides and the direction buttons show.
		Frames(1);
		Assert.False(Find("Joystick").activeInHierarchy);
		Assert.True(Find("DirectionButtons").activeInHierarchy);
		Find("ControlJoystick").SendMessage("Joystick");
		Assert.True(GameManagerMain.joystickControls && !GameManagerMain.directionControls);
	}

	[Fact]
	public void JoystickTiltAndButtonsMoveTheCannon()
	{
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Frames(3);
		// Full right tilt is expected to give velocity 2 after three frames, checked to three
		// decimal places.
		Assert.Equal(2, Cannon.GetComponent<Rigidbody>().velocity.x, 3);
		Assert.True(AnimatorOf("CannonUnit").GetBool("MovingRight"));
		GameManagerMain.SetAccelerometerControls();
		Input.acceleration = new Vector3(-0.2f, 0, 0);
		Frames(1);
		// A tilt of -0.2 on the accelerometer is expected to read as full left movement, -1.
		Assert.Equal(-1, Cannon.xMovement, 3);
		Assert.True(AnimatorOf("CannonUnit").GetBool("MovingLeft") && !AnimatorOf("CannonUnit").GetBool("MovingRight"));
		GameManagerMain.SetDirectionControls();
		Find("Right").GetComponent<DirectionButton>().OnPointerDown(new PointerEventData());
		Frames(1);
		Assert.Equal(1, Cannon.xMovement);
		// Pressing Right sets xMovement to 1 after a frame. Releasing it resets xMovement to 0 at
		// once, with no frame between.
		Find("Right").GetComponent<DirectionButton>().OnPointerUp(new PointerEventData());
		Assert.Equal(0, Cannon.xMovement);
	}

	[Fact]
	public void SpeedIsCappedAtTopSpeedLessThePenaltyAndRaisedOffNormalSpeed()
	{
		var body = Cannon.GetComponent<Rigidbody>();
		Cannon.SpeedPenalty = 5;
		body.velocity = new Vector3(30, 0, 0);
		Frames(1);
		// With a penalty of 5, the push of 30 is cut to 15, so the cap here is the top speed less
		// 5.
		Assert.Equal(15, body.velocity.x, 3);
		Time.timeScale = 0.5f;
		body.velocity = new Vector3(-30, 0, 0);
		Frames(1);
		// At half time scale, the push of -30 is expected to end at -18 instead.
		Assert.Equal(-18, body.velocity.x, 3);
	}

	[Fact]
	public void AimTurnsTheJointWithItsHeightHeldBetweenQuarterAndNineTenths()
	{
		var joint = Find("CannonJoint").transform;
		CrossPlatformInputManager.SetAxis("HorizontalRotate", 0.5f);
		CrossPlatformInputManager.SetAxis("VerticalRotate", 0.1f);
		Frames(1);
		// A VerticalRotate of 0.1 is raised to a height of 0.25, the lower bound, while the
		// horizontal part stays 0.5. Forward is compared after normalizing.
		Near(new Vector3(0.5f, 0.25f, 0).normalized, joint.forward);
		CrossPlatformInputManager.SetAxis("VerticalRotate", 1);
		Frames(1);
		// A VerticalRotate of 1 is held down to 0.9, the upper bound.
		Near(new Vector3(0.5f, 0.9f, 0).normalized, joint.forward);
		GameManagerMain.pcControls = true;
		Input.SetAxis("Mouse X", -0.25f);
		Frames(2);
		// With pcControls on, two frames of Mouse X at -0.25 are expected to leave the joint
		// pointing straight up.
		Near(new Vector3(0, 1, 0), joint.forward);
	}

	[Fact]
	public void FiringSpawnsAShotAtEachBarrelTipWithEffectAndSound()
	{
		CrossPlatformInputManager.SetButton("firing", true);
		Frames(1);
		// One frame of firing puts the shot where the barrel's Tip is, with one muzzle effect and
		// one sound played.
		Near(Find("Tip").transform.position, Find("NormalShot(Clone)").transform.position);
		Assert.Equal(1, Count("MuzzleEffect(Clone)"));
		Assert.Equal("NormalShotSound", Cannon.GetComponent<AudioSource>().played.Single().name);
		Cannon.BulletLevel = 3;
		Frames(20);
		var shotsX = Engine.objects.Where(g => g.name == "NormalShot(Clone)").Select(g => Math.Round(g.transform.position.x, 2));
		// Rounding to two places and sorting keeps the check free of float noise and of the order
		// in Engine.objects. Level 3 is expected to give three shots, at x -0.3, 0 and 0.3.
		Assert.Equal(new[] { -0.3, 0, 0.3 }, shotsX.OrderBy(x => x));
	}

	[Fact]
	public void FireCooldownIsTheFireRateLessTheBonusInRealTime()
	{
		CrossPlatformInputManager.SetButton("firing", true);
		Frames(50);
		// The expected totals are cumulative: 4 shots in the first 50 frames, then 5 more in each
		// 50-frame burst at level 2. The bursts at time scale 1 and 0.5 add the same number, which
		// shows the cooldown runs in real time.
		Assert.Equal(4, Count("NormalShot(Clone)"));
		Cannon.BulletLevel = 2;
		foreach (var (timeScale, shots) in new[] { (1f, 9), (0.5f, 14) })
		{
			CrossPlatformInputManager.SetButton("firing", false);
			Frames(20);
			Time.timeScale = timeScale;
			CrossPlatformInputManager.SetButton("firing", true);
			Frames(50);
			Assert.Equal(shots, Count("NormalShot(Clone)"));
		}
	}

	[Fact]
	public void PowerUpsChangeBarrelsIconsAmmoShieldAndSilos()
	{
		var icon = Find("WeaponIcon").GetComponent<SpriteRenderer>();
		Cannon.BulletLevel = 3;
		Frames(1);
		// Bullet level 3 is expected to mount the TwoBarrels model as the joint's first child and
		// to show the two-bullet icon.
		Assert.Equal("TwoBarrels(Clone)", Find("CannonJoint").transform.GetChild(0).name);
		Assert.Same(PowerManager.Instance.twoBulletSprite, icon.sprite);
		Cannon.SpecialAmmo = 5;
		// Setting CurrentShot updates the icon at once, with no frame, and the ammo text shows
		// SpecialAmmo.
		Cannon.CurrentShot = Scene.prefabs["BombShot"];
		Assert.Same(PowerManager.Instance.bombSprite, icon.sprite);
		Assert.Equal("5", Find("AmmoText").GetComponent<Text>().text);
		Cannon.ShieldActive = true;
		Assert.True(Find("ShieldEffect").activeSelf);
		Cannon.OpenSilos();
		Assert.True(AnimatorOf("CannonUnit").GetBool("Silos Open"));
		Cannon.CloseSilos();
		Assert.True(AnimatorOf("CannonUnit").GetBool("Silos Close") && !AnimatorOf("CannonUnit").GetBool("Silos Open"));
	}

	[Fact]
	public void LastSpecialShotFallsBackToTheDefaultShotAndItsBulletLevel()
	{
		Cannon.BulletLevel = 3;
		Cannon.SpecialAmmo = 1;
		Cannon.CurrentShot = Scene.prefabs["LaserShot"];
		CrossPlatformInputManager.SetButton("firing", true);
		Frames(1);
		Assert.Equal(1, Count("LaserShot(Clone)"));
		// Firing the last special shot is expected to switch back to the NormalShot prefab, show 0
		// ammo and keep the barrels of level 3.
		Assert.Same(Scene.prefabs["NormalShot"], Cannon.CurrentShot);
		Assert.Equal("0", Find("AmmoText").GetComponent<Text>().text);
		Assert.Equal("TwoBarrels(Clone)", Find("CannonJoint").transform.GetChild(0).name);
	}

	[Fact]
	public void HitPointsStayWithinZeroToTenAndTheShieldIgnoresDamageUntilItEnds()
	{
		Cannon.HitPoints = 15;
		// A value of 15 is clamped to 10.
		Assert.Equal(10, Cannon.HitPoints);
		Cannon.HitPoints = 4;
		Cannon.ShieldActive = true;
		Cannon.HitPoints = 1;
		// With the shield up, a drop from 4 to 1 is ignored, but a rise to 6 is kept.
		Assert.Equal(4, Cannon.HitPoints);
		Cannon.HitPoints = 6;
		Assert.Equal(6, Cannon.HitPoints);
		var shield = Find("ShieldEffect");
		// After 175 frames the shield is expected to be blinking. After 100 more it should be off,
		// with its renderer left enabled.
		Frames(175);
		Assert.NotNull(shield.GetComponent<Blinking>());
		Frames(100);
		Assert.False(Cannon.ShieldActive || shield.activeSelf);
		Assert.True(shield.GetComponent<Renderer>().enabled);
		Cannon.HitPoints = -3;
		// A value of -3 is clamped to 0.
		Assert.Equal(0, Cannon.HitPoints);
	}

	[Fact]
	public void EnemyShotsHurtTheCannonAndItsDeathShowsTheRunsTime()
	{
		Frames(110);
		Engine.Contact(Spawn("EnemyShot", 0, 3), Cannon.gameObject);
		// The contact acts at once: one enemy shot leaves the health text at 9 without a frame.
		Assert.Equal("9", Find("HealthText").GetComponent<Text>().text);
		Cannon.HitPoints = 0;
		Assert.True(Find("PostGameScreen").activeSelf && Find("NewBestLabel").activeSelf);
		Assert.Equal("00:02", Find("CurrentTime").GetComponent<Text>().text);
		Assert.Equal("00:02", Find("BestTime").GetComponent<Text>().text);
		// The constructor's frame plus 110 makes 111 frames. At the 0.02 per frame the Stopper
		// adds, that is 2.22 seconds, saved as the best time and shown as 00:02.
		Assert.Equal(2.22f, PlayerPrefs.GetFloat("BestTime"), 2);
		Frames(1);
		// Player still refers to the destroyed cannon, so the check uses Unity's == null rule;
		// Assert.Null would see a non-null reference.
		Assert.True(GameManagerMain.Player == null);
		Assert.Equal(0, Count("EnemyShot(Clone)"));
		Assert.Equal(1, Count("CannonExplosion(Clone)"));
	}

	[Fact]
	public void BestTimeIsReplacedOnlyByAStrictlyLongerRun()
	{
		// The same sum the Stopper makes over 50 frames
		float run = 0;
		// Adding 0.02f fifty times can give a different float from 50 * 0.02f, and finishedTime is
		// compared exactly.
		for (int i = 0; i < 50; i++)
			run += 0.02f;
		PlayerPrefs.SetFloat("BestTime", run);
		// The constructor's frame plus these 49 makes the 50 frames.
		Frames(49);
		Cannon.HitPoints = 0;
		Assert.Equal(run, Find("BestTime").GetComponent<BestTimeText>().stopper.finishedTime);
		// A run that ties the stored best does not count as a new best.
		Assert.False(Find("NewBestLabel").activeSelf);
		// 75.4 seconds is 1 minute 15 seconds; the fraction is dropped.
		Assert.Equal("01:15", GameManagerMain.GetTimePattern(75.4f));
	}

	[Fact]
	public void EnemyFliesAwayFromItsSideFiresAndDiesOnceWithItsRewards()
	{
		// A drop chance of 1 makes the power-up drop certain, so exactly one is expected.
		PowerManager.Instance.dropChance = 1;
		var plane = Spawn("Plane", -30, 10);
		Frames(1);
		// Spawned on the left at x -30, the plane is expected to face right after its first frame.
		Near(Vector3.right, plane.transform.forward);
		Frames(160);
		Assert.True(plane.transform.position.x > -20);
		Assert.True(Count("EnemyShot(Clone)") > 0);
		for (int i = 0; i < 5; i++)
			Engine.Contact(Spawn("NormalShot", 0, 0), plane);
		Assert.False(plane.GetComponent<Enemy>().Alive);
		Assert.Equal(1, LevelManager.Instance.numberOfEnemiesDestroyed);
		Assert.Equal(1, PlayerPrefs.GetInt("EnemyPlanesDestroyed"));
		Assert.Equal(10, CreditsManager.Instance.levelCredits);
		Assert.Equal(1, Count("PowerUp(Clone)"));
		Assert.Equal(LayerMask.NameToLayer("EnemyDead"), plane.layer);
		var floating = Find("FloatingCredits(Clone)");
		Assert.Equal("+10", floating.GetComponent<Text>().text);
		floating.SendMessage("Delete");
		// Delete is expected to lead to a Destroy, which takes effect only when this frame ends.
		Frames(1);
		Assert.Equal(0, Count("FloatingCredits(Clone)"));
		// An enemy without a Rigidbody dies with its rewards too
		var bare = Spawn("Plane", 30, 10);
		UnityEngine.Object.Destroy(bare.GetComponent<Rigidbody>());
		// This frame applies the Rigidbody's removal before the plane is killed, so the kill runs
		// with no Rigidbody.
		Frames(1);
		bare.GetComponent<Enemy>().HitPoints = 0;
		Assert.Equal(2, LevelManager.Instance.numberOfEnemiesDestroyed);
	}

	[Fact]
	public void EnemiesVanishOutOfBoundsAndCrashOnTheTerrain()
	{
		// x -42.5 is expected to lie out of bounds, so one frame removes that plane; x 30 stays in
		// play until it hits the terrain.
		var gone = Spawn("Plane", -42.5f, 10);
		var crashed = Spawn("Plane", 30, 10);
		Frames(1);
		Assert.True(gone == null);
		Engine.Contact(crashed, Find("Terrain"));
		Frames(1);
		Assert.True(crashed == null);
		Assert.Equal(1, Count("LandExplosion(Clone)"));
	}

	[Fact]
	public void HelicopterFiresOnlyWhileHoveringAimsItsTurretAndSpinsOnDeath()
	{
		var helicopter = Spawn("Helicopter", -20, 22);
		var animator = AnimatorOf("HelicopterBody");
		// Frames run until the animator reaches Stopping, and no enemy shot may appear before
		// then. The 1000-frame limit keeps the loop from running forever.
		for (int i = 0; animator.state != "Stopping"; i++)
		{
			Assert.True(i < 1000 && Count("EnemyShot(Clone)") == 0);
			Frames(1);
		}
		Frames(60);
		Assert.True(Count("EnemyShot(Clone)") > 0);
		var turret = Find("Turret").transform;
		Near((Cannon.transform.position - turret.position).normalized, turret.forward);
		// StoppedFinished is sent by hand here and is expected to move the animator to Stopped and
		// clear the Stopping flag.
		Find("HelicopterBody").SendMessage("StoppedFinished");
		Assert.Equal("Stopped", animator.state);
		Assert.False(animator.GetBool("Stopping"));
		helicopter.GetComponent<HelicopterScript>().HitPoints = 0;
		Frames(1);
		// A killed helicopter is expected to be spinning after one frame.
		Assert.True(helicopter.GetComponent<Rigidbody>().angularVelocity.magnitude > 0);
	}

	[Fact]
	public void MisslePlaneLaunchesHomingMissilesAndTurnsItsLauncher()
	{
		Spawn("MisslePlane", -30, 15);
		// Waits at most 200 frames for the first missile.
		for (int i = 0; Count("Missile(Clone)") == 0; i++)
		{
			Assert.True(i < 200);
			Frames(1);
		}
		var missile = Find("Missile(Clone)").transform;
		Assert.Same(Cannon.gameObject, missile.GetComponent<Missle>().target);
		// The gap between the missile's heading and the direction to the cannon should shrink over
		// ten frames, which shows that the missile homes.
		float before = Vector3.Distance(missile.forward, (Cannon.transform.position - missile.position).normalized);
		Frames(10);
		Assert.True(Vector3.Distance(missile.forward, (Cannon.transform.position - missile.position).normalized) < before);
		Frames(80);
		Assert.True(Find("Launcher").transform.forward.x < -0.4f);
	}

	[Fact]
	public void SlowerPenaltyLastsWhileItLivesButIsLeftAloneWhileQuitting()
	{
		var slower = Spawn("Slower", -30, 10);
		Frames(1);
		// A living Slower is expected to put a penalty of 18 on the cannon. Killing it removes the
		// penalty at once.
		Assert.Equal(18, Cannon.SpeedPenalty);
		slower.GetComponent<Slower>().HitPoints = 0;
		Assert.Equal(0, Cannon.SpeedPenalty);
		Spawn("Slower", -42.5f, 10);
		Frames(1);
		// A Slower spawned out of bounds at -42.5 is expected to leave the penalty at 0.
		Assert.Equal(0, Cannon.SpeedPenalty);
		Spawn("Slower", -30, 10);
		Frames(1);
		// The cannon is kept before Quit, which destroys it. The C# object stays readable, so the
		// penalty left after quitting can still be checked.
		var player = Cannon;
		Engine.Quit();
		Assert.Equal(18, player.SpeedPenalty);
	}

	[Fact]
	public void EmpPulseGrowsFadesPastSixtyPercentAndDamagesWhatItTouches()
	{
		var plane = Spawn("Plane", -30, 10);
		var emp = Spawn("EMPPulse", 0, 5);
		// After 12 frames the pulse's animator has no state yet; the 13th frame starts Fading.
		Frames(12);
		Assert.Null(emp.GetComponent<Animator>().state);
		Frames(1);
		Assert.Equal("Fading", emp.GetComponent<Animator>().state);
		Engine.Contact(emp, plane);
		// Touching the plane is expected to leave it at -2 hit points at once.
		Assert.Equal(-2, plane.GetComponent<Enemy>().HitPoints);
		// DetstroyEmp is sent with the name as spelled; after the next frame the pulse is gone.
		emp.SendMessage("DetstroyEmp");
		Frames(1);
		Assert.True(emp == null);
	}

	[Fact]
	public void ExplodingShotIsRemovedAfterItsLifespan()
	{
		var bomb = Spawn("BombShot", 0, 5);
		// The bomb is expected to outlive 98 frames and to be gone within 3 more.
		Frames(98);
		Assert.True(bomb != null);
		Frames(3);
		Assert.True(bomb == null);
	}

	[Fact]
	public void LaserHitFlashesTheEnemyToItsHurtColourAndBackToWhite()
	{
		var plane = Spawn("Plane", -30, 10);
		Frames(1);
		Engine.Contact(Spawn("LaserShot", -30, 10), plane);
		Frames(4);
		// Four frames after a laser contact, the plane's green channel is below 0.9. Forty frames
		// later it is back to 1 and Hurt is cleared.
		Assert.True(plane.GetComponent<Renderer>().color.g < 0.9f);
		Frames(40);
		Assert.Equal(1, plane.GetComponent<Renderer>().color.g, 3);
		Assert.False(plane.GetComponent<LaserHit>().Hurt);
	}

	[Fact]
	public void StoreShowsPricesAndTheSelectedCannonDefaultingToDefaultCannon()
	{
		var heavy = Find("HeavyCannon");
		// Only DefaultCannon starts with the selected sprite. HeavyCannon shows its price, not the
		// purchased label.
		Assert.Same(StoreManager.Instance.CannonSelectedSprite, Find("DefaultCannon").GetComponent<Image>().sprite);
		Assert.Same(StoreManager.Instance.CannonNotSelectedSprite, heavy.GetComponent<Image>().sprite);
		Assert.True(heavy.GetComponent<CannonButton>().priceText.activeSelf);
		Assert.False(heavy.GetComponent<CannonButton>().purchasedText.activeSelf);
		heavy.SendMessage("OnToggle");
		// After OnToggle, both buttons are asked to CheckSelected so that both sprites are
		// refreshed.
		heavy.SendMessage("CheckSelected");
		Find("DefaultCannon").SendMessage("CheckSelected");
		Assert.Same(StoreManager.Instance.CannonSelectedSprite, heavy.GetComponent<Image>().sprite);
		Assert.Same(StoreManager.Instance.CannonNotSelectedSprite, Find("DefaultCannon").GetComponent<Image>().sprite);
	}

	[Fact]
	public void AdBonusRecalculatesThePostGameCredits()
	{
		var plane = Spawn("Plane", -30, 10);
		Frames(1);
		plane.GetComponent<Enemy>().HitPoints = 0;
		Cannon.HitPoints = 0;
		// Killing one plane gives 10 credits, and the ad bonus is expected to double the total to
		// 20.
		Assert.Equal("10", Find("TotalCreditsNumber").GetComponent<Text>().text);
		Find("WatchAdButton").SendMessage("RecalculateBonusCredits");
		Assert.Equal("20", Find("TotalCreditsNumber").GetComponent<Text>().text);
	}

	[Fact]
	public void HelpPagesEndInFinishAndBackOnTheFirstReturnsToTheMainMenu()
	{
		var help = Find("HowToPlay");
		help.SendMessage("nextPicture");
		help.SendMessage("nextPicture");
		// Two nextPicture steps reach the third page, where Finish replaces Next.
		Assert.Equal("Help3", Find("HelpImage").GetComponent<Image>().sprite.name);
		Assert.True(Find("FinishButton").activeSelf && !Find("NextButton").activeSelf);
		help.SendMessage("previousPicture");
		help.SendMessage("previousPicture");
		Assert.Equal("Help1", Find("HelpImage").GetComponent<Image>().sprite.name);
		Assert.False(Find("BlackMask").activeSelf);
		help.SendMessage("previousPicture");
		// Going back from the first page brings up the black mask. HalfFadeFinished switches to
		// the main menu, and FadeFinished hides the mask.
		Assert.True(Find("BlackMask").activeSelf);
		Find("BlackMask").SendMessage("HalfFadeFinished");
		Assert.True(Find("MainMenu").activeSelf && !help.activeSelf);
		Find("BlackMask").SendMessage("FadeFinished");
		Assert.False(Find("BlackMask").activeSelf);
	}

	[Fact]
	public void ScreenEffectsClickFadeAndHideThemselvesAndTheRotateHintShowsOnce()
	{
		Find("PauseButton").GetComponent<ClickSound>().OnPointerDown(new PointerEventData());
		// A click plays exactly one Click clip on the music player.
		Assert.Equal("Click", GameManagerMain.MusicPlayer.played.Single().name);
		var fade = Find("Fade").GetComponent<RawImage>();
		// The Fade image is still enabled 101 frames in, counting the constructor's frame, and is
		// disabled by frame 161.
		Frames(100);
		Assert.True(fade.enabled);
		Frames(60);
		Assert.False(fade.enabled);
		Find("LevelText").SendMessage("Disable");
		Assert.False(Find("LevelText").activeSelf);
		Spawn("Plane", -30, 10);
		Frames(1);
		var hint = Find("RotateHint");
		// The first plane shows the rotate hint. After FadeOut and Disable, a second plane does
		// not bring it back.
		Assert.True(hint.activeSelf);
		hint.SendMessage("FadeOut");
		Assert.True(hint.GetComponent<Animator>().GetBool("fadingOut"));
		hint.SendMessage("Disable");
		Spawn("Plane", 30, 10);
		Frames(1);
		Assert.False(hint.activeSelf);
	}

	[Fact]
	public void AhuiIsPushedByTheJoystickHarderInSlowMotion()
	{
		var body = Find("Ahui").GetComponent<Rigidbody>();
		CrossPlatformInputManager.SetAxis("Horizontal", 1);
		Frames(2);
		// Full tilt gives Ahui a velocity of 2 over two frames. Halving the time scale is expected
		// to double it to 4 within one frame.
		Assert.Equal(2, body.velocity.x, 3);
		Time.timeScale = 0.5f;
		Frames(1);
		Assert.Equal(4, body.velocity.x, 3);
	}
}
