/*
 * Moves a round aiming marker around a strike-zone rectangle and uses it to decide each pitch's
 * outcome. FixedUpdate steers the marker toward vecDestPoint at fSeekingSpeed and picks a new
 * random in-zone target on arrival; for elite batters it retargets to where the ball will cross
 * the plate. Update runs the batter state machine. Once the ball passes z 6 a swing starts. Past z
 * 18.5 a swiped pitch goes to distinctionBatterPoint, which classifies the pitch and measures the
 * ball-to-marker gap; Update then turns that into a hit, strike or ball.
 */
using UnityEngine;
using System.Collections;

[System.Serializable]
public class BatterGuessPointScript : MonoBehaviour {
	public GameObject ballObj;
	public GameObject pitcherObj;
	public GameObject batterObj;
	public GameObject strikeZone;
	public GameObject hitDirObj;
	private BallScript ballScript;
	public GameMgr gameMgr;
	public GameObject haloObj;
	
	
	/// <summary>
	/// First a closeness score from 0 to 1 set in distinctionBatterPoint, then overwritten in
	/// Update with the launch speed of a hit ball.
	/// </summary>
	private float distancePoint;
	private float pitcherStatPenalty;		// 투수의 움직임 능력치에 따른 페널티
	/// <summary>
	/// Pitch and yaw in degrees applied to hitDirObj to aim a hit.
	/// </summary>
	private float fAngleX;
	private float fAngleY;
	private bool isStrike;
	/// <summary>
	/// Distance in the x-y plane between the ball and the marker when the pitch is judged.
	/// </summary>
	private float ballToGuessPointScale;
	private BatterScript batterScript;
	private StrikeZoneScript strikeZoneScript;
	public GameObject shockWaveEffect;
	public GameObject shockWaveMiniEffect;
	/// <summary>
	/// Set only when the ball misses the strike box but lands in the wider margin and a coin flip
	/// passes; it lets contact still count.
	/// </summary>
	private bool isOnBadBallHitZone;
	
	
	private bool isSwing;				// 방망이가 외야까지 날아갔는지
	private float swingPosY;			// 배트를 휘두른 높이
	
	public AudioSource hitAudioSource;
	public AudioSource niceHitAudioSource;
	public AudioSource swingAudioSource;
	
	/// <summary>
	/// Target of the marker; z stays at 18.25, the plate plane also used by the elite prediction.
	/// </summary>
	private Vector3 vecDestPoint;
	private float fSeekingSpeed;
	private float fBattingPower;
	/// <summary>
	/// Half of each range (0.51, 0.54) matches the strike box tested in distinctionBatterPoint.
	/// </summary>
	private float fWidthRange;
	private float fHeightRange;
	private float fNormalZoneScale;
	public float fMaxSeekingSpeed;
	/// <summary>
	/// The marker spins 0 to 720 degrees and back, each leg taking 2 seconds of rotateTime.
	/// </summary>
	private bool isCCW;
	private float rotateTime;
	
	public GameObject ballMarkObj;
	public Texture2D strikeMarkTexture;
	public Texture2D ballMarkTexture;
	
	private BATTER_STATE batterState;
	
	private float haloAniTime;
	
	// Use this for initialization
	public virtual void Start () {
		batterState = BATTER_STATE.STATE_IDLE;
		batterScript = (BatterScript)batterObj.GetComponent("BatterScript");
		ballScript = (BallScript)ballObj.GetComponent("BallScript");
		strikeZoneScript = (StrikeZoneScript)strikeZone.GetComponent("StrikeZoneScript");
		isOnBadBallHitZone = false;
		
		vecDestPoint = new Vector3(0, 0, 18.25f);
		fSeekingSpeed = 0;
		// 16 / 18
		fWidthRange = 1.02f;
		// 17.28 - 15.84
		fHeightRange = 1.08f;
		
		// Random x in [center - 0.51, center + 0.51); e.g. center 0 and Random 0.25 give -0.255.
		vecDestPoint.x = strikeZone.transform.position.x + Random.value * fWidthRange - fWidthRange / 2;
		vecDestPoint.y = strikeZone.transform.position.y + Random.value * fHeightRange - fHeightRange / 2;
		// Until setBatterStatus sets a radius, no gap can be below 0, so no swing makes contact
		// and the zero seeking speed leaves the marker still.
		fNormalZoneScale = 0;
	}
	
	/// <summary>
	/// Returning to idle lets Update's z &gt; 6 check start the next swing.
	/// </summary>
	public virtual void resetBatter(){
		batterState = BATTER_STATE.STATE_IDLE;
		batterScript.batterObj.animation.Stop();
		batterScript.animationPlay(ANI_INDEX.IDLE);
		batterScript.swingAniSetSpeed(1);
		batterScript.swingState = SWING_STATE.NONE_SWING;
	}
	
	/// <summary>
	/// Delays the swing sound half a second after the swing begins.
	/// </summary>
	public virtual IEnumerator swingAudioPlay() {
		yield return new WaitForSeconds(0.5f);
		swingAudioSource.Play();
	}
	
	// Update is called once per frame
	public virtual void Update () {
		// While magnetic, the ball gets a force of 10 toward the marker every frame.
		if(ballScript.isMagnetic == true){
			Vector3 vecMagneticDir = transform.position - ballObj.transform.position;
			vecMagneticDir.Normalize();
			ballObj.rigidbody.AddForce(vecMagneticDir * 10);
		}
		
		// Replay states: REPLAY1 waits for the ball to pass z 6, REPLAY2 replays the recorded
		// swing height and reverses the animation if no swing was recorded, REPLAY3 does nothing.
		if(batterState == BATTER_STATE.STATE_REPLAY1){
			if(ballObj.transform.position.z > 6){
				batterScript.checkSwingAniPlay();
				batterState = BATTER_STATE.STATE_REPLAY2;
			}
		}
		else if(batterState == BATTER_STATE.STATE_REPLAY2){
			if(isSwing == true){
				batterScript.swingAniPlay(swingPosY);
				
			}
			else{
				batterScript.swingAniSetSpeed(-1);
				batterState = BATTER_STATE.STATE_REPLAY3;
			}
		}
		else if(batterState == BATTER_STATE.STATE_REPLAY3){
			
		}
		else{
			// RECRODER 모드인 경우 이 부분은 실행되면 안됨
			if(batterState == BATTER_STATE.STATE_IDLE){
				// A swing starts only if none is active; isSwing and swingPosY are cleared so the
				// new swing records fresh values.
				if(ballObj.transform.position.z > 6){
					if(batterScript.swingState == SWING_STATE.NONE_SWING){
						batterState = BATTER_STATE.STATE_SWING_START;
						batterScript.checkSwingAniPlay();
						isSwing = false;
						swingPosY = 0;
						StartCoroutine(swingAudioPlay());
					}
				}
			}
			else if(batterState == BATTER_STATE.STATE_SWING_START){
				if(ballObj.transform.position.z > 18.5f){
					PitcherScript pitcherScript = (PitcherScript) pitcherObj.GetComponent("PitcherScript");
					
					// 타자가 스윙을 했는지를 판단
					if(ballScript.ballState == BALL_STATE.STATE_SWIPE || ballScript.ballState == BALL_STATE.STATE_ADDED_SWIPE){
						// 스트라이크인지 체크
						
						
						distinctionBatterPoint();
						
						// 타자의 스윙 조준점이 스트라이크 존이냐?
						if(ballToGuessPointScale < fNormalZoneScale){
							if(isStrike == true || (!isStrike && isOnBadBallHitZone == true)){
								// KPitch일경우 스트라이크 처리
								if(pitcherScript.isKPitch == true){
									ballScript.ballState = BALL_STATE.STATE_STRIKE;
									batterState = BATTER_STATE.STATE_SWING;
									pitcherScript.earnCoin(5);
									pitcherScript.setPitcherParam();
								}
								else{
									// 방망이에 공이 맞아서 타구가 생성됨
									pitcherStatPenalty = (0.75f + 0.25f * (1.0f - pitcherScript.velocityPoint / 1.0f));
									distancePoint *= pitcherStatPenalty;
									distancePoint *= (35.5f + 7 * ((fBattingPower - 0.68f) / 0.32f));
									distancePoint = EaseOutTween(distancePoint / 42.5f, 0, 42.5f);
									// Weak contact is lifted to a launch speed between 20 and 25.
									if(distancePoint < 20) distancePoint = 20 + Random.value * 5;
									
									// Example: movement 0.5 and velocity 0.4 give indices 51 and
									// 41, so about a 20% chance the hit becomes a steep 30 to 42
									// speed ball with yaw 38 to 43 on the original yaw's side.
									int movIndex = (int)(pitcherScript.movementPoint * 100);
									movIndex++;
									int velIndex = (int)(pitcherScript.velocityPoint * 100);
									velIndex++;
									if(Random.value < Mathf.Sqrt(movIndex) * 0.015f + 
										Mathf.Sqrt(velIndex) * 0.015f)
									{
										distancePoint = 30 + Random.value * 12;
										fAngleX = -(30 + Random.value * 20);
										fAngleY = (38 + Random.value * 5) * (fAngleY / Mathf.Abs(fAngleY));
									}
									// The rotated forward vector scaled by distancePoint becomes
									// the ball's velocity; the rotation is then reset so the next
									// hit starts from the same base.
									hitDirObj.transform.Rotate(fAngleX, fAngleY, 0);
									Vector3 vecHitForceDir = hitDirObj.transform.forward;
									vecHitForceDir.Normalize();
									vecHitForceDir *= distancePoint;
									ballObj.rigidbody.velocity = vecHitForceDir;
									Physics.gravity = new Vector3(0, -9.81f, 0);
									ballScript.ballState = BALL_STATE.STATE_HITTED;
									pitcherScript.guiMgr.setOnOffDistanceNumber(true);
									setStrikeZoneAndBatFigureIsVisible(false);
									batterState = BATTER_STATE.STATE_SWING;
									
									hitDirObj.transform.rotation = Quaternion.identity;
									hitDirObj.transform.Rotate(0, 180, 0);
									
									// Launch speeds above 30 play the louder hit sound.
									if(distancePoint > 30) niceHitAudioSource.Play();
									else hitAudioSource.Play();
								}
							}
							else{
								// Contact on a ball outside both zones is called a ball and the
								// swing animation is reversed.
								batterScript.swingAniSetSpeed(-1);
								ballScript.ballState = BALL_STATE.STATE_BALL;
								batterState = BATTER_STATE.STATE_SWING;
								batterScript.swingState = SWING_STATE.SWING_CANCEL;
								Debug.Log("Ball");
								pitcherScript.setPitcherParam();
							}
						}
						else{
							// 가까우면 무조건 삼진이 됨
							if(ballToGuessPointScale <= 0.415f){
								
								ballScript.ballState = BALL_STATE.STATE_STRIKE;
								batterState = BATTER_STATE.STATE_SWING;
								ballMarkObj.renderer.material.mainTexture = strikeMarkTexture;
								if(!gameMgr.isTutorial){
									pitcherScript.earnCoin(3);
								}
								pitcherScript.setPitcherParam();
							}
							else{
								// A clear miss is called by where the pitch crossed.
								if(isStrike == true){
									batterScript.swingAniSetSpeed(-1);
									ballScript.ballState = BALL_STATE.STATE_STRIKE;
									batterState = BATTER_STATE.STATE_SWING;
									batterScript.swingState = SWING_STATE.SWING_CANCEL;
									pitcherScript.setPitcherParam();
								}
								else{
									batterScript.swingAniSetSpeed(-1);
									ballScript.ballState = BALL_STATE.STATE_BALL;
									batterState = BATTER_STATE.STATE_SWING;
									batterScript.swingState = SWING_STATE.SWING_CANCEL;
									pitcherScript.setPitcherParam();
								}
							}
						}
					}
				}
			}	
		}
		
		// When the fore swing animation ends, the swing plays at a height set by the marker's y.
		// Example: y 0.89 gives (0.89 - 0.38) / 1.02 = 0.5, clamped to 0..1 and saved for replay.
		if(batterScript.swingState == SWING_STATE.FORE_SWING && 
			batterScript.batterObj.animation.isPlaying == false){
			float weight = (transform.position.y - 0.38f) / 1.02f;
			if(weight < 0) weight = 0;
			else if(weight > 1.0f) weight = 1.0f;
			batterScript.swingAniPlay(weight);
			swingPosY = weight;
			isSwing = true;
		}
				
		
    
	}
	
	public virtual void FixedUpdate() {
		// 투구중이라면
		if(ballScript.ballState == BALL_STATE.STATE_SWIPE || ballScript.ballState == BALL_STATE.STATE_ADDED_SWIPE){
			
			// 끝까지 가지 않았다면
			if(ballObj.transform.position.z > 0){
				// 최구 타자 방망이 속도를 보안하기 위해
				// 일반 타자에겐 적용되지 않음
				if(batterScript.isElite == true){
					// Assumes constant velocity to the plate plane. Example: z 8.25 and vz 20 take
					// 0.5 s, so vx 1 moves the target 0.5 in x.
					float remainDist = 18.25f - ballObj.transform.position.z;
					
					float rt = remainDist / ballObj.rigidbody.velocity.z;
					float fx = rt * ballObj.rigidbody.velocity.x;
					float fy = rt * ballObj.rigidbody.velocity.y;
					
					vecDestPoint.x = ballObj.transform.position.x + fx;
					vecDestPoint.y = ballObj.transform.position.y + fy;
				}
			}
		}
		
		 // Calculate the next Velocity towards the path
        Vector3 seekVelocity = (vecDestPoint - transform.position);

        // If the marker cannot reach its target this step it moves at full speed; otherwise it
        // snaps there and picks a new random target.
        if(seekVelocity.magnitude >= fSeekingSpeed * Time.deltaTime)
        {
        	// 칩질하는 도중 목표가 스트라이크존 밖에서 생성됐으면 
			// 다시 스트라이크존 안으로 보냄
			if(ballScript.ballState == BALL_STATE.STATE_STRIKE || ballScript.ballState == BALL_STATE.STATE_BALL){
				if(vecDestPoint.x < strikeZone.transform.position.x - fWidthRange / 2 ||
					vecDestPoint.x > strikeZone.transform.position.x + fWidthRange / 2 ||
					vecDestPoint.y < strikeZone.transform.position.y - fHeightRange / 2 ||
					vecDestPoint.y > strikeZone.transform.position.y + fHeightRange / 2 ){
					
						vecDestPoint.x = strikeZone.transform.position.x + Random.value * fWidthRange - fWidthRange / 2;
						vecDestPoint.y = strikeZone.transform.position.y + Random.value * fHeightRange - fHeightRange / 2;
				}
			}
			
			seekVelocity.Normalize();
			transform.position = transform.position + (seekVelocity * (fSeekingSpeed * Time.deltaTime));
		}
        else
        {
			transform.position = vecDestPoint;
			vecDestPoint.x = strikeZone.transform.position.x + Random.value * fWidthRange - fWidthRange / 2;
			vecDestPoint.y = strikeZone.transform.position.y + Random.value * fHeightRange - fHeightRange / 2;
		}
		
		// 최고의 타자가 아니라면 옵티컬 확인을 안해도 된다.
		if(batterScript.isElite == true){
			// Alpha follows |sin(3t)|, pulsing between 0 and 0.6 about once per 1.05 s.
			haloObj.renderer.material.SetColor("_TintColor", 
				new Color(1.0f, 1.0f, 1.0f, 0 + 0.6f * Mathf.Abs(Mathf.Sin(haloAniTime))));
			haloAniTime += Time.deltaTime * 3.0f;
		}
		else{
			haloAniTime = 0;
		}
		
		rotateTime += Time.deltaTime;
		float angleY;
		if(isCCW == true){
			// EaseInOutTween on 0..1 gives 360t² for the first half, reaching 360 at the midpoint
			// and 720 at the end.
			angleY = EaseInOutTween(rotateTime / 2.0f, 0, 720);
			if(rotateTime > 2.0f){
				rotateTime = 0;
				isCCW = false;
			}
		}
		else{
			angleY = EaseInOutTween(rotateTime / 2.0f, 720, 0);
			if(rotateTime > 2.0f){
				rotateTime = 0;
				isCCW = true;
			}
		}
		// The marker is turned 180 degrees in yaw and spun by angleY about z.
		transform.rotation = Quaternion.Euler(0, 180, angleY);
	}
	
	public virtual void setStrikeZoneAndBatFigureIsVisible(bool isVisible){
		strikeZoneScript.setVisible(isVisible);
		renderer.enabled = isVisible;
		// 최고의 타자의 경우 halo를 따로 해서 보여줌
		if(batterScript.isElite){
			haloObj.renderer.enabled = isVisible;
		}
		else{
			// Non-elite batters never show the halo.
			haloObj.renderer.enabled = false;
		}
		ballMarkObj.renderer.enabled = isVisible;
	}
	
	// 타자 생성시 중앙 타점의 크기와 이동속도, 힘, 적중 범위를 정해줌
	public virtual void setBatterStatus(float normalScale, float figureSpeed, float power, int hotZoneCnt){	
		// The unscaled value is kept as the contact radius; the doubled value sets the marker's
		// x-y scale. Example: 0.3 gives radius 0.3 and scale 0.6.
		fNormalZoneScale = normalScale;
		fSeekingSpeed = fMaxSeekingSpeed * figureSpeed;
		fBattingPower = power;
		normalScale *= 2f;		// 쉽게 공식으로 표현하기 위해서 2를 곱함
		transform.localScale = new Vector3(normalScale, normalScale, 0.1f);
	}
	
	public virtual void distinctionBatterPoint(){
		isStrike = false;
		isOnBadBallHitZone = false;
		Vector3 vecPlateAndBallCollPoint = ballObj.transform.position;
		// Strike box is the zone center ±0.51 in x and ±0.54 in y.
		if(vecPlateAndBallCollPoint.x > strikeZone.transform.position.x - 0.51f &&
			vecPlateAndBallCollPoint.x < strikeZone.transform.position.x + 0.51f &&
			vecPlateAndBallCollPoint.y > strikeZone.transform.position.y - 0.54f &&
			vecPlateAndBallCollPoint.y < strikeZone.transform.position.y + 0.54f){
			
				isStrike = true;
		}
			
		if(isStrike == false){
			// The bad-ball margin is uneven in y, reaching 0.81 below center but only 0.66 above.
			if(vecPlateAndBallCollPoint.x > strikeZone.transform.position.x - 0.78f &&
				vecPlateAndBallCollPoint.x < strikeZone.transform.position.x + 0.78f &&
				vecPlateAndBallCollPoint.y > strikeZone.transform.position.y - 0.81f &&
				vecPlateAndBallCollPoint.y < strikeZone.transform.position.y + 0.66f &&
				Random.value < 0.5f)
			{
				isOnBadBallHitZone = true;
			}
		}
		
		Vector3 diffVec = ballObj.transform.position - transform.position;
		diffVec.z = 0;
		ballToGuessPointScale = diffVec.magnitude;
		// 자세한 계산은 엑셀 참조	
		if(ballToGuessPointScale < fNormalZoneScale){
			// Example: radius 0.3 and gap 0.015 give 0.95, the large shockwave; a gap of 0.045
			// gives 0.85, the small one.
			distancePoint = 1.00f - 1.00f * (ballToGuessPointScale / fNormalZoneScale);
			if(distancePoint > 0.9f){
				Object.Instantiate(shockWaveEffect, transform.position, Quaternion.identity);
			}
			else if(distancePoint > 0.8f){
				Object.Instantiate(shockWaveMiniEffect, transform.position, Quaternion.identity);
			}
		}
		// Yaw grows to ±60 at the marker's edge, opposite in sign to the x gap; gap 0.15 with
		// radius 0.3 gives -30.
		fAngleY = diffVec.x / fNormalZoneScale * 60 * -1;
		float angleXOffset = 20 + Random.value * 25;
		if(batterScript.batterIndex == 0){
			// Batter index 0 and 3 reshape the random 20 to 45 lift; an offset of 30 becomes about
			// 31.1 for index 0 and 42.2 for index 3.
			angleXOffset = EaseInTween(angleXOffset / 45.0f, 20, 45);
		}
		else if(batterScript.batterIndex == 3){
			angleXOffset = EaseOutTween(angleXOffset / 45.0f, 20, 45);
		}
		
		// Balls below center use slope angleXOffset - 15; gap -0.15, radius 0.3 and offset 30 give
		// -22.5.
		if(diffVec.y >= 0) fAngleX = (diffVec.y / fNormalZoneScale * 30 + angleXOffset) * -1;
		else fAngleX = (diffVec.y / fNormalZoneScale * (angleXOffset - 15) + angleXOffset) * -1;
		// The mark sits just past the plate plane at the ball's crossing point.
		ballMarkObj.transform.position = new Vector3(vecPlateAndBallCollPoint.x, vecPlateAndBallCollPoint.y, 18.4f);
		if(isStrike) ballMarkObj.renderer.material.mainTexture = strikeMarkTexture;
		else if(isStrike == false) ballMarkObj.renderer.material.mainTexture = ballMarkTexture;
		
		gameMgr.guiMgr.setVelocity(false);
	}
	
	/// <summary>
	/// t weights start, so t 1 returns start and t 0 returns end; the easing helpers rely on this
	/// order.
	/// </summary>
	public virtual float LinearTween(float t, float start, float end){
		return t * start + (1 - t) * end;
	}
	
	public virtual float EaseOutTween(float t, float start, float end){
		// Returns start at t 0 and end at t 1, moving quickly at first.
		return LinearTween((1 - t) * (1 - t), start, end);
	}
	
	public virtual float EaseInTween(float t, float start, float end){
		// Returns start at t 0 and end at t 1, moving slowly at first.
		return LinearTween(t * t, end, start);
	}
	
	public virtual float EaseInOutTween(float t, float start, float end){
		// Each half eases through the midpoint: slow start, fast middle, slow finish.
		float mid = (start + end) / 2;
		t *= 2;
		
		if(t <= 1){
			return LinearTween(t * t, mid, start);	
		}
		else{
			t -= 1;
			return LinearTween((1 - t) * (1 - t), mid, end);
		}
	}
	
	public virtual float EaseOutInTween(float t, float start, float end){
		// The first half eases out from start to mid and the second half eases in from mid to end.
		float mid = (start + end) / 2;
		t *= 2;
		
		if(t <= 1){
			return LinearTween((1 - t) * (1 - t), start, mid);	
		}
		else{
			t -= 1;
			return LinearTween(t * t, end, mid);
		}
	}
}
