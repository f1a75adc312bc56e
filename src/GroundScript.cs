/*
 * Reacts to a ball-tagged object hitting this ground: a batted ball becomes a hit and spawns the
 * effect, and the pitcher's parameters are set. Any hit or home run then resets one play loop.
 */
using UnityEngine;

[System.Serializable]
public class GroundScript : MonoBehaviour {
	
	
	public GameObject pitcherObj;
	public GameObject gameMgr;
	public GameObject hitEffect;
	
	public void OnCollisionEnter(Collision collision){
		
		if(collision.gameObject.tag == "Ball_Tag") {
			BallScript ballScript = 		(BallScript)collision.gameObject.GetComponent("BallScript");
			PitcherScript pitcherScript = 	(PitcherScript)pitcherObj.GetComponent("PitcherScript");
			GameMgr gameMgrScript = 		(GameMgr)gameMgr.GetComponent("GameMgr");
		
			// Setting STATE_HIT here makes the check below true, so a batted ball's first ground
			// contact ends the play.
			if(ballScript.ballState == BALL_STATE.STATE_HITTED) {

				ballScript.ballState = BALL_STATE.STATE_HIT;

				Instantiate(hitEffect, new Vector3(0, 1000, 210), Quaternion.identity);
				
				pitcherScript.setPitcherParam();
				
			}
			else if(ballScript.ballState == BALL_STATE.STATE_HOME_RUN) {
				pitcherScript.setPitcherParam();
			}
			
			// Balls in any other state touch the ground without resetting the loop.
			if(ballScript.ballState == BALL_STATE.STATE_HIT || ballScript.ballState == BALL_STATE.STATE_HOME_RUN) {
				gameMgrScript.resetOnePlayLoop();
			} 
		
		}
		
	}
	 
}
