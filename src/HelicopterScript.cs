/*
 * Enemy helicopter that flies between random points, hovers for a random time, and fires only
 * while hovering. Once Move gets within one unit of nextMovePosition, it sets that target to zero,
 * and Shoot reads zero as the stopped state. When the hover countdown ends, Move picks the next
 * point. Each Update also aims the turret at the player while both exist.
 */
using UnityEngine;
using System;

public class HelicopterScript : Enemy {
	public GameObject forcePosition;
	public Vector2 timeRandomRange;
	
	/// <summary>
	/// Seconds left to hover; counts down only while stopped.
	/// </summary>
	private float nextMoveTime;
	
	private Vector3 nextMovePosition;
	[SerializeField]
	private Animator helicopterAnimator;
	[SerializeField]
	private GameObject turret;
	
	// Use this for initialization
	void Start () {
		base.Start();
		SetNextLocation();
	}
	
	// Update is called once per frame
	void Update () {
        base.Update();
        if (GameManagerMain.Player != null && Alive)
        {
            turret.transform.LookAt(GameManagerMain.Player.gameObject.transform);
        }
	}

	protected override void Shoot(){
		// A zero target means hovering. While moving, interval is held at FireRateMin, so the
		// first shot comes at least that long after stopping.
		if(nextMovePosition == Vector3.zero)
		{
			base.Shoot();
		}else{
			interval = FireRateMin;
		}
	}

	protected override void Move(){
		// Turns at most 0.1 radians per frame toward direction.
		gameObject.transform.rotation = Quaternion.LookRotation(Vector3.RotateTowards(gameObject.transform.forward, direction, 
		                                                         				  	  0.1f, 0));
		if(nextMovePosition != Vector3.zero && Vector3.Distance(gameObject.transform.position, nextMovePosition) > 1.0f){

			Vector3 targetDirection = nextMovePosition - gameObject.transform.position;
			targetDirection.Normalize();
			gameObject.transform.Translate(targetDirection * Speed * Time.deltaTime * Time.timeScale);
		}else{
			
			if(!helicopterAnimator.GetCurrentAnimatorStateInfo(0).IsName("Stopping"))
			{
				setAnimationParamatersFalse();
				helicopterAnimator.SetBool("Stopping", true);
			}
			nextMovePosition = Vector3.zero;
			if(nextMoveTime <= 0){
				SetNextLocation();
				setAnimationParamatersFalse();
				helicopterAnimator.SetBool("StartMoving", true);
			}else{
				nextMoveTime -= Time.deltaTime;
			}
		}
	}
	
	// Kill helicopter and animate him with an explosion
	protected override void Kill(){
		base.Kill();
		if(GetComponent<Rigidbody>() != null)
		{
			// The force is applied off-centre at forcePosition, so it adds spin as well as a push.
			GetComponent<Rigidbody>().AddForceAtPosition(new Vector3(0.0f, 0.0f, 2500.0f), 
				forcePosition.transform.position);
		}
	}
	
	
	private void SetNextLocation(){
		// x is an integer from -28 to 27, because Unity's integer Range excludes its max.
		nextMovePosition = new Vector3(UnityEngine.Random.Range(-28, 28), 
			UnityEngine.Random.Range(25, 20), 
			gameObject.transform.position.z);
		nextMoveTime = UnityEngine.Random.Range(timeRandomRange.x, timeRandomRange.y);
		
		
		// Change direction if he is going to other side
		if(gameObject.transform.position.x > nextMovePosition.x){
			direction = Vector3.left;
		}
		else{
			direction = Vector3.right;
		}

	}

	private void setAnimationParamatersFalse()
	{
		foreach (AnimatorControllerParameter parameter in helicopterAnimator.parameters) {
			helicopterAnimator.SetBool(parameter.name, false);
		}	
	}
}
