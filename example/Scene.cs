// The level as the Unity editor would have saved it, built in code: the scripts' components with
// their serialized fields, and the prefabs. Art and sound are blank placeholders with names.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;

public static class Scene
{
	/// <summary>
	/// Prefabs by name, filled by Build. The spawn and set commands in Program look names up here.
	/// </summary>
	public static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();

	public static void Build()
	{
		// Build starts from an empty table, so prefabs from an earlier call do not linger.
		prefabs.Clear();
		// Each shot is a named prefab with its damage and speed: the normal shot does 1 damage at
		// speed 40, the bomb 5 at 20.
		var normalShot = Shot("NormalShot", ShotTypes.Normal, 1, 40);
		var bombShot = Shot("BombShot", ShotTypes.Bomb, 5, 20);
		bombShot.AddComponent<ExplodingShotCollider>().lifespan = 2;
		Shot("LaserShot", ShotTypes.Laser, 2, 60);
		var enemyShot = Shot("EnemyShot", ShotTypes.Normal, 1, 20);
		var missile = Shot("Missile", ShotTypes.Normal, 2, 8);
		// Missle turns the missile toward its target at 2 radians per second, while ShotBehavior
		// moves it at speed 8.
		missile.AddComponent<Missle>().turnSpeed = 2;
		var oneBarrel = Barrel("OneBarrel", 0);
		// These are tip offsets across the barrel: one centred tip, or two at -0.3 and 0.3.
		var twoBarrels = Barrel("TwoBarrels", -0.3f, 0.3f);
		var floating = Prefab("FloatingCredits");
		floating.AddComponent<FloatingCredits>();
		floating.AddComponent<Text>();
		// Effects carry no components; only their names matter.
		foreach (var effect in new[] { "MuzzleEffect", "AirExplosion", "LandExplosion", "CannonExplosion", "PowerUp" })
			Prefab(effect);

		// The plane has 3 hit points, gives 10 credits and fires EnemyShot, with LaserHit's
		// hurtColor set to red.
		var plane = Enemy<Enemy>("Plane", 3, 10, enemyShot);
		plane.gameObject.AddComponent<LaserHit>().hurtColor = new Color(1, 0, 0);
		var helicopter = Enemy<HelicopterScript>("Helicopter", 5, 20, enemyShot);
		helicopter.maxYSpawnOffset = 4;
		helicopter.timeRandomRange = new Vector2(2, 4);
		helicopter.forcePosition = Child("ForcePosition", helicopter.gameObject, new Vector3(1, 0.5f, 0));
		// Set goes through reflection, so it reaches fields and properties that are not public as
		// well as public ones.
		Set(helicopter, "turret", Child("Turret", helicopter.gameObject, Vector3.zero));
		var body = Child("HelicopterBody", helicopter.gameObject, Vector3.zero);
		var bodyAnimator = body.AddComponent<Animator>();
		body.AddComponent<HelicopterAnimationHandler>();
		// Setting each bool to false registers it with the Animator, so it appears among the
		// parameters without turning on or changing the state.
		foreach (var parameter in new[] { "StartMoving", "Stopping", "Stopped" })
			bodyAnimator.SetBool(parameter, false);
		Set(helicopter, "helicopterAnimator", bodyAnimator);
		var misslePlane = Enemy<MisslePlane>("MisslePlane", 4, 15, missile);
		Set(misslePlane, "silo", Child("Silo", misslePlane.gameObject, new Vector3(0, -0.5f, 0)));
		Set(misslePlane, "launcher", Child("Launcher", misslePlane.gameObject, Vector3.zero));
		Set(misslePlane, "rotationSpeed", 0.5f);
		misslePlane.launchArcRange = 60;
		misslePlane.rotationDelay = 1;
		Enemy<Slower>("Slower", 3, 5, null);
		var emp = Prefab("EMPPulse");
		var pulse = emp.AddComponent<EMPPulse>();
		pulse.damage = 5;
		pulse.speed = 20;
		pulse.maximumSize = 10;
		// The pulse's animator sits on the pulse object itself, next to a trigger collider.
		pulse.animator = emp.AddComponent<Animator>();
		emp.AddComponent<Collider>().isTrigger = true;
		// Each prefab made so far is handed to Engine.Prefab; a prefab added to the table after
		// this loop would not be.
		foreach (var prefab in prefabs.Values)
			Engine.Prefab(prefab);

		// Game manager
		var manager = new GameObject("GameManager");
		// All managers share one object. ShowPostGameScreen reads the Stopper from it,
		// GameManagerMain takes its AudioSource as the music player, and BlackMaskScript is given
		// this object.
		var gameManager = manager.AddComponent<GameManagerMain>();
		var transition = manager.AddComponent<ScreenTransition>();
		var power = manager.AddComponent<PowerManager>();
		power.oneBulletSprite = Art<Sprite>("OneBulletIcon");
		power.twoBulletSprite = Art<Sprite>("TwoBulletIcon");
		power.laserSprite = Art<Sprite>("LaserIcon");
		power.bombSprite = Art<Sprite>("BombIcon");
		// With dropChance 0.3, GetRandomPowerUp returns this single power-up when its roll in [0,
		// 1) is below 0.3, and null otherwise.
		power.powerUps = new[] { prefabs["PowerUp"] };
		power.dropChance = 0.3f;
		// AddCreditsFromEnemy instantiates this prefab and writes into its Text, which is why
		// FloatingCredits carries one.
		manager.AddComponent<CreditsManager>().floatingCredits = floating;
		manager.AddComponent<LevelManager>();
		manager.AddComponent<AchivementManager>();
		var tutorial = manager.AddComponent<TutorialManager>();
		var store = manager.AddComponent<StoreManager>();
		store.CannonSelectedSprite = Art<Sprite>("CannonSelected");
		store.CannonNotSelectedSprite = Art<Sprite>("CannonNotSelected");
		manager.AddComponent<AudioSource>();
		var stopper = manager.AddComponent<Stopper>();

		// The player's cannon: its first child is the cannon unit
		var cannon = new GameObject("Cannon");
		// GameManagerMain's Awake finds the player by the name Cannon, so this name must stay.
		cannon.transform.position = new Vector3(0, 1, 0);
		cannon.AddComponent<Rigidbody>();
		cannon.AddComponent<AudioSource>();
		cannon.AddComponent<Animator>();
		cannon.AddComponent<Collider>();
		var controler = cannon.AddComponent<CannonControler>();
		controler.defaultShot = normalShot;
		controler.muzzleEffect = prefabs["MuzzleEffect"];
		controler.destroyedExplosion = prefabs["CannonExplosion"];
		controler.shieldLength = 5;
		controler.acceleration = 50;
		controler.topSpeed = 20;
		controler.FireRate = 0.3f;
		// Ten hit points, set by reflection like the enemies' hitPoints.
		Set(controler, "hitPoints", 10);
		var unit = Child("CannonUnit", cannon, Vector3.zero);
		var unitCannon = unit.AddComponent<Cannon>();
		unitCannon.movementAnimator = unit.AddComponent<Animator>();
		unitCannon.weaponSprite = Child("WeaponIcon", unit, Vector3.zero).AddComponent<SpriteRenderer>();
		unitCannon.shieldEffect = Child("ShieldEffect", unit, Vector3.zero);
		unitCannon.shieldEffect.AddComponent<Renderer>();
		unitCannon.shieldEffect.SetActive(false);
		unitCannon.oneBarrelModel = oneBarrel;
		unitCannon.twoBarrelModel = twoBarrels;
		var joint = Child("CannonJoint", cannon, new Vector3(0, 0.5f, 0));
		joint.transform.LookAt(joint.transform.position + Vector3.up, Vector3.left);
		// The barrel is a copy of the one-barrel model at the joint's pose, parented to the joint
		// so it turns with it. Its only child is the tip that shots start from.
		var barrel = Object.Instantiate(oneBarrel, joint.transform.position, joint.transform.rotation);
		barrel.transform.SetParent(joint.transform);
		unitCannon.barrelsTip = new[] { barrel.transform.GetChild(0).gameObject };

		// HUD
		var hud = new GameObject("HUD").AddComponent<HudManager>();
		hud.healthText = Child("HealthText", hud.gameObject, Vector3.zero).AddComponent<Text>();
		hud.ammoText = Child("AmmoText", hud.gameObject, Vector3.zero).AddComponent<Text>();
		controler.hudManager = hud;
		Child("Joystick", hud.gameObject, Vector3.zero).AddComponent<JoystickCheck>();
		var directions = Child("DirectionButtons", hud.gameObject, Vector3.zero);
		directions.AddComponent<DirectionCheck>();
		Child("Left", directions, Vector3.zero).AddComponent<DirectionButton>().sensivity = -1;
		Child("Right", directions, Vector3.zero).AddComponent<DirectionButton>().sensivity = 1;
		Child("ControlJoystick", hud.gameObject, Vector3.zero).AddComponent<JoystickControlButton>();
		Child("ControlAccelerometer", hud.gameObject, Vector3.zero).AddComponent<AccelerometerControlsButton>();
		Child("ControlDirections", hud.gameObject, Vector3.zero).AddComponent<DirectionsButton>();
		Child("PauseButton", hud.gameObject, Vector3.zero).AddComponent<ClickSound>().clickSound = Art<AudioClip>("Click");

		// Screens
		var postGame = new GameObject("PostGameScreen");
		var currentTime = Child("CurrentTime", postGame, Vector3.zero);
		currentTime.AddComponent<Text>();
		// CurrentTimeText and BestTimeText read the same Stopper that ShowPostGameScreen stops.
		currentTime.AddComponent<CurrentTimeText>().stopper = stopper;
		var newBest = Child("NewBestLabel", postGame, Vector3.zero);
		// The new-best label starts hidden and is handed to BestTimeText.
		newBest.SetActive(false);
		var bestTime = Child("BestTime", postGame, Vector3.zero);
		bestTime.AddComponent<Text>();
		var bestTimeText = bestTime.AddComponent<BestTimeText>();
		bestTimeText.stopper = stopper;
		bestTimeText.bestTimeText = newBest;
		var total = Child("TotalCreditsNumber", postGame, Vector3.zero);
		total.AddComponent<Text>();
		total.AddComponent<TotalLevelCreditsScript>();
		Child("WatchAdButton", postGame, Vector3.zero).AddComponent<AdsCredits>();
		// The screen stays off until ShowPostGameScreen, which stops the Stopper first. Enabling
		// it makes TotalLevelCreditsScript show the level's credits.
		postGame.SetActive(false);
		gameManager.postGameScreen = postGame;

		var mainMenu = new GameObject("MainMenu");
		// Hidden at start; onHalfFadeFinished turns it on and turns the help and store screens
		// off.
		mainMenu.SetActive(false);
		var help = new GameObject("HowToPlay");
		var helpScreen = help.AddComponent<HowToPlayScreen>();
		helpScreen.helpImage = Child("HelpImage", help, Vector3.zero).AddComponent<Image>();
		helpScreen.HelpPictures = new[] { Art<Sprite>("Help1"), Art<Sprite>("Help2"), Art<Sprite>("Help3") };
		helpScreen.backButton = Child("BackButton", help, Vector3.zero);
		helpScreen.nextButton = Child("NextButton", help, Vector3.zero);
		helpScreen.finishButton = Child("FinishButton", help, Vector3.zero);
		var storeScreen = new GameObject("Store");
		foreach (var name in new[] { "DefaultCannon", "HeavyCannon" })
		{
			var button = Child(name, storeScreen, Vector3.zero);
			button.AddComponent<Image>();
			var cannonButton = button.AddComponent<CannonButton>();
			cannonButton.CannonName = name;
			cannonButton.priceText = Child("Price", button, Vector3.zero);
			cannonButton.purchasedText = Child("Purchased", button, Vector3.zero);
		}
		var mask = new GameObject("BlackMask");
		mask.AddComponent<BlackMaskScript>().gameManager = manager;
		// The mask stays off until ScreenTransition.MainMenu turns it on, and onFadeFinished turns
		// it off again.
		mask.SetActive(false);
		transition.blackMask = mask;
		transition.mainMenu = mainMenu;
		transition.screens = new[] { help, storeScreen };
		var fade = new GameObject("Fade");
		fade.AddComponent<RawImage>();
		fade.AddComponent<Fade>();
		tutorial.rotateTutorial = new GameObject("RotateHint");
		tutorial.rotateTutorial.AddComponent<Animator>();
		tutorial.rotateTutorial.AddComponent<TutorialBox>();
		// Hidden until CheckRotateTutorial shows it, once per saved preferences.
		tutorial.rotateTutorial.SetActive(false);
		new GameObject("LevelText").AddComponent<LevelText>();

		new GameObject("Terrain").AddComponent<Collider>();
		var ahui = new GameObject("Ahui");
		ahui.AddComponent<Rigidbody>();
		ahui.AddComponent<Ahui>();
	}

	static GameObject Prefab(string name)
	{
		// A name used twice replaces the earlier prefab in the table.
		return prefabs[name] = new GameObject(name);
	}

	static GameObject Shot(string name, ShotTypes type, int damage, float speed)
	{
		var shot = Prefab(name).AddComponent<ShotBehavior>();
		shot.shotType = type;
		shot.Damage = damage;
		shot.speed = speed;
		// Each shot's sound is a placeholder clip named after the shot, e.g. LaserShotSound.
		shot.SoundEffect = Art<AudioClip>(name + "Sound");
		shot.gameObject.AddComponent<Collider>();
		return shot.gameObject;
	}

	// The joint looks up with Vector3.left as its up, so a tip's local y lies along the screen's x.
	static GameObject Barrel(string name, params float[] tipsAcross)
	{
		var barrel = Prefab(name);
		foreach (var across in tipsAcross)
			Child("Tip", barrel, new Vector3(0, across, 1)).tag = "BarrelTip";
		return barrel;
	}

	static T Enemy<T>(string name, int hitPoints, int credits, GameObject shot) where T : Enemy, new()
	{
		var enemy = Prefab(name);
		// Every enemy is kinematic, so the Rigidbody step never moves it by velocity or force.
		enemy.AddComponent<Rigidbody>().isKinematic = true;
		enemy.AddComponent<Collider>();
		enemy.AddComponent<Renderer>();
		var script = enemy.AddComponent<T>();
		// All enemies share speed 5, fire rates from 1 to 3 and explosion force 500; only hit
		// points, credits and shot vary.
		script.Speed = 5;
		script.FireRateMin = 1;
		script.FireRateMax = 3;
		script.Shot = shot;
		script.credits = credits;
		script.airExplosion = prefabs["AirExplosion"];
		script.landExplosion = prefabs["LandExplosion"];
		Set(script, "hitPoints", hitPoints);
		Set(script, "explosionForce", 500f);
		return script;
	}

	static GameObject Child(string name, GameObject parent, Vector3 localPosition)
	{
		var child = new GameObject(name);
		// The world position is the parent's position plus its rotation applied to the offset. For
		// example, CannonJoint is (0, 1, 0) plus (0, 0.5, 0), giving (0, 1.5, 0), while the cannon
		// is unrotated.
		child.transform.position = parent.transform.position + parent.transform.rotation * localPosition;
		child.transform.SetParent(parent.transform);
		return child;
	}

	static T Art<T>(string name) where T : Object, new()
	{
		// A named, otherwise empty asset; only the name shows in output.
		return new T { name = name };
	}

	// A field or property, public or not, as the inspector sees it.
	public static MemberInfo Member(object target, string name)
	{
		// Climbs the base types because a lookup on a derived type does not return private members
		// that its base classes declare. The nearest class's match wins.
		for (var type = target.GetType(); type != null; type = type.BaseType)
		{
			var member = type.GetMember(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
				.FirstOrDefault(m => m is FieldInfo || m is PropertyInfo);
			if (member != null)
				return member;
		}
		return null;
	}

	public static void Set(object target, string name, object value)
	{
		// The member must exist: if there is none, the field branch gets null and throws.
		var member = Member(target, name);
		if (member is PropertyInfo property)
			property.SetValue(target, value);
		else
			((FieldInfo)member).SetValue(target, value);
	}
}
