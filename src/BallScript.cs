/*
 * Turns the player's swipe into a pitch and follows the ball in flight. Update times a swipe from
 * press to release. A long enough swipe either throws the held ball through throwBall, or, while
 * the ball is already flying, bends it once through addSwipe. FixedUpdate applies that bend, and
 * for a hit ball measures its distance and calls it foul or home run. The class shares
 * pitchingState, counts and stamina with PitcherScript and the game state with GameMgr, and
 * resetBall returns it to STATE_IDLE for the next pitch.
 */
using UnityEngine;

[System.Serializable]
public class BallScript : MonoBehaviour {
	
	public GameObject pitcherObj;
	public GameMgr gameMgr;
	public GameObject strikeZone;
	public GyroEffectScript gyroEffectScript;
	public GameObject blizzardEffect;
	public GameObject itemParticle;
	public GameObject foulEffect;
	
	public BALL_STATE ballState;
	public bool isMagnetic;
	public int ballDistance;				// the hit ball's distance from home plate, in metres
	public int throwingTime;				// the swipe's length in 1/100 s
	
	public float aimWidth = 2.04f;			// the aim on the plate's plane, larger than the strike zone
	public float aimHeight = 2.16f;
	public float minSwipeLength = 30;		// in pixels: shorter is a tap
	public float addedSwipePower = 4;
	public float fenceDistance = 100;
	public float foulLineAngle = 45;
	
	public int moneyCoin = 1;
	public int coinSackCoin = 5;
	public int goldBarCoin = 10;
	public int staminaItemPoint = 100;
	
	private PitcherScript pitcherScript;
	private bool isSwiping;
	private float swipeTime;
	private Vector3 vecSwipeStartPos;
	private Vector3 vecAddedSwipeForce;
	
	public virtual void Start () {
		pitcherScript = (PitcherScript)pitcherObj.GetComponent("PitcherScript");
		gyroEffectScript.setEnabled(false);
	}
	
	// The pitcher holds the ball until a swipe throws it.
	public virtual bool isHeld() {
		return pitcherScript.pitchingState == PITCHING_STATE.STATE_RELEASE && gameMgr.gameState == GAME_STATE.STATE_PLAY_BALL;
	}
	
	public virtual void Update () {
		if(Input.GetMouseButtonDown(0)) {
			// A press only starts a swipe while the ball is held or has just been thrown;
			// otherwise the release below is ignored.
			isSwiping = isHeld() || ballState == BALL_STATE.STATE_SWIPE;
			vecSwipeStartPos = Input.mousePosition;
			swipeTime = 0;
		}
		else if(isSwiping && Input.GetMouseButtonUp(0)) {
			isSwiping = false;
			Vector3 swipe = Input.mousePosition - vecSwipeStartPos;
			
			// A release shorter than minSwipeLength counts as a tap and does nothing.
			if(swipe.magnitude >= minSwipeLength) {
				if(isHeld())
					throwBall(Input.mousePosition);
				else if(ballState == BALL_STATE.STATE_SWIPE)
					addSwipe(swipe);
			}
		}
		
		// The timer runs from the press frame onward, so with 0.02 s frames a 30-frame swipe gives
		// about 0.6 s.
		if(isSwiping)
			swipeTime += Time.deltaTime;
	}
	
	public virtual void throwBall(Vector3 releasePos) {
		// where the finger leaves the screen picks the aim
		Vector3 aim = strikeZone.transform.position;
		// A release at the screen's centre aims at the zone's centre; at the right edge, x/width
		// is 1, so the aim moves by 0.5 × 2.04 = 1.02.
		aim.x += (releasePos.x / Screen.width - 0.5f) * aimWidth;
		aim.y += (releasePos.y / Screen.height - 0.5f) * aimHeight;
		
		// The time is truncated to hundredths: 0.619 s gives 61.
		throwingTime = (int)(swipeTime * 100);
		
		// km/h as GUIMgr.setVelocity counts it: the pitcher's velocity and a quick swipe
		float swipeSpeedBonus = 32 + 12 * pitcherScript.velocityPoint - 32 * (throwingTime / 120.0f);
		// The bonus shrinks as the swipe lengthens and stops at zero; with velocityPoint 1 that
		// happens from a throwingTime of 165.
		if(swipeSpeedBonus < 0)
			swipeSpeedBonus = 0;
		// With velocityPoint 1 and throwingTime 60, the bonus is 32+12-16 = 28 and the speed is
		// 158 km/h / 3.6 ≈ 43.9 m/s along z.
		float speed = (100 + 30 * pitcherScript.velocityPoint + swipeSpeedBonus) / 3.6f;
		
		Vector3 dist = aim - transform.position;
		// Because z speed is constant, t is the time to reach the aim's plane. The x and y speeds
		// are chosen to arrive at the aim then, and y adds -0.5·g·t to make up gravity's drop.
		float t = dist.z / speed;
		rigidbody.velocity = new Vector3(dist.x / t, dist.y / t - 0.5f * Physics.gravity.y * t, speed);
		
		// Both states change together, so isHeld turns false and the next swipe can only bend the
		// ball.
		ballState = BALL_STATE.STATE_SWIPE;
		pitcherScript.pitchingState = PITCHING_STATE.STATE_NONE;
		pitcherScript.pitcherModelObj.animation.Play("pitcher1_pitching2");
		// Tutorial pitches are not counted.
		if(!gameMgr.isTutorial) {
			pitcherScript.pitchCount++;
			pitcherScript.totalPitchCnt++;
		}
		pitcherScript.guiMgr.setVisibleBtn(false);
		
		gyroEffectScript.setEnabled(true);
		gyroEffectScript.setGyroLevel(pitcherScript.velocityPoint, pitcherScript.movementPoint);
	}
	
	// A second swipe bends the flying ball sideways, once a pitch.
	public virtual void addSwipe(Vector3 swipe) {
		// Only the sign of the swipe's x matters, scaled by movement: movementPoint 1 gives 4 ×
		// 1.5 = 6 sideways.
		vecAddedSwipeForce = new Vector3(swipe.normalized.x * addedSwipePower * (0.5f + pitcherScript.movementPoint), 0, 0);
		ballState = BALL_STATE.STATE_ADDED_SWIPE;
	}
	
	public virtual void FixedUpdate () {
		// The force is added every physics step until the state leaves STATE_ADDED_SWIPE.
		if(ballState == BALL_STATE.STATE_ADDED_SWIPE)
			rigidbody.AddForce(vecAddedSwipeForce);
		
		// A new blizzard effect appears at each physics step of a flying K pitch.
		if((ballState == BALL_STATE.STATE_SWIPE || ballState == BALL_STATE.STATE_ADDED_SWIPE) && pitcherScript.isKPitch)
			Instantiate(blizzardEffect, transform.position, Quaternion.identity);
		
		if(ballState == BALL_STATE.STATE_HITTED || ballState == BALL_STATE.STATE_HOME_RUN) {
			Vector3 fromHome = transform.position - strikeZone.transform.position;
			fromHome.y = 0;
			ballDistance = (int)fromHome.magnitude;
			
			Vector3 flightDir = rigidbody.velocity;
			flightDir.y = 0;
			// The line from home to the pitcher is straight up the middle, so a flight more than
			// foulLineAngle off it is foul.
			Vector3 foulLineDir = pitcherObj.transform.position - strikeZone.transform.position;
			foulLineDir.y = 0;
			
			// Foul is tested before distance, so a ball wide of the lines stays foul past the
			// fence. Once a home run, the ball is not reclassified.
			if(ballState == BALL_STATE.STATE_HITTED) {
				if(Vector3.Angle(flightDir, foulLineDir) > foulLineAngle)
					setFoul();
				else if(ballDistance > fenceDistance)
					ballState = BALL_STATE.STATE_HOME_RUN;
			}
		}
	}
	
	public virtual void setFoul() {
		ballState = BALL_STATE.STATE_FOUL;
		Instantiate(foulEffect, new Vector3(0, 1000, 210), Quaternion.identity);
		pitcherScript.setPitcherParam();
		gameMgr.resetOnePlayLoop();
	}
	
	// The ball takes each item it touches.
	public virtual void OnTriggerEnter(Collider other) {
		// Colliders with any other tag return before the particle and destroy below.
		if(other.tag == "Money_Tag")
			pitcherScript.earnCoin(moneyCoin);
		else if(other.tag == "CoinSack_Tag")
			pitcherScript.earnCoin(coinSackCoin);
		else if(other.tag == "GoldBar_Tag")
			pitcherScript.earnCoin(goldBarCoin);
		else if(other.tag == "RechargeStamina_Tag")
			pitcherScript.setPitcherStamina(pitcherScript.pitcherStamina + staminaItemPoint);
		else if(other.tag == "Poison_Tag")
			pitcherScript.setPitcherStamina(pitcherScript.pitcherStamina - staminaItemPoint);
		else if(other.tag == "Magnetic_Tag")
			isMagnetic = true;
		else
			return;
		
		// The item is destroyed, so it is collected only once.
		Instantiate(itemParticle, other.transform.position, Quaternion.identity);
		Destroy(other.gameObject);
	}
	
	/// <summary>
	/// The ball's position and isSwiping are left as they are.
	/// </summary>
	public virtual void resetBall() {
		ballState = BALL_STATE.STATE_IDLE;
		rigidbody.velocity = Vector3.zero;
		isMagnetic = false;
		gyroEffectScript.setEnabled(false);
	}
}
