/*
 * Shows or hides the strike zone by switching its renderer.
 */
using UnityEngine;

[System.Serializable]
public class StrikeZoneScript : MonoBehaviour {
	
	public virtual void setVisible(bool isVisible) {
		renderer.enabled = isVisible;
	}
}
