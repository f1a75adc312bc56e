// What the player does in the game (level 1), a test each.
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Plays level 1 through Play's helpers: each fact starts fresh with Menu() or Game(), sends Driver
/// commands such as click, tap, swipe and wait, and steps frames until GameMgr, PitcherScript and
/// BallScript reach the expected state. Pitcher, Mgr and Ball look their components up on each use,
/// so the asserts read live values even after a restart. Some facts set fields or call setters
/// directly to skip ahead. They then read results through object names, SpriteText strings and
/// saved prefs.
/// </summary>
public class GameTests
{
	[Fact]
	public void IntroShowsTheStadiumThenThePitcherWalksInAndATapSkips()
	{
		// The camera changes are checked at cumulative times of 2.2, 3.8 and 5.6 s after the
		// click, and the batter's entrance must come by 8.7 s.
		Driver d = Menu();
		d.Command("click singlePlayBtn");
		IntroCameraScript intro = Find<IntroCameraScript>();
		Assert.True(intro.introCam1.enabled);
		d.Command("wait 2.2");
		Assert.True(intro.introCam2.enabled && !intro.introCam1.enabled);
		d.Command("wait 1.6");
		Assert.True(intro.introCam3.enabled);
		d.Command("wait 1.8");
		Assert.True(intro.pitcherEntranceCam.enabled);
		Assert.True(Pitcher.pitcherModelObj.animation.IsPlaying("pitcher1_walk"));
		d.Command("wait 3.1");
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);

		// A second fresh menu shows that one tap during the intro goes straight to the batter's
		// entrance.
		d = Menu();
		d.Command("click singlePlayBtn");
		d.Command("tap 480 320");
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);
	}

	[Fact]
	public void PitcherWearsTheSavedEquipmentWithItsStats()
	{
		Driver d = Menu();
		// This is set after Menu() cleared all prefs, so the shop opens with 1800 coins.
		PlayerPrefs.SetInt("GameMoney", 1800);
		d.Command("click shopBtn");
		d.Command("click topTab");
		d.Command("click equipment1");
		d.Command("click equipment1");
		d.Command("click buyAndEquipBtn");
		d.Command("click singlePlayBtn");
		PitcherLookMgr look = Find<PitcherLookMgr>();
		Renderer top = Pitcher.pitcherModelObj.transform.Find("uniform_top").gameObject.renderer;
		Assert.Same(look.uniformTopTexture[1], top.material.mainTexture);
		// A stamina point of 10 goes with a maximum of 1200, and the velocity and movement points
		// arrive as 0.04 each.
		Assert.Equal(10, Pitcher.staminaPoint);
		Assert.Equal(1200, Pitcher.pitcherMaxStamina);
		Assert.Equal(0.04, Pitcher.velocityPoint, 3);
		Assert.Equal(0.04, Pitcher.movementPoint, 3);
	}

	[Fact]
	public void FourShuffledBattersThenAnEliteOneAndEachRoundHarder()
	{
		Driver d = Game(0.3f);
		BatterScript batter = Find<BatterScript>();
		GUIMgr gui = Find<GUIMgr>();
		Assert.Equal(GAME_STATE.STATE_PLAY_BALL, Mgr.gameState);
		// Three more entrances must each bring a non-elite batter, giving four distinct indexes
		// when the first batter is counted.
		var seen = new HashSet<int> { batter.batterIndex };
		for (int i = 2; i <= 4; i++)
		{
			Mgr.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
			Assert.False(batter.isElite);
			seen.Add(batter.batterIndex);
		}
		Assert.Equal(4, seen.Count);
		// The fifth entrance brings the elite batter at index 0 and counts one finished round.
		Mgr.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
		Assert.True(batter.isElite);
		Assert.Equal(0, batter.batterIndex);
		Assert.Equal(1, Mgr.cycleCnt);
		Assert.Equal(batter.batterStatusPower[0], gui.batterPowerGauge.transform.localScale.x, 3);
		d.Command("wait 2.1");
		Assert.Equal(GAME_STATE.STATE_PLAY_BALL, Mgr.gameState);
		Assert.True(Shown("EliteEffect"));
		Assert.True(Find<BatterGuessPointScript>().haloObj.renderer.enabled);
		Mgr.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
		// After the round the aim's x scale is 0.3 × 1.08 × 2 = 0.648.
		Assert.Equal(0.3 * 1.08 * 2, Find<BatterGuessPointScript>().transform.localScale.x, 3);
	}

	[Fact]
	public void PlayBallPlacesItemsAndThePitcherWindsUpToTheRelease()
	{
		Driver d = Game();
		// At play ball at least three items are placed, each with one of four tags and a z of 16
		// or 18.
		Object[] items = Object.FindObjectsOfType(typeof(ItemScript));
		Assert.True(items.Length >= 3);
		foreach (Object o in items)
		{
			ItemScript item = (ItemScript)o;
			Assert.Contains(item.tag, new[] { "Money_Tag", "CoinSack_Tag", "GoldBar_Tag", "RechargeStamina_Tag" });
			Assert.Contains(item.transform.position.z, new[] { 16f, 18f });
		}
		Assert.True(Shown("PlayBallEffect(Clone)"));
		var states = new HashSet<PITCHING_STATE>();
		// This records the pitching state at every stepped frame until the hold, so the subset
		// check sees each state that was passed through.
		Until(d, () => { states.Add(Pitcher.pitchingState); return Holding(); });
		Assert.Subset(states, new HashSet<PITCHING_STATE> { PITCHING_STATE.STATE_IDLE, PITCHING_STATE.STATE_PITCHING, PITCHING_STATE.STATE_CAMERA_WORK, PITCHING_STATE.STATE_RELEASE });
		d.Frame();
		Assert.True((Pitcher.pitcherCam.transform.position - Ball.transform.position).magnitude < 1);
	}

	[Fact]
	public void SwipeThrowsWhereItAimsWithTheTrailAndTakesTheItemsOnItsWay()
	{
		Driver d = Game();
		Until(d, Holding);
		Pitcher.velocityPoint = 0.5f;
		d.Command("swipe 480 100 " + Wide + " 0.2");
		Assert.Equal(BALL_STATE.STATE_SWIPE, Ball.ballState);
		Assert.True(Ball.gyroEffectScript.tailNodeTrailRenderer.enabled);
		Assert.Equal(0.3, Ball.gyroEffectScript.nodeTrailRenderer[0].time, 3);
		Assert.True(At("specialPitchBtn").y < -200);
		Assert.Equal(1, Pitcher.totalPitchCnt);
		// A gold bar is placed where the ball will be 0.2 s later at its current velocity, so the
		// ball runs into it.
		GameObject item = (GameObject)Object.Instantiate(Mgr.itemObj, Ball.transform.position + Ball.rigidbody.velocity * 0.2f, Quaternion.identity);
		((ItemScript)item.GetComponent("ItemScript")).setItemAttr(ITEM_TYPE.GOLD_BAR);
		item.name = "placedItem";
		// Past z 18.4 the ball must be near x 1 and y 0.9, and the gold bar's 10 coins must have
		// been taken.
		Until(d, () => Ball.transform.position.z > 18.4f);
		Assert.InRange(Ball.transform.position.x, 0.95, 1.1);
		Assert.InRange(Ball.transform.position.y, 0.8, 1.0);
		Assert.Equal(10, Pitcher.coin);
		Assert.False(Shown("placedItem"));
		Until(d, Holding);
		Assert.False(Ball.gyroEffectScript.tailNodeTrailRenderer.enabled);
	}

	[Fact]
	public void BatterSwingsAtTheCallWithItsLightsScoreVelocityAndSigns()
	{
		Driver d = Game();
		// Game() sets a zone scale of 0, which makes the middle pitch a strike worth a score of 15
		// and 3 coins.
		Assert.Equal(BALL_STATE.STATE_STRIKE, Pitch(d, Middle));
		Assert.True(Find<BatterScript>().batterObj.animation.isPlaying);
		Assert.True(Find<GUIMgr>().strikeCntLightObj[0].renderer.enabled);
		Assert.Equal("15", Text("scoreText"));
		Assert.NotEqual("", Text("velocityText"));
		Assert.True(Shown("StrikeEffect(Clone)"));
		Assert.Equal(3, Pitcher.coin);
		Assert.Equal(BALL_STATE.STATE_BALL, Pitch(d, Wide));
		Assert.True(Find<GUIMgr>().ballCntLightObj[0].renderer.enabled);
		Assert.True(Shown("BallEffect(Clone)"));

		BatterGuessPointScript aim = Find<BatterGuessPointScript>();
		// Game() set the seeking speed to 0. At 1.5 the aim must move within a second and stay
		// within x ±0.52.
		aim.fMaxSeekingSpeed = 1.5f;
		Mgr.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
		Vector3 from = aim.transform.position;
		d.Command("wait 1");
		Assert.NotEqual(from, aim.transform.position);
		Assert.InRange(aim.transform.position.x, -0.52, 0.52);
	}

	[Fact]
	public void StrikeoutCountsAnOutWithItsSignsAndScenesThenTheNextBatter()
	{
		Driver d = Game();
		// Three middle strikes make one out at a score of 155 and count one three-pitch strikeout.
		for (int i = 0; i < 3; i++) Pitch(d, Middle);
		Assert.Equal(1, Pitcher.outCnt);
		Assert.Equal("1", Text("outCountText"));
		Assert.Equal(155, Pitcher.score);
		Assert.Equal(1, Pitcher.threePitchesKCnt);
		Assert.True(Shown("ThreePitchEffect(Clone)") && Shown("StrikeOutEffect(Clone)"));
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_STRIKE_OUT_BATTER_ANI);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_STRIKE_OUT_PITCHER_ANI);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_BATTER_ENTRANCE);
		Assert.Equal(2, Pitcher.battersFaced);
	}

	[Fact]
	public void BallFourCostsStaminaAndBringsTheNextBatter()
	{
		Driver d = Game();
		// The stamina left is 1000 − 3 × 20 − 120 = 820, and ball four resets the ball count.
		for (int i = 0; i < 4; i++) Pitch(d, Wide);
		Assert.Equal(1000 - 3 * 20 - 120, Pitcher.pitcherStamina);
		Assert.Equal(0, Pitcher.ballCnt);
		Assert.Equal(10, Pitcher.score);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_BALL_FOUR);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_BATTER_ENTRANCE);
		Assert.Equal(2, Pitcher.battersFaced);
	}

	[Fact]
	public void HitBallFliesWithItsDistanceLandsAndCostsStaminaAndPastTheFenceIsAHomeRun()
	{
		// A zone scale of 10 lets the batter hit the middle pitch, and a fence 1000 away keeps
		// this hit in the park.
		Driver d = Game(10);
		Ball.fenceDistance = 1000;
		Assert.Equal(BALL_STATE.STATE_HITTED, Pitch(d, Middle));
		d.Command("wait 0.5");
		Assert.True(Ball.ballDistance > 0);
		Assert.Equal(Ball.ballDistance + "m", Text("distanceNumber"));
		d.Command("wait 0.6");
		Camera cam = Mgr.currentCam();
		Assert.True(Vector3.Angle(cam.transform.forward, Ball.transform.position - cam.transform.position) < 2);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_HITTED);
		d.Command("wait 1");
		// The camera must aim within 1° of a point at the pelvis bone's x and z, at height 1.5.
		Vector3 chest = Pitcher.pitcherModelObj.transform.Find("Bip001/Bip001 Pelvis").position;
		chest.y = 1.5f;
		cam = Mgr.currentCam();
		Assert.True(Vector3.Angle(cam.transform.forward, chest - cam.transform.position) < 1);
		Assert.True(Ball.ballDistance > 0);
		Assert.Equal(Ball.ballDistance + "m", Text("distanceNumber"));
		Assert.True(Pitcher.pitcherStamina < 1000);
		Assert.Equal(10, Pitcher.score);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_BATTER_ENTRANCE);

		// A tap skips the entrance. With the fence at 10 the next hit is a home run, which costs
		// at least 50 stamina.
		d.Command("tap 480 320");
		Ball.fenceDistance = 10;
		int stamina = Pitcher.pitcherStamina;
		Pitch(d, Middle);
		Until(d, () => Ball.ballState == BALL_STATE.STATE_HOME_RUN);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_HOME_RUN);
		Assert.True(Pitcher.pitcherStamina <= stamina - 50);
		Assert.Equal(20, Pitcher.score);
	}

	[Fact]
	public void StrikesFillTheSpecialPitchWhoseKPitchCannotBeHit()
	{
		Driver d = Game();
		// Starting from 0.92, one strike must fill the gauge to 100%.
		Pitcher.setPitcherSP_Point(0.92f);
		Pitch(d, Middle);
		Until(d, Holding);
		Assert.Equal("100%", Text("specialPitchPercentage"));
		Assert.True(Find<GUIMgr>().specialPitchBtnObj.controlIsEnabled);
		Find<BatterGuessPointScript>().setBatterStatus(10, 0, 0.8f, 1);
		d.Command("click specialPitchBtn");
		Assert.True(Pitcher.isKPitch);
		Assert.Equal("0%", Text("specialPitchPercentage"));
		d.Command("swipe 480 100 " + Middle + " 0.2");
		d.Frame();
		Assert.True(Shown("BlizzardEffect(Clone)"));
		Until(d, () => Ball.ballState != BALL_STATE.STATE_SWIPE);
		Assert.Equal(BALL_STATE.STATE_STRIKE, Ball.ballState);
		// The K pitch strike gives 3 coins plus 5 more, 8 in all.
		Assert.Equal(3 + 5, Pitcher.coin);
	}

	[Fact]
	public void StaminaGaugeAndSignsFollowTheStaminaAndAtZeroSuddenDeathUntilTheGameEnds()
	{
		Driver d = Game();
		GUIMgr gui = Find<GUIMgr>();
		Pitch(d, Wide);
		Assert.Equal("-20", Text("StaminaMinusEffect(Clone)/numberText"));
		d.Command("wait 0.6");
		// One −20 from 1000 leaves the gauge at 980 / 1000 = 0.98.
		Assert.InRange(gui.staminaGaugeCenter.transform.localScale.x, 0.98, 0.985);
		Pitcher.setPitcherStamina(1000);
		Assert.Equal("+20", Text("StaminaPlusEffect(Clone)/numberText"));
		// The first pitch's ball still counts, so three more wide pitches make ball four. 130 − 20
		// − 20 − 120 drops below zero and sudden death starts.
		Pitcher.setPitcherStamina(130);
		for (int i = 0; i < 3; i++) Pitch(d, Wide);
		Assert.True(Pitcher.isSuddenDeath);
		Assert.True(Shown("SuddenDeathEffect(Clone)"));
		Assert.Equal(0.8, gui.sound.transform.GetChild(0).gameObject.audio.pitch, 3);
		for (int i = 0; i < 4; i++) Pitch(d, Wide);
		Assert.Equal(GAME_STATE.STATE_GAMEOVER, Mgr.gameState);
	}

	[Fact]
	public void GameOverShowsTheResultTwoSecondsLaterAndBanksTheCoins()
	{
		Driver d = Game(10);
		// The 100 saved coins plus the 7 earned must bank to 107 once the result shows.
		PlayerPrefs.SetInt("GameMoney", 100);
		Pitcher.earnCoin(7);
		// Zero stamina in sudden death, together with a hittable pitch, leads to game over.
		Pitcher.setPitcherStamina(0);
		Pitcher.setSuddenDeath(true);
		string log = Logged(() =>
		{
			Pitch(d, Middle);
			Until(d, () => Mgr.gameState == GAME_STATE.STATE_GAMEOVER);
			d.Command("wait 1.9");
			// The result is still off screen at 1.9 s and must be at the origin by 2.1 s.
			Assert.Equal(10000.0, At("ResultUI").y);
			d.Command("wait 0.2");
		});
		Assert.Equal(Vector3.zero, At("ResultUI"));
		Assert.Equal("10", Text("resultTotalScore"));
		Assert.Equal("7", Text("resultCoin"));
		Assert.Equal(107, PlayerPrefs.GetInt("GameMoney"));
		Assert.Contains("FlurryEventTypeA(Get_Coin, 7)", log);
	}

	[Fact]
	public void PauseStopsTimeResumeAndRestartGoOnLoadingShowsAndQuitClearsTheShopFlag()
	{
		Driver d = Game();
		d.Command("pause");
		Assert.Equal(new Vector3(0, 0, -2), At("PauseMenu"));
		Assert.Equal(0.0, Time.timeScale);
		PITCHING_STATE state = Pitcher.pitchingState;
		// With the time scale at 0, three seconds of waiting must leave the pitching state
		// unchanged.
		d.Command("wait 3");
		Assert.Equal(state, Pitcher.pitchingState);
		d.Command("click resumeBtn");
		Assert.Equal(1.0, Time.timeScale);
		Assert.Equal(1000.0, At("PauseMenu").y);

		// A restart must reset these values to 0 outs and 1000 stamina.
		Pitcher.outCnt = 2;
		Pitcher.setPitcherStamina(500);
		d.Command("pause");
		d.Command("click PauseMenu/restartBtn");
		Assert.Equal(0, Pitcher.outCnt);
		Assert.Equal(1000, Pitcher.pitcherStamina);
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);

		Find<GUIMgr>().setOnLoadingUI();
		Assert.Equal(Vector3.zero, At("LoadingUI"));
		Assert.Equal(10000.0, At("GameUI").y);
		PlayerPrefsX.SetBool("kIsShop", true);
		d.Command("quit");
		// Reading with a default of true tells a stored false apart from a missing key.
		Assert.False(PlayerPrefsX.GetBool("kIsShop", true));
		Assert.True(d.quit);
	}

	[Fact]
	public void TutorialStepsOnToAStrikeAtStepFourThenTheGameCountsForReal()
	{
		// The tutorial flag stays on here. Tutorial strikes advance the step but leave the strike
		// count at 0.
		Driver d = Game(0, true);
		TutorialMgr tutorial = Find<TutorialMgr>();
		Until(d, Holding);
		Assert.True(Shown("speechBubble"));
		Pitch(d, Middle);
		Assert.True(Shown("goodJobBubble") && !Shown("speechBubble"));
		Assert.Equal(2, tutorial.tutorialStep);
		Assert.Equal(0, Pitcher.strikeCnt);
		Pitch(d, Wide);
		Pitch(d, Middle);
		Assert.Equal(4, tutorial.tutorialStep);
		Pitch(d, Wide);
		Assert.True(Shown("step4Bubble"));
		Assert.Equal(4, tutorial.tutorialStep);
		// The strike at step four ends the tutorial and saves it as done.
		Pitch(d, Middle);
		Assert.False(Mgr.isTutorial);
		Assert.False(PlayerPrefsX.GetBool("kIsTutorial", true));
		Assert.False(Shown("goodJobBubble"));
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);
		d.Command("tap 480 320");
		var states = new HashSet<PITCHING_STATE>();
		Until(d, () => { states.Add(Pitcher.pitchingState); return Holding(); });
		Assert.Contains(PITCHING_STATE.STATE_PITCHING, states);
		// After the tutorial one strike counts once in every counter, with a score of 15.
		Pitch(d, Middle);
		Assert.Equal(1, Pitcher.strikeCnt);
		Assert.Equal(1, Pitcher.pitchCount);
		Assert.Equal(1, Pitcher.totalPitchCnt);
		Assert.Equal(15, Pitcher.score);
	}

	[Fact]
	public void EffectsPlayAndRemoveThemselves()
	{
		Driver d = Game();
		PitcherScript p = Pitcher;
		GameObject[] effects = { p.strikeEffect, p.ballEffect, p.strikeOutEffect, p.consecutiveKEffect, p.threePitchEffect, p.suddenDeathEffect,
			p.staminaPlusEffect, p.staminaMinusEffect, Mgr.playBallEffect, Ball.foulEffect, Ball.blizzardEffect, Ball.itemParticle, p.coinObj };
		// Unity names each copy with a (Clone) suffix, which is what the Shown checks look for.
		foreach (GameObject effect in effects) Object.Instantiate(effect, new Vector3(0, 2, 0), Quaternion.identity);
		d.Frame();
		foreach (GameObject effect in effects) Assert.True(Shown(effect.name + "(Clone)"), effect.name);
		// After eight seconds no copy may remain.
		d.Command("wait 8");
		foreach (GameObject effect in effects) Assert.False(Shown(effect.name + "(Clone)"), effect.name);
		Assert.Equal(4, GameObject.Find("BallDistance").transform.childCount);
	}

	[Fact]
	public void ReplayShowsThePitchersMotionThroughToItsEnd()
	{
		Driver d = Game();
		Mgr.setGameState(GAME_STATE.STATE_REPLAY);
		Assert.True(Mgr.replayCam.enabled);
		Assert.Equal(PITCHING_STATE.STATE_REPLAY_PITCHING1, Pitcher.pitchingState);
		// Each later replay state must follow within 2 s.
		Until(d, () => Pitcher.pitchingState == PITCHING_STATE.STATE_REPLAY_PITCHING2, 2);
		Until(d, () => Pitcher.pitchingState == PITCHING_STATE.STATE_REPLAY_PITCHING3, 2);
	}
}
