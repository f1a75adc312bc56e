/*
 * Runs the pitching game's flow as a state machine. setGameState switches cameras, sets up each
 * new batter and spawns pickup items, then stores the new state. Update then uses timers, mouse
 * releases, clicks and the ball's state to move from one state to the next. FixedUpdate points the
 * active camera at the ball while it is in flight, or at the pitcher during hit, ball-four and
 * game-over shots. Item objects, the batter order queue and the difficulty cycle counter are kept
 * here and carried from one batter to the next.
 */
using UnityEngine;
using UnityScript.Lang;
 
[System.Serializable]
public class GameMgr : MonoBehaviour {

	public GameObject ballObj;
	public GameObject strikeZoneObj;
	public GameObject batterGuessPointObj;
	
	public GUIMgr guiMgr;
	
	public Camera guiCam;
	public Camera guiBatterCam;
	public Camera pitcherCam;
	public Camera pitcherAniCam;
	public Camera batterEntranceCam;
	public Camera battingBallCamCatcherBack;
	public Camera battingBallCamCatcherLeft;
	public Camera battingBallCamCatcherRight;
	public Camera battingBallCamLeftSide;
    public Camera replayCam;

	public GameObject batterObj;
	public GameObject pitcherObj;
	
	private BallScript ballScript;
	private BatterScript batterScript;
	private PitcherScript pitcherScript;
	private BatterGuessPointScript batterGuessPointScript;
	private StrikeZoneScript strikeZoneScript;
	
	/// <summary>
	/// Seconds since a hit or foul ball started flying. FixedUpdate chooses a follow camera only
	/// after this passes 1, and setGameState sets it back to 0 on every change of state.
	/// </summary>
	private float battingCamChangeTerm;
	private bool isBattingCamSelected;
	/// <summary>
	/// Start-up position of the catcher-back camera, put back on every state change.
	/// </summary>
	private Vector3 catcherBackBattingBallCamIdlePos;
	public GUIText fpsGUIText;
	
	public GameObject itemObj;
	/// <summary>
	/// Item objects spawned for the current batter. They are destroyed when the next batter enters,
	/// or when a strikeout or walk begins.
	/// </summary>
	private Array itemArr;
	/// <summary>
	/// Cameras that disableAllCam and currentCam manage, in the order set in Start. The two GUI
	/// cameras are not in this list.
	/// </summary>
	private Array camArray;
	
	/// <summary>
	/// Difficulty level, from 0 to 6. It indexes the cycleMax and cycleMin arrays, so each of those
	/// needs at least 7 entries.
	/// </summary>
	public int cycleCnt;
	/// <summary>
	/// Queue of the regular batter indices 0 to 3 in shuffled order. It is consumed from the front.
	/// </summary>
	private Array batterIndexArray;

	public bool isTutorial; 
	public int tutorialStep;
	
	public int[] cycleMaxCoin;
	public int[] cycleMinCoinSack;
	public int[] cycleMaxCoinSack;
	
	public int[] cycleMinGoldenBar;
	public int[] cycleMaxGoldenBar;
	
	public GameObject eliteEffect;
	public AudioSource eliteEffectAudioSource;
	public GameObject playBallEffect;
		
	/// <summary>
	/// Count of game-overs since the last app pause, kept under the "Replay" preference.
	/// </summary>
	private int playCnt;
	
	public TutorialMgr tutorialMgr;
	
	public GAME_STATE gameState;

	/// <summary>
	/// Timer for the foul, ball-four, hit and home-run states. It is separate from currTime.
	/// </summary>
	private float cameraWorkCurrTime;
	/// <summary>
	/// Timer for the batter entrance and for the pauses after a pitch.
	/// </summary>
	private float currTime;

	public void Start () {
		
		// Weak gravity used by the ball physics. resetOnePlayLoop sets the same value again after
		// each pitch.
		Physics.gravity = new Vector3(0, -1, 0);
		
		ballScript = (BallScript)ballObj.GetComponent("BallScript");
		batterScript = (BatterScript)batterObj.GetComponent("BatterScript");
		pitcherScript = (PitcherScript)pitcherObj.GetComponent("PitcherScript");
		batterGuessPointScript = (BatterGuessPointScript)batterGuessPointObj.GetComponent("BatterGuessPointScript");
		strikeZoneScript = (StrikeZoneScript)strikeZoneObj.GetComponent("StrikeZoneScript");
		
		catcherBackBattingBallCamIdlePos = battingBallCamCatcherBack.transform.position;
		
		itemArr = new Array();
		
		// Order matters: currentCam returns the first enabled camera in this list.
		camArray = new Array();
		camArray.Push(pitcherCam);
		camArray.Push(pitcherAniCam);
		camArray.Push(batterEntranceCam);
		camArray.Push(battingBallCamCatcherBack);
		camArray.Push(battingBallCamCatcherLeft);
		camArray.Push(battingBallCamCatcherRight);
		camArray.Push(battingBallCamLeftSide);
		camArray.Push(replayCam);
		
		isBattingCamSelected = false;
  		
		// -1 asks Unity to use the platform's default frame rate.
		Application.targetFrameRate = -1;
		
		cycleCnt = 0;
		
 		batterIndexArray = new Array();
		setBatterIndexCycle();
		
		// On a first run, with no saved flag, the game starts in tutorial mode.
		isTutorial = PlayerPrefsX.GetBool("kIsTutorial", true);
		tutorialStep = 0;
		
		playCnt = PlayerPrefs.GetInt("Replay");
		
	}
	
	public void OnApplicationQuit() {
		
		PlayerPrefsX.SetBool("kIsShop", false);
		
    }

	public void OnApplicationPause(bool pause) {
		
		// On pause, the game-over count is reported as an analytics event and then reset both in
		// memory and in the stored preference.
		if(pause) {
	 		guiMgr.setOnPauseMenu();
			AndroidPluginsJ.FlurryEventTypeA("Replay", ""+playCnt);
			playCnt = 0;
			PlayerPrefs.SetInt("Replay", playCnt);
		}
		
	}

	/// <summary>
	/// Appends the indices 0 to 3 and then swaps each slot with a random slot in 0 to 3, so the
	/// result is always a permutation of 0 to 3. It appends rather than replaces, so callers run it
	/// only on an empty queue: the fresh array in Start, when the queue runs out, or after Clear on
	/// game over.
	/// </summary>
	public void setBatterIndexCycle() {
		
		for(int i = 0; i < 4; i++) {
			batterIndexArray.Push(i);
		}
		
		for(int i = 0; i < 4; i++) {
			int k = (int)batterIndexArray[i];
			int l = Random.Range(0, 4);
			batterIndexArray[i] = batterIndexArray[l];
			batterIndexArray[l] = k;
		}	 
		
	}

	/// <summary>
	/// Each branch sets up cameras, models and items for the new state. gameState is assigned only
	/// at the end, so inside the branches it still holds the previous state; PLAY_BALL relies on
	/// this to see whether it is returning from a foul.
	/// </summary>
	public void setGameState(GAME_STATE state) {
	
		if(state == GAME_STATE.STATE_BATTER_ENTRANCE) {
			
			disableAllCam();
			batterEntranceCam.enabled = true;
			guiBatterCam.enabled = true;
			guiCam.enabled = false;
			
			pitcherScript.setIdle();
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
			
			// Tutorial batters do not count. The elite check below depends on this count.
			if(!isTutorial)
				pitcherScript.battersFaced++;
			
			int index = (int)batterIndexArray[0];
			float batterFigureScale;
			float batterFigureMinSpeed;
			float batterFigureMinPower;
			
			// Every fifth batter (5, 10, ...) is elite. All others come from the front of the
			// shuffled queue. The zero check stops a tutorial run, where the count stays 0, from
			// taking the elite branch.
			if((pitcherScript.battersFaced % 5) != 0 || pitcherScript.battersFaced == 0) {
				
				batterEntranceCam.animation.Play("RCamBatterwalk"+index);
				batterScript.setBatter(index, false);
				// Stats grow with the cycle: scale by 1.08^cycleCnt, speed and power by
				// 1.1^cycleCnt, with power capped at the batter's maximum. For example, cycleCnt 2
				// gives scale ×1.1664 and speed ×1.21, and hot zones gain 2/2 = 1.
				batterFigureScale = batterScript.batterNormalFigureScale[index] * Mathf.Pow(1.08f, cycleCnt);
				batterFigureMinSpeed = batterScript.batterFigureMinSpeed[index] * Mathf.Pow(1.1f, cycleCnt);
				batterFigureMinPower = batterScript.batterFigureMinPower[index] * Mathf.Pow(1.1f, cycleCnt);
				if(batterFigureMinPower > batterScript.batterFigureMaxPower[index])
					batterFigureMinPower = batterScript.batterFigureMaxPower[index];
					
				// In the tutorial a figure scale of 0 is passed in place of the computed one.
				if(isTutorial == true)
					batterGuessPointScript.setBatterStatus(0, batterFigureMinSpeed, batterFigureMinPower, batterScript.batterHotZoneCnt[index] + cycleCnt/2);
				else
					batterGuessPointScript.setBatterStatus(batterFigureScale, batterFigureMinSpeed, batterFigureMinPower, batterScript.batterHotZoneCnt[index] + cycleCnt/2);
				
				// Only regular batters are removed from the queue. An elite batter leaves the
				// queued batter waiting for the next entrance.
				batterIndexArray.Shift();
			}
			else {
				
				// Elite batters take turns by cycle, for example cycle 5 gives index 1, and they
				// do not touch the queue.
				index = (cycleCnt % 4);
				
				batterEntranceCam.animation.Play("RCamBatterwalk"+index);
				batterScript.setBatter(index, true);
				batterFigureScale = batterScript.batterNormalFigureScale[index] * Mathf.Pow(1.08f, cycleCnt);
				batterFigureMinSpeed = batterScript.batterFigureMinSpeed[index] * Mathf.Pow(1.1f, cycleCnt);
				batterFigureMinPower = batterScript.batterFigureMinPower[index] * Mathf.Pow(1.1f, cycleCnt);
				if(batterFigureMinPower > batterScript.batterFigureMaxPower[index])
					batterFigureMinPower = batterScript.batterFigureMaxPower[index];
				
				if(isTutorial == true)
					batterGuessPointScript.setBatterStatus(0, batterFigureMinSpeed, batterFigureMinPower, batterScript.batterHotZoneCnt[index] + cycleCnt/2);
				else
					batterGuessPointScript.setBatterStatus(batterFigureScale, batterFigureMinSpeed, batterFigureMinPower, batterScript.batterHotZoneCnt[index] + cycleCnt/2);
				
				// Each elite batter raises the difficulty cycle. The cap of 6 keeps the array
				// lookups above in range.
				cycleCnt++;
				if(cycleCnt > 6)
					cycleCnt = 6;
			} 
			
			guiMgr.setBatterStatus(batterScript.batterStatusPower[index], batterScript.batterStatusContact[index], batterScript.batterStatusSpeed[index]);
			
			batterScript.setEntrance();
			
			// Refilled only after it empties, so each regular batter appears once per shuffle.
			if(batterIndexArray.Count == 0)
				setBatterIndexCycle();
			
			// Clears any items left from the previous batter.
			while(itemArr.length != 0)
				Destroy((Object)itemArr.Pop());
			
			
		}
		else if(state == GAME_STATE.STATE_PLAY_BALL) {
			
			disableAllCam();
			pitcherCam.enabled = true;
			
			pitcherScript.setIdle();
			batterScript.setOnBatterBox();
			
			guiBatterCam.enabled = false;
			guiCam.enabled = true;
			
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(true);
			
			// Items, effects and audio are set up only for a fresh at-bat. Returning from a foul
			// keeps the items already on the field, and the tutorial spawns none.
			if(gameState != GAME_STATE.STATE_FOUL && !isTutorial) {
			
				guiMgr.eliteEffectOnOff(batterScript.isElite);
				
				if(batterScript.isElite == true)
					eliteEffectAudioSource.Play();
			
				
				if(pitcherScript.battersFaced == 1)
					Instantiate(this.playBallEffect, new Vector3(0, 1000, 210), Quaternion.identity);
				
				// Values 5 to 24 are cells of a 5×5 grid: column = value % 5, row = value / 5. Row
				// 0 is never used. After the shuffle, each Pop hands out a different cell, so no
				// two items overlap.
				Array temp = new Array(20);
				
				for(int i = 0; i < 20; i++)	{
					temp[i] = i + 5;
				}	
				
				for(int i = 0; i < 20; i++) {
				
					int k = (int)temp[i];
					int l = Random.Range(0, 20);
					temp[i] = temp[l];
					temp[l] = k;
				
				}	 
				
				// Money count is 3 + Random.value × (max − 2), truncated. With
				// cycleMaxCoin[cycleCnt] = 6 this gives 3 to 6.
				int itemNum = (int)(3 + (Random.value*(cycleMaxCoin[cycleCnt] - 2)));
				
				int itemIndex;
				Vector3 itemPos;
				GameObject itemTemp;
				ItemScript itemOfTemp;
				
				for(int i = 0; i < itemNum; i++) {
					
					itemIndex = (int)temp.Pop();
				
					// Cells on the grid's edge (column 0 or 4, or row 4) sit at z = 16, and inner
					// cells at z = 18. x runs from −0.68 to 0.68 in steps of 0.34, and y from 0.57
					// to 1.65 in steps of 0.36. For example, cell 12 is column 2, row 2, giving
					// (0, 0.93, 18), and cell 20 gives (−0.68, 1.65, 16).
					if(itemIndex%5 == 0 || itemIndex%5 == 4 || ((itemIndex/5) == 0 || (itemIndex/5) == 4))
						itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 16);
					else 
						itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 18);
				
					itemTemp = (GameObject)Instantiate(itemObj, itemPos, Quaternion.identity);
					itemOfTemp = (ItemScript)itemTemp.GetComponent("ItemScript");
				
 				    itemOfTemp.setItemAttr(ITEM_TYPE.MONEY);
                    itemArr.Push(itemTemp);
					
				}
				
				// The chance grows with the square root of batters faced: 0.16 at 4 batters and
				// 0.4 at 25. Past 156 batters it exceeds 1, so the roll always passes.
				float itemProb = 0.08f * Mathf.Sqrt(pitcherScript.battersFaced);
				
				if(itemProb > Random.value) {
					
					// Truncating min + value × (max − min + 1) gives min to max, each about
					// equally likely.
					itemNum = (int)(cycleMinCoinSack[cycleCnt] + Random.value*(cycleMaxCoinSack[cycleCnt] - cycleMinCoinSack[cycleCnt] + 1));
					
					for(int i = 0; i < itemNum; i++) {
						
						itemIndex = (int)temp.Pop();
					
						if(itemIndex%5 == 0 || itemIndex%5 == 4 || ((itemIndex/5) == 0 || (itemIndex/5) == 4))
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 16);
						else 
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 18);
					
						itemTemp = (GameObject)Instantiate(itemObj, itemPos, Quaternion.identity);
						itemOfTemp = (ItemScript)itemTemp.GetComponent("ItemScript");
					
				       	itemOfTemp.setItemAttr(ITEM_TYPE.COIN_SACK);
						itemArr.Push(itemTemp);
					}
					
				
				}
				
				// Gold bars get their own independent roll with the same odds, so both kinds can
				// appear for one batter.
				itemProb = 0.08f * Mathf.Sqrt(pitcherScript.battersFaced);
				
				if(itemProb > Random.value) {
					
					itemNum = (int)(cycleMinGoldenBar[cycleCnt] + Random.value*(cycleMaxGoldenBar[cycleCnt] - cycleMinGoldenBar[cycleCnt] + 1));
					
					for(int i = 0; i < itemNum; i++) {
						
						itemIndex = (int)temp.Pop();
					
						if(itemIndex%5 == 0 || itemIndex%5 == 4 || ((itemIndex/5) == 0 || (itemIndex/5) == 4))
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 16);
						else 
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 18);
					
						itemTemp = (GameObject)Instantiate(itemObj, itemPos, Quaternion.identity);
						itemOfTemp = (ItemScript)itemTemp.GetComponent("ItemScript");
					
				       	itemOfTemp.setItemAttr(ITEM_TYPE.GOLD_BAR);
						itemArr.Push(itemTemp);
					}
				
				}
				
				if(!pitcherScript.isSuddenDeath) {
					// Equal to 0.45 / √(cycleCnt + 1), so stamina refills become rarer at higher
					// cycles: 0.45 at cycle 0, 0.225 at cycle 3 and about 0.17 at cycle 6.
					float prob = 0.45f * Mathf.Sqrt(cycleCnt+1) / (cycleCnt+1);
				
					if(prob > Random.value) {
						// Takes a cell not yet used by the money, sack or gold-bar items.
						itemIndex = (int)temp.Pop();
						
						if(itemIndex%5 == 0 || itemIndex%5 == 4 || ((itemIndex/5) == 0 || (itemIndex/5) == 4))
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 16);
						else 
							itemPos = new Vector3(-0.68f + (itemIndex%5) * 0.34f ,0.21f + (itemIndex/5) * 0.36f, 18);
						
						itemTemp = (GameObject)Instantiate(itemObj, itemPos, Quaternion.identity);
						itemOfTemp = (ItemScript)itemTemp.GetComponent("ItemScript");
						
				       	itemOfTemp.setItemAttr(ITEM_TYPE.RECHARGE_STAMINA);
						itemArr.Push(itemTemp);
						
					}
				}
			}	
		}
		else if(state == GAME_STATE.STATE_STRIKE_OUT_PITCHER_ANI) {
		
			
			disableAllCam();
			pitcherAniCam.enabled = true;
			
			// Random.Range with int bounds excludes 3, so one of three clips, suffix 00 to 02, is
			// chosen.
			int index = Random.Range(0, 3);
			pitcherAniCam.animation.Play("RCam3pitchK0"+index);
			
			pitcherScript.setStrikeOut();
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
			
		}
		else if(state == GAME_STATE.STATE_STRIKE_OUT_BATTER_ANI) {
			
			disableAllCam();	
			batterEntranceCam.enabled = true;
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
			// Moves the ball out of the strikeout shot.
			ballScript.gameObject.transform.position = Vector3.zero;
			
			int temp;
			
			// Batter index 0 uses the L-prefixed camera clips, and all other batters use the
			// R-prefixed ones. The final else covers the case where Random.value is exactly 1.0,
			// which makes temp 3.
			if(batterScript.batterIndex == 0) {
				
				temp = (int)(Random.value * 3);
				if(temp == 0)
					batterEntranceCam.animation.Play("LCam3pitchK03");
				else if(temp == 1)
					batterEntranceCam.animation.Play("LCam3pitchK05");
				else if(temp == 2)
					batterEntranceCam.animation.Play("LCam3pitchK06");
				else
					batterEntranceCam.animation.Play("LCam3pitchK06");
				
			}
			else {
				
				temp = (int)(Random.value * 3);
				if(temp == 0)
					batterEntranceCam.animation.Play("RCam3pitchK03");
				else if(temp == 1)
					batterEntranceCam.animation.Play("RCam3pitchK05");
				else if(temp == 2)
					batterEntranceCam.animation.Play("RCam3pitchK06");
				else
					batterEntranceCam.animation.Play("RCam3pitchK06");
				
			}
			
			if(Random.value > 0.5f) {
				batterScript.animationPlay(ANI_INDEX.STRIKE_OUT_1);
			}
			else {
				batterScript.animationPlay(ANI_INDEX.STRIKE_OUT_2);
			}
			
		}
		else if(state == GAME_STATE.STATE_FOUL) {
			
			disableAllCam();
			pitcherCam.enabled = true;
			
		}
		else if(state == GAME_STATE.STATE_BALL_FOUR) {
			
			disableAllCam();
			pitcherAniCam.enabled = true;
			
			// Places the camera at a random angle and height before the pitcher animation starts.
			setPitcherAniCamPos();
			
			pitcherScript.setHitted();
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
			
		}
		else if(state == GAME_STATE.STATE_HITTED) {
		
			disableAllCam();
			pitcherAniCam.enabled = true;
			
			setPitcherAniCamPos();
			
			pitcherScript.setHitted();
			
		}
		else if(state == GAME_STATE.STATE_REPLAY) {
            
            disableAllCam();
            batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
            
            replayCam.enabled= true;
            
            pitcherScript.setReplay(); 
            
        }
		else if(state == GAME_STATE.STATE_HOME_RUN) {
			
			// Unlike hit and ball four, the home-run shot keeps the pitcher camera's current
			// position.
			disableAllCam();
			pitcherAniCam.enabled = true;
			
			pitcherScript.setHitted();
			
		}
		else if(state == GAME_STATE.STATE_GAMEOVER) {
			
			disableAllCam();
			pitcherAniCam.enabled = true;
			
			pitcherScript.setGameOver();
			
			// Restarts the difficulty and batter order for a new game.
			cycleCnt = 0;
			batterIndexArray.Clear();
			setBatterIndexCycle();
			
			playCnt++;
			
			Debug.Log(""+playCnt);
		}
		
		// Everything after the branches resets the batting-camera selection, so FixedUpdate picks
		// a new follow camera for the next ball in flight.
		gameState = state;
		
		battingCamChangeTerm = 0;
		battingBallCamCatcherBack.transform.position = catcherBackBattingBallCamIdlePos;
		
		isBattingCamSelected = false;
		
	}
	
	/// <summary>
	/// Returns ball, pitcher and batter to their pre-pitch state. It also forces a garbage
	/// collection every time it runs.
	/// </summary>
	public void resetOnePlayLoop() {
		
		ballObj.rigidbody.velocity = Vector3.zero;
		
		pitcherScript.resetPitcher();
		batterGuessPointScript.resetBatter();
		ballScript.resetBall();
		
		Physics.gravity = new Vector3(0, -1, 0);
		
		System.GC.Collect();
		
	}
	
	/// <summary>
	/// Chooses a point on a circle of radius 15 around the origin at an angle of 0 to 180°. Because
	/// sin is not negative there, x ≥ 0. The camera is then set on the line from that point through
	/// the pitcher, 7 to 10 units past the pitcher. Its height is then overwritten with a value
	/// from 1.12 to 5.12.
	/// </summary>
	public void setPitcherAniCamPos() {
		
		float theta = Random.value * 180;
		
		Vector2 vel = new Vector2(Mathf.Sin(theta * Mathf.Deg2Rad), Mathf.Cos(theta * Mathf.Deg2Rad)) * 15;
		
		Vector3 dir;
		
		Vector3 camPos = pitcherAniCam.transform.position;
		camPos.x = vel.x;
		camPos.z = vel.y;
		pitcherAniCam.transform.position = camPos;
		
		dir = pitcherScript.transform.position - pitcherAniCam.transform.position;
		dir.Normalize();
		dir *= 7 + Random.value * 3;
		
		pitcherAniCam.transform.position = dir + pitcherScript.transform.position;
		
		float height = 1.12f + 4 * Random.value;
		
		camPos = pitcherAniCam.transform.position;
		camPos.y = height;
		pitcherAniCam.transform.position = camPos;
		
	}
	
	/// <summary>
	/// Advances the state machine once per frame. Most states move on when a timer runs out, an
	/// animation ends or the player releases the mouse button.
	/// </summary>
	public void Update () {

		if(gameState == GAME_STATE.STATE_INTRO)
			batterGuessPointScript.setStrikeZoneAndBatFigureIsVisible(false);
		
		if(gameState==GAME_STATE.STATE_BATTER_ENTRANCE) {
			
		 	currTime+=Time.deltaTime;
			
			// Taps are ignored for the first 0.5 s so the entrance cannot be skipped by accident.
			// The entrance also ends by itself once the batter's animation stops.
			if(currTime>0.5f)
			{
				if(Input.GetMouseButtonUp(0))
				{
					setGameState(GAME_STATE.STATE_PLAY_BALL);
					currTime=0;
				}
				
			}
				
			if(!batterScript.batterObj.animation.isPlaying) {
				
				setGameState(GAME_STATE.STATE_PLAY_BALL);
				currTime=0;
			}
			
		}
		else if(gameState == GAME_STATE.STATE_PLAY_BALL) {
		
			if(ballScript.ballState == BALL_STATE.STATE_STRIKE) {
				// A strike with strikeCnt at 0 (outside the tutorial) leads, after 0.5 s, to the
				// strikeout sequence. Any other strike resets for the next pitch when the batter's
				// animation ends, or when the player clicks after 2 s.
				if(pitcherScript.strikeCnt == 0 && !isTutorial) {
					
					currTime+=Time.deltaTime;
					// pitchCount is set to 0 on every frame of the 0.5 s wait.
					pitcherScript.pitchCount = 0;
				
					if(currTime>0.5f)
					{
						
						setGameState(GAME_STATE.STATE_STRIKE_OUT_BATTER_ANI);
						currTime=0;
						
						while(itemArr.length != 0)
							Destroy((Object)itemArr.Pop());
						
						
					}
				
				
				}
				else {
					
					if(!batterScript.batterObj.animation.isPlaying) {
						resetOnePlayLoop();
						currTime=0;
					}
					else {
					
					currTime+=Time.deltaTime;
					
					if(currTime>2f) {	
						if(Input.GetMouseButtonDown(0)) {
							resetOnePlayLoop();
							currTime=0;
						}
					}
					
					}
				}
			}
			else if(ballScript.ballState == BALL_STATE.STATE_BALL) {
				// Works like the strike case: ballCnt at 0 leads to ball four, otherwise the next
				// pitch is prepared.
				if(pitcherScript.ballCnt == 0 && !isTutorial) {
					
					currTime+=Time.deltaTime;
				
					if(currTime>0.5f)
					{
						setGameState(GAME_STATE.STATE_BALL_FOUR);
						currTime=0;
						
						while(itemArr.length != 0)
							Destroy((Object)itemArr.Pop());
						
					}
				
				}
				else {
					
					if(!batterScript.batterObj.animation.isPlaying) {
						resetOnePlayLoop();
						currTime=0;
					}
					else {
					
					currTime+=Time.deltaTime;
					
					if(currTime>2f) {
						if(Input.GetMouseButtonDown(0)) {
							resetOnePlayLoop();
							currTime=0;
						}	
					}
					
					}
				}
			}
		}
		else if(gameState == GAME_STATE.STATE_FOUL) {
			// A foul holds its pitcher-camera view for 0.2 s and then returns to PLAY_BALL, which
			// keeps the existing items.
			if(cameraWorkCurrTime > 0.2f)
			{
				setGameState(GAME_STATE.STATE_PLAY_BALL);
				cameraWorkCurrTime=0;
			}
			else
			{
				cameraWorkCurrTime+=Time.deltaTime;
			}
		}
		else if(gameState == GAME_STATE.STATE_STRIKE_OUT_PITCHER_ANI)
		{
			
			// Ends when the camera clip finishes or on a mouse release, then brings in the next
			// batter.
			if(!currentCam().animation.isPlaying) {
						
				resetOnePlayLoop();
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
			}
			else if(Input.GetMouseButtonUp(0)) {
				resetOnePlayLoop();
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
			}
		}
		else if(gameState == GAME_STATE.STATE_STRIKE_OUT_BATTER_ANI) {
			// Chains the batter's strikeout shot into the pitcher's strikeout shot.
			if(!currentCam().animation.isPlaying)
				setGameState(GAME_STATE.STATE_STRIKE_OUT_PITCHER_ANI);
			else
				if(Input.GetMouseButtonUp(0))
					setGameState(GAME_STATE.STATE_STRIKE_OUT_PITCHER_ANI);
		}
		else if(gameState == GAME_STATE.STATE_BALL_FOUR) {
			
			// Ends after 2.5 s or on a mouse release. Both end with a reset and a new batter
			// entrance.
			if(cameraWorkCurrTime > 2.5f)
			{
				cameraWorkCurrTime=0;
				
				resetOnePlayLoop();
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
			}
			else
			{
				cameraWorkCurrTime += Time.deltaTime;
			}
			if(Input.GetMouseButtonUp(0))
			{
				resetOnePlayLoop();
				
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
				cameraWorkCurrTime = 0;
			}
		}
		else if(gameState == GAME_STATE.STATE_HITTED) {
				
			// Hit and home-run states move to the next batter without calling resetOnePlayLoop
			// here.
			if(cameraWorkCurrTime > 2.5f) {
					cameraWorkCurrTime=0;
					setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
				
				}
				else {
					
					cameraWorkCurrTime += Time.deltaTime;
					
				}
				
				if(Input.GetMouseButtonUp(0)) {
					setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
					cameraWorkCurrTime = 0;
				}
			
		}
		else if(gameState == GAME_STATE.STATE_HOME_RUN) {
			
					
			if(cameraWorkCurrTime > 2.5f) {
				cameraWorkCurrTime=0;
				
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
				
			}
			else {

				cameraWorkCurrTime += Time.deltaTime;
				
			}
			if(Input.GetMouseButtonUp(0))
			{
				setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
				cameraWorkCurrTime = 0;
			}
		
		}
			
	}
	
	/// <summary>
	/// Camera aiming runs on the physics step, so it follows the ball's physics movement.
	/// </summary>
	public void FixedUpdate() {
		
		if(ballScript.ballState == BALL_STATE.STATE_HITTED || ballScript.ballState == BALL_STATE.STATE_FOUL || ballScript.ballState == BALL_STATE.STATE_HIT || ballScript.ballState == BALL_STATE.STATE_HOME_RUN) {
			
			battingCamChangeTerm += Time.deltaTime;
			
			if(battingCamChangeTerm > 1) {
			
				// The follow camera is chosen once per flight, using the ball's offset from z = 19
				// on the ground plane. Beyond 30° from straight −z, it uses the left camera for
				// positive x and the right camera for negative x. Otherwise it uses the
				// catcher-back camera. For example, the ball at x = 5, z = 9 gives 26.6° and the
				// back camera, while x = 10, z = 9 gives 45° and the left camera.
				if(!isBattingCamSelected) {
					
					Vector3 distToCatcherDir = new Vector3(ballObj.transform.position.x, 0, ballObj.transform.position.z - 19);
					Vector3 pitcherDir = new Vector3(0,0,-1);
					float theta = Vector3.Angle(distToCatcherDir, pitcherDir);
					
					if(theta > 30) {
						if(distToCatcherDir.x > 0) {
							disableAllCam();
							battingBallCamCatcherLeft.enabled = true;
						}
						else {
							disableAllCam();
							battingBallCamCatcherRight.enabled = true;
						}
					}
					else {
						disableAllCam();
						battingBallCamCatcherBack.enabled = true;
					}
				
					isBattingCamSelected = true;	
				
				}
			
				Vector3 ballDir;
				// Every physics step after the choice, the camera turns to face the ball.
				ballDir = (ballObj.transform.position - currentCam().transform.position);
				currentCam().transform.LookAt(currentCam().transform.position + ballDir);
			
			}

		}
		
		if(gameState == GAME_STATE.STATE_HITTED || gameState == GAME_STATE.STATE_BALL_FOUR || gameState == GAME_STATE.STATE_GAMEOVER) {
			
			Vector3 dir;
			// Aims at the pitcher model's pelvis bone horizontally, with the aim point's height
			// fixed at y = 1.5.
			dir = (pitcherScript.pitcherModelObj.transform.Find("Bip001/Bip001 Pelvis").position - currentCam().transform.position);
			
			dir.y = 1.5f - currentCam().transform.position.y;
			currentCam().transform.LookAt(currentCam().transform.position + dir);
		}
		
	}
	
	/// <summary>
	/// Stops the animation of each enabled managed camera before disabling it, so its clip does not
	/// keep moving the camera. The GUI cameras are left as they are.
	/// </summary>
	public void disableAllCam() {
		for(int k = 0 ; k < camArray.length ; k++) {
			Camera camTemp = (Camera)camArray[k];
			if(camTemp.enabled == true) {
				if(camTemp.animation != null)
					camTemp.animation.Stop();
				camTemp.enabled = false;
			}
		}
	}
	
	/// <summary>
	/// Returns the first enabled camera in camArray order. If none is enabled it logs and returns
	/// null, and the callers in this class use the result directly.
	/// </summary>
	public Camera currentCam() {
		for(int k = 0 ; k < camArray.length ; k++) {
			Camera camTemp = (Camera)camArray[k];
			if(camTemp.enabled == true) {
				return camTemp;
			}
		}
		
		Debug.Log("Null");
		return null;
	}
		
}
