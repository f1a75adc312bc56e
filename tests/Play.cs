// Plays the example's scenes as the example does: fresh prefs, its commands, its frames.
using System;
using System.IO;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Tests share the loaded scene, PlayerPrefs and these statics, so the assembly runs them one at a
/// time.
/// </summary>
public static class Play
{
	public static Driver Menu()
	{
		// Every test starts from empty prefs, so money counts from 0.
		PlayerPrefs.DeleteAll();
		// An earlier test may have left time paused.
		Time.timeScale = 1;
		Host.quitRequested = false;
		AudioListener.volume = 1;
		return new Driver(TextWriter.Null);
	}

	public static T Find<T>() where T : Component { return Driver.Find<T>(); }

	public static PitcherScript Pitcher { get { return Find<PitcherScript>(); } }
	public static GameMgr Mgr { get { return Find<GameMgr>(); } }
	public static BallScript Ball { get { return Find<BallScript>(); } }

	// The game past the intro and the first batter's entrance (taps skip both). A batter of
	// zone scale 0 never hits; its aim point stays at the middle of the zone.
	public static Driver Game(float batterScale = 0, bool tutorial = false)
	{
		Driver d = Menu();
		if (!tutorial) PlayerPrefsX.SetBool("kIsTutorial", false);
		d.Command("click singlePlayBtn");
		// One scale for each of the four entries of batterNormalFigureScale.
		Find<BatterScript>().batterNormalFigureScale = new[] { batterScale, batterScale, batterScale, batterScale };
		// With no seeking speed, the aim point never leaves where it was put.
		Find<BatterGuessPointScript>().fMaxSeekingSpeed = 0;
		// The first tap skips the intro and the second skips the batter's entrance. The wait lets
		// the entrance begin.
		d.Command("tap 480 320");
		d.Command("wait 0.6");
		d.Command("tap 480 320");
		return d;
	}

	public static void Until(Driver d, Func<bool> done, float seconds = 15)
	{
		// Steps whole frames of Host.frameTime, so seconds are game time. The check after the loop
		// fails the test on a timeout.
		for (float t = 0; t < seconds && !done(); t += Host.frameTime) d.Frame();
		Assert.True(done(), "waited " + seconds + " s in vain");
	}

	public static bool Holding()
	{
		return Pitcher.pitchingState == PITCHING_STATE.STATE_RELEASE && Mgr.gameState == GAME_STATE.STATE_PLAY_BALL;
	}

	// Screen points whose aim is the zone's middle, and wide of it.
	public const string Middle = "480 320", Wide = "960 320";

	// Takes the items GameMgr placed away, so that only the call gives coins.
	public static void NoItems()
	{
		foreach (UnityEngine.Object o in UnityEngine.Object.FindObjectsOfType(typeof(ItemScript)))
			UnityEngine.Object.Destroy(((ItemScript)o).gameObject);
	}

	// Waits for the pitcher to hold the ball, swipes to the point and waits for the call.
	public static BALL_STATE Pitch(Driver d, string to)
	{
		Until(d, Holding);
		NoItems();
		d.Command("swipe 480 100 " + to + " 0.2");
		// The call is whatever state the ball reaches after leaving both swipe states.
		Until(d, () => Ball.ballState != BALL_STATE.STATE_SWIPE && Ball.ballState != BALL_STATE.STATE_ADDED_SWIPE);
		return Ball.ballState;
	}

	public static bool Shown(string name) { return GameObject.Find(name) != null; }

	public static Vector3 At(string name) { return GameObject.Find(name).transform.localPosition; }

	public static string Text(string name) { return ((SpriteText)GameObject.Find(name).GetComponent("SpriteText")).Text; }

	// What the scripts logged while the action ran.
	public static string Logged(Action action)
	{
		TextWriter before = Console.Out;
		StringWriter log = new StringWriter();
		// Console.Out is restored even if the action throws.
		Console.SetOut(log);
		try { action(); }
		finally { Console.SetOut(before); }
		return log.ToString();
	}
}
