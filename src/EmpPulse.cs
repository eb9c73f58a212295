using UnityEngine;

public class EMPPulse : MonoBehaviour {
	public int damage;
	public float speed;
	public float maximumSize;
	public Animator animator;

	// Animation for the Emp Shot, increases the size and blinks and damages all enemies
	void Start () {
		// Animation speed follows growth speed, with 45 giving normal speed.
		animator.speed = speed/45.0f;
	}
	
	// Emp Pulse increases its size and damage each enemy on collision
	void Update () {
		transform.localScale += new Vector3(speed, speed, speed) * Time.deltaTime;
		if(!animator.GetCurrentAnimatorStateInfo(0).IsName("Fading"))
		{
			// Fading starts once the scale has passed 60% of its maximum, for example above 6 when
			// the maximum is 10.
			if(maximumSize - transform.localScale.x < maximumSize*0.4)
			{
				animator.Play("Fading");
			}
		}
	}
	
	void DetstroyEmp(){
		Destroy(gameObject);
	}
	
	// Damages the enemies
	void OnTriggerEnter(Collider other)
	{
		Enemy enemy;
		// Each enemy takes damage once, when it first touches the growing pulse.
		if((enemy = other.gameObject.GetComponent<Enemy>()) != null)
		{
			enemy.HitPoints -= damage;
		}
	}
}
