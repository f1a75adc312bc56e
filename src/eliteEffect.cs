/*
 * Keeps the object gently pulsing in scale around a size scaled to the screen from a 960×640
 * layout.
 */
using UnityEngine;
using System;



[Serializable]
public class eliteEffect : MonoBehaviour
{
    private GameObject normalText;
    private float fScaleX;
    private float fScaleY;
    private float fAniTime;

    public virtual void Start()
    {
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        base.transform.localScale = new Vector3(fScaleX, fScaleY, 1.0f);
        normalText = base.transform.Find("normalText").gameObject;
    }

    public virtual void Update()
    {
        // The scale swings between 0.8 and 1.0 of the screen factor. fAniTime grows by 5 per
        // second, which gives one cycle about every 1.26 s, and it wraps to 0 past 10000.
        base.transform.localScale = new Vector3((0.9f + 0.1f * Mathf.Sin(fAniTime)) * fScaleX, (0.9f + 0.1f * Mathf.Sin(fAniTime)) * fScaleY, 1.0f);
        fAniTime += Time.deltaTime * 5;
        if (fAniTime > 10000)
            fAniTime = 0;
    }
}
