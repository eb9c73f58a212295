/*
 * Drives one cannon's animation, firing and barrel swaps from the CannonControler on its parent.
 * Update mirrors the controller's horizontal movement into animator flags. Shoot spawns the
 * controller's current shot and a muzzle effect at the barrel tips. The barrel setters replace the
 * model on a joint and then collect the tips again by tag.
 */
using UnityEngine;

public class Cannon : MonoBehaviour {
	
	protected CannonControler cannonControler;

	public SpriteRenderer weaponSprite;
	public GameObject[] barrelsTip;

	public GameObject oneBarrelModel, twoBarrelModel;

	public Animator movementAnimator;

	public GameObject shieldEffect;

	// Use this for initialization
	protected void Start () {
		// The parent must hold a CannonControler, because Update and Shoot read it on every call.
		cannonControler = transform.parent.GetComponent<CannonControler>();
	}
	void Update()
	{
		// -- Movement ANIM
		if(movementAnimator != null)
		{
			// Zero movement clears both flags, and otherwise exactly one direction flag is set.
			if(cannonControler.xMovement != 0)
			{
				if(cannonControler.xMovement > 0)
				{
					movementAnimator.SetBool("MovingRight", true);
					movementAnimator.SetBool("MovingLeft", false);
				}
				if(cannonControler.xMovement < 0)
				{
					movementAnimator.SetBool("MovingLeft", true);
					movementAnimator.SetBool("MovingRight", false);
				}
			} else {
				movementAnimator.SetBool("MovingLeft", false);
				movementAnimator.SetBool("MovingRight", false);
			}
		}

	}
	public void Shoot()
	{
		var shot = Instantiate(cannonControler.CurrentShot);
		// The shot places itself from the tip through its Spawn message, not at instantiation.
		shot.SendMessage("Spawn", barrelsTip[0]);
		Instantiate(cannonControler.muzzleEffect, barrelsTip[0].transform.position, barrelsTip[0].transform.rotation);
		// A second shot from the second tip fires only for NormalShot at bullet level 3, which
		// needs at least two tips.
		if(cannonControler.bulletLevel == 3 && cannonControler.CurrentShot.name == "NormalShot")
		{
			shot = Instantiate(cannonControler.CurrentShot);
			shot.SendMessage("Spawn", barrelsTip[1]);
			Instantiate(cannonControler.muzzleEffect, barrelsTip[1].transform.position, barrelsTip[1].transform.rotation);
		}

	}

	public void SetOneBarrel(GameObject joint)
	{
		for(int i = 0; i < joint.transform.childCount; i++)
		{
			// Destroy takes effect at the end of the frame, so childCount stays the same while the
			// loop runs.
			Destroy(joint.transform.GetChild(i).gameObject);
		}
		var newBarrel = Instantiate(oneBarrelModel, joint.transform.position, joint.transform.rotation);
		newBarrel.transform.SetParent(joint.transform);

		UpdateBarrelTips();
	}

	public void SetTwoBarrels(GameObject joint)
	{
		for(int i = 0; i < joint.transform.childCount; i++)
		{
			Destroy(joint.transform.GetChild(i).gameObject);
		}
		var newBarrel = Instantiate(twoBarrelModel, joint.transform.position, joint.transform.rotation);
		newBarrel.transform.SetParent(joint.transform);

		UpdateBarrelTips();
	}

	void UpdateBarrelTips()
	{
		// The old tips still exist until the end of the frame, so they are untagged first to keep
		// the search below from returning them.
		foreach(GameObject bT in barrelsTip)
			bT.tag = "Untagged";

		barrelsTip = GameObject.FindGameObjectsWithTag("BarrelTip");
	}
}
