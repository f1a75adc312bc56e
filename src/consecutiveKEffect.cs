/*
 * Shows a combo banner with a multiplier. blurText slides in from the right and is then swapped
 * for normalText, whiteText and an "x" count label, after which whiteText pulses three times
 * before the object destroys itself. setCount must be called before the slide-in ends, because the
 * label text is built from multiplyCount at that moment. Positions are given in a 960×640 design
 * layout with y pointing down, and convertPosition maps them into local units where the screen is
 * 200 units high.
 */
using UnityEngine;
using System;



[Serializable]
public class consecutiveKEffect : MonoBehaviour
{
    private GameObject normalText;
    private GameObject blurText;
    private GameObject whiteText;
    private GameObject multiplyNumber;
    private SpriteText multiplyNumberText;
    private float blurAniTime;
    private bool blurAniEnabled;
    private float fScaleX;
    private float fScaleY;
    private float fHeightRatio;
    private float fWidthRatio;
    private int multiplyCount;

    public virtual void Start()
    {
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        fHeightRatio = 200.0f;
        // The screen width in those units, keeping the aspect ratio: 960×640 gives 300 and
        // 1136×640 gives 355.
        fWidthRatio = Screen.width / (Screen.height / fHeightRatio);
        blurAniEnabled = false;
        blurAniTime = 0;
        blurText = transform.Find("blurText").gameObject;
        normalText = transform.Find("normalText").gameObject;
        whiteText = transform.Find("whiteText").gameObject;
        multiplyNumber = transform.Find("multiplyText").gameObject;
        multiplyNumberText = (SpriteText)multiplyNumber.GetComponent("SpriteText");
        // Only blurText shows during the slide; the other three appear in blurTextAniEnd.
        blurText.renderer.enabled = true;
        normalText.renderer.enabled = false;
        whiteText.renderer.enabled = false;
        multiplyNumber.renderer.enabled = false;
        setConvertTransform(normalText, new Vector3(830.0f, 200.0f, 0f));
        setConvertTransform(blurText, new Vector3(830.0f, 200.0f, 0f));
        // whiteText is placed at z −0.1, while the other layers sit at z 0.
        setConvertTransform(whiteText, new Vector3(830.0f, 200.0f, -0.1f));
        multiplyNumber.transform.localPosition = convertPosition(new Vector3(910.0f, 200.0f, 0f));
        // Slides from design x=1200, past the right edge of the 960-wide layout, to x=830 in 0.15
        // s.
        AnimatePosition.Do(blurText, EZAnimation.ANIM_MODE.To, convertPosition(new Vector3(1200.0f, 200.0f, 0f)), convertPosition(new Vector3(830.0f, 200.0f, 0f)), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.15f, 0f, null, blurTextAniEnd);
    }

    public virtual void setCount(int count)
    {
        multiplyCount = count;
    }

    public virtual void blurTextAniEnd()
    {
        blurText.renderer.enabled = false;
        normalText.renderer.enabled = true;
        whiteText.renderer.enabled = true;
        multiplyNumber.renderer.enabled = true;
        UIButton whiteButton = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(whiteButton, EZAnimation.ANIM_MODE.To, Color.white, new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, null);
        // One pulse is a 1.5 s fade to clear while the scale grows from 1 to 1.5 times fScaleX.
        // fadeAniFinish1 and fadeAniFinish2 repeat it, so three pulses run for about 4.5 s before
        // fadeAniFinish3 destroys the object.
        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.To, new Vector3(this.fScaleX * 1f, this.fScaleX * 1f, this.fScaleX * 1f), new Vector3(this.fScaleX * 1.5f, this.fScaleX * 1.5f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, fadeAniFinish1);
        // If setCount was never called, multiplyCount is still 0 and the label reads x0.
        multiplyNumberText.Text = "x" + multiplyCount;
        AnimateScale.Do(multiplyNumber, EZAnimation.ANIM_MODE.To, new Vector3(0f, 0f, 0f), new Vector3(1f, 1f, 1), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.3f, 0f, null, null);
    }

    public virtual void fadeAniFinish1()
    {
        UIButton whiteButton = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(whiteButton, EZAnimation.ANIM_MODE.To, Color.white, new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, null);
        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.To, new Vector3(this.fScaleX * 1f, this.fScaleX * 1f, this.fScaleX * 1f), new Vector3(this.fScaleX * 1.5f, this.fScaleX * 1.5f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, fadeAniFinish2);
    }

    public virtual void fadeAniFinish2()
    {
        UIButton whiteButton = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(whiteButton, EZAnimation.ANIM_MODE.To, Color.white, new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, null);
        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.To, new Vector3(this.fScaleX * 1f, this.fScaleX * 1f, this.fScaleX * 1f), new Vector3(this.fScaleX * 1.5f, this.fScaleX * 1.5f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 1.5f, 0f, null, fadeAniFinish3);
    }

    public virtual void fadeAniFinish3()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual Vector3 convertPosition(Vector3 pos)
    {
        Vector3 resultPos = Vector3.zero;
        // Re-centres on the design midpoint (480,320), scales into local units and flips y. At
        // 960×640, (830,200) becomes (109.375, 37.5), and z passes through unchanged.
        resultPos.x = (pos.x - 480.0f) / 960.0f * fWidthRatio;
        resultPos.y = (pos.y - 320.0f) / 640.0f * fHeightRatio * (-1);
        resultPos.z = pos.z;
        return resultPos;
    }

    public virtual void setConvertTransform(GameObject obj, Vector3 pos)
    {
        obj.transform.localPosition = convertPosition(pos);
        obj.transform.localScale = new Vector3(fScaleX, fScaleY, 1f);
    }

    public virtual void setConvertTransform(GameObject obj, bool isAutoScale)
    {
        // Rescales an existing local position rather than a design one. At 960×640, fScaleX is 1
        // and fWidthRatio is 300, so the position is unchanged and only the scale is reset to the
        // inverse screen factor. isAutoScale is not read.
        float convertedX = (obj.transform.localPosition.x / fScaleX) * (fWidthRatio / 300.0f);
        float convertedY = (obj.transform.localPosition.y / fScaleY) * (fHeightRatio / 200.0f);
        Vector3 convertPos = new Vector3(convertedX, convertedY, obj.transform.localPosition.z);
        obj.transform.localPosition = convertPos;
        obj.transform.localScale = new Vector3(1f / fScaleX, 1f / fScaleY, 1f);
    }
}
