/*
 * Sweeps a text banner across the screen. normalText starts off the left edge, bounces to the
 * centre in 0.15 s and plays audioClip there. It then waits 1 s, flies off the right edge, and the
 * object destroys itself.
 */
using UnityEngine;
using System;



[Serializable]
public class playBallEffect : MonoBehaviour
{
    private GameObject normalText;
    public AudioClip audioClip;
    private float fScaleX;
    private float fScaleY;
    private float fHeightRatio;
    private float fWidthRatio;

    public virtual void Start()
    {
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        fHeightRatio = 200.0f;
        fWidthRatio = Screen.width / (Screen.height / fHeightRatio);
        normalText = transform.Find("normalText").gameObject;
        // Design x=-600 lies left of the layout. AnimatePosition gets only the destination, so it
        // moves the text from wherever it currently is.
        setConvertTransform(normalText, new Vector3(-600.0f, 320.0f, 0f));
        AnimatePosition.Do(normalText, EZAnimation.ANIM_MODE.To, convertPosition(new Vector3(480.0f, 320.0f, 0f)), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.15f, 0f, null, normalTextAniEnd);
    }

    public virtual void normalTextAniEnd()
    {
        AnimatePosition.Do(normalText, EZAnimation.ANIM_MODE.To, convertPosition(new Vector3(1800.0f, 320.0f, 0f)), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.BounceOut), 0.15f, 1f, null, aniFinish);
        // This needs an AudioSource on this object. The sound plays on arrival at the centre,
        // before the 1 s delay of the exit.
        audio.PlayOneShot(audioClip, 1f);
    }

    public virtual void aniFinish()
    {
        UnityEngine.Object.Destroy(gameObject);
    }

    public virtual Vector3 convertPosition(Vector3 pos)
    {
        Vector3 resultPos = Vector3.zero;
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
}
