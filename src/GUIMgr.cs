/*
 * Lays out and drives the in-game HUD, pause menu, batter info panel, loading screen and result
 * screen, all authored in 960x640 design pixels. convertPosition maps those pixels into the local
 * units of this object, and the setConvertTransform overloads use it to place and scale widgets.
 * Most panels are shown and hidden by moving them far off-screen rather than by deactivating them.
 * Start must run first: it positions every widget, caches the PitcherScript and the SpriteText
 * components that later setters read, and resets pause, result and ball-count state. Update
 * animates the stamina bars and distance readout, and LateUpdate pulses the sudden-death overlay
 * and spins the loading indicator.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[Serializable]
public class GUIMgr : MonoBehaviour
{
	
	public GameObject pitcherObj;
	public GameObject gameMgr;
	/// <summary>
	/// Fetched from pitcherObj in Start; setBallCntUI, the result screen, the stamina text and the
	/// velocity readout all read game figures from it, so they must not run before Start.
	/// </summary>
	PitcherScript pitcherScript;
	public GameMgr gameMgrScript;
	
	public GameObject pauseBtnObj;
	
	public GameObject[] strikeCntLightObj;
	public GameObject[] ballCntLightObj;
	
	public UIButton specialPitchBtnObj;
	public GameObject specialPitchBtnEffect;
	public SpriteText specialPitchPercentageNumber;
	
	public UIButton staminaGaugeCircleLeftObj;
	public UIButton staminaGaugeCircleRightObj;
	public UIButton staminaGaugeCenter;
	
	public UIButton staminaRedGaugeCircleLeftObj;
	public UIButton staminaRedGaugeCircleRightObj;
	public UIButton staminaRedGaugeCenterObj;
	
	public SpriteText staminaNumber;
	
	/// <summary>
	/// Set by setPitcherStamina and cleared by Update once staminaAniTime passes 0.5 seconds;
	/// staminaAniTime is the elapsed time of that tween.
	/// </summary>
	bool isStaminaAniPlaying;
	float staminaAniTime;
	
	public GameObject scoreTextObj;
	public GameObject strikeCntTextObj;
	public GameObject coinTextObj;
	public SpriteText velocityText;
	
	public GameObject resultStrikeCntObj;
	public GameObject resultStrikeOutCntObj;
	public GameObject resultStraightKCntObj;
	public GameObject resultThreePitchesKObj;
	public GameObject resultBattersFacedCntObj;
	public GameObject resultTotalScoreObj;
	public GameObject resultCoinObj;
	
	SpriteText scoreTextScript;
	SpriteText strikeCntTextScript;
	SpriteText coinTextScript;
	
	public GameObject scoreBG;
	
	SpriteText resultStrikeCntScript;
	SpriteText resultStrikeOutCntScript;
	SpriteText resultStraightKCntScript;
	SpriteText resultThreePitchesKScript;
	SpriteText resultBattersFacedCntScript;
	SpriteText resultTotalScoreScript;
	SpriteText resultCoinScript;
	
	public SpriteText distanceNumber;
	bool isDistanceNumberUpdate;
	
	public GameObject batterPowerGauge;
	public GameObject batterPowerGaugeRight;
	
	public GameObject batterContactGauge;
	public GameObject batterContactGaugeRight;
	
	public GameObject batterSpeedGauge;
	public GameObject batterSpeedGaugeRight;
	
	public UIButton suddenDeathEffect;
	public UIButton suddenDeathStaminaEffect;
	bool isSuddenDeath;
	
	/// <summary>
	/// fScaleX and fScaleY are the screen-to-design size ratios used as the base widget scale.
	/// fHeightRatio and fWidthRatio are the local-unit extents of the full screen height and width
	/// used by convertPosition.
	/// </summary>
	float fScaleX, fScaleY;
	float fHeightRatio;
	float fWidthRatio;
	
	public GameObject sound;
	public AudioSource resultBGM;
	public AudioSource suddenDeathAudioSource;
	
	public GameObject loadingProgress;
	public GameObject loadingBG;
	public GameObject loadingText;
	
	/// <summary>
	/// While true, LateUpdate keeps rotating loadingProgress. It is set by setOnLoadingUI and
	/// cleared again only by Start.
	/// </summary>
	public bool isLoading;
	
	public GameObject eliteEffect;
	
	public virtual void Start() {
		// Example: a 1920x1080 screen gives fScaleX 2.0 and fScaleY 1.6875, so a widget authored
		// at scale 1 for 960x640 is stretched to match.
		fScaleX = Screen.width / 960.0f;
		fScaleY = Screen.height / 640.0f;
		
		// The screen height always spans 200 local units. The width in units follows the aspect
		// ratio: for 1920x1080 it is 1920/(1080/200) = 355.6 units.
		fHeightRatio = 200.0f;
		fWidthRatio = Screen.width / (Screen.height / fHeightRatio);
		
		setConvertTransform(transform.Find("GameUI/gameUIBG").gameObject, new Vector3(0, 0, 0.1f));
		setConvertTransform(pauseBtnObj, new Vector3(8, 12, 0));
		setConvertTransform(strikeCntTextObj, new Vector3(160, 30, -0.1f), false);
		
		setConvertTransform(transform.Find("GameUI/coinBGLabel").gameObject, new Vector3(183.0f, 3.0f, 0.0f));
		setConvertTransform(coinTextObj, new Vector3(280f, 30f, -0.1f), false);
		
		setConvertTransform(scoreBG, new Vector3(882, 80, -0.1f));
		setConvertTransform(scoreTextObj, new Vector3(941, 150, -0.1f), false);
		
		setConvertTransform(transform.Find("GameUI/outCntBGLabel").gameObject, new Vector3(80, 4, 0.0f));
		setConvertTransform(transform.Find("GameUI/staminaBGLabel").gameObject, new Vector3(332, 4, 0.0f));
		setConvertTransform(transform.Find("GameUI/ballSpeedBGLabel").gameObject, new Vector3(11, 539, 0.0f));
		
		setConvertTransform(velocityText.gameObject, new Vector3(119, 558, -0.1f), false);
		
		setConvertTransform(suddenDeathStaminaEffect.gameObject, new Vector3(332f, 2004f, -0.3f));
		
		setConvertTransform(staminaGaugeCircleLeftObj.gameObject, new Vector3(344, 29, -0.2f));
		setConvertTransform(staminaGaugeCircleRightObj.gameObject, new Vector3(662, 29, -0.2f));
		setConvertTransform(staminaGaugeCenter.gameObject, new Vector3(363, 29, -0.2f));
		
		setConvertTransform(staminaRedGaugeCircleLeftObj.gameObject, new Vector3(344, 29, -0.1f));
		setConvertTransform(staminaRedGaugeCircleRightObj.gameObject, new Vector3(662, 29, -0.1f));
		setConvertTransform(staminaRedGaugeCenterObj.gameObject, new Vector3(363, 29, -0.1f));
		
		setConvertTransform(staminaNumber.gameObject, new Vector3(512, 32, -0.3f), false);
		
		setConvertTransform(distanceNumber.gameObject, new Vector3(480, 360, 0.0f), false);
		setConvertTransform(transform.Find("GameUI/staminaLightningMarkLabel").gameObject, new Vector3(330, 2, -0.4f));
		
		setConvertTransform(specialPitchBtnObj.gameObject, new Vector3(836, 533, 0.0f));
		setConvertTransform(specialPitchBtnEffect, new Vector3(886, 533, -0.2f));
		setConvertTransform(specialPitchPercentageNumber.gameObject, new Vector3(898, 471, -0.1f), false);
		
		setConvertTransform(transform.Find("GameUI/ballCntBGLabel").gameObject, new Vector3(691, 4, 0.0f));
		
		// The three ball lights sit 29 design pixels apart, at x 770, 799 and 828.
		for(int i = 0; i < 3; i++) {
			setConvertTransform(ballCntLightObj[i], new Vector3(770 + 29*i, 28, -0.1f));
		}
		
		setConvertTransform(strikeCntLightObj[0], new Vector3(888, 28, -0.1f));
		setConvertTransform(strikeCntLightObj[1], new Vector3(917, 28, -0.1f));
		
		setConvertTransform(suddenDeathEffect.gameObject, new Vector3(480, 320, -1.0f));
		
		/***********************************************
		 * Setting pause menu
		 ***********************************************/
		setConvertTransform(transform.Find("PauseMenu/resumeBtn").gameObject, new Vector3(0, 0, -0.5f));
		setConvertTransform(transform.Find("PauseMenu/restartBtn").gameObject, new Vector3(144, 0, -0.6f));
		setConvertTransform(transform.Find("PauseMenu/mainBtn").gameObject, new Vector3(94, 94, -0.6f));
		setConvertTransform(transform.Find("PauseMenu/shopBtn").gameObject, new Vector3(0, 144, -0.6f));
		setConvertTransform(transform.Find("PauseMenu/pauseLabel").gameObject, new Vector3(355, 270, -0.4f));
		
		/***********************************************
		 * BatterInfo UI
		 ***********************************************/
		setConvertTransform(transform.Find("BatterInfoUI/bgLabel").gameObject, new Vector3(219, 487, 0.0f));
		setConvertTransform(transform.Find("BatterInfoUI/levelLabel").gameObject, new Vector3(322, 487, -0.1f));
		
		setConvertTransform(transform.Find("BatterInfoUI/PowerGaugeLeftLabel").gameObject, new Vector3(552, 547, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/PowerGaugeCenterLabel").gameObject, new Vector3(555, 547, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/PowerGaugeRightLabel").gameObject, new Vector3(690, 547, -0.1f));
		
		setConvertTransform(transform.Find("BatterInfoUI/contactGaugeLeftLabel").gameObject, new Vector3(552, 570, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/contactGaugeCenterLabel").gameObject, new Vector3(555, 570, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/contactGaugeRightLabel").gameObject, new Vector3(690, 570, -0.1f));
		
		setConvertTransform(transform.Find("BatterInfoUI/speedGaugeLeftLabel").gameObject, new Vector3(552, 594, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/speedGaugeCenterLabel").gameObject, new Vector3(555, 594, -0.1f));
		setConvertTransform(transform.Find("BatterInfoUI/speedGaugeRightLabel").gameObject, new Vector3(690, 594, -0.1f));
		
		/***********************************************
		 * Loading UI
		 ***********************************************/
		setConvertTransform(loadingProgress, new Vector3(480, 320, -0.1f), true, true);
		setConvertTransform(loadingBG, new Vector3(480, 320, 0.0f), true, true);
		setConvertTransform(loadingText, new Vector3(480, 380, 0.0f), true, true);
		
		/***********************************************
		 * Result UI
		 ***********************************************/
		setConvertTransform(transform.Find("ResultUI/shadowBGLabel").gameObject, new Vector3(480, 320, -0.5f), false);
		setConvertTransform(transform.Find("ResultUI/bgLabel").gameObject, new Vector3(318, 131, -0.6f));
		
		setConvertTransform(transform.Find("ResultUI/mainBtn").gameObject, new Vector3(619, 630, -0.7f));
		setConvertTransform(transform.Find("ResultUI/shopBtn").gameObject, new Vector3(732, 630, -0.7f));
		setConvertTransform(transform.Find("ResultUI/restartBtn").gameObject, new Vector3(849, 630, -0.7f));
		setConvertTransform(transform.Find("ResultUI/mailBtn").gameObject, new Vector3(20, 630, -0.7f));
		
		setConvertTransform(resultStrikeCntObj, new Vector3(635, 164, -0.7f), false);
		setConvertTransform(resultStrikeOutCntObj, new Vector3(635, 211, -0.7f), false);
		setConvertTransform(resultStraightKCntObj, new Vector3(635, 261, -0.7f), false);
		setConvertTransform(resultThreePitchesKObj, new Vector3(635, 311, -0.7f), false);
		setConvertTransform(resultBattersFacedCntObj, new Vector3(635, 356, -0.7f), false);
		setConvertTransform(resultTotalScoreObj, new Vector3(635, 403, -0.7f), false);
		setConvertTransform(resultCoinObj, new Vector3(602, 455, -0.7f), false);
		
		setConvertTransform(eliteEffect, new Vector3(70f,140,0));
		
		// Components are cached only after layout; everything below this point depends on these
		// references being set.
		pitcherScript = (PitcherScript)pitcherObj.GetComponent("PitcherScript");
		
		coinTextScript = (SpriteText)coinTextObj.GetComponent("SpriteText");
		scoreTextScript = (SpriteText)scoreTextObj.GetComponent("SpriteText");
		strikeCntTextScript = (SpriteText)strikeCntTextObj.GetComponent("SpriteText");
		
		resultStrikeCntScript = (SpriteText)resultStrikeCntObj.GetComponent("SpriteText");
		resultStrikeOutCntScript = (SpriteText)resultStrikeOutCntObj.GetComponent("SpriteText");
		resultStraightKCntScript = (SpriteText)resultStraightKCntObj.GetComponent("SpriteText");
		resultThreePitchesKScript = (SpriteText)resultThreePitchesKObj.GetComponent("SpriteText");
		resultBattersFacedCntScript = (SpriteText)resultBattersFacedCntObj.GetComponent("SpriteText");
		resultTotalScoreScript = (SpriteText)resultTotalScoreObj.GetComponent("SpriteText");
		resultCoinScript = (SpriteText)resultCoinObj.GetComponent("SpriteText");
		
		// Resets to a known state: timeScale 1, buttons enabled and the result screen hidden. With
		// false, the coroutine finishes synchronously because it never reaches its yield.
		setOffPauseMenu();
		StartCoroutine(setOnOffResultUI(false));
		
		// Must follow the pitcherScript lookup above, since it reads ballCnt and strikeCnt from
		// it.
		setBallCntUI();
		
		//last prevStamina value
		prevStamina = -1000;
		
		// The -1000 just above is a sentinel read by setPitcherStamina, so the first stamina
		// update animates from the new value to itself instead of from zero.
		isSuddenDeath = false;
		isDistanceNumberUpdate = false;
		
		isLoading = false;
	}
	
	/// <summary>
	/// Hiding the renderer also stops Update from rewriting the distance text every frame.
	/// </summary>
	public virtual void setOnOffDistanceNumber(bool isVisible) {
		distanceNumber.gameObject.renderer.enabled = isVisible;
		isDistanceNumberUpdate = isVisible;
	}
	
	/// <summary>
	/// GameUI is hidden by setOffGameUI moving it to y 10000 and is restored here to the origin.
	/// </summary>
	public virtual void setOnGameUI() {
		transform.Find("GameUI").localPosition = new Vector3(0, 0, 0.0f);
	}
	
	public virtual void setOffGameUI() {
		transform.Find("GameUI").localPosition = new Vector3(0, 10000, 0.0f);
	}
	
	/// <summary>
	/// Must be started with StartCoroutine. Hiding takes effect at once and stops the result music.
	/// Showing waits two seconds, then sends the analytics events, fills the result labels and
	/// credits the coins.
	/// </summary>
	public virtual IEnumerator setOnOffResultUI(bool isVisible) {
		if(isVisible == false) {
			transform.Find("ResultUI").localPosition = new Vector3(0, 10000, 0.0f);
			resultBGM.Stop();
		} else {
			// WaitForSeconds runs on scaled time, so this delay does not advance while
			// setOnPauseMenu has Time.timeScale at 0.
			yield return new WaitForSeconds(2.0f);
			
			// The two rate events divide by totalPitchCnt, whatever type PitcherScript gives these
			// counters.
			AndroidPluginsJ.FlurryEventTypeA("Strike_Rate",""+(pitcherScript.strikePitchCnt/pitcherScript.totalPitchCnt));
			AndroidPluginsJ.FlurryEventTypeA("Ball_Rate",""+(pitcherScript.ballPitchCnt/pitcherScript.totalPitchCnt));
			AndroidPluginsJ.FlurryEventTypeA("Get_Coin",""+pitcherScript.coin);
			AndroidPluginsJ.FlurryEventTypeA("Batter_Faced",""+pitcherScript.battersFaced);
			AndroidPluginsJ.FlurryEventTypeA("Strike_Out",""+pitcherScript.outCnt);
			AndroidPluginsJ.FlurryEventTypeA("EliteK",""+pitcherScript.eliteOutCnt);
			
			transform.Find("ResultUI").localPosition = Vector3.zero;
			
			resultStrikeCntScript.Text = ""+pitcherScript.strikePitchCnt;
			resultStrikeOutCntScript.Text = ""+pitcherScript.outCnt;
			resultStraightKCntScript.Text = ""+pitcherScript.bestUninterruptedK;
			resultThreePitchesKScript.Text = ""+pitcherScript.threePitchesKCnt;
			resultBattersFacedCntScript.Text = ""+pitcherScript.battersFaced;
			resultTotalScoreScript.Text = ""+pitcherScript.score;
			resultCoinScript.Text = ""+pitcherScript.coin;
			
			// Adds this round's coins to the stored GameMoney total. Each call with true adds them
			// again, so showing the result screen twice credits twice.
			PlayerPrefs.SetInt("GameMoney", PlayerPrefs.GetInt("GameMoney") + pitcherScript.coin);
			
			resultBGM.Play();
			resultBGM.loop = true;
		}
	}
	
	public virtual void eliteEffectOnOff(bool isVisible) {
		eliteEffect.SetActiveRecursively(isVisible);
	}
	
	/// <summary>
	/// Maps design pixels (origin top-left, y down) to local units (origin at screen center, y up);
	/// z passes through. Example on 1920x1080: (0, 0) becomes (-177.8, 100), and (480, 320) becomes
	/// (0, 0).
	/// </summary>
	public virtual Vector3 convertPosition(Vector3 pos) {
		Vector3 res = Vector3.zero;
		
		res.x = ((pos.x - 480.0f)/960.0f) * fWidthRatio;
		res.y = ((pos.y - 320.0f)/640.0f) * fHeightRatio * -1;
		res.z = pos.z;
		
		return res;
	}
	
	
	/// <summary>
	/// Places the object and always sets its scale to the screen ratio. Widgets must be authored at
	/// scale 1 for this to match the design.
	/// </summary>
	public virtual void setConvertTransform(GameObject obj, Vector3 pos) {
		obj.transform.localPosition = convertPosition(pos);
		//basic scale should be 1
		obj.transform.localScale = new Vector3(fScaleX, fScaleY, 1.0f);
	}
	
	/// <summary>
	/// With isAutoScale false only the position changes. Start uses this for text labels so their
	/// scale is left as is.
	/// </summary>
	public virtual void setConvertTransform(GameObject obj, Vector3 pos, bool isAutoScale) {
		obj.transform.localPosition = convertPosition(pos);
		
		//basic scale should be 1
		if(isAutoScale)
			obj.transform.localScale = new Vector3(fScaleX, fScaleY, 1.0f);
	}
	
	/// <summary>
	/// fixedRatio applies fScaleY on both axes, so the widget grows uniformly instead of stretching
	/// to the aspect ratio. It has no effect when isAutoScale is false.
	/// </summary>
	public virtual void setConvertTransform(GameObject obj, Vector3 pos, bool isAutoScale, bool fixedRatio) {
		obj.transform.localPosition = convertPosition(pos);
		
		//basic scale should be 1
		if(isAutoScale)
			if(fixedRatio)
				obj.transform.localScale = new Vector3(fScaleY, fScaleY, 1.0f);
			else
				obj.transform.localScale = new Vector3(fScaleX, fScaleY, 1.0f);
	}
	
	/// <summary>
	/// Also used as the general reset by Start and setOnLoadingUI; it re-enables the pause and
	/// special-pitch buttons even if setSpecialPitchPoint had disabled the latter.
	/// </summary>
	public virtual void setOffPauseMenu() {
		transform.Find("PauseMenu").localPosition = new Vector3(0, 1000, 0.0f);
		
		UIButton pauseBtn = (UIButton)pauseBtnObj.GetComponent("UIButton");
		pauseBtn.controlIsEnabled = true;
		specialPitchBtnObj.controlIsEnabled = true;
		
		// Restores normal game time that setOnPauseMenu froze.
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Pausing is refused during the intro, batter entrance and game over states. In every other
	/// state the menu is moved in front at z -2.
	/// </summary>
	public virtual void setOnPauseMenu() {
		if(gameMgrScript.gameState != GAME_STATE.STATE_INTRO &&
			gameMgrScript.gameState != GAME_STATE.STATE_BATTER_ENTRANCE &&
			gameMgrScript.gameState != GAME_STATE.STATE_GAMEOVER) {
				
			transform.Find("PauseMenu").localPosition = new Vector3(0, 0, -2.0f);
			
			UIButton pauseBtn = (UIButton)pauseBtnObj.GetComponent("UIButton");
			pauseBtn.controlIsEnabled = false;
			specialPitchBtnObj.controlIsEnabled = false;
			
			// Freezes every timeScale-driven system: physics, Time.deltaTime-based animation here,
			// and WaitForSeconds delays.
			Time.timeScale = 0;
		}
	}
	
	/// <summary>
	/// Tears down every other panel first so only the loading screen remains. The sudden-death
	/// reset also restores sound pitch and the stamina widgets.
	/// </summary>
	public virtual void setOnLoadingUI() {
		isLoading = true;
		
		setOffPauseMenu();
		StartCoroutine(setOnOffResultUI(false));
		setOffGameUI();
		setOnOffSuddenDeathEffect(false);
		
		transform.Find("LoadingUI").localPosition = new Vector3(0f, 0f, 0.0f);
	}
	
	//special pitch btn point
	public virtual void setSpecialPitchPoint(float point) {
		
		// Only values above 1 are clamped; values below 0 pass through unchanged.
		if(point >= 1.0f)
			point = 1.0f;
		
		// The button is usable only at exactly full charge, after the clamp above.
		if(point == 1.0f) {
			specialPitchBtnObj.controlIsEnabled = true;
			specialPitchBtnEffect.renderer.enabled = true;
		} else {
			specialPitchBtnObj.controlIsEnabled = false;
			specialPitchBtnEffect.renderer.enabled = false;
		}
		
		// The cast truncates, so 0.999 shows 99% while the button is still disabled.
		int specialPitchBtnNumber = (int)(point*100);
		specialPitchPercentageNumber.Text = "" + specialPitchBtnNumber + "%";
	}
	
	/// <summary>
	/// Switching off always performs the full reset. Switching on applies only on the transition
	/// from off, so repeated calls with true do not restart the audio or pitch change.
	/// </summary>
	public virtual void setOnOffSuddenDeathEffect(bool on) {
		
		// The overlay never takes input, whichever way the effect is switched.
		suddenDeathEffect.gameObject.collider.enabled = false;
		// Moves the overlay away, parks the stamina flash at design y 2004, which is off-screen,
		// and shows the normal stamina gauge and number again.
		if(on == false) {
			suddenDeathAudioSource.Stop();
			
			suddenDeathEffect.gameObject.transform.localPosition = new Vector3(0f, -1000f, 0.5f);
			setConvertTransform(suddenDeathStaminaEffect.gameObject, new Vector3(332f, 2004f, -0.3f));
			
			staminaNumber.gameObject.renderer.enabled = true;
			staminaGaugeCircleLeftObj.gameObject.renderer.enabled = true;
			staminaGaugeCircleRightObj.gameObject.renderer.enabled = true;
			
			staminaRedGaugeCircleLeftObj.gameObject.renderer.enabled = true;
			staminaRedGaugeCircleRightObj.gameObject.renderer.enabled = true;
			
			// Every child of sound is assumed to carry an AudioSource. On the sudden-death branch
			// below, all of them are slowed to pitch 0.8.
			for(int i = 0; i < sound.transform.childCount; i++) {
        		GameObject g = sound.transform.GetChild(i).gameObject;
        		g.audio.pitch = 1;
    		}
			
		} else if(isSuddenDeath == false) {
			suddenDeathAudioSource.Play();
			
			suddenDeathEffect.gameObject.transform.localPosition = new Vector3(0f, 0f, 0.5f);
			setConvertTransform(suddenDeathStaminaEffect.gameObject, new Vector3(332f, 4, -0.3f));
			
			staminaNumber.gameObject.renderer.enabled = false;
			staminaGaugeCircleLeftObj.gameObject.renderer.enabled = false;
			staminaGaugeCircleRightObj.gameObject.renderer.enabled = false;
			
			staminaRedGaugeCircleLeftObj.gameObject.renderer.enabled = false;
			staminaRedGaugeCircleRightObj.gameObject.renderer.enabled = false;
			
			for(int i = 0; i < sound.transform.childCount; i++) {
        		GameObject g = sound.transform.GetChild(i).gameObject;
        		g.audio.pitch = 0.8f;
    		}
		}
		
		
		// This flag also drives the alpha pulse in LateUpdate.
		isSuddenDeath = on;
	}
	
	/// <summary>
	/// -1000 is the sentinel set in Start meaning "no stamina shown yet". startValue and destValue
	/// are bar widths in scale units, not stamina points.
	/// </summary>
	int prevStamina;
	
	bool isPlus;
	float startValue, destValue;
	float vecCirclePos;
	
	/// <summary>
	/// Starts a 0.5-second bar animation played by Update. A value of 100 maps to a full bar of
	/// width fScaleX. Example with fScaleX 2: a change from 80 to 50 gives startValue 1.6,
	/// destValue 1.0 and isPlus false.
	/// </summary>
	public virtual void setPitcherStamina(int staminaValue) {
		isStaminaAniPlaying = true;
		staminaAniTime = 0;
		
		if(prevStamina == -1000)
			prevStamina = staminaValue;
		
		// An unchanged value counts as an increase, so the red bar leads the animation.
		if(prevStamina > staminaValue)
			isPlus = false; else
			isPlus = true;
		
		startValue = 1.0f * (prevStamina / 100.0f) * fScaleX;
		destValue = 1.0f * (staminaValue / 100.0f) * fScaleX;
		
		prevStamina = staminaValue;
	}
	
	/// <summary>
	/// Hiding moves the three special-pitch widgets to design y 1200, below the 640-pixel screen.
	/// Showing restores the coordinates used in Start.
	/// </summary>
	public virtual void setVisibleBtn(bool isVisible) {
		if(isVisible) {
			setConvertTransform(specialPitchBtnObj.gameObject, new Vector3(836, 533, 0.0f));
			setConvertTransform(specialPitchPercentageNumber.gameObject, new Vector3(898, 471, -0.1f), false);
			setConvertTransform(specialPitchBtnEffect, new Vector3(886, 533, -0.2f));
		} else {
			setConvertTransform(specialPitchBtnObj.gameObject, new Vector3(836, 1200, 0.0f));
			setConvertTransform(specialPitchPercentageNumber.gameObject, new Vector3(898, 1200, -0.1f), false);
			setConvertTransform(specialPitchBtnEffect, new Vector3(886, 1200, -0.2f));
		}
	}
	
	/// <summary>
	/// Each value is a fraction of a full gauge. The center bar is scaled to value times fScaleX,
	/// and the right end cap is moved to 690 - 135*(1 - value) design pixels. Example: power 0.6
	/// puts the cap at 636, and 1.0 puts it at 690.
	/// </summary>
	public virtual void setBatterStatus(float power, float contact, float speed) {
		/*****************************************
		 * Power
		 *****************************************/
		float scaleX;
		Vector3 pos;
		
		float powerScale = power * fScaleX;
		Vector3 powerGaugeScale = batterPowerGauge.transform.localScale;
		powerGaugeScale.x = powerScale;
		batterPowerGauge.transform.localScale = powerGaugeScale;
		
		// Reading the scale back divides out fScaleX, recovering the fraction that sets the cap
		// position.
		scaleX = 1 - ((batterPowerGauge.transform.localScale.x)/fScaleX);
		scaleX = 135 * scaleX/1;
		scaleX = 690 - scaleX;
	
		pos = convertPosition(new Vector3(scaleX, 547, -0.1f));
		batterPowerGaugeRight.transform.localPosition = pos;
		
		/*****************************************
		 * Contact
		 *****************************************/
		
		float contactScale = contact * fScaleX;
		Vector3 contactGaugeScale = batterContactGauge.transform.localScale;
		contactGaugeScale.x = contactScale;
		batterContactGauge.transform.localScale = contactGaugeScale;
		
		scaleX = 1 - ((batterContactGauge.transform.localScale.x)/fScaleX);
		scaleX = 135 * scaleX/1;
		scaleX = 690 - scaleX;
	
		pos = convertPosition(new Vector3(scaleX, 570, -0.1f));
		batterContactGaugeRight.transform.localPosition = pos;
		
		/*****************************************
		 * Speed
		 *****************************************/
		
		float speedScale = speed * fScaleX;
		Vector3 speedGaugeScale = batterSpeedGauge.transform.localScale;
		speedGaugeScale.x = speedScale;
		batterSpeedGauge.transform.localScale = speedGaugeScale;
		
		scaleX = 1 - ((batterSpeedGauge.transform.localScale.x)/fScaleX);
		scaleX = 135 * scaleX/1;
		scaleX = 690 - scaleX;
	
		pos = convertPosition(new Vector3(scaleX, 594, -0.1f));
		batterSpeedGaugeRight.transform.localPosition = pos;
	}
	
	/// <summary>
	/// The stamina tween runs only while isStaminaAniPlaying is set. The distance readout refreshes
	/// every frame while it is enabled.
	/// </summary>
	public virtual void Update() {
		if(isStaminaAniPlaying) {
			
			float scaleX;
			Vector3 pos;
			
			float staminaGaugeScale;
			
			// When stamina rises the red bar moves first and the normal bar follows. When it falls
			// the normal bar moves first and the red bar trails, so the lost part stays red
			// briefly.
			if(isPlus) {
				staminaGaugeScale = EaseOutTween(staminaAniTime/0.5f, startValue, destValue);
				Vector3 redGaugeScale = staminaRedGaugeCenterObj.transform.localScale;
				redGaugeScale.x = staminaGaugeScale;
				staminaRedGaugeCenterObj.transform.localScale = redGaugeScale;
				
				scaleX = 1 - ((staminaRedGaugeCenterObj.transform.localScale.x)/fScaleX);
				scaleX = 299 * scaleX/1;
				scaleX = 662 - scaleX;
	
				pos = convertPosition(new Vector3(scaleX, 29, -0.2f));
				staminaRedGaugeCircleRightObj.gameObject.transform.localPosition = pos;
				
				// The trailing bar waits 0.3 seconds and then reaches the target in the remaining
				// 0.2 seconds, so both bars finish together at 0.5 seconds.
				if(staminaAniTime > 0.3f) {
					staminaGaugeScale = EaseOutTween((staminaAniTime-0.3f)/0.2f, startValue, destValue);
					Vector3 gaugeScale = staminaGaugeCenter.transform.localScale;
					gaugeScale.x = staminaGaugeScale;
					staminaGaugeCenter.transform.localScale = gaugeScale;
					
					scaleX = 1 - ((staminaGaugeCenter.transform.localScale.x)/fScaleX);
					scaleX = 299 * scaleX/1;
					scaleX = 662 - scaleX;
	
					pos = convertPosition(new Vector3(scaleX, 29, -0.2f));
					staminaGaugeCircleRightObj.gameObject.transform.localPosition = pos;
				}
			} else {
				// Right cap position: 662 - 299*(1 - width/fScaleX). A full bar ends at 662 and an
				// empty one at 363, the bar's left edge. Half stamina gives 512.5.
				staminaGaugeScale = EaseOutTween(staminaAniTime/0.5f, startValue, destValue);
				Vector3 gaugeScale = staminaGaugeCenter.transform.localScale;
				gaugeScale.x = staminaGaugeScale;
				staminaGaugeCenter.transform.localScale = gaugeScale;
				
				scaleX = 1 - ((staminaGaugeCenter.transform.localScale.x)/fScaleX);
				scaleX = 299 * scaleX/1;
				scaleX = 662 - scaleX;
	
				pos = convertPosition(new Vector3(scaleX, 29, -0.2f));
				staminaGaugeCircleRightObj.gameObject.transform.localPosition = pos;
				
				if(staminaAniTime > 0.3f) {
					staminaGaugeScale = EaseOutTween((staminaAniTime-0.3f)/0.2f, startValue, destValue);
					Vector3 redGaugeScale = staminaRedGaugeCenterObj.transform.localScale;
					redGaugeScale.x = staminaGaugeScale;
					staminaRedGaugeCenterObj.transform.localScale = redGaugeScale;
					
					scaleX = 1 - ((staminaRedGaugeCenterObj.transform.localScale.x)/fScaleX);
					scaleX = 299 * scaleX/1;
					scaleX = 662 - scaleX;
	
					pos = convertPosition(new Vector3(scaleX, 29, -0.2f));
					staminaRedGaugeCircleRightObj.gameObject.transform.localPosition = pos;
				}
			}
			
			staminaNumber.Text = "" + pitcherScript.pitcherStamina + "/" + pitcherScript.pitcherMaxStamina;
			
			// The tween above uses the time before this increment, so its t never exceeds 1.
			staminaAniTime += Time.deltaTime;
			
			// Crossing 0.5 seconds ends the animation; the bars keep the widths from the last
			// frame.
			if(staminaAniTime > 0.5f) {
				staminaAniTime = 0;
				isStaminaAniPlaying = false;
			}
		}
		
		if(isDistanceNumberUpdate)
			distanceNumber.Text = "" + pitcherScript.ballScript.ballDistance + "m";
	}
	
	public virtual void setOutCount() {
		strikeCntTextScript.Text = "" + pitcherScript.outCnt;
	}
	
	public virtual void setCoin() {
		coinTextScript.Text = "" + pitcherScript.coin;
	}
	
	public virtual void setScore() {
		scoreTextScript.Text = "" + pitcherScript.score;
	}
	
	public virtual void setVelocity(bool isDefault) {
		// Base speed is (100 + 30*velocityPoint)/1.6, truncated. For example, velocityPoint 1
		// gives 81.
		int velocity = (int)((100 + 30 * pitcherScript.velocityPoint)/1.6f);//km/h => mile/h
		
		// The swipe bonus shrinks as throwingTime grows and is floored at zero. Example:
		// velocityPoint 1 with throwingTime 60 gives (32 + 12 - 16)/1.6 = 17, for a total of 98.
		int swipeSpeedBonus = (int)((32 + 12 * pitcherScript.velocityPoint - 32 * (pitcherScript.ballScript.throwingTime / 120.0f)) / 1.6f);
		
		if(swipeSpeedBonus < 0)
			swipeSpeedBonus = 0;
		
		velocity = velocity + swipeSpeedBonus;
		
		// With isDefault the label is blanked, but the scale animation below still runs.
		if(isDefault)
			velocityText.Text = "";
		else
			velocityText.Text = "" + velocity;
		
		// Plays a 0.3-second elastic scale animation on the readout, between scales 2 and 1, each
		// time a speed is set.
		AnimateScale.Do(velocityText.gameObject, EZAnimation.ANIM_MODE.To, new Vector3(2.0f, 2.0f, 2.0f),
	            new Vector3(1.0f,1.0f,1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.ElasticOut), 0.3f, 0.0f, null, null);
	}
	
	/// <summary>
	/// Lights as many lamps as the count, with at most three ball lights and two strike lights;
	/// larger counts simply light them all. All lamps are cleared first so a reset count turns them
	/// off.
	/// </summary>
	public virtual void setBallCntUI() {
		//init
		for(int i = 0; i < 3; i++) {
			ballCntLightObj[i].renderer.enabled = false;
		}
		
		if(pitcherScript.ballCnt >= 1)
			ballCntLightObj[0].renderer.enabled = true;
			
		if(pitcherScript.ballCnt >= 2)
			ballCntLightObj[1].renderer.enabled = true;
		
		if(pitcherScript.ballCnt >= 3)
			ballCntLightObj[2].renderer.enabled = true;
		
		//init
		for(int i = 0; i < 2; i++) {
			strikeCntLightObj[i].renderer.enabled = false;
		}
		
		if(pitcherScript.strikeCnt >= 1)
			strikeCntLightObj[0].renderer.enabled = true;
			
		if(pitcherScript.strikeCnt >= 2)
			strikeCntLightObj[1].renderer.enabled = true;
	}
	
	/// <summary>
	/// Phase of the sudden-death pulse. It is public, so other code can read or change it, and it
	/// resets to 0 whenever the effect is off.
	/// </summary>
	public float time;
	
	public virtual void LateUpdate() {
		if(isSuddenDeath) {
			// The phase advances 4 radians per second, so one pulse lasts about 1.57 seconds.
			time += Time.deltaTime * 4.0f;
			
			// Alpha swings between 0 and 1 around 0.5 and is applied to both the full-screen
			// overlay and the stamina flash.
			Color effectColor = new Color(1, 1, 1, 0.5f + Mathf.Sin(time)/2.0f);
			
			suddenDeathEffect.SetColor(effectColor);
			suddenDeathStaminaEffect.SetColor(effectColor);
		} else
			time = 0;
		
		// Turns the spinner clockwise at 180 degrees per second. Under timeScale 0 it stops,
		// because deltaTime is then 0.
		if(isLoading)
			loadingProgress.transform.Rotate(0,0,-180.0f * Time.deltaTime);
	}
	
	
	/// <summary>
	/// The weight t goes to start, so t = 1 returns start and t = 0 returns end. The easing
	/// functions below pass their weights in that order.
	/// </summary>
	public virtual float LinearTween(float t, float start, float end)
    {
        return t*start + (1-t)*end;
    }

    // Easing equation function for a quadratic (t^2) easing out: decelerating to zero velocity.
    public virtual float EaseOutTween(float t, float start, float end){
        // The weight (1-t)^2 falls from 1 to 0, so the result moves from start at t = 0 to end at
        // t = 1, quickly at first. Example: start 0, end 10, t 0.5 gives 7.5.
        return LinearTween( (1-t)*(1-t), start, end);
    }
	
	// Easing equation function for a quadratic (t^2) easing in: accelerating from zero velocity.
    public virtual float EaseInTween(float t, float start, float end){
        // The arguments are swapped so the weight t^2 goes to end. Example: start 0, end 10, t 0.5
        // gives 2.5.
        return LinearTween(t*t, end, start);
    }

    // Easing equation function for a quadratic (t^2) easing in/out: acceleration until halfway, then deceleration.
    public virtual float EaseInOutTween(float t, float start, float end){

        // t is doubled. The first half eases in from start toward the midpoint, and the second
        // half eases out from the midpoint to end. Example: start 0, end 10, t 0.25 gives 1.25.
        float middle = (start+end)/2.0f;
        t = 2*t;
        if(t <= 1){
            return LinearTween(t*t, middle, start);
        }else{
            t -= 1;
            return LinearTween( (1-t)*(1-t), middle, end);
        }
    }

    // Easing equation function for a quadratic (t^2) easing out/in: deceleration until halfway, then acceleration.
    public virtual float EaseOutInTween(float t, float start, float end){

        // The first half eases out from start to the midpoint, and the second half eases in from
        // the midpoint to end. Example: start 0, end 10, t 0.25 gives 3.75.
        float middle = (start+end)/2.0f;
        t = 2*t;
        if(t <= 1){
            return LinearTween((1-t)*(1-t), start, middle);
        }else{
            t -= 1;
            return LinearTween(t*t, end, middle);
        }
    }
}
