/*
 * Destroys its own game object once just over 0.1 seconds have passed.
 */
using UnityEngine;

[System.Serializable]
public class ItemParticleScript : MonoBehaviour
{
		private float currTime = 0.0f;

		public virtual void Update ()
	{
				currTime += Time.deltaTime;
		
				if (currTime > 0.1f)
						Destroy (gameObject);
		
	}
}
