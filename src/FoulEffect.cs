/*
 * Plays a one-shot popup. The object is scaled to the screen relative to a 960×640 layout, and its
 * normalText child pops in. The child then stretches flat while fading, and the object destroys
 * itself when that ends. Each step starts the next one through an animation end callback.
 */
using UnityEngine;
using System;



[Serializable]
public class FoulEffect : MonoBehaviour
{
    private GameObject normalText;
    private float fScaleX;
    private float fScaleY;

    public virtual void Start()
    {
        // Scale factors against 960×640; a 1920×1280 screen gives 2 on both axes.
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        base.transform.localScale = new Vector3(fScaleX, fScaleY, 1.0f);
        normalText = base.transform.Find("normalText").gameObject;
        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.To, new Vector3(5f, 5f, 5f), new Vector3(1f, 1f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.15f, 0f, null, normalTextAniEnd);
    }

    public virtual void normalTextAniEnd()
    {
        UIButton normalButton = (UIButton)normalText.GetComponent("UIButton");
        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.To, new Vector3(1f, 1f, 1f), new Vector3(3f, 0f, 1f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.3f, 1f, null, aniFinish);
        FadeSprite.Do(normalButton, EZAnimation.ANIM_MODE.To, Color.white, Color.clear, EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.SinusoidalInOut), 0.3f, 1f, null, null);
    }

    public virtual void aniFinish()
    {
        UnityEngine.Object.Destroy(gameObject);
    }
}
