using UnityEngine;

/// <summary>
/// Base enemy: flies away from the side it spawned on, fires at random intervals and, on death,
/// drops a power-up and credits and updates the stats.
/// </summary>
public class Enemy : MonoBehaviour {
	public float Speed;
	public float FireRateMin;
	public float FireRateMax;
	
	protected float interval;
	public GameObject Shot;
	public GameObject firePoint;
	
	// Information about the hit point, if alive etc.
	[SerializeField]
	private int hitPoints;
	private bool alive;
	
	// information about the power up that he is going to drop
	private GameObject powerUp;
	
	public int credits; // credits that he going to drop
	public float minYSpawnOffset;				//a helicopter is a flying enemy that has a spawn offset depending on spawnzit is. other enemies should just et these values to 0.
	public float maxYSpawnOffset;
	
	protected Vector3 direction;
	
	// The explosion center effect, and the effect when destroyed, for land and air
	public GameObject explosionCenter;
	[SerializeField]
	private float explosionForce;
	public GameObject airExplosion;
	public GameObject landExplosion;
	
	// Controll the hit point and if the enemy hit point goes bellow zeros dies
	public int HitPoints{
		get
		{
			return hitPoints;
		}
		set
		{
			hitPoints = value;
			// The alive check makes sure Kill runs only once, even if more hits follow.
			if(hitPoints <= 0 && alive){
				Alive = false;
			}
		}
	}
	
	// If alive = false, kill the enemy
	public bool Alive{
		get
		{
			return alive;
		}
		set
		{
			// This assigns and tests in one step; setting false always calls Kill, even when the
			// enemy was already dead.
			if(!(alive = value)){
				Kill();
			}
		}
	}
	
	// spawn of the enemy
	protected void Start () {
		// Enemies that spawn on the left travel right, and the other way round.
		if(transform.position.x < 0)
		{
			direction = Vector3.right;
		}else{
			direction = Vector3.left;
		}
		transform.forward = direction;
		
		interval = Random.Range(FireRateMin, FireRateMax);
		alive = true;
		
		// Define which power up he is going to drop
		powerUp = PowerManager.GetRandomPowerUp();
		// Spawning every enemy lets the tutorial decide whether to show the rotate hint.
		TutorialManager.Instance.CheckRotateTutorial();
	}
	
	// Enemy shoot anything around the way
	protected void Update () { 
		if(alive)
		{
			Move ();
			Shoot ();
		}
		
		// Destroys the enemy it is out of the arena
		if(OutOfBounds()){
			Destroy(gameObject);
		}
	}
	
	// Verify if any enemy is not out of bounds
	private bool OutOfBounds(){
		if(transform.position.x < -42.0f || 
			transform.position.x > 42.0f ||
			transform.position.y < -1)
		{
			return true;
		}
		return false;
	}
	
	protected virtual void Move(){
		// Enemies move faster in slow motion and stop when the game is paused.
		transform.Translate(transform.forward * Speed * Time.deltaTime * Time.timeScale);
	}
	
	// Basic shot functions, if alive handle the shot interval and if the shot isnot null, instante the bullet
	protected virtual void Shoot(){
		if(alive)
		{
			interval -= Time.deltaTime;
			if(interval <= 0)
			{
				Fire();
				interval = Random.Range(FireRateMin, FireRateMax);
			}
		}
	}
	
	// Spawn the shot
	protected virtual void Fire()
	{
		if(Shot != null)
		{
			GameObject shot = Instantiate(Shot);
			// The firePoint, or this object when there is none, is passed to the shot as its spawn
			// origin.
			shot.SendMessage("Spawn", firePoint != null ? firePoint : gameObject);
		}
	}
	
	// explode the gameobject and handles the effect, death and add the credit if the enemy is Destroyed, show explosion forces etc.
	protected virtual void Kill(){
		if(GetComponent<Rigidbody>() != null)
		{
			GetComponent<Rigidbody>().isKinematic = false;
			// Wreckage is pushed further along its direction of travel, and the force is divided by
			// timeScale to make up for slow motion.
			GetComponent<Rigidbody>().AddForce(new Vector3(2000.0f / Time.timeScale * direction.x, 0.0f, 0.0f));
		}
		
		// Instantiate the explosion
		if(airExplosion != null){
			Instantiate(airExplosion, gameObject.transform.position, Quaternion.identity);
			if(GetComponent<Rigidbody>() != null)
			{
				if(explosionCenter != null)
				{
					GetComponent<Rigidbody>().AddExplosionForce(explosionForce / Time.timeScale, explosionCenter.transform.position, 4.0f, 0.0f);
				}else{
					GetComponent<Rigidbody>().AddExplosionForce(explosionForce / Time.timeScale, gameObject.transform.position, 8.5f, 0.0f);
				}
			}
		}
		
		// If the power up is not null, spawns the power up in this enemy
		if(powerUp != null)
		{
			Instantiate(powerUp, gameObject.transform.position, powerUp.transform.rotation);
		}
		
		// Moves the enemy to a Dead Layer, to setups his collision that he is a dead enemy
		gameObject.layer = LayerMask.NameToLayer("EnemyDead");
		
		// Add force, adds credit and setup the leveland the achievements
		if(credits > 0){
			CreditsManager.Instance.AddCreditsFromEnemy(credits, gameObject.transform.position);
		}
		LevelManager.Instance.numberOfEnemiesDestroyed++;
		AchivementManager.Instance.EnemyPlanesDestroyed++;
	}
	
	// Take hit when the shot collides
	void OnCollisionEnter(Collision col)
	{
		// Only enemies that have a land explosion blow up and vanish when they hit the terrain.
		if((col.gameObject.name == "Terrain") && (landExplosion != null))
		{
			Instantiate(landExplosion, gameObject.transform.position, Quaternion.identity);
			Destroy(gameObject);
		}
		
		ShotBehavior shot;
		if((shot = col.collider.gameObject.GetComponent<ShotBehavior>()) != null)
		{
			HitPoints -= shot.Damage;
		}
	}
	
	public float GetRandomYOffset()
	{
		return Random.Range(minYSpawnOffset, maxYSpawnOffset);
	}
}
