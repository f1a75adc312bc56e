// The rules the game rests on: GameMgr's states, PitcherScript's counts, the batter's call,
// the ball's foul line and items, and when a swipe throws.
using UnityEngine;
using Xunit;
using static Play;

/// <summary>
/// Checks single rules by setting state directly. Fields such as ballCnt, strikeCnt, ballState, the
/// aim's position or the ball's velocity are set by hand, and then one call, frame or command shows
/// the outcome. Each fact starts from Game() or Menu(), so it runs on a fresh game.
/// </summary>
public class RuleTests
{
	[Fact]
	public void GameMgrWaitsEndOnTheirTimeOrATapAndPauseWaitsForPlay()
	{
		Driver d = Menu();
		PlayerPrefsX.SetBool("kIsTutorial", false);
		d.Command("click singlePlayBtn");
		d.Command("tap 480 320");
		d.Command("tap 480 320");
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);
		// Pausing during the batter's entrance leaves the time scale at 1, and the entrance ends
		// after about 2 s.
		d.Command("pause");
		Assert.Equal(1.0, Time.timeScale);
		d.Command("wait 2.1");
		Assert.Equal(GAME_STATE.STATE_PLAY_BALL, Mgr.gameState);

		// With three balls already counted, one wide pitch is ball four, and a tap ends its wait.
		Pitcher.ballCnt = 3;
		Pitch(d, Wide);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_BALL_FOUR);
		d.Command("tap 480 320");
		Assert.Equal(GAME_STATE.STATE_BATTER_ENTRANCE, Mgr.gameState);
	}

	[Fact]
	public void PitcherParamCountsFoulsStrikeoutsHitsAndStamina()
	{
		Game();
		PitcherScript p = Pitcher;
		// A foul at two strikes leaves the count at 2.
		p.strikeCnt = 2;
		Ball.ballState = BALL_STATE.STATE_FOUL;
		p.setPitcherParam();
		Assert.Equal(2, p.strikeCnt);

		p.uninterruptedK = 1;
		Ball.ballState = BALL_STATE.STATE_STRIKE;
		p.setPitcherParam();
		// The strikeout score of 225 is spelled out part by part, and the run of strikeouts rises
		// from 1 to 2.
		Assert.Equal(15 + 100 + 2 * 50 + 10, p.score);
		Assert.Equal(2, p.bestUninterruptedK);
		Assert.True(Shown("ConsecutiveKEffect(Clone)"));

		Ball.ballState = BALL_STATE.STATE_HIT;
		Ball.ballDistance = 50;
		p.setPitcherParam();
		// A hit of distance 50 takes 100 stamina and ends the run. A home run takes 150 more,
		// leaving 750.
		Assert.Equal(900, p.pitcherStamina);
		Assert.Equal(0, p.uninterruptedK);
		Ball.ballState = BALL_STATE.STATE_HOME_RUN;
		p.setPitcherParam();
		Assert.Equal(750, p.pitcherStamina);

		// Stamina caps at 1000, and in sudden death a set leaves it unchanged.
		p.setPitcherStamina(5000);
		Assert.Equal(1000, p.pitcherStamina);
		p.setSuddenDeath(true);
		p.setPitcherStamina(10);
		Assert.Equal(1000, p.pitcherStamina);
	}

	[Fact]
	public void BatterChasesABadBallNearItsAimAndTakesAStrikeFarFromIt()
	{
		Driver d = Game();
		BatterGuessPointScript aim = Find<BatterGuessPointScript>();
		aim.transform.position = new Vector3(0.5f, 0.9f, 18.25f);
		Assert.Equal(BALL_STATE.STATE_STRIKE, Pitch(d, "855 320"));
		// The first strike earns 3 coins. The second, with the aim moved, adds none.
		Assert.Equal(3, Pitcher.coin);
		aim.transform.position = new Vector3(-0.4f, 0.5f, 18.25f);
		Assert.Equal(BALL_STATE.STATE_STRIKE, Pitch(d, "692 453"));
		Assert.Equal(3, Pitcher.coin);
		Assert.Equal(2, Pitcher.strikeCnt);
	}

	[Fact]
	public void HitBallOffTheFoulLinesOrBehindThePlateIsAFoul()
	{
		Driver d = Game();
		Until(d, Holding);
		d.Command("swipe 480 100 " + Middle + " 0.2");
		Ball.ballState = BALL_STATE.STATE_HITTED;
		Ball.rigidbody.velocity = new Vector3(20, 5, -1);
		d.Frame();
		// A hit velocity off to the side ends as a foul within one frame and counts a strike.
		Assert.Equal(GAME_STATE.STATE_FOUL, Mgr.gameState);
		Assert.True(Shown("FoulEffect(Clone)"));
		Assert.Equal(1, Pitcher.strikeCnt);
		Until(d, () => Mgr.gameState == GAME_STATE.STATE_PLAY_BALL, 1);
		Until(d, Holding);
		d.Command("swipe 480 100 " + Middle + " 0.2");
		Ball.ballState = BALL_STATE.STATE_HITTED;
		Ball.rigidbody.velocity = new Vector3(-10, 5, -12);
		d.Command("wait 0.5");
		Assert.Equal(BALL_STATE.STATE_HITTED, Ball.ballState);
	}

	[Fact]
	public void BallTakesEachKindOfItemItTouches()
	{
		Driver d = Game();
		Pitcher.setPitcherStamina(500);
		Until(d, Holding);
		NoItems();
		d.Command("swipe 480 100 " + Wide + " 0.2");
		ITEM_TYPE[] kinds = { ITEM_TYPE.MONEY, ITEM_TYPE.COIN_SACK, ITEM_TYPE.GOLD_BAR, ITEM_TYPE.RECHARGE_STAMINA, ITEM_TYPE.RECHARGE_STAMINA, ITEM_TYPE.LOSE_STAMINA, ITEM_TYPE.MAGNETIC };
		for (int i = 0; i < kinds.Length; i++)
		{
			// The items are placed 0.05 s apart along the ball's path, all within the 0.4 s wait.
			GameObject item = (GameObject)Object.Instantiate(Mgr.itemObj, Ball.transform.position + Ball.rigidbody.velocity * (0.05f + 0.05f * i), Quaternion.identity);
			((ItemScript)item.GetComponent("ItemScript")).setItemAttr(kinds[i]);
		}
		d.Command("wait 0.4");
		// The coins sum to 1 + 5 + 10 = 16, and the stamina items net +100 from 500.
		Assert.Equal(1 + 5 + 10, Pitcher.coin);
		Assert.Equal(600, Pitcher.pitcherStamina);
		Assert.True(Ball.isMagnetic);
		Assert.Empty(Object.FindObjectsOfType(typeof(ItemScript)));
	}

	[Fact]
	public void OnlyASwipeWhileThePitcherHoldsTheBallThrowsAndASecondSwipeBendsItOnce()
	{
		Driver d = Game();
		d.Command("swipe 480 100 " + Middle + " 0.2");
		Assert.Equal(BALL_STATE.STATE_IDLE, Ball.ballState);
		Until(d, Holding);
		d.Command("tap 480 320");
		Assert.Equal(BALL_STATE.STATE_IDLE, Ball.ballState);
		Assert.Equal(0, Pitcher.totalPitchCnt);

		d.Command("swipe 480 100 " + Middle + " 0.2");
		float straight = Ball.rigidbody.velocity.x;
		// A quick 0.04 s side swipe after the throw bends it once, raising the x velocity.
		d.Command("swipe 300 300 700 300 0.04");
		Assert.Equal(BALL_STATE.STATE_ADDED_SWIPE, Ball.ballState);
		d.Command("swipe 700 300 300 300 0.04");
		Assert.True(Ball.rigidbody.velocity.x > straight);
		Assert.Equal(1, Pitcher.totalPitchCnt);
	}
}
