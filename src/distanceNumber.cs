/*
 * On Start, makes this object display the first prefab in distanceNumPrefab by copying its mesh
 * and material. The array must not be empty, and that prefab needs a MeshFilter and a renderer.
 */
using UnityEngine;
using System;



[Serializable]
public class distanceNumber : MonoBehaviour
{
    public GameObject[] distanceNumPrefab;
    public GameObject numberObj;

    public virtual void Start()
    {
        ((MeshFilter)GetComponent(typeof(MeshFilter))).mesh = ((MeshFilter)distanceNumPrefab[0].GetComponent(typeof(MeshFilter))).mesh;
        renderer.material = distanceNumPrefab[0].renderer.material;
    }

    public virtual void setNumberInfo(Vector3 pos, int maxDigit, float spacing, float size)
    {
    }

    public virtual void Update()
    {
    }
}
