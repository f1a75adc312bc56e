/*
 * Runs one pitcher through a session: the count, outs, score, stamina, special-pitch meter and the
 * pitching animation and camera. Update waits about half a second in the idle state during play
 * and then calls pitching(). After that, FixedUpdate moves pitchingState through pitching, a short
 * camera move toward the ball, and release, and holds the ball at throwPoint until the release
 * state ends. Once a pitch has a result in ballScript.ballState, setPitcherParam updates counts,
 * score and stamina, and resetPitcher either returns to idle or hands a new game state to
 * gameObjScript. When stamina reaches zero, sudden death starts. While it lasts, stamina stops
 * changing, so the next walk, hit or home run ends the game.
 */
using System;
using UnityEngine;

[Serializable]
public class PitcherScript : MonoBehaviour
{
	public Camera pitcherCam;

	public GameObject ballObj;

	/// <summary>
	/// Read from prefs in Start; each point adds 20 to the maximum stamina.
	/// </summary>
	public int staminaPoint;

	/// <summary>
	/// velocityPoint and movementPoint are the stored prefs ints divided by 100, so a stored 75
	/// becomes 0.75.
	/// </summary>
	public float velocityPoint;

	public float movementPoint;

	public Transform throwPoint;

	public int pitcherStamina;

	public int pitcherMaxStamina;

	/// <summary>
	/// Special-pitch meter, kept in [0, 1] by setPitcherSP_Point.
	/// </summary>
	public float pitcherSP_Point;

	public int strikeCnt;

	public int ballCnt;

	public int outCnt;

	public int eliteOutCnt;

	public int ballSpeed;

	public bool isSuddenDeath;

	public int totalPitchCnt;

	/// <summary>
	/// Zeroed whenever an at-bat ends; setIdle treats a nonzero value as mid-at-bat, and a
	/// strikeout with the value 3 counts as a three-pitch strikeout.
	/// </summary>
	public int pitchCount;

	public GameMgr gameObjScript;

	public BatterScript batterScript;

	public int score;

	/// <summary>
	/// Consecutive strikeouts; a walk, hit or home run resets it to 0.
	/// </summary>
	public int uninterruptedK;

	public int battersFaced;

	public int threePitchesKCnt;

	public int bestUninterruptedK;

	public int strikePitchCnt;

	public int ballPitchCnt;

	public GameObject pitcherModelObj;

	public PitcherLookMgr customizeMgrScript;

	public BallScript ballScript;

	public GUIMgr guiMgr;

	public int coin;

	public GameObject coinObj;

	public AudioSource strikeAudioSource;

	public AudioSource strikeOutAudioSource;

	public AudioSource ballAudioSource;

	public AudioSource ballFourAudioSource;

	public AudioSource mittAudioSource;

	public AudioSource so_CrowdAudioSource;

	public AudioSource hitNhomerunAudioSource;

	public AudioSource textEffectAudioSource;

	public GameObject strikeOutEffect;

	public GameObject strikeEffect;

	public GameObject ballEffect;

	public GameObject consecutiveKEffect;

	public GameObject threePitchEffect;

	public GameObject suddenDeathEffect;

	public GameObject staminaPlusEffect;

	public GameObject staminaMinusEffect;

	public TutorialMgr tutorialMgr;

	public PITCHING_STATE pitchingState;

	/// <summary>
	/// Camera pose captured in Start and restored by setIdle when it returns to the idle state.
	/// </summary>
	private Vector3 cameraIdlePosition;

	private Quaternion cameraIdleRotation;

	private float cameraWorkAniCurrTime;

	private float scaleX;

	private float scaleY;

	private float screenScaleX;

	private float screenScaleY;

	/// <summary>
	/// Set by specialPitching and cleared by setIdle.
	/// </summary>
	public bool isKPitch;

	private Vector3 ballPos;

	private Vector3 cameraOriginPos;

	/// <summary>
	/// Idle time gathered by Update before the automatic pitch; reset to 0 when the pitch starts.
	/// </summary>
	private float startTime;

	public virtual void Start()
	{
		this.pitchingState = PITCHING_STATE.STATE_NONE;
		this.cameraIdlePosition = this.pitcherCam.transform.position;
		this.cameraIdleRotation = this.pitcherCam.transform.rotation;
		this.staminaPoint = PlayerPrefs.GetInt("kStamina");
		this.velocityPoint = PlayerPrefs.GetInt("kVelocity") / 100f;
		this.movementPoint = PlayerPrefs.GetInt("kMovement") / 100f;
		// For example, staminaPoint 5 gives 1000 + 5 * 20 = 1100, which also becomes the maximum.
		this.pitcherStamina = 1000 + this.staminaPoint * 20;
		this.pitcherMaxStamina = this.pitcherStamina;
		this.pitcherSP_Point = 0f;
		this.pitchCount = 0;
		this.isKPitch = false;
		this.scaleX = 960f / Screen.width;
		this.scaleY = 640f / Screen.height;
		this.uninterruptedK = 0;
		this.threePitchesKCnt = 0;
		this.bestUninterruptedK = 0;
		this.score = 0;
		this.ballScript = (BallScript)this.ballObj.GetComponent("BallScript");
		this.coin = 0;
		this.isSuddenDeath = false;
	}

	/// <summary>
	/// Clamps the value to [0, max], shows the percentage, spawns a plus or minus popup with the
	/// change, and stores it. In sudden death or the tutorial the call does nothing, so stamina
	/// stays where it was.
	/// </summary>
	public virtual void setPitcherStamina(int stamina)
	{
		if (!this.isSuddenDeath && !this.gameObjScript.isTutorial)
		{
			if (stamina > this.pitcherMaxStamina)
			{
				stamina = this.pitcherMaxStamina;
			}
			else if (stamina < 0)
			{
				stamina = 0;
			}
			// For example, 550 of a 1100 maximum shows as 50.
			float staminaPercent = stamina * 1f / this.pitcherMaxStamina * 100f;
			this.guiMgr.setPitcherStamina((int)staminaPercent);
			// The clamped value is compared with the old one, so a call with the same value, as
			// setIdle makes, spawns no popup.
			if (stamina > this.pitcherStamina)
			{
				GameObject effectObj = (GameObject)UnityEngine.Object.Instantiate(this.staminaPlusEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
				staminaPlusEffect plusEffect = (staminaPlusEffect)effectObj.GetComponent("staminaPlusEffect");
				plusEffect.setNumber(stamina - this.pitcherStamina);
			}
			else if (stamina < this.pitcherStamina)
			{
				GameObject effectObj = (GameObject)UnityEngine.Object.Instantiate(this.staminaMinusEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
				staminaMinusEffect minusEffect = (staminaMinusEffect)effectObj.GetComponent("staminaMinusEffect");
				// The minus popup receives a negative number, for example -20 for a ball.
				minusEffect.setNumber(stamina - this.pitcherStamina);
			}
			this.pitcherStamina = stamina;
		}
	}

	public virtual void setPitcherSP_Point(float point)
	{
		// The value is clamped to [0, 1]; with the +0.08 per strike, the meter fills on the 13th
		// strike (12 * 0.08 = 0.96).
		this.pitcherSP_Point = point;
		if (this.pitcherSP_Point > 1f)
		{
			this.pitcherSP_Point = 1f;
		}
		else if (this.pitcherSP_Point < 0f)
		{
			this.pitcherSP_Point = 0f;
		}
		this.guiMgr.setSpecialPitchPoint(this.pitcherSP_Point);
	}

	public virtual void setSuddenDeath(bool isOn)
	{
		this.isSuddenDeath = isOn;
		this.guiMgr.setOnOffSuddenDeathEffect(isOn);
	}

	public virtual void setStrikeOut()
	{
		this.pitcherModelObj.animation.Play("pitcher_strikeout");
	}

	public virtual void setGameOver()
	{
		this.pitcherModelObj.animation.Play("pitcher_homerun");
	}

	public virtual void setHitted()
	{
		this.pitcherModelObj.animation.Play("pitcher_hit");
	}

	public virtual void setIdle()
	{
		this.isKPitch = false;
		this.transform.position = new Vector3(0f, 0.235f, -0.449f);
		this.transform.rotation = Quaternion.identity;
		// These three calls pass the current values back in only to refresh the GUI.
		this.setPitcherStamina(this.pitcherStamina);
		this.setPitcherSP_Point(this.pitcherSP_Point);
		this.setSuddenDeath(this.isSuddenDeath);
		this.guiMgr.setOnOffDistanceNumber(false);
		// A nonzero pitchCount keeps the release pose and state, so FixedUpdate keeps the camera
		// behind the ball; zero means a new at-bat and resets the camera.
		if (this.pitchCount != 0)
		{
			this.pitcherModelObj.animation.Play("pitcher1_pitchingRelease");
			this.pitchingState = PITCHING_STATE.STATE_RELEASE;
		}
		else
		{
			this.pitcherModelObj.animation.Play("pitcher1_idle");
			this.pitchingState = PITCHING_STATE.STATE_IDLE;
			this.pitcherCam.transform.position = this.cameraIdlePosition;
			this.pitcherCam.transform.rotation = this.cameraIdleRotation;
		}
		this.guiMgr.setVisibleBtn(true);
	}

	public virtual void setReplay()
	{
		this.pitcherModelObj.animation.Play("pitcher1_pitching1");
		this.pitchingState = PITCHING_STATE.STATE_REPLAY_PITCHING1;
	}

	public virtual void changeBatterEntranceState()
	{
		this.gameObjScript.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
	}

	public virtual void restartGame()
	{
		this.gameObjScript.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
		this.outCnt = 0;
		this.eliteOutCnt = 0;
		this.guiMgr.setOutCount();
		// During sudden death this stamina refill is ignored; the game-over paths call
		// setSuddenDeath(false) first.
		this.setPitcherStamina(this.pitcherMaxStamina);
		this.setPitcherSP_Point(0f);
	}

	public virtual void pitching()
	{
		this.pitcherModelObj.animation.Play("pitcher1_pitching1");
		this.pitchingState = PITCHING_STATE.STATE_PITCHING;
	}

	public virtual void specialPitching()
	{
		this.isKPitch = true;
		this.setPitcherSP_Point(0f);
	}

	public virtual void earnCoin(int coinCnt)
	{
		// One coin object is spawned at the ball's position for each coin counted.
		for (int i = 0; i < coinCnt; i++)
		{
			UnityEngine.Object.Instantiate(this.coinObj, this.ballScript.transform.position, Quaternion.identity);
		}
		this.coin += coinCnt;
		this.guiMgr.setCoin();
	}

	/// <summary>
	/// Applies the result in ballScript.ballState to the count, score, stamina and meter, then
	/// refreshes the score and count UI. In the tutorial, balls and strikes only move the tutorial
	/// along and leave the counts and score alone.
	/// </summary>
	public virtual void setPitcherParam()
	{
		if (this.ballScript.ballState != BALL_STATE.STATE_STRIKE)
		{
			if (this.ballScript.ballState == BALL_STATE.STATE_BALL)
			{
				if (this.gameObjScript.isTutorial)
				{
					if (this.tutorialMgr.tutorialStep == 4)
					{
						this.tutorialMgr.setTutorialOn(TUTORIAL_STATE.STEP_4);
					}
					else
					{
						this.tutorialMgr.setTutorialOn(TUTORIAL_STATE.STEP_GOOD_JOB);
					}
				}
				else
				{
					// Walk scoring: a walk is worth 10 points and costs 120 stamina, while any
					// other ball costs 20.
					this.ballCnt++;
					this.ballPitchCnt++;
				}
				UnityEngine.Object.Instantiate(this.ballEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
				this.mittAudioSource.Play();
				this.textEffectAudioSource.Play();
				if (this.ballCnt == 4)
				{
					this.ballCnt = 0;
					this.strikeCnt = 0;
					this.pitchCount = 0;
					this.score = this.score + 10;
					this.uninterruptedK = 0;
					this.setPitcherStamina(this.pitcherStamina - 120);
					this.ballFourAudioSource.Play();
					// In sudden death the -120 above was ignored, so stamina is still at or below
					// 0 and the walk ends the game.
					if (this.pitcherStamina <= 0)
					{
						this.setPitcherStamina(0);
						if (!this.isSuddenDeath)
						{
							this.setSuddenDeath(true);
							UnityEngine.Object.Instantiate(this.suddenDeathEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
						}
						else
						{
							this.gameObjScript.setGameState(GAME_STATE.STATE_GAMEOVER);
							this.setSuddenDeath(false);
							this.guiMgr.StartCoroutine_Auto(this.guiMgr.setOnOffResultUI(true));
						}
					}
				}
				else
				{
					this.ballAudioSource.Play();
					this.setPitcherStamina(this.pitcherStamina - 20);
				}
			}
			else if (this.ballScript.ballState == BALL_STATE.STATE_FOUL)
			{
				// A foul adds a strike only while there are fewer than two, so it never makes
				// strike three; with two strikes only the UI is refreshed.
				if (this.strikeCnt < 2)
				{
					this.strikeCnt++;
					this.strikePitchCnt++;
					this.setIdle();
					this.pitcherCam.enabled = true;
				}
			}
			else if (this.ballScript.ballState == BALL_STATE.STATE_HIT)
			{
				this.strikeCnt = 0;
				this.ballCnt = 0;
				this.pitchCount = 0;
				// Later cycles weigh hits more: cycleCnt 0 gives sqrt(1) = 1, and cycleCnt 2 gives
				// sqrt(2), about 1.41. A 30-unit hit in cycle 0 then costs (int)(30 * 2 * 1) = 60.
				float cycleWeight = Mathf.Sqrt((this.gameObjScript.cycleCnt + 1f) / 2f + 0.5f);
				int staminaLoss = (int)(this.ballScript.ballDistance * 2f * cycleWeight);
				this.setPitcherStamina(this.pitcherStamina - staminaLoss);
				this.score = this.score + 10;
				this.uninterruptedK = 0;
			}
			else if (this.ballScript.ballState == BALL_STATE.STATE_HOME_RUN)
			{
				this.strikeCnt = 0;
				this.ballCnt = 0;
				this.pitchCount = 0;
				float cycleWeight = Mathf.Sqrt((this.gameObjScript.cycleCnt + 1f) / 2f + 0.5f);
				// A home run adds a flat 50 before truncation, so the same 30-unit ball costs 110.
				int staminaLoss = (int)(this.ballScript.ballDistance * 2f * cycleWeight + 50f);
				this.setPitcherStamina(this.pitcherStamina - staminaLoss);
				this.score = this.score + 10;
				this.uninterruptedK = 0;
			}
		}
		else
		{
			if (this.gameObjScript.isTutorial)
			{
				if (this.tutorialMgr.tutorialStep == 4)
				{
					this.tutorialMgr.isTutorialClear = true;
				}
				this.tutorialMgr.setTutorialOn(TUTORIAL_STATE.STEP_GOOD_JOB);
			}
			else
			{
				this.strikeCnt++;
				this.strikePitchCnt++;
				this.score = this.score + 15;
				this.setPitcherSP_Point(this.pitcherSP_Point + 0.08f);
			}
			// A strike earns 15 points and 0.08 meter; strike three then adds the strikeout
			// handling below.
			if (this.strikeCnt != 3)
			{
				this.mittAudioSource.Play();
				this.strikeAudioSource.Play();
				this.textEffectAudioSource.Play();
				UnityEngine.Object.Instantiate(this.strikeEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
			}
			else
			{
				// This is checked before pitchCount is zeroed a few lines down.
				if (this.pitchCount == 3)
				{
					this.threePitchesKCnt++;
					UnityEngine.Object.Instantiate(this.threePitchEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
				}
				this.strikeCnt = 0;
				this.ballCnt = 0;
				this.pitchCount = 0;
				this.outCnt++;
				if (this.batterScript.isElite)
				{
					this.eliteOutCnt++;
				}
				this.guiMgr.setOutCount();
				this.score = this.score + 100;
				this.uninterruptedK++;
				if (this.uninterruptedK >= 2)
				{
					GameObject effectObj = (GameObject)UnityEngine.Object.Instantiate(this.consecutiveKEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
					consecutiveKEffect kEffect = (consecutiveKEffect)effectObj.GetComponent("consecutiveKEffect");
					kEffect.setCount(this.uninterruptedK);
				}
				if (this.bestUninterruptedK < this.uninterruptedK)
				{
					this.bestUninterruptedK = this.uninterruptedK;
				}
				if (this.uninterruptedK >= 2)
				{
					// Consecutive strikeouts earn 50 per streak length, so a second straight
					// strikeout totals 15 + 100 + 100 + 10 = 225 points.
					this.score = this.score + this.uninterruptedK * 50;
				}
				this.score = this.score + 10;
				this.mittAudioSource.Play();
				this.strikeOutAudioSource.Play();
				this.textEffectAudioSource.Play();
				this.so_CrowdAudioSource.Play();
				UnityEngine.Object.Instantiate(this.strikeOutEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
			}
		}
		this.guiMgr.setScore();
		this.guiMgr.setBallCntUI();
	}

	/// <summary>
	/// Strikes and balls return straight to setIdle, while fouls, hits and home runs become game
	/// states. It then checks stamina as last stored. Zero starts sudden death, and during sudden
	/// death only a hit or home run ends the game here.
	/// </summary>
	public virtual void resetPitcher()
	{
		if (this.ballScript.ballState == BALL_STATE.STATE_STRIKE)
		{
			this.setIdle();
		}
		else if (this.ballScript.ballState == BALL_STATE.STATE_BALL)
		{
			this.setIdle();
		}
		else if (this.ballScript.ballState == BALL_STATE.STATE_FOUL)
		{
			this.gameObjScript.setGameState(GAME_STATE.STATE_FOUL);
		}
		else if (this.ballScript.ballState == BALL_STATE.STATE_HIT)
		{
			this.gameObjScript.setGameState(GAME_STATE.STATE_HITTED);
		}
		else if (this.ballScript.ballState == BALL_STATE.STATE_HOME_RUN)
		{
			this.gameObjScript.setGameState(GAME_STATE.STATE_HOME_RUN);
		}
		if (this.pitcherStamina <= 0)
		{
			this.setPitcherStamina(0);
			if (!this.isSuddenDeath)
			{
				this.setSuddenDeath(true);
				UnityEngine.Object.Instantiate(this.suddenDeathEffect, new Vector3(0f, 1000f, 210f), Quaternion.identity);
			}
			else if (this.ballScript.ballState == BALL_STATE.STATE_HIT || this.ballScript.ballState == BALL_STATE.STATE_HOME_RUN)
			{
				this.gameObjScript.setGameState(GAME_STATE.STATE_GAMEOVER);
				this.setSuddenDeath(false);
				this.guiMgr.StartCoroutine_Auto(this.guiMgr.setOnOffResultUI(true));
			}
		}
	}

	public virtual void Update()
	{
		if (this.pitchingState == PITCHING_STATE.STATE_IDLE && this.gameObjScript.gameState == GAME_STATE.STATE_PLAY_BALL)
		{
			// Starts the pitch once more than 0.5 s of idle time has gathered during play.
			if (this.startTime > 0.5f)
			{
				this.startTime = 0f;
				this.pitching();
			}
			else
			{
				this.startTime = this.startTime + Time.deltaTime;
			}
		}
	}

	public virtual void FixedUpdate()
	{
		// In these states the ball is held at throwPoint each physics step, so it only moves
		// freely once the state leaves them.
		if (this.pitchingState == PITCHING_STATE.STATE_IDLE || this.pitchingState == PITCHING_STATE.STATE_PITCHING || this.pitchingState == PITCHING_STATE.STATE_CAMERA_WORK || this.pitchingState == PITCHING_STATE.STATE_RELEASE || this.pitchingState == PITCHING_STATE.STATE_REPLAY_PITCHING1)
		{
			this.ballObj.transform.position = this.throwPoint.transform.position;
			this.ballObj.transform.rotation = Quaternion.identity;
		}
		if (this.pitchingState == PITCHING_STATE.STATE_PITCHING)
		{
			// The camera move starts when the first pitching clip ends. Its target sits 0.24 above
			// and 0.8 behind the held ball on z, and it starts from the camera's current position.
			if (!this.pitcherModelObj.animation.IsPlaying("pitcher1_pitching1"))
			{
				this.pitchingState = PITCHING_STATE.STATE_CAMERA_WORK;
				this.ballPos = this.ballObj.transform.position;
				this.ballPos.y = this.ballPos.y + 0.24f;
				this.ballPos.z = this.ballPos.z - 0.8f;
				this.cameraOriginPos = this.pitcherCam.transform.position;
			}
		}
		else if (this.pitchingState == PITCHING_STATE.STATE_RELEASE)
		{
			// During release the camera is placed at the same offset from the ball every step, and
			// the camera timer is zeroed for the next move.
			this.cameraWorkAniCurrTime = 0f;
			this.ballPos = this.ballObj.transform.position;
			this.ballPos.y = this.ballPos.y + 0.24f;
			this.ballPos.z = this.ballPos.z - 0.8f;
			this.pitcherCam.transform.position = this.ballPos;
		}
		else if (this.pitchingState == PITCHING_STATE.STATE_REPLAY_PITCHING1)
		{
			// Replay chains the two pitching clips and then waits in REPLAY_PITCHING3, which this
			// method does not advance.
			if (!this.pitcherModelObj.animation.IsPlaying("pitcher1_pitching1"))
			{
				this.pitcherModelObj.animation.Play("pitcher1_pitching2");
				this.pitchingState = PITCHING_STATE.STATE_REPLAY_PITCHING2;
			}
		}
		else if (this.pitchingState == PITCHING_STATE.STATE_REPLAY_PITCHING2)
		{
			if (!this.pitcherModelObj.animation.IsPlaying("pitcher1_pitching2"))
			{
				this.pitchingState = PITCHING_STATE.STATE_REPLAY_PITCHING3;
			}
		}
		else if (this.pitchingState == PITCHING_STATE.STATE_CAMERA_WORK)
		{
			// After 0.3 s the state switches to release, and the timer is clamped to 0.3 so this
			// last step lands exactly on the target.
			if (this.cameraWorkAniCurrTime > 0.3f)
			{
				this.pitchingState = PITCHING_STATE.STATE_RELEASE;
				this.cameraWorkAniCurrTime = 0.3f;
				if (this.gameObjScript.isTutorial)
				{
					this.tutorialMgr.setTutorialOn(TUTORIAL_STATE.STEP_1_SPEECH_BUBBLE);
				}
			}
			float posX = this.EaseInOutTween(this.cameraWorkAniCurrTime / 0.3f, this.cameraOriginPos.x, this.ballPos.x);
			float posY = this.EaseInOutTween(this.cameraWorkAniCurrTime / 0.3f, this.cameraOriginPos.y, this.ballPos.y);
			float posZ = this.EaseInOutTween(this.cameraWorkAniCurrTime / 0.3f, this.cameraOriginPos.z, this.ballPos.z);
			this.pitcherCam.transform.position = new Vector3(posX, posY, posZ);
			// The look direction turns toward (0, -0.16, 1) by a factor of at most 0.3; scaling by
			// 1000 aims at a far world point along that blend.
			this.pitcherCam.transform.LookAt(Vector3.Slerp(this.pitcherCam.transform.forward, new Vector3(0f, -0.16f, 1f), this.cameraWorkAniCurrTime / 1f) * 1000f);
			if (this.cameraWorkAniCurrTime < 0.3f)
			{
				this.cameraWorkAniCurrTime = this.cameraWorkAniCurrTime + Time.deltaTime;
			}
		}
	}

	/// <summary>
	/// Argument order is reversed from usual: t = 0 returns end and t = 1 returns start.
	/// </summary>
	public virtual float LinearTween(float t, float start, float end)
	{
		return t * start + (1f - t) * end;
	}

	public virtual float EaseOutTween(float t, float start, float end)
	{
		// Passes (1 - t)^2 to LinearTween, so it moves from start at t = 0 to end at t = 1, fast
		// at first.
		return this.LinearTween((1f - t) * (1f - t), start, end);
	}

	public virtual float EaseInTween(float t, float start, float end)
	{
		// The swapped arguments give start at t = 0 and end at t = 1, slow at first.
		return this.LinearTween(t * t, end, start);
	}

	/// <summary>
	/// Eases in from start to the midpoint over the first half, then eases out to end. With start 0
	/// and end 10, t = 0.25 gives 1.25 and t = 0.75 gives 8.75.
	/// </summary>
	public virtual float EaseInOutTween(float t, float start, float end)
	{
		float middle = (start + end) / 2f;
		t = 2f * t;
		if (t > 1f)
		{
			t = t - 1f;
			return this.LinearTween((1f - t) * (1f - t), middle, end);
		}
		return this.LinearTween(t * t, middle, start);
	}

	/// <summary>
	/// The opposite shape: eases out from start to the midpoint, then eases in to end, moving
	/// fastest at the middle.
	/// </summary>
	public virtual float EaseOutInTween(float t, float start, float end)
	{
		float middle = (start + end) / 2f;
		t = 2f * t;
		if (t > 1f)
		{
			t = t - 1f;
			return this.LinearTween(t * t, end, middle);
		}
		return this.LinearTween((1f - t) * (1f - t), start, middle);
	}
}
