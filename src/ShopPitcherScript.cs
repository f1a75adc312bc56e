/*
 * Spawns a pitcher model as a child of this object and keeps its shop idle animation running by
 * restarting the clip whenever it stops.
 */
using UnityEngine;

[System.Serializable]
public class ShopPitcherScript : MonoBehaviour 
{
	public GameObject pitcherPrefab;
	public GameObject pitcherObj;
	
    public void Start() 
    {
		pitcherObj = (GameObject)UnityEngine.Object.Instantiate(pitcherPrefab, Vector3.zero, Quaternion.identity);
		
		pitcherObj.transform.parent = transform;
		// Resetting after parenting puts the pitcher exactly at this object's origin.
		pitcherObj.transform.localPosition = Vector3.zero;
		pitcherObj.transform.localScale = new Vector3(1, 1, 1);

		pitcherObj.animation.Play("pitcher1_shopIdle");
    }
	
	public void Update()
	{
		// Checked every frame, so a clip that ends is replayed on the next frame.
		if (pitcherObj.animation.IsPlaying("pitcher1_shopIdle") == false)
		    pitcherObj.animation.Play("pitcher1_shopIdle");
	}
}
