/*
 * Plays a tilted, screen-scaled text burst and adds a fourth child, outText, which is kept level
 * and pops in as the blur animation ends. Start sizes the root to the screen, re-fits outText
 * through setConvertTransform, and begins normalText's scale. When that scale finishes,
 * normalTextAniEnd starts the blur and white animations and the wave timer. When the blur scale
 * finishes, blurTextAniEnd shows outText and schedules the delayed fade and squash of normalText,
 * whose end destroys the object through aniFinish.
 */
using UnityEngine;

[System.Serializable]
public class strikeOutEffect : MonoBehaviour {
    GameObject normalText;
    GameObject blurText;
    GameObject whiteText;
    GameObject outText;
    float blurAniTime;
    bool blurAniEnabled;
    float fScaleX, fScaleY;
    private float fHeightRatio;
    private float fWidthRatio;

    // Use this for initialization
    public virtual void Start () {
        blurAniEnabled = false;
        blurAniTime = 0;

        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;
        fHeightRatio = 200.0f;
        // This equals 200 * width / height, the layout width when the height spans 200 units. A
        // 960x640 screen gives 300, and 1136x640 gives 355.
        fWidthRatio = Screen.width / (Screen.height / fHeightRatio);

        this.transform.localScale = new Vector3(fScaleX, fScaleY, 1);
        this.transform.rotation = Quaternion.Euler(0, 0, 8);

        blurText = this.transform.Find("strikeOutBlurText").gameObject;
        normalText = this.transform.Find("strikeOutNormalText").gameObject;
        whiteText = this.transform.Find("strikeOutWhiteText").gameObject;
        outText = this.transform.Find("outText").gameObject;

        // This must run after fScaleX, fScaleY and both ratios are set, because
        // setConvertTransform divides by them.
        setConvertTransform(outText, false);
        // transform.rotation is world rotation, so this cancels the root's 8-degree tilt for
        // outText alone.
        outText.transform.rotation = Quaternion.identity;

        blurText.renderer.enabled = false;
        whiteText.renderer.enabled = false;
        // outText stays hidden until blurTextAniEnd enables it.
        outText.renderer.enabled = false;

        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.From, new Vector3(5.0f, 5.0f, 5.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutQuint), 0.15f , 0.0f, null, delegate {
            normalTextAniEnd();
        });
    }

    public virtual void normalTextAniEnd() {
        blurText.renderer.enabled = true;
        whiteText.renderer.enabled = true;

        AnimateScale.Do(blurText, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f , 0.0f, null, delegate {
            blurTextAniEnd();
        });

        UIButton btnBlur = (UIButton)blurText.GetComponent("UIButton");
        FadeSprite.Do(btnBlur, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f , 0.0f, null, null);

        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, new Color(0.0f, 0.0f, 0.0f, 0.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.1f , 0.0f, null, delegate {
            whiteTextAniEnd();
        });

        // Update spawns blur copies only while this flag is true, from now until blurTextAniEnd
        // runs.
        blurAniEnabled = true;
    }

    public virtual void whiteTextAniEnd() {
        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.1f , 0.0f, null, null);

    }

    public virtual void blurTextAniEnd() {
        UIButton btnNormal = (UIButton)normalText.GetComponent("UIButton");
        // The 0.6-second delay keeps normalText on screen while outText pops in. The object lasts
        // about 0.9 s past this call, because aniFinish runs when the delayed 0.3-second scale
        // ends.
        FadeSprite.Do(btnNormal, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f , 0.6f, null, null);

        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 0.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutQuint), 0.3f , 0.6f, null, delegate {
            aniFinish();
        });

        blurAniEnabled = false;

        // outText appears as the blur scale ends, with its own 0.15-second scale, and stays until
        // the root is destroyed.
        outText.renderer.enabled = true;
        AnimateScale.Do(outText, EZAnimation.ANIM_MODE.From, new Vector3(5.0f, 5.0f, 5.0f), new Vector3(1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutQuint), 0.15f , 0.0f, null, null);
    }

    public virtual void aniFinish() {
        Object.Destroy(this.gameObject);
    }

    public virtual void blurWave() {
        GameObject objBlur = (GameObject)Object.Instantiate(blurText, blurText.transform.position, this.transform.rotation);
        objBlur.transform.parent = this.transform;

        AnimateScale.Do(objBlur, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f, 0f, null, null);

        UIButton btnBlur = (UIButton)objBlur.GetComponent("UIButton");
        FadeSprite.Do(btnBlur, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f , 0.0f, null, null);
    }

    public virtual void outWave() {
        // This runs the same 0.3-second scale and fade as blurWave, but on a copy of outText. The
        // copy is created with the root's tilted rotation and is parented, so it is destroyed with
        // the root.
        GameObject objOut = (GameObject)Object.Instantiate(outText, outText.transform.position, this.transform.rotation);
        objOut.transform.parent = this.transform;

        AnimateScale.Do(objOut, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f, 0f, null, null);

        UIButton btnOut = (UIButton)objOut.GetComponent("UIButton");
        FadeSprite.Do(btnOut, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f , 0.0f, null, null);
    }

    // Update is called once per frame
    public virtual void Update () {
        if (blurAniEnabled == true) {
            blurAniTime += Time.deltaTime;
            // The check fires once more than 0.14 s has built up and then restarts from 0, so
            // leftover time is discarded.
            if (blurAniTime > 0.14f) {
                blurWave();
                blurAniTime = 0;
            }
        }
    }

    /// <summary>
    /// Maps 960x640 layout coordinates to local units with y flipped and no centring. For example,
    /// (480, 320) on a 960x640 screen becomes (150, -100).
    /// </summary>
    public virtual Vector3 convertPosition(Vector3 pos) {
        Vector3 vec = Vector3.zero;

        vec.x = (pos.x / 960.0f) * fWidthRatio;
        vec.y = (pos.y / 640.0f) * fHeightRatio * -1;
        vec.z = pos.z;

        return vec;
    }

    public virtual void setConvertTransform(GameObject obj, bool isAutoScale) {
        // Since fWidthRatio/300 equals fScaleX/fScaleY, x effectively becomes x/fScaleY, and y
        // becomes y/fScaleY. The inverse local scale cancels the root's scale, so the child
        // renders unscaled while its x offset widens with the aspect ratio; at 1136x640, a local x
        // of 30 stays 30 and lands 35.5 units out. The calculation reads the current
        // localPosition, so each further call divides again.
        obj.transform.localPosition = new Vector3((obj.transform.localPosition.x / fScaleX) * (fWidthRatio / 300.0f), (obj.transform.localPosition.y / fScaleY) * (fHeightRatio / 200.0f),  obj.transform.localPosition.z);
        obj.transform.localScale = new Vector3(1/fScaleX, 1/fScaleY, 1);
    }
}
