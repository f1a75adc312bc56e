/*
 * Runs the stadium intro as a timed chain of camera shots. Update moves introCamState from the
 * first camera to the second after 2 seconds, to the third after 1.5 more, and to the pitcher
 * entrance shot after 1.7 more, then calls gameStart once the entrance animation stops. Each step
 * stops the previous camera's animation, disables that camera, and enables and plays the next one.
 * Releasing the mouse button at any stage skips straight to gameStart, which shuts off every intro
 * camera and sets GameMgr to the batter entrance state.
 */
using UnityEngine;

[System.Serializable]
public class IntroCameraScript : MonoBehaviour
{
		INTRO_CAM_STATE introCamState;

		public Camera introCam1;

		public Camera introCam2;

		public Camera introCam3;

		public Camera pitcherEntranceCam;
		
		public Camera guiCam;
		
		public GameObject pitcherObj;
	
		public GameObject gameMgr;
		
		/// <summary>
		/// Seconds spent in the current shot; it is reset to 0 on every switch.
		/// </summary>
		public float introTime;

		public virtual void Start ()
	{
				introCamState = INTRO_CAM_STATE.INTRO_CAM1;
	}

		public virtual void Intro2CamStart ()
	{
				introCam1.animation.Stop ();
				
				introCam1.enabled = false;
		
				introCam2.enabled = true;
				
				// The GUI camera is first turned on here, with the second shot, and nothing in
				// this class turns it off again.
				guiCam.enabled = true;
				
				introCam2.animation.Play ("stadiumCam2Ani");
		
				introCamState = INTRO_CAM_STATE.INTRO_CAM2;
	}

		public virtual void Intro3CamStart ()
	{
				introCam2.animation.Stop ();
				
				introCam2.enabled = false;
		
				introCam3.enabled = true;
		
				introCam3.animation.Play ("stadiumCam3Ani");
		
				introCamState = INTRO_CAM_STATE.INTRO_CAM3;
	}

		public virtual void pitcherEntranceCamStart ()
	{
				PitcherScript pitcherScript;		
				
				pitcherObj.SetActiveRecursively (true);
		
				introCam3.animation.Stop ();
				
				introCam3.enabled = false;
		
				pitcherEntranceCam.enabled = true;
				
				pitcherEntranceCam.animation.Play ("pitcherEntranceCamAni");
		
				pitcherScript = (PitcherScript)pitcherObj.GetComponent ("PitcherScript");
				pitcherScript.pitcherModelObj.animation.Play ("pitcher1_walk");
				
				// The pitcher is put at a fixed start point. Rotate is relative to the current
				// rotation, so every call adds another -55 degrees about y.
				pitcherScript.transform.position = new Vector3 (5.0f, 0.2f, -3.0f);
				pitcherScript.transform.Rotate (0, -55, 0);
				introCamState = INTRO_CAM_STATE.PITCHER_ENTRANCE_CAM;
	}

		public virtual void gameStart ()
	{
				GameMgr gameMgrScript;
				
				pitcherObj.SetActiveRecursively (true);
				
				introCam1.animation.Stop ();
				introCam2.animation.Stop ();
				introCam3.animation.Stop ();
				
				pitcherEntranceCam.animation.Stop ();
		
				introCam1.enabled = false;
				introCam2.enabled = false;
				introCam3.enabled = false;		
				pitcherEntranceCam.enabled = false;
				
				gameMgrScript = (GameMgr)gameMgr.GetComponent ("GameMgr");
				gameMgrScript.setGameState (GAME_STATE.STATE_BATTER_ENTRANCE);
		
				introCamState = INTRO_CAM_STATE.START_GAME;
	}
	
		public virtual void Update ()
	{
				// Once START_GAME is reached Update does nothing more, so clicks and timers cannot
				// restart the sequence.
				if (introCamState != INTRO_CAM_STATE.START_GAME) {
						
						if (Input.GetMouseButtonUp (0))
								gameStart ();
						
						if (introCamState == INTRO_CAM_STATE.INTRO_CAM1) {
								
								if (introTime > 2.0f) {
										Intro2CamStart ();
										introTime = 0;
								}					
						} else if (introCamState == INTRO_CAM_STATE.INTRO_CAM2) {
								
								if (introTime > 1.5f) {
										Intro3CamStart ();
										introTime = 0;
								}					
						} else if (introCamState == INTRO_CAM_STATE.INTRO_CAM3) {
								
								if (introTime > 1.7f) {
										pitcherEntranceCamStart ();
										introTime = 0;
								}					
						} else {
				
								if (introCamState == INTRO_CAM_STATE.PITCHER_ENTRANCE_CAM && pitcherEntranceCam.animation.isPlaying == false) {
										gameStart ();
										introTime = 0;
								}
						}
						
						// Time is added after the checks, so on a switch frame introTime is reset
						// to 0 and then holds that frame's delta.
						introTime += Time.deltaTime;
				}
	}
}
