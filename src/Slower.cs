/*
 * Lowers the player's speed cap by 18 while alive; Kill and OnDestroy reset SpeedPenalty to zero,
 * except while the game is quitting.
 */
using UnityEngine;

public class Slower : Enemy {

	// Use this for initialization
	void Start () {
		GameManagerMain.Player.SpeedPenalty = 18;
		
		base.Start();
	}
	
	protected override void Kill(){
		GameManagerMain.Player.SpeedPenalty = 0.0f;
		base.Kill();
	}
	
	protected virtual void OnDestroy()
	{
		if(!GameManagerMain.isQuitting)
		{
			GameManagerMain.Player.SpeedPenalty = 0.0f;
		}
	}
}
