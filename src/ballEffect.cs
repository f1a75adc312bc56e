/*
 * Plays a layered popup built from three children. normalText pops in, then a blurText halo swells
 * and fades while whiteText flashes on and off, and finally normalText fades and flattens before
 * the object destroys itself. The steps are chained through animation end callbacks, so all three
 * children must exist with UIButton components before Start runs. Calling blurWave adds another
 * expanding, fading copy of the halo.
 */
using UnityEngine;
using System;



[Serializable]
public class ballEffect : MonoBehaviour
{
    private GameObject normalText;
    private GameObject blurText;
    private GameObject whiteText;
    private float blurAniTime;
    private bool blurAniEnabled;
    private float fScaleX;
    private float fScaleY;

    public virtual void Start()
    {
        // Scale factors against a 960×640 layout, e.g. 1.5 at 1440×960; they are applied to the
        // whole object below.
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        base.transform.localScale = new Vector3(fScaleX, fScaleY, 1);
        blurAniEnabled = false;
        blurAniTime = 0;
        base.transform.rotation = UnityEngine.Quaternion.Euler(0.0f, 0.0f, 8.0f);
        blurText = base.transform.Find("blurText").gameObject;
        normalText = base.transform.Find("normalText").gameObject;
        whiteText = base.transform.Find("whiteText").gameObject;
        // The halo and the flash stay hidden until normalText has finished shrinking from scale 5
        // to 1 in 0.15 s.
        blurText.renderer.enabled = false;
        whiteText.renderer.enabled = false;
        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.To, new Vector3(5.0f, 5.0f, 5.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.15f, 0f, null, normalTextAniEnd);
    }

    public virtual void normalTextAniEnd()
    {
        blurText.renderer.enabled = true;
        whiteText.renderer.enabled = true;
        // The halo grows from 1 to 2 over 0.3 s while fading linearly to clear; its end hands off
        // to blurTextAniEnd.
        AnimateScale.Do(blurText, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(2.0f, 2.0f, 2.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.3f, 0f, null, blurTextAniEnd);
        // blurAnimation
        UIButton blurButton = (UIButton)blurText.GetComponent("UIButton");
        FadeSprite.Do(blurButton, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0f, null, null);
        UIButton whiteButton = (UIButton)whiteText.GetComponent("UIButton");
        // The flash goes from transparent to opaque white in 0.1 s, and whiteTextAniEnd fades it
        // back out over another 0.1 s.
        FadeSprite.Do(whiteButton, EZAnimation.ANIM_MODE.To, new Color(0f, 0f, 0f, 0f), new Color(1f, 1f, 1f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.1f, 0f, null, whiteTextAniEnd);
        blurAniEnabled = true;
    }

    public virtual void whiteTextAniEnd()
    {
        UIButton whiteButton = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(whiteButton, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.1f, 0f, null, null);
    }

    public virtual void blurTextAniEnd()
    {
        // mainTextAnimation
        UIButton mainButton = (UIButton)normalText.GetComponent("UIButton");
        // Both animations wait 0.3 s and then run for 0.3 s; the flattening to scale (3,0,1) ends
        // in aniFinish, which removes the whole object.
        FadeSprite.Do(mainButton, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.3f, 0.3f, null, null);
        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.3f, 0.3f, null, aniFinish);
        blurAniEnabled = false;
    }

    public virtual void aniFinish()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual void blurWave()
    {
        // The copy takes blurText's world position and this object's rotation. It is parented here
        // so that it goes away when aniFinish destroys this object.
        GameObject copiedBlur = (GameObject)UnityEngine.Object.Instantiate(blurText, blurText.transform.position, transform.rotation);
        copiedBlur.transform.parent = base.transform;
        AnimateScale.Do(copiedBlur, EZAnimation.ANIM_MODE.To, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.3f, 0f, null, null);
        UIButton copiedBlurButton = (UIButton)copiedBlur.GetComponent("UIButton");
        FadeSprite.Do(copiedBlurButton, EZAnimation.ANIM_MODE.To, new Color(1f, 1f, 1f, 1f), new Color(1f, 1f, 1f, 0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f, 0f, null, null);
    }

    public virtual void Update()
    {
    }
}
