using UnityEngine;

[System.Serializable]
public class BlizzardEffectScript : MonoBehaviour {
	private float currTime;
	// Use this for initialization
	public virtual void Start () {
		rigidbody.AddForce(0, 0, 800);
	}
	
	// Update is called once per frame
	public virtual void Update () {
		if(currTime > 0.2f){
			currTime = 0;
			Destroy(gameObject);
		}
		else{
			currTime += Time.deltaTime;
			renderer.material.SetColor("_Color", new Color(1.0f, 1.0f, 1.0f, 1.0f - 1.0f * (currTime / 0.2f)));
		}
	}
}
