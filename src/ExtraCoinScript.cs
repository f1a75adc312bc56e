/*
 * Moves a coin along a hand-computed projectile arc with gravity 10, starting from a random launch
 * speed below 3 and a random angle between 60 and 120 degrees. It tumbles the coin each frame and
 * bounces it off a floor at y 0.1, losing speed on each bounce until it is destroyed.
 */
using UnityEngine;

[System.Serializable]
public class ExtraCoinScript : MonoBehaviour {
    float V0;
    private float fAngle;
    private Vector3 originPos;
    private float t;
    private float randAngleX, randAngleY, randAngleZ;
    public AudioClip coinAudioClip;

    // Use this for initialization
    public virtual void Start () {
        V0 = 3 * Random.value;
        fAngle = (Random.value * 60.0f + 60.0f) * Mathf.Deg2Rad;

        originPos = this.transform.position;
        t = 0;

        randAngleX = Random.value * 10.0f;
        randAngleY = Random.value * 10.0f;
        randAngleZ = Random.value * 10.0f;
    }

    // Update is called once per frame
    public virtual void Update () {
        float dx = V0 * Mathf.Cos(fAngle) * t;
        float dy = V0 * Mathf.Sin(fAngle) * t - 5.0f * t * t;

        this.transform.position = new Vector3(originPos.x + dx, originPos.y + dy, originPos.z);
        this.transform.Rotate(randAngleX, randAngleY, randAngleZ);
        t += Time.deltaTime;

        if (this.transform.position.y < 0.1f) {
            // V0 becomes the vertical velocity at impact, then is flipped and halved to launch the
            // next arc along the same angle. For example, launched straight up at 2 from the
            // floor, the coin lands after 0.4 s moving at -2, so V0 becomes 1.
            V0 = V0 * Mathf.Sin(fAngle) - 10.0f * t;
            V0 *= -0.5f;

            if (V0 > 2.0f)
                this.audio.PlayOneShot(coinAudioClip, 0.1f);

            t = 0;

            this.transform.position = new Vector3(this.transform.position.x, 0.1f, this.transform.position.z);
            originPos = this.transform.position;

            if (V0 < 0.5f)
                Destroy(this.gameObject);
        }
    }
}
