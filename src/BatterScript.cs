/*
 * Spawns and animates the batter figure. setBatter destroys any previous figure, instantiates the
 * chosen prefab, attaches a bat to one hand and assigns layers and weights to the swing and
 * strikeout clips. Every other method builds clip names from batterIndex + 1 and uses batterObj,
 * so setBatter must run first. swingState links the swing calls to Update: checkSwingAniPlay sets
 * FORE_SWING, swingAniPlay sets REAR_SWING, and Update cross-fades to the swing-end clip once
 * nothing is playing.
 */
using UnityEngine;

[System.Serializable]
public class BatterScript : MonoBehaviour {
	public GameObject[] batterPrefab;
	public GameObject gameMgr;
	private GameMgr gameMgrScript;
	
	public GameObject batPrefab;
	public GameObject batObject;
	public Texture2D normalBatTexture;
	public Texture2D eliteBatTexture;
	
	
	public GameObject batterObj;
	public int batterIndex;
	private bool isRightHand;
	public bool isElite;
	
	public float[] batterNormalFigureScale;
	public float[] batterFigureMinSpeed;
	public float[] batterFigureMinPower;
	public float[] batterFigureMaxPower;
	public int[] batterHotZoneCnt;
	
	public float[] batterStatusPower;
	public float[] batterStatusContact;
	public float[] batterStatusSpeed;	
	
	public SWING_STATE swingState;
	// Use this for initialization
	public virtual void Start () {
		// gameMgr must be assigned in the inspector. If setBatter runs before Start, the defaults
		// below overwrite the handedness and elite flag it set.
		gameMgrScript = (GameMgr) gameMgr.GetComponent("GameMgr");
		swingState = SWING_STATE.NONE_SWING;		// 초기값을 NONE_SWING 상태로 넣어줌
		isRightHand = true;
		isElite = true;
	}
	
	public virtual void setBatter(int index, bool bElite){
		batterIndex = index;
		isElite = bElite;
		// The old bat is a child of the old figure, so it is destroyed along with it.
		Object.Destroy(batterObj);
		// index must be a valid position in batterPrefab. It also selects the clip names,
		// handedness and entrance position.
		batterObj = (GameObject) Object.Instantiate(batterPrefab[index], new Vector3(4.9f, 0, 19.5f), Quaternion.identity);
		batObject = (GameObject) Object.Instantiate(batPrefab, new Vector3(0.0f, 0.0f, 0.0f), Quaternion.identity);
		
		// Indices 0 and 3 bat left-handed and hold the bat in the right-hand bone. Index 3 uses a
		// local offset of (-15, 10, 0) instead of (-10, 0, 0).
		if(batterIndex == 0 || batterIndex == 3){
			isRightHand = false;
			batObject.transform.parent = batterObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 R Clavicle/Bip001 R UpperArm/Bip001 R Forearm/Bip001 R Hand");
			batObject.transform.localPosition = Vector3.zero - Vector3.right * 10;
			if(batterIndex == 3) batObject.transform.localPosition = Vector3.zero + Vector3.up * 10 - Vector3.right * 15;
			batObject.transform.localRotation = Quaternion.identity;
			batObject.transform.Rotate(90, 0, 0, Space.Self);
		}
		else{
			isRightHand = true;
			batObject.transform.parent = batterObj.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 L Clavicle/Bip001 L UpperArm/Bip001 L Forearm/Bip001 L Hand");
			batObject.transform.localPosition = Vector3.zero - Vector3.right * 10;
			batObject.transform.localRotation = Quaternion.identity;
			batObject.transform.Rotate(-90, 0, 0, Space.Self);
		}
		
		// The elite bat is widened 1.5 times on X and Z, and its length on Y is unchanged.
		if(isElite == false){
			batObject.renderer.material.mainTexture = normalBatTexture;
			batObject.transform.localScale = new Vector3(1.0f, 1.0f, 1.0f);
		}
		else{
			batObject.renderer.material.mainTexture = eliteBatTexture;
			batObject.transform.localScale = new Vector3(1.5f, 1.0f, 1.5f);
		}
		
		// For example, index 2 gives "batter3_checkSwing". Each swing clip gets its own layer, and
		// both strikeout clips share the top layer 4 at full weight, so they take priority over
		// the swing layers.
		batterObj.animation["batter" + (batterIndex + 1) + "_checkSwing"].layer = 0;
		batterObj.animation["batter" + (batterIndex + 1) + "_checkSwing"].weight = 0.5f;
		
		batterObj.animation["batter" + (batterIndex + 1) + "_swingHigh"].layer = 1;
		batterObj.animation["batter" + (batterIndex + 1) + "_swingHigh"].weight = 0.5f;
		
		batterObj.animation["batter" + (batterIndex + 1) + "_swingLow"].layer = 2;
		batterObj.animation["batter" + (batterIndex + 1) + "_swingLow"].weight = 0.5f;
								
		batterObj.animation["batter" + (batterIndex + 1) + "_swingCancel"].layer = 3;
		batterObj.animation["batter" + (batterIndex + 1) + "_swingCancel"].weight = 0.5f;
		
		batterObj.animation["batter" + (batterIndex + 1) + "_3K2"].layer = 4;
		batterObj.animation["batter" + (batterIndex + 1) + "_3K2"].weight = 1.0f;
		
		batterObj.animation["batter" + (batterIndex + 1) + "_3K"].layer = 4;
		batterObj.animation["batter" + (batterIndex + 1) + "_3K"].weight = 1.0f;
	}
	
	public virtual void animationPlay(ANI_INDEX aniIndex){
		string aniStr = "";
		
		if(aniIndex == ANI_INDEX.IDLE){
			aniStr = "batter" + (batterIndex + 1) + "_idle";
		}
		else if(aniIndex == ANI_INDEX.WALK){
			aniStr = "batter" + (batterIndex + 1) + "_walk";
		}
		else if(aniIndex == ANI_INDEX.STRIKE_OUT_1){
			aniStr = "batter" + (batterIndex + 1) + "_3K";
			// The turn is relative to the current rotation, so each STRIKE_OUT_1 call adds another
			// 90 degrees.
			batterObj.transform.Rotate(0, 90, 0);
		}
		else if(aniIndex == ANI_INDEX.STRIKE_OUT_2){
			aniStr = "batter" + (batterIndex + 1) + "_3K2";
		}
		
		batterObj.animation.Play(aniStr);
	}
	
	public virtual void checkSwingAniPlay(){
		batterObj.animation.CrossFade("batter" + (batterIndex+1) + "_checkSwing", 0.1f);
		swingState = SWING_STATE.FORE_SWING;
	}
	
	public virtual void swingAniPlay(float lowWeight){
		// A fade length of 0 applies the target weights at once. swingLow gets 1 - lowWeight, so
		// lowWeight 0.3 gives it a weight of 0.7 while swingHigh is at 1.
		batterObj.animation.Blend("batter" + (batterIndex+1) + "_swingHigh", 1.0f, 0.0f);
		batterObj.animation.Blend("batter" + (batterIndex+1) + "_swingLow", 1 - lowWeight, 0.0f);
		swingState = SWING_STATE.REAR_SWING;
	}
	
	public virtual void swingCancelAniPlay(){
		batterObj.animation.Blend("batter" + (batterIndex+1) + "_swingCancel", 0.5f, 0.0f);
		swingState = SWING_STATE.NONE_SWING;
	}
	
	/// <summary>
	/// Both swing clips get the same speed, which keeps them in step while blended.
	/// </summary>
	public virtual void swingAniSetSpeed(float speed){
		batterObj.animation["batter" + (batterIndex+1) + "_swingLow"].speed = speed;
		batterObj.animation["batter" + (batterIndex+1) + "_swingHigh"].speed = speed;
	}
	
	public virtual void setAniSpeed(ANI_INDEX aniIndex, float speed){
		string aniStr = "";
		
		if(aniIndex == ANI_INDEX.IDLE){
			aniStr = "batter" + (batterIndex + 1) + "_idle";
		}
		else if(aniIndex == ANI_INDEX.WALK){
			aniStr = "batter" + (batterIndex + 1) + "_walk";
		}
		
		// Only IDLE and WALK are mapped here. Other values leave aniStr unset.
		batterObj.animation[aniStr].speed = speed;
	}
	
	public virtual void setEntrance(){
		string aniStr = "batter" + (batterIndex + 1) + "_walk";
		batterObj.animation.Play(aniStr);
		
		// Each figure walks in from its own start point at z = 19. Indices 0 to 2 face -90 degrees
		// about Y, and index 3 keeps the identity rotation. Any other index keeps its current
		// transform.
		if(batterIndex == 0){
			batterObj.transform.position = new Vector3(7, 0, 19);
			batterObj.transform.rotation = Quaternion.identity;
			batterObj.transform.Rotate(0, -90, 0);
		}
		else if(batterIndex == 1){
			batterObj.transform.position = new Vector3(4.6f, 0, 19);
			batterObj.transform.rotation = Quaternion.identity;
			batterObj.transform.Rotate(0, -90, 0);
		}
		else if(batterIndex == 2){
			batterObj.transform.position = new Vector3(3.9f, 0, 19);
			batterObj.transform.rotation = Quaternion.identity;
			batterObj.transform.Rotate(0, -90, 0);
		}
		else if(batterIndex == 3){
			batterObj.transform.position = new Vector3(5.0f, 0, 19);
			batterObj.transform.rotation = Quaternion.identity;
		}
	}
	
	public virtual void setOnBatterBox(){
		string aniStr = "batter" + (batterIndex + 1) + "_idle";
		// Stop clears any blended swing or strikeout layers, so only the idle clip plays
		// afterwards.
		batterObj.animation.Stop();
		batterObj.animation.Play(aniStr);
		
		if(batterIndex == 3) batterObj.transform.rotation = Quaternion.identity;
		else {
			batterObj.transform.rotation = Quaternion.identity;
			batterObj.transform.Rotate(0, 180, 0);
		}
		
		// Left-handed batters stand at x = -1.10 and right-handed batters at x = 1.255.
		if(isRightHand == false) batterObj.transform.position = new Vector3(-1.10f, 0, 19.0f);
		else batterObj.transform.position = new Vector3(1.255f, 0, 19.0f);
	}
	
	public virtual void Update () {
		if(swingState == SWING_STATE.REAR_SWING){
			// The swing is treated as finished only once every clip has stopped. The cross-fade to
			// the swing-end clip then runs, and the state is reset so this happens once.
			if(batterObj.animation.isPlaying == false){
				batterObj.animation.CrossFade("batter" + (batterIndex+1) + "_swingEnd");
				swingState = SWING_STATE.NONE_SWING;
			}
		}
		else if(swingState == SWING_STATE.SWING_CANCEL){
			// This applies the same blend as swingCancelAniPlay, driven by the state value instead
			// of a direct call.
			batterObj.animation.Blend("batter" + (batterIndex+1) + "_swingCancel", 0.5f, 0.0f);
			swingState = SWING_STATE.NONE_SWING;
		}
	}
}
