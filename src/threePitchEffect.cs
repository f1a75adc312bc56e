/*
 * Slides a text sprite in, then pulses a white overlay three times before destroying itself,
 * placing each child from 960x640 layout coordinates. Start computes the screen ratios, positions
 * and scales the three children with setConvertTransform, and animates blurText's position. Its
 * finish callback, blurTextAniEnd, swaps blurText for normalText and whiteText and starts a
 * 1.5-second fade and scale on whiteText. Each pulse's finish starts the next through
 * fadeAniFinish1 and fadeAniFinish2, and fadeAniFinish3 destroys the object about 4.65 s after
 * Start.
 */
using UnityEngine;

[System.Serializable]
public class threePitchEffect : MonoBehaviour {
    GameObject normalText;
    GameObject blurText;
    GameObject whiteText;
    float blurAniTime;
    bool blurAniEnabled;
    private float fScaleX, fScaleY;
    private float fHeightRatio;
    private float fWidthRatio;

    // Use this for initialization
    public virtual void Start () {
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        fHeightRatio = 200.0f;
        // This equals 200 * width / height; a 960x640 screen gives 300.
        fWidthRatio = Screen.width / (Screen.height / fHeightRatio);

        blurAniEnabled = false;
        blurAniTime = 0;

        blurText = this.transform.Find("blurText").gameObject;
        normalText = this.transform.Find("normalText").gameObject;
        whiteText = this.transform.Find("whiteText").gameObject;

        // Only blurText is visible during the slide; the other two appear in blurTextAniEnd.
        blurText.renderer.enabled = true;
        normalText.renderer.enabled = false;
        whiteText.renderer.enabled = false;

        // These calls need the ratios computed above. (830, 160) maps to (109.375, 50) at 960x640.
        // whiteText differs only in its z of -0.1.
        setConvertTransform(normalText, new Vector3(830, 160, 0));
        setConvertTransform(blurText, new Vector3(830, 160, 0));
        setConvertTransform(whiteText, new Vector3(830, 160, -0.1f));

        // Both endpoints go through convertPosition, like the children. 1200 maps to x 225 at
        // 960x640, so the two points differ only along x.
        AnimatePosition.Do(blurText, EZAnimation.ANIM_MODE.From,
                           convertPosition(new Vector3(1200.0f, 160.0f, 0)),
                           convertPosition(new Vector3(830, 160, 0)),
                           EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutQuint), 0.15f , 0.0f, null, delegate {
            blurTextAniEnd();
        });
    }

    public virtual void blurTextAniEnd() {
        blurText.renderer.enabled = false;
        normalText.renderer.enabled = true;
        whiteText.renderer.enabled = true;

        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, Color.white, new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, null);

        // x and y animate between fScaleX and 1.5 times fScaleX, so the pulse is relative to the
        // size set in Start. z goes between fScaleX and 1.0.
        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.From, new Vector3(fScaleX, fScaleX, fScaleX),
                        new Vector3(fScaleX*1.5f, fScaleX*1.5f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, delegate {
            fadeAniFinish1();
        });
    }

    public virtual void fadeAniFinish1() {
        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        // This repeats the first 1.5-second pulse; its finish chains to fadeAniFinish2.
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, Color.white, new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, null);

        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.From, new Vector3(fScaleX*1f, fScaleX*1f, fScaleX*1f),
                        new Vector3(fScaleX*1.5f, fScaleX*1.5f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, delegate {
            fadeAniFinish2();
        });
    }

    public virtual void fadeAniFinish2() {
        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        // This is the third and last pulse; its finish calls fadeAniFinish3, which removes the
        // whole effect.
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, Color.white, new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, null);

        AnimateScale.Do(whiteText, EZAnimation.ANIM_MODE.From, new Vector3(fScaleX*1f, fScaleX*1f, fScaleX*1f),
                        new Vector3(fScaleX*1.5f, fScaleX*1.5f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 1.5f , 0.0f, null, delegate {
            fadeAniFinish3();
        });
    }

    public virtual void fadeAniFinish3() {
        Object.Destroy(this.gameObject);
    }

    public virtual Vector3 convertPosition(Vector3 pos) {
        Vector3 vec = Vector3.zero;

        // Centres the 960x640 layout on the origin, flips y, and scales to a 200-unit height. For
        // example, (480, 320) maps to (0, 0), and (480, 0) maps to (0, 100).
        vec.x = ((pos.x - 480.0f) / 960.0f) * fWidthRatio;
        vec.y = ((pos.y - 320.0f) / 640.0f) * fHeightRatio * -1;
        vec.z = pos.z;

        return vec;
    }

    public virtual void setConvertTransform(GameObject obj, Vector3 pos) {
        obj.transform.localPosition = convertPosition(pos);
        // Scale is set directly on each child, because this class never changes the root's own
        // scale.
        obj.transform.localScale = new Vector3(fScaleX, fScaleY, 1);
    }

    public virtual void setConvertTransform(GameObject obj, bool isAutoScale) {
        // Divides the current local position by the screen scale and applies the inverse scale.
        // Because it reads the existing localPosition, each call compounds on the previous one.
        obj.transform.localPosition = new Vector3((obj.transform.localPosition.x / fScaleX) * (fWidthRatio / 300.0f), (obj.transform.localPosition.y / fScaleY) * (fHeightRatio / 200.0f),  obj.transform.localPosition.z);
        obj.transform.localScale = new Vector3(1/fScaleX, 1/fScaleY, 1);
    }
}
