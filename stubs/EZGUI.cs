// Replacement for EZ GUI, the UI package the scripts use (buttons, texts, lists and tweens):
// only the members they call, on the engine stand-in. A tween is a component on the object it
// moves: it waits its delay, moves its value over its duration on the frame clock with the
// easing asked, then calls its end delegate. A button calls the method its scene names.
using System;
using UnityEngine;

public delegate void StartDelegate();
public delegate void CompletionDelegate();
public delegate float Interpolator(float t);

public class SpriteRoot : MonoBehaviour
{
	public Color color = Color.white;

	public void SetColor(Color c) { color = c; }
}

public class SpriteText : SpriteRoot
{
	public string Text = "";
}

// The field where the player types.
public class UITextField : SpriteText { }

public class UIButton : SpriteRoot
{
	public bool controlIsEnabled = true;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";

	// The player presses the button: a list it stands in hears of it first.
	public virtual void Press()
	{
		if (!controlIsEnabled || !gameObject.activeInHierarchy) return;
		for (Transform t = transform.parent; t != null; t = t.parent)
		{
			UIScrollList list = (UIScrollList)t.GetComponent(typeof(UIScrollList));
			if (list == null) continue;
			list.LastClickedControl = this;
			Host.Send(list.scriptWithMethodToInvoke, list.methodToInvoke);
		}
		if (scriptWithMethodToInvoke != null) Host.Send(scriptWithMethodToInvoke, methodToInvoke);
	}
}

// Of the radio buttons under one parent, the one pressed is on and the others off.
public class UIRadioBtn : UIButton
{
	public bool Value;

	public override void Press()
	{
		if (!controlIsEnabled) return;
		foreach (UnityEngine.Object o in FindObjectsOfType(typeof(UIRadioBtn)))
		{
			UIRadioBtn other = (UIRadioBtn)o;
			if (other.transform.parent == transform.parent) other.Value = other == this;
		}
		base.Press();
	}
}

public class UIScrollList : MonoBehaviour
{
	public UIButton LastClickedControl;
	public MonoBehaviour scriptWithMethodToInvoke;
	public string methodToInvoke = "";
}

public class EZAnimation : MonoBehaviour
{
	public enum ANIM_MODE { To, From }

	public enum EASING_TYPE { Linear, OutCubic, OutQuint, BounceOut, ElasticOut, SinusoidalInOut }

	Action<float> apply;
	Interpolator ease;
	float duration, delay, elapsed;
	bool begun;
	StartDelegate begin;
	CompletionDelegate end;

	public static Interpolator GetInterpolator(EASING_TYPE type)
	{
		switch (type)
		{
			case EASING_TYPE.OutCubic: return t => 1 - Mathf.Pow(1 - t, 3);
			case EASING_TYPE.OutQuint: return t => 1 - Mathf.Pow(1 - t, 5);
			case EASING_TYPE.SinusoidalInOut: return t => (1 - Mathf.Cos(Mathf.PI * t)) / 2;
			case EASING_TYPE.ElasticOut: return t => t >= 1 ? 1 : 1 - Mathf.Pow(2, -10 * t) * Mathf.Cos(t * 6 * Mathf.PI);
			case EASING_TYPE.BounceOut: return Bounce;
			default: return t => t;
		}
	}

	// Falls to the end and bounces there three times, each lower.
	static float Bounce(float t)
	{
		float[] ends = { 1 / 2.75f, 2 / 2.75f, 2.5f / 2.75f, 1 };
		float[] heights = { 0, 0.75f, 0.9375f, 0.984375f };
		int i = 0;
		while (t > ends[i] && i < 3) i++;
		float mid = i == 0 ? 0 : (ends[i] + ends[i - 1]) / 2;
		return 7.5625f * (t - mid) * (t - mid) + heights[i];
	}

	internal static EZAnimation Run(GameObject target, Action<float> apply, Interpolator ease, float duration, float delay, StartDelegate begin, CompletionDelegate end)
	{
		EZAnimation a = target.AddComponent<EZAnimation>();
		a.apply = apply;
		a.ease = ease;
		a.duration = duration;
		a.delay = delay;
		a.begin = begin;
		a.end = end;
		return a;
	}

	// A running tween stays with its object: a copy of the object goes without it.
	internal override Component CloneFor(GameObject owner) { return null; }

	public virtual void Update()
	{
		if (delay > 0)
		{
			delay -= Time.deltaTime;
			if (delay > 0) return;
		}
		if (!begun && begin != null) begin();
		begun = true;
		elapsed += Time.deltaTime;
		float t = duration > 0 ? Mathf.Clamp(elapsed / duration, 0, 1) : 1;
		apply(ease(t));
		if (t < 1) return;
		Destroy(this);
		if (end != null) end();
	}
}

public static class AnimateScale
{
	public static EZAnimation Do(GameObject sub, EZAnimation.ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float duration, float delay, StartDelegate startDel, CompletionDelegate del)
	{
		return EZAnimation.Run(sub, t => sub.transform.localScale = begin + (dest - begin) * t, interp, duration, delay, startDel, del);
	}
}

public static class AnimatePosition
{
	public static EZAnimation Do(GameObject sub, EZAnimation.ANIM_MODE mode, Vector3 begin, Vector3 dest, Interpolator interp, float duration, float delay, StartDelegate startDel, CompletionDelegate del)
	{
		return EZAnimation.Run(sub, t => sub.transform.localPosition = begin + (dest - begin) * t, interp, duration, delay, startDel, del);
	}

	// From where the object is when the tween begins.
	public static EZAnimation Do(GameObject sub, EZAnimation.ANIM_MODE mode, Vector3 dest, Interpolator interp, float duration, float delay, StartDelegate startDel, CompletionDelegate del)
	{
		Vector3 begin = Vector3.zero;
		return EZAnimation.Run(sub, t => sub.transform.localPosition = begin + (dest - begin) * t, interp, duration, delay, () => { begin = sub.transform.localPosition; if (startDel != null) startDel(); }, del);
	}
}

public static class FadeSprite
{
	public static EZAnimation Do(SpriteRoot sprite, EZAnimation.ANIM_MODE mode, Color begin, Color dest, Interpolator interp, float duration, float delay, StartDelegate startDel, CompletionDelegate del)
	{
		return EZAnimation.Run(sprite.gameObject, t => sprite.SetColor(Color.Lerp(begin, dest, t)), interp, duration, delay, startDel, del);
	}
}
