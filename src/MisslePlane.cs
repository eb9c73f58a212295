/*
 * Enemy that turns its launcher to a random angle after a delay, then fires missiles from the silo
 * and sets each missile's target to the player. Each shot picks a new angle and restarts the
 * delay, so the launcher re-aims once per shot.
 */
using UnityEngine;

public class MisslePlane : Enemy {
	[SerializeField]
	private GameObject silo;
	
	public float launchArcRange;
	public float minimumLaunchRange;
	
	[SerializeField]
	private GameObject launcher;
	
	public float rotationDelay;
	[SerializeField]
	private float rotationSpeed;
	
	private float toXRotation;
	private float rotationInterval;
	private bool rotated;

	// Use this for initialization
	void Start () {
		rotationInterval = rotationDelay;
		rotated = false;
		setRandomRotation();
		base.Start();
	}
	
	// Update is called once per frame
	void Update () {
		base.Update();
		
		// RotateGun runs once per delay; rotated blocks repeats until Fire resets it.
		if(rotationInterval <= 0){
			if (!rotated) {
				RotateGun();
			}
		} else {
			rotationInterval -= Time.deltaTime;
		}
	}

	protected override void Fire(){
		if(Shot != null && GameManagerMain.Player != null)
		{
			GameObject shot = Instantiate(Shot);
			shot.SendMessage("Spawn", silo);
			setRandomRotation();
			shot.GetComponent<Missle>().target = GameManagerMain.Player.gameObject;
		}
	}
	
	private void setRandomRotation()
	{
		toXRotation = UnityEngine.Random.Range(0, launchArcRange);
		
		rotationInterval = rotationDelay;
		rotated = false;
	}

	
	private void RotateGun()
	{
		// Uses an angle between 0 and launchArcRange on x, with y fixed at -90.
		Vector3 targetPoint = new Vector3(toXRotation, -90, 0);
		iTween.RotateTo(launcher, targetPoint, rotationSpeed);
		rotated = true;
	}
}
