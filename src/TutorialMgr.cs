using UnityEngine;

[System.Serializable]
public class TutorialMgr : MonoBehaviour {
	
	public GameMgr gameMgr;
	
	public GameObject speechBubbleObj;		// STEP_1_SPEECH_BUBBLE: how to swipe
	public GameObject step4BubbleObj;		// STEP_4: step 4 wants a strike, try again
	public GameObject goodJobBubbleObj;		// STEP_GOOD_JOB
	
	public int tutorialStep;
	public bool isTutorialClear;
	
	public virtual void Start () {
		tutorialStep = 1;
		isTutorialClear = false;
		setBubble(null);
	}
	
	// Shows the bubble of the state. Each good job moves the steps on, 1 to 4;
	// a good job that comes with isTutorialClear ends the tutorial.
	public virtual void setTutorialOn(TUTORIAL_STATE state) {
		if(state == TUTORIAL_STATE.STEP_1_SPEECH_BUBBLE) {
			setBubble(speechBubbleObj);
		}
		else if(state == TUTORIAL_STATE.STEP_4) {
			setBubble(step4BubbleObj);
		}
		else if(isTutorialClear) {
			setBubble(null);
			PlayerPrefsX.SetBool("kIsTutorial", false);
			gameMgr.isTutorial = false;
			gameMgr.resetOnePlayLoop();
			gameMgr.setGameState(GAME_STATE.STATE_BATTER_ENTRANCE);
		}
		else {
			setBubble(goodJobBubbleObj);
			if(tutorialStep < 4)
				tutorialStep++;
		}
	}
	
	public virtual void setBubble(GameObject bubbleObj) {
		speechBubbleObj.SetActiveRecursively(speechBubbleObj == bubbleObj);
		step4BubbleObj.SetActiveRecursively(step4BubbleObj == bubbleObj);
		goodJobBubbleObj.SetActiveRecursively(goodJobBubbleObj == bubbleObj);
	}
}
