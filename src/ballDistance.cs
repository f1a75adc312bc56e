/*
 * Shows a three-digit number as a row of glyph objects created under this transform, followed by
 * one extra glyph from numberObj[10]. Start shows 159 at once, and setNumber can be called again
 * to replace the row.
 */
using System;
using Object = UnityEngine.Object;

[Serializable]
public class ballDistance : UnityEngine.MonoBehaviour
{
    public UnityEngine.GameObject[] numberObj;
    private UnityEngine.GameObject[] distanceNumberObj;

    public virtual void Start()
    {
        setNumber(159);
    }

    public virtual void setNumber(int num)
    {
        // Splits num into hundreds, tens and units, so 159 gives 1, 5 and 9. num must lie in 0–999
        // so that every digit is a valid index, and numberObj needs at least 11 entries.
        int oneDigit = num / 100;
        int twoDigit = num % 100 / 10;
        int threeDigit = num % 100 % 10;
        // Object.Destroy is deferred to the end of the frame, so childCount stays fixed during the
        // loop and every old glyph is removed.
        for (int i = 0; i < this.transform.childCount; i++)
            Object.Destroy(this.transform.GetChild(i).gameObject);
        UnityEngine.GameObject oneNumber = (UnityEngine.GameObject)Object.Instantiate(numberObj[oneDigit], new UnityEngine.Vector3(0, 0, 0), UnityEngine.Quaternion.identity);
        oneNumber.transform.parent = this.transform;
        // The spawn position passed to Instantiate is replaced here; glyphs sit 10 local units
        // apart, from x=10 to x=40.
        oneNumber.transform.localPosition = new UnityEngine.Vector3(10f, 0f, 0f);
        UnityEngine.GameObject twoNumber = (UnityEngine.GameObject)Object.Instantiate(numberObj[twoDigit], new UnityEngine.Vector3(1f, 0f, 0f), UnityEngine.Quaternion.identity);
        twoNumber.transform.parent = this.transform;
        twoNumber.transform.localPosition = new UnityEngine.Vector3(20f, 0f, 0f);
        UnityEngine.GameObject threeNumber = (UnityEngine.GameObject)Object.Instantiate(numberObj[threeDigit], new UnityEngine.Vector3(20f, 0f, 0f), UnityEngine.Quaternion.identity);
        threeNumber.transform.parent = this.transform;
        threeNumber.transform.localPosition = new UnityEngine.Vector3(30f, 0f, 0f);
        UnityEngine.GameObject other = (UnityEngine.GameObject)Object.Instantiate(numberObj[10], new UnityEngine.Vector3(30f, 0f, 0f), UnityEngine.Quaternion.identity);
        other.transform.parent = this.transform;
        other.transform.localPosition = new UnityEngine.Vector3(40f, 0f, 0f);
    }
}
