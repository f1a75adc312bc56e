// The example's host loop: it loads the scenes, runs the frames and passes the player's commands
// on, and prints what a player would see: the Debug.Log lines, each on-screen text that changed,
// the scene loaded, GameMgr's state as it changes, and after each command the counts.
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using UnityEngine;
using Object = UnityEngine.Object;

public class Driver
{
	readonly TextWriter output;
	readonly Dictionary<SpriteText, string> shown = new Dictionary<SpriteText, string>();
	GAME_STATE? shownState;
	public bool quit;

	public Driver(TextWriter output)
	{
		this.output = output;
		// Set before the first scene loads, so every script sees Android from its first frame.
		Application.platform = RuntimePlatform.Android;
		Load(0);
	}

	void Load(int level)
	{
		Scenes.Load(level);
		shown.Clear();
		shownState = null;
		output.WriteLine("scene " + level + (level == 0 ? " (menu and shop)" : " (game)") + " loaded");
		Frame();
	}

	public static T Find<T>() where T : Component { return (T)Object.FindObjectOfType(typeof(T)); }

	public void Frames(float seconds)
	{
		// At least one frame, so a wait shorter than half a frame still runs one.
		int n = Math.Max(1, (int)Math.Round(seconds / Host.frameTime));
		for (int i = 0; i < n && !quit; i++) Frame();
	}

	public void Frame()
	{
		Host.Step();
		foreach (Object o in Object.FindObjectsOfType(typeof(SpriteText)))
		{
			SpriteText text = (SpriteText)o;
			string last;
			// A text prints when it changed since it was last printed; one not yet seen prints
			// only if it isn't empty.
			if (shown.TryGetValue(text, out last) ? last == text.Text : text.Text == "") continue;
			shown[text] = text.Text;
			output.WriteLine((text.transform.parent != null ? text.transform.parent.name + "/" : "") + text.name + ": " + text.Text);
		}
		GameMgr gameMgr = Find<GameMgr>();
		if (gameMgr != null && gameMgr.gameState != shownState)
		{
			shownState = gameMgr.gameState;
			output.WriteLine("GameMgr: " + shownState);
		}
		if (Host.requestedLevel >= 0) Load(Host.requestedLevel);
		// This follows the host's flag on every frame, so the quit command sets quit after its
		// last frame.
		quit = Host.quitRequested;
	}

	// wait SECONDS, tap X Y, swipe X1 Y1 X2 Y2 SECONDS, click BUTTON, type TEXT, key escape,
	// pause, resume, quit. Screen positions are pixels from the bottom left of 960x640.
	public void Command(string line)
	{
		string[] w = line.Trim().Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		try
		{
			switch (w[0])
			{
				case "wait":
					Frames(Number(w[1]));
					break;
				case "tap":
					// Press and release come a frame apart, so scripts see the button go down and
					// come up on different frames.
					Host.MouseDown(Number(w[1]), Number(w[2]));
					Frame();
					Host.MouseUp(Number(w[1]), Number(w[2]));
					Frame();
					break;
				case "swipe":
					float x1 = Number(w[1]), y1 = Number(w[2]), x2 = Number(w[3]), y2 = Number(w[4]);
					int n = Math.Max(1, (int)Math.Round(Number(w[5]) / Host.frameTime));
					Host.MouseDown(x1, y1);
					Frame();
					for (int i = 1; i < n; i++)
					{
						// With n = 4 the finger moves at a quarter, a half and three quarters of
						// the way, then lifts at the end point.
						Host.MouseMove(x1 + (x2 - x1) * i / n, y1 + (y2 - y1) * i / n);
						Frame();
					}
					Host.MouseUp(x2, y2);
					Frame();
					break;
				case "click":
					GameObject o = GameObject.Find(w[1]);
					UIButton button = o == null ? null : o.GetComponent<UIButton>();
					if (button == null) output.WriteLine("no button " + w[1]);
					else
					{
						button.Press();
						Frame();
					}
					break;
				case "type":
					// Everything after the word type, with the spaces inside it kept.
					Find<UITextField>().Text = line.Trim().Substring(4).Trim();
					Frame();
					break;
				case "key":
					if (w[1] != "escape") throw new FormatException();
					Host.KeyUp(KeyCode.Escape);
					Frame();
					break;
				case "pause":
				case "resume":
					Host.SendToAll("OnApplicationPause", w[0] == "pause");
					Frame();
					break;
				case "quit":
					Host.SendToAll("OnApplicationQuit");
					quit = true;
					break;
				default:
					throw new FormatException();
			}
		}
		catch (Exception e) when ((e is FormatException || e is IndexOutOfRangeException) && Reading(e))
		{
			// A missing word or a bad number prints this and no status. The same exceptions thrown
			// by a script go to the next catch instead.
			output.WriteLine("can't read: " + line.Trim());
			return;
		}
		catch (Exception e)
		{
			// As Unity does, a script's exception is reported and the game goes on.
			output.WriteLine("exception: " + e);
		}
		output.WriteLine(Status());
	}

	// Numbers are read with a point for the decimal mark, whatever the machine's culture.
	static float Number(string word) { return float.Parse(word, CultureInfo.InvariantCulture); }

	// Whether the exception came from reading the command's words, not from a script that it ran.
	static bool Reading(Exception e)
	{
		// The first frame outside the core library decides, so a throw inside float.Parse counts
		// as coming from Number, its caller.
		foreach (StackFrame f in new StackTrace(e).GetFrames())
		{
			Type type = f.GetMethod()?.DeclaringType;
			if (type != null && type.Assembly != typeof(object).Assembly) return type == typeof(Driver);
		}
		return false;
	}

	public string Status()
	{
		string money = "GameMoney " + PlayerPrefs.GetInt("GameMoney");
		PitcherScript p = Find<PitcherScript>();
		if (p == null) return money;
		return "balls " + p.ballCnt + ", strikes " + p.strikeCnt + ", outs " + p.outCnt + ", score " + p.score
			+ ", stamina " + p.pitcherStamina + "/" + p.pitcherMaxStamina + ", coins " + p.coin + ", " + money;
	}
}
