using UnityEngine;
using UnitySampleAssets.CrossPlatformInput;

/// <summary>
/// Player cannon: reads the selected control scheme each frame, aims the joint, moves the body by
/// force, fires on a cooldown and owns health, special ammo and shield state.
/// </summary>
public class CannonControler : MonoBehaviour {
	private GameObject currentShot;
	public GameObject CannonJoint;
	public GameObject CannonUnit;		// Object that is used to Index (argument) the fire
	public Cannon cannon;
	
	private Animator animator;				// General cannon animator component
	private Animator cannonUnitAnimator;	// Animator just to the cannon unit, who is going to animate the cannon

	public GameObject defaultShot;			// Default shot, bullet
	public GameObject muzzleEffect;	// Effect of a beem going out of the gun
	public int bulletLevel;					// Kind of level to powerups
	public GameObject destroyedExplosion;	// Effect if the player is destroyed
	[SerializeField]
	public float shieldLength;				// Time that the powerup keep working
	private float shieldTimer;				// Shield timer
	private bool shieldActive;

	// Life and ammo information
	public HudManager hudManager;
	[SerializeField]
	private int hitPoints;
	[SerializeField]
	private int specialAmmo;
	private Rigidbody rigidbody;
	public float acceleration;
	public float topSpeed;
	public float SpeedPenalty;
	public float FireRate;
	private float bonusFireRate;
	private float interval;
	
	// Controller
	public float xRotation;
	public float yRotation;
	public float xMovement;
	
	// Enemies are stopped by a helicopter, so dont allow to shoot
	public bool allowedToFire = true;

	/// <summary>
	/// Setting the shot also refreshes the HUD weapon icon, so assign through this property rather
	/// than the field.
	/// </summary>
	public GameObject CurrentShot{
		get
		{
			return currentShot;
		}
		set
		{
			currentShot = value;
			ChangeWeaponIcon();
		}
	}
	
	// Get BulletLevel to set using another external scripts
	public int BulletLevel{
		get
		{
			return bulletLevel;
		}
		set
		{
			bulletLevel = value;
			updateBulletLevel();
			ChangeWeaponIcon();
		}
	}
	
	// Activates the shield and controll it
	public bool ShieldActive{
		get
		{
			return shieldActive;
		}
		set
		{
			shieldActive = value;
			// Turning the shield on restarts its full timer and removes any leftover blinking from
			// a shield that was about to expire.
			if(shieldActive){
				shieldTimer = shieldLength;
				cannon.shieldEffect.SetActive(true);
				Destroy(cannon.shieldEffect.GetComponent<Blinking>());
			}
			else{
				cannon.shieldEffect.SetActive(false);
			}
		}
	}
	
	// Controll the HitPoint that the player has, the consequence of a enemy hit, he can die
	public int HitPoints{
		get
		{
			return hitPoints;
		}
		set
		{
			// While the shield is active the lower bound is the current value, so damage is
			// ignored but healing still counts; the cap is always 10.
			hitPoints = Mathf.Clamp(value, shieldActive ? hitPoints : 0, 10);
			
			hudManager.UpdateHealth(hitPoints);
			
			if(hitPoints <= 0)
			{
				KillCanon();
			}
		}
	}
	
	// Controll the special ammontion
	public int SpecialAmmo{
		get
		{
			return specialAmmo;
		}
		set
		{
			// The barrel reset uses the old count, so it runs only when ammo was already empty
			// before this assignment.
			if(specialAmmo == 0){
				cannon.SetOneBarrel(CannonJoint);
			}
			specialAmmo = value;
			hudManager.UpdateAmmo(specialAmmo);
			// Running out of ammo falls back to the default shot and reapplies the normal-shot
			// bullet level.
			if(specialAmmo <= 0){
				CurrentShot = defaultShot;
				updateBulletLevel();
			}
		}
	}
	
	/// <summary>
	/// The shot assignment needs the cannon found just above, because it updates the weapon icon
	/// through it.
	/// </summary>
	void Start () {
		interval = 0;
		
		// Load the objects equipped on the Cannon
		CannonJoint = GameObject.Find("CannonJoint");
		CannonUnit = transform.GetChild(0).gameObject;
		cannonUnitAnimator = CannonUnit.GetComponent<Animator>();
		cannon = CannonUnit.GetComponent<Cannon>();
		
		shieldActive = false;
		CurrentShot = defaultShot;
		
		animator = gameObject.GetComponent<Animator>();
		BulletLevel = 1;
		
		rigidbody = gameObject.GetComponent<Rigidbody>();
	}
	
	void Update () {
		// Controll the rotation with PC controls
		if(GameManagerMain.pcControls){
			xRotation += Input.GetAxis("Mouse X");
			Debug.Log(Input.GetAxis("Mouse X"));
			Debug.Log("rotation ="+xRotation.ToString());
		}
		
		// Controll the rotation with touch controls
		else {
			xRotation = CrossPlatformInputManager.GetAxis("HorizontalRotate");
		}
		yRotation = CrossPlatformInputManager.GetAxis("VerticalRotate");
		
		// Squaring while keeping the sign makes small stick tilts aim finely, for example 0.5
		// becomes 0.25.
		yRotation *= Mathf.Abs(yRotation);
		
		// Controll the movement withc joystick
		if(GameManagerMain.joystickControls)
		{
			xMovement = CrossPlatformInputManager.GetAxis("Horizontal");
		}
		
		// Controll the movement with accelerometer
		if(GameManagerMain.accelerometerControls)
		{
			// Tilt is scaled by 5, so a 0.2 tilt gives the same movement as a joystick pushed
			// fully to 1.
			xMovement = Input.acceleration.x * 5.0f;
		}
		
		bool fireButton = CrossPlatformInputManager.GetButton("firing");
		
		// Control the cannon rotation movement and limita it to 25 grades and 90 grades vertical
		if(xRotation != 0 || yRotation != 0)
		{
			// Aim height is held between 0.25 and 0.9 so the barrel never points level or straight
			// up.
			yRotation = Mathf.Clamp(yRotation, 0.25f, 0.9f);
			CannonJoint.transform.LookAt(CannonJoint.transform.position + new Vector3(xRotation, yRotation, 0.0f), Vector3.left);
		}
		
		// Fire everytime you press the fire button or key
		if(allowedToFire && fireButton && interval == 0)
		{	
			Shoot();
		}
		
		// Handle the fireRate and if the power up is added, decress the interval between shotings
		if(Time.timeScale > 0)
		{
			// Dividing by timeScale counts the cooldown in real time, so slow motion does not slow
			// the fire rate. It is skipped while paused to avoid dividing by zero.
			interval-= Time.deltaTime / Time.timeScale;
			// The upper bound also cuts off any longer cooldown left over after the fire-rate
			// bonus changes.
			interval = Mathf.Clamp(interval, 0, 
				FireRate-(CurrentShot.name == "NormalShot" ? bonusFireRate : 0));
		}
		
		// Decreses the shield, if the shield is alive and then destroies it
		if(shieldActive)
		{
			shieldTimer -= Time.deltaTime;
			// The shield starts blinking once 1.6 seconds remain, and the blinking is added only
			// once.
			if(shieldTimer <= 1.6f
				&& cannon.shieldEffect.GetComponent<Blinking>() == null)
			{
				cannon.shieldEffect.AddComponent<Blinking>();
			}
			if(shieldTimer <= 0){
				Destroy(cannon.shieldEffect.GetComponent<Blinking>());
				ShieldActive = false;
			}
		}
	}
	
	void FixedUpdate () {
		// Controll the horizontal movement
		if (xMovement != 0 && rigidbody != null)
		{
			// Force is divided by timeScale so movement keeps its pace under slow motion.
			rigidbody.AddForce(xMovement * acceleration / Time.timeScale, 0.0f, 0.0f, ForceMode.Force);
		}
		
		// Controll the velocity using the power up
		if(rigidbody.velocity.magnitude > topSpeed)
		{
			// Above top speed the velocity is reset to top speed minus the penalty, raised by 1.2
			// whenever the game is not running at normal speed.
			rigidbody.velocity = rigidbody.velocity.normalized*(topSpeed-SpeedPenalty)
				*(Time.timeScale != 1 ? 1.2f : 1.0f);
		}
	}
	
	private void Shoot(){
		cannon.Shoot();
		GetComponent<AudioSource>().PlayOneShot(CurrentShot.GetComponent<ShotBehavior>().SoundEffect);
		
		interval = FireRate - (CurrentShot.name == "NormalShot" ? bonusFireRate : 0);
		// Only special shots use up ammo; the last one switches back to the default shot.
		if(CurrentShot.name != "NormalShot"){
			SpecialAmmo--;
		}
	}
	
	// Kill the cannon and show the postgamescreen
	// Called in hitpoints to destroy the cannon
	private void KillCanon(){
		// The post-game screen is shown before this object is destroyed.
		GameManagerMain.ShowPostGameScreen(EndGameState.Lost);
		if(destroyedExplosion != null)
		{
			Instantiate(destroyedExplosion, gameObject.transform.position, Quaternion.identity);
		}
		Destroy(gameObject);
	}
	
	// Handle the update bullet level of the cannon and implements the effect of the power up
	private void updateBulletLevel(){
		Debug.Log(FireRate - bonusFireRate);
		// Only normal shots change fire rate and barrels; special shots leave them as they are.
		if(currentShot.GetComponent<ShotBehavior>().shotType == ShotTypes.Normal){	
			switch(bulletLevel)
			{
				case 1:
					bonusFireRate = 0.0f;
					cannon.SetOneBarrel(CannonJoint);
					break;
				case 2:
					bonusFireRate = PowerManager.FireRateBonus;
					cannon.SetOneBarrel(CannonJoint);
					break;
				case 3:
					bonusFireRate = PowerManager.FireRateBonus;
					cannon.SetTwoBarrels(CannonJoint);
					break;
			}
		}
	}
	
	// Open the silos animation
	public void OpenSilos(){
		cannonUnitAnimator.SetBool("Silos Open", true);
		cannonUnitAnimator.SetBool("Silos Close", false);
	}
	
	// Close the silos animation
	public void CloseSilos(){
		cannonUnitAnimator.SetBool("Silos Close", true);
		cannonUnitAnimator.SetBool("Silos Open", false);
	}
	
	private void ChangeWeaponIcon()
	{
		if(cannon.weaponSprite != null)
		{
			// The icon shows two bullets only at level 3, which matches the two barrels.
			switch(CurrentShot.GetComponent<ShotBehavior>().shotType)
			{
				case ShotTypes.Normal:
					if(bulletLevel < 3){
						cannon.weaponSprite.sprite = PowerManager.Instance.oneBulletSprite;
					}
					else{
						cannon.weaponSprite.sprite = PowerManager.Instance.twoBulletSprite;
					}
					break;
				case ShotTypes.Laser:
					cannon.weaponSprite.sprite = PowerManager.Instance.laserSprite;
					break;
				case ShotTypes.Bomb:
					cannon.weaponSprite.sprite = PowerManager.Instance.bombSprite;
					break;
			}
		}
		
	}
}
