/*
 * Drives trail effects that follow the ball. Update keeps this object on the ball's position and
 * spins it about its local z axis at 720 degrees per second, setGyroLevel scales trail durations
 * from velocity and movement, and setEnabled turns every trail on or off together.
 */
using UnityEngine;

[System.Serializable]
public class GyroEffectScript : MonoBehaviour
{
		public GameObject ballObj;
		public TrailRenderer[] nodeTrailRenderer;

		public TrailRenderer tailNodeTrailRenderer;

		public virtual void setGyroLevel (float velocity, float movement)
	{
				int i = 0;

						// Only the first four node trails are touched, so nodeTrailRenderer needs
						// at least four entries.
						for (i=0; i<4; i++) {

								if (velocity == 0)
										nodeTrailRenderer [i].time = 0;
								else {

										//　스피드 효과
										var fTrailTime = 0.1f + (0.4f * velocity);
										nodeTrailRenderer [i].time = fTrailTime;

										//꼬리효과
										fTrailTime = 0.07f + (0.08f * velocity);
								}
						}
			
			
				if (movement == 0)
						tailNodeTrailRenderer.time = 0;
				else {
			
						// With movement 1 the tail trail lasts 0.3 + 0.7 = 1.0 second, and a
						// movement of 0 sets its time to 0 instead.
						var fTrailTime2 = 0.3f + (0.7f * movement);
						tailNodeTrailRenderer.time = fTrailTime2;
				}
	}

	public virtual void setEnabled (bool isEnabled)
	{
				var i = 0;

				if (isEnabled == false) {		
						for (i=0; i<4; i++) {
								nodeTrailRenderer [i].enabled = isEnabled;
						}
						tailNodeTrailRenderer.enabled = isEnabled;
				} else {			
						for (i=0; i<4; i++) {
								nodeTrailRenderer [i].enabled = isEnabled;
						}
						tailNodeTrailRenderer.enabled = isEnabled;				
				}
	}
	
		public virtual void Update ()
	{
				transform.position = ballObj.transform.position;
				transform.Rotate (0, 0, 720 * Time.deltaTime);
	}
}
