/*
 * Shows a floating number for a stamina gain, moving the other way. numberText starts green at
 * design y=100, rises to y=20 over 2 s, and fades to clear in the last second before the object is
 * destroyed. Design y grows downward, so convertPosition turns y=20 into 93.75 local units above
 * the centre.
 */
using UnityEngine;
using System;



[Serializable]
public class staminaPlusEffect : MonoBehaviour
{
    public SpriteText numberText;
    private float fScaleX;
    private float fScaleY;
    private float fHeightRatio;
    private float fWidthRatio;
    private float aniTime;

    public virtual void Start()
    {
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        fHeightRatio = 200.0f;
        fWidthRatio = Screen.width / (Screen.height / fHeightRatio);
        setConvertTransform(numberText.gameObject, new Vector3(512.0f, 100.0f, -0.5f));
        numberText.SetColor(Color.green);
        AnimatePosition.Do(numberText.gameObject, EZAnimation.ANIM_MODE.To, convertPosition(new Vector3(512.0f, 20.0f, -0.5f)), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 2f, 0f, null, numberAniEnd);
    }

    public virtual void setNumber(int number)
    {
        // Adds a plus sign in front, so a gain of 5 reads +5 and a negative value would read +-5.
        numberText.Text = "+" + number;
    }

    public virtual void numberAniEnd()
    {
        UnityEngine.Object.Destroy(gameObject);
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
    }

    public virtual void Update()
    {
        aniTime += Time.deltaTime;
        if (aniTime > 1f)
        {
            // From 1 s onward, alpha is 1 minus the time past 1 s, so it reaches 0 as the 2 s move
            // ends. This light green tint overrides the Color.green set in Start.
            float alpha = 1f - (aniTime - 1f) / 1f;
            numberText.SetColor(new Color(0.6f, 1f, 0.6f, alpha));
        }
    }
}
