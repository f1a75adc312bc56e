/*
 * Runs the main menu panel: Start records each button's place, hides the quit window and slides
 * the buttons in. Panels and windows are shown at the origin or at (0, 0, -1), and hidden at y
 * 10000.
 */
using UnityEngine;

[System.Serializable]
public class MainUIMgr : MonoBehaviour {
	
	public UITextField nameText;
	public GameObject[] buttonObj;			// the main menu's buttons, sliding in
	public GameObject shopUI;
	public GameObject quitWnd;
	
	public bool isMain;
	
	private Vector3[] buttonPos;
	
	public virtual void Start () {
		// Start must run before startButtonAnimation, which reads these saved places.
		buttonPos = new Vector3[buttonObj.Length];
		for(int i = 0; i < buttonObj.Length; i++)
			buttonPos[i] = buttonObj[i].transform.localPosition;
		
		onOffQuitWnd(false);
		startButtonAnimation();
	}
	
	// The main menu comes on screen and the shop goes off.
	public virtual void startButtonAnimation() {
		transform.localPosition = Vector3.zero;
		shopUI.transform.localPosition = new Vector3(0, 10000, 0);
		
		for(int i = 0; i < buttonObj.Length; i++) {
			buttonObj[i].transform.localPosition = buttonPos[i] - new Vector3(1000, 0, 0);
			// Each button jumps 1000 to the left and glides back over 0.3 s, each one starting 0.1
			// s after the one before; the fourth starts at 0.3 s.
			AnimatePosition.Do(buttonObj[i], EZAnimation.ANIM_MODE.To, buttonPos[i] - new Vector3(1000, 0, 0), buttonPos[i],
				EZAnimation.GetInterpolator(EZAnimation.EASING_TYPE.OutCubic), 0.3f, 0.1f * i, null, null);
		}
		
		isMain = true;
	}
	
	public virtual void sndBtnProcess() {
		if(AudioListener.volume > 0)
			AudioListener.volume = 0;
		else
			AudioListener.volume = 1;
	}
	
	public virtual void onOffQuitWnd(bool isOn) {
		if(isOn)
			quitWnd.transform.localPosition = new Vector3(0, 0, -1);
		else
			quitWnd.transform.localPosition = new Vector3(0, 10000, 0);
	}
}
