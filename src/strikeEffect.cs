/*
 * Plays a tilted, screen-scaled text burst built from three child sprites, then removes itself.
 * Start begins a scale animation on normalText, and its finish callback normalTextAniEnd reveals
 * blurText and whiteText and starts their scale and fade animations. When the blur scale finishes
 * it calls blurTextAniEnd, which fades and squashes normalText, and the end of that squash
 * destroys the object through aniFinish. Between those two callbacks, blurAniEnabled lets Update
 * spawn extra blur copies at a fixed interval.
 */
using UnityEngine;

[System.Serializable]
public class strikeEffect : MonoBehaviour {
    GameObject normalText;
    GameObject blurText;
    GameObject whiteText;
    float blurAniTime;
    bool blurAniEnabled;
    float fScaleX, fScaleY;

    // Use this for initialization
    public virtual void Start () {
        blurAniEnabled = false;
        blurAniTime = 0;

        // These are scale factors against a 960x640 layout; a 1920x1280 screen gives 2 and 2. They
        // are applied to the root, so every child follows.
        fScaleX = Screen.width / 960.0f;
        fScaleY = Screen.height / 640.0f;

        this.transform.localScale = new Vector3(fScaleX, fScaleY, 1);
        this.transform.rotation = Quaternion.Euler(0, 0, 8);

        // Transform.Find only looks at direct children by name, so a missing or renamed child
        // yields null and the .gameObject access throws.
        blurText = this.transform.Find("blurText").gameObject;
        normalText = this.transform.Find("normalText").gameObject;
        whiteText = this.transform.Find("whiteText").gameObject;

        // These stay hidden until normalTextAniEnd shows them, so only normalText is seen during
        // the opening 0.15 s.
        blurText.renderer.enabled = false;
        whiteText.renderer.enabled = false;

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
        // This 0.1-second fade calls whiteTextAniEnd when it finishes, which runs a second
        // 0.1-second fade on the same sprite.
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, new Color(0.0f, 0.0f, 0.0f, 0.0f), new Color(1.0f, 1.0f, 1.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.1f , 0.0f, null, delegate {
            whiteTextAniEnd();
        });

        // This opens the wave window. blurTextAniEnd closes it when the 0.3-second blur scale
        // ends, so only a couple of waves fit.
        blurAniEnabled = true;
    }

    public virtual void whiteTextAniEnd() {
        UIButton btnWhite = (UIButton)whiteText.GetComponent("UIButton");
        FadeSprite.Do(btnWhite, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.1f , 0.0f, null, null);
    }

    public virtual void blurTextAniEnd() {
        UIButton btnNormal = (UIButton)normalText.GetComponent("UIButton");
        FadeSprite.Do(btnNormal, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f , 0.3f, null, null);

        // Both normalText animations wait 0.3 s. The object is destroyed when this scale finishes,
        // about 0.6 s after blurTextAniEnd starts.
        AnimateScale.Do(normalText, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 0.0f, 1.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutQuint), 0.3f , 0.3f, null, delegate {
            aniFinish();
        });

        blurAniEnabled = false;
    }

    public virtual void aniFinish() {
        Object.Destroy(this.gameObject);
    }

    public virtual void blurWave() {
        // The copy is parented to the root so that it is destroyed along with it in aniFinish.
        GameObject objBlur = (GameObject)Object.Instantiate(blurText, blurText.transform.position, this.transform.rotation);
        objBlur.transform.parent = this.transform;

        AnimateScale.Do(objBlur, EZAnimation.ANIM_MODE.From, new Vector3(1.0f, 1.0f, 1.0f), new Vector3(3.0f, 3.0f, 3.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f, 0f, null, null);

        UIButton btnBlur = (UIButton)objBlur.GetComponent("UIButton");
        FadeSprite.Do(btnBlur, EZAnimation.ANIM_MODE.From, new Color(1.0f, 1.0f, 1.0f, 1.0f), new Color(1.0f, 1.0f, 1.0f, 0.0f), EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.Linear), 0.3f , 0.0f, null, null);
    }

    // Update is called once per frame
    public virtual void Update () {
        if (blurAniEnabled == true) {
            blurAniTime += Time.deltaTime;
            // Frame time accumulates until it passes 0.14 s; at 60 fps that happens on the ninth
            // frame, at about 0.15 s. Resetting to 0 drops the excess.
            if (blurAniTime > 0.14f) {
                blurWave();
                blurAniTime = 0;
            }
        }
    }
}
