/*
 * Drives one golf ball through a round: it places ball and target from the current level field,
 * turns a touch swipe into a launch velocity, and while the ball moves lets later swipes or clicks
 * add spin and sideways effect force and lets device tilt steer it. Update dispatches on the
 * shared PlayState. PLAY_FLICK records the swipe and launches, which moves play to PLAY_MOVE;
 * PLAY_MOVE applies after-touch; PLAY_SCORE waits for a tap to call judgeResult. FixedUpdate does
 * the PLAY_MOVE physics work: stop detection, a ground speed limit, tilt steering and slow motion.
 * startState and quitState reset ball, camera and wind per shot, and the collision callbacks
 * switch the ball between flight and ground handling.
 */
using UnityEngine;

public class GolfBallControler : MonoBehaviour {
	/// <summary>
	/// Minimum swipe speed, in screen pixels per second, that strikeObjectImp accepts as a shot;
	/// slower swipes return false and the ball stays put.
	/// </summary>
	private const float minSlideVelocityLength = 500;
	/// <summary>
	/// Launch elevation in degrees; it lifts the swipe direction into 3D and feeds the projectile
	/// range formula that bounds launch speed.
	/// </summary>
	public float strikDegree = 45f;
	
	/// <summary>
	/// Timings in seconds, measured from accelerateStartTime (set at the strike) or from
	/// accelerateHitGroundTime (first ground contact).
	/// </summary>
	private const float ACCLERATE_MAX_DURING_TIME = 1.5f;
	private const float MIN_TIME_SCALE = 0.7f;
	private const float TIME_START_ACCELERATION = 1f;
	private const float TIME_END_ACCELERATION_AFTER_HIT_GROUND = 1.5f;
	/// <summary>
	/// Amount taken off GlobalDefine.TIME_SCALE per fixed step while slow motion builds; at 0.01 it
	/// takes 30 steps to go from 1.0 down to MIN_TIME_SCALE 0.7.
	/// </summary>
	public static float TIME_SCALE_STEP = 0.01f;
	
	/// <summary>
	/// Its rotation also turns screen-space swipes and after-touch deflections into world
	/// directions.
	/// </summary>
	public Camera followedCamera;//跟随的摄影机,也是进行击球力量计算的重要依据
	public Transform target;
	/// <summary>
	/// Rotated each frame to point along windPowerWorld; its renderer is only enabled when the
	/// field has wind.
	/// </summary>
	public Transform vane;
	public Transform buddy;
	public GameObject uiPlaying;
	public float velocityLength;
	public float angularLength;
	public Vector3 angularVelocity;
	public WindDirection windDirection;
	public float windPower;
	/// <summary>
	/// Wind in world space: the field's wind power times the direction from WindUitl, recomputed at
	/// each PLAY_READY.
	/// </summary>
	public Vector3 windPowerWorld = new Vector3();
	public float ballEffectForceWorldLength;
	/// <summary>
	/// Horizontal acceleration applied by onBallFly; it starts each shot as the wind, after-touch
	/// adds the camera-rotated ballEffectForce, it decays on descent and is zeroed on ground
	/// contact.
	/// </summary>
	public Vector3 ballEffectForceWorld;
	public float ballEffectForceLength;
	/// <summary>
	/// After-touch deflection accumulated in camera space, x sideways and y forward.
	/// </summary>
	public Vector2 ballEffectForce;
	public float maxBallEffectVertical = 2;
	public float maxBallEffectHorizontal = 1;
	/// <summary>
	/// Scale the sideways and forward parts of ballEffectForce before rotation into world space.
	/// </summary>
	public float effectFactorVertical = 1f;
	public float effectFactorHorizontal = 1.5f;
	
	private float minFlickVelocitySqrt;
	/// <summary>
	/// Passed together with minFlickVelocitySqrt as bounds to MathUtil.functionClampLength3D; the
	/// length it is compared with is the square root of swipe speed, so 90 matches a swipe of 8100
	/// px/s.
	/// </summary>
	private float maxFlickVelocitySqrt = 90f;
	/// <summary>
	/// Incremented each time PLAY_READY starts and zeroed by resetData; judgeResult takes it modulo
	/// the level's repeat count.
	/// </summary>
	private int countFlick;
	/// <summary>
	/// Set by updateSlide; (endPoint - startPoint) divided by the time since timeTouchStart gives
	/// the swipe velocity used for strikes and after-touch.
	/// </summary>
	private float timeTouchStart; 
	private Vector2 startPoint;
	private Vector2 endPoint;
	/// <summary>
	/// Collider given to onBallStop, handed to userScorer.onScore when PLAY_SCORE starts.
	/// </summary>
	private Collider colliderStopOn;
	/// <summary>
	/// Weights for after-touch torque: the first pair applies in flight, the second after the ball
	/// has touched ground.
	/// </summary>
	private float torqueWeightX = 500;
	private float torqueWeightZ = 500;
	private float torqueWeightAfterEnterX = 1000;
	private float torqueWeightAfterEnterZ = 1000;
	
	/// <summary>
	/// Deflection multipliers: full strength while rising, half while falling, double after the
	/// first bounce.
	/// </summary>
	private float afterTouchFactorRise = 1f;
	private float afterTouchFactorFall = 0.5f;
	private float afterTouchFactorAfterEnter = 2f;
	
	
	/// <summary>
	/// isBallFly is set by onBallFly and cleared by collisions; isFirstEnterGround is set on the
	/// first ground contact and cleared when PLAY_READY starts.
	/// </summary>
	private bool isBallFly = false;
	private bool isBallRise = false;
	private bool isFirstEnterGround = false;
	
	private UserScore userScorer;
	
	/// <summary>
	/// isAccelerateOn gates tilt steering in FixedUpdate; accelerateHitGroundTime is recorded only
	/// on the first ground contact of a shot.
	/// </summary>
	private bool isAccelerateOn;
	private float accelerateStartTime;
	private float accelerateHitGroundTime;
	private Vector3 endPosition;
	private float distanceFromStartToEnd;
	public PlayState.State tmpState;
	private bool newMethodFlag;
	
	/// <summary>
	/// Scratch vectors overwritten on each fixed step of tilt steering.
	/// </summary>
	private Vector2 forward = new Vector2();
	private Vector2 left = new Vector2();
	private Vector2 addForce = new Vector2();
	
	/// <summary>
	/// Ring buffer of the last 16 accelerometer samples with a running sum and average; orgForce
	/// holds the reading taken at clearUp and serves as the reference tilt.
	/// </summary>
	class AccelerateQueen {
		public const int MAX_QUEEN_COUNT = 16;
		public const float MAX_QUEEN_COUNT_REFLECTOR = 1f/MAX_QUEEN_COUNT;

		/// <summary>
		/// Mask of 15 wraps tail because 16 is a power of two: after slot 15, 16 &amp; 15 gives 0.
		/// </summary>
		private const int BIT_MAX_COUNT = MAX_QUEEN_COUNT - 1;
		public Vector3[] accelerates = new Vector3[MAX_QUEEN_COUNT];
		public Vector3 sum;
		public Vector3 average;
		public Vector3 orgForce = new Vector3();
		private int tail = 0;

		public AccelerateQueen() {
			sum = Vector3.zero;
			average = Vector3.zero;
			tail = 0;
		}
		
		public void clearUp() {
			sum = Vector3.zero;
			average = Vector3.zero;
			tail = 0;
			// clearUp runs when PLAY_MOVE starts, so later tilt is measured against how the device
			// was held at the strike.
			orgForce = Input.acceleration;
			for(int i = 0 ; i < MAX_QUEEN_COUNT ; ++i) {
				accelerates[i] = -Vector3.zero;
			}
		}
		
		/// <summary>
		/// Replaces the oldest slot: its value leaves the sum and the new one enters. The average
		/// always divides by 16, even before 16 samples exist, so one push of (0,0,-1) after
		/// clearUp gives an average of (0,0,-0.0625).
		/// </summary>
		public void push(Vector3 newAccelerate) {
			sum -= accelerates[tail];
			sum += newAccelerate;
			accelerates[tail] = newAccelerate;
			average = sum * MAX_QUEEN_COUNT_REFLECTOR;
			++tail;
			tail = tail & BIT_MAX_COUNT;
		}
	};
		
	AccelerateQueen accelerateQueen = new AccelerateQueen();
	
	/// <summary>
	/// setCurrentLevel must run first, since every later getCurrentLevel call here reads the level
	/// it selects.
	/// </summary>
	void Start () {
		userScorer = GetComponent<UserScore>();
		LevelManager.setCurrentLevel(Application.loadedLevelName);
		
		transform.position = LevelManager.getCurrentLevel().getCurrentField().getStrikPosition();
		target.position = LevelManager.getCurrentLevel().getCurrentField().getTargetPosition();
		
		PlayState.setState(PlayState.State.START);
		//引擎判断该场景不需要计算刚体力学，以提高系统速度
		if(rigidbody){
			rigidbody.Sleep();
		}
		// The vane sits 0.2 units in front of the main camera, at screen point (240, 750) scaled
		// by screenScale.
		vane.transform.position = Camera.mainCamera.ScreenToWorldPoint(new Vector3(240 * MyGlobalDefine.screenScale.x,
		                                                                           750 * MyGlobalDefine.screenScale.y,
		                                                                           0.2f)); //move it to topleft
	}
	
	//update state by formula
	void Update () {
		// Public snapshots of the body's motion and of the effect force, refreshed each frame.
		tmpState = PlayState.getState();
		velocityLength = rigidbody.velocity.magnitude;
		angularVelocity = rigidbody.angularVelocity;
		angularLength = angularVelocity.magnitude;
		ballEffectForceWorldLength = ballEffectForceWorld.magnitude;
		ballEffectForceLength = ballEffectForce.magnitude;

		// FromToRotation turns the vane's forward axis onto the wind vector.
		if(vane.renderer.isVisible) {
			vane.rotation = Quaternion.FromToRotation(Vector3.forward, windPowerWorld);
		}

		switch(PlayState.getState()) {
		case PlayState.State.LOADING:
			break;
		case PlayState.State.START:
			break;
		case PlayState.State.PRE_PLAY:
			// PRE_PLAY lasts a single frame; the state change runs the PRE_PLAY setup and then the
			// per-shot PLAY_READY reset.
			PlayState.setState(PlayState.State.PLAY_READY);
			break;
		case PlayState.State.PLAY_READY:
			break;
		case PlayState.State.PLAY_FLICK:
			// updateSlide runs before doStrike so that a touch ending this frame has its endPoint
			// stored before the launch uses it.
			updateSlide();
			doStrike();
			break;
		case PlayState.State.PLAY_MOVE:
			updateSlide();
			
			// isBallFly is cleared by every collision and set again only by onBallFly, so the
			// after-ground branch runs only when the ball is airborne again after its first
			// bounce.
			if(isBallFly) {
				if(isFirstEnterGround) {
					doAfterTouchAfterEnter(afterTouchFactorAfterEnter);
				} else if(isBallRise){
					doAfterTouch(afterTouchFactorRise);
				} else {
					doAfterTouch(afterTouchFactorFall);
				}
			}
			break;
		case PlayState.State.PLAY_SCORE:
			// for judge result
			if ((Input.touchCount > 0 && Input.GetTouch(0).phase == TouchPhase.Began || Input.GetMouseButtonDown(0) ) && !TouchArea.isButtonPause() && InputState.isAcceptInput && !GameLevel.isTutorial) {
				judgeResult();
			}
			break;
		case PlayState.State.PLAY_RESULT:
			break;
		}
	}
	
	//剧烈相关计算用FixedUpdate
	public void FixedUpdate() {
		// Only PLAY_MOVE needs physics-rate work; the other states leave the body alone here.
		if(PlayState.getState() == PlayState.State.PLAY_MOVE) {
			if(isFirstEnterGround) {
				// After the first bounce, a speed under 0.02 ends the shot; onBallStop moves play
				// to PLAY_SCORE, so this fires once.
				if(rigidbody.velocity.magnitude < 0.02f) { //quick stop 

					onBallStop(new Collider());

				}
			}
			// limit the horizontal speed once the ball has hit the ground
			if(isFirstEnterGround) {
				// Horizontal speed is capped at 1 while keeping its direction, and the vertical
				// part is kept: (3, -1, 4) has horizontal speed 5 and becomes (0.6, -1, 0.8).
				Vector3 velocity = rigidbody.velocity;
				Vector2 velocity2D = new Vector2(rigidbody.velocity.x, rigidbody.velocity.z);
				if(velocity2D.magnitude > 1) {
					velocity.x = velocity2D.normalized.x;
					velocity.z = velocity2D.normalized.y;
				}
				rigidbody.velocity = velocity;
			}

			// The flag is raised on every step once one second has passed since the strike, and
			// the ground check below lowers it once 1.5 s have passed since the first bounce, so
			// steering lasts from one second after the strike until that cutoff.
			if(Time.time - accelerateStartTime > TIME_START_ACCELERATION) {
				isAccelerateOn = true;
			} 

			
			if(isFirstEnterGround && Time.time - accelerateHitGroundTime > TIME_END_ACCELERATION_AFTER_HIT_GROUND) {
				isAccelerateOn = false;
			}
			
			if(isAccelerateOn) {
				// Each steering step adds one sample, so the average covers the last 16 fixed
				// steps.
				accelerateQueen.push(Input.acceleration); 
				// left right
				forward.x = followedCamera.transform.forward.x;
				forward.y = followedCamera.transform.forward.z;
				left.x = -followedCamera.transform.right.x;
				left.y = -followedCamera.transform.right.z;
				
				// factorForArc is minus the dot product of the averaged horizontal tilt direction
				// and the reference direction (z, -x) built from orgForce, so it runs from -1 to
				// 1; when they match, the push along camera forward is -3 times forward. The
				// sideways push is 3 times the average y reading.
				Vector2 current = new Vector2(accelerateQueen.average.x, accelerateQueen.average.z).normalized;
				Vector2 tilt = new Vector2(accelerateQueen.orgForce.z, -accelerateQueen.orgForce.x).normalized;
				float factorForArc = - (current.x * tilt.x + current.y * tilt.y);
				
				forward *= factorForArc * 3;
				left    *= accelerateQueen.average.y * 3;
				addForce = forward + left;
				// Applied in the default force mode and with no vertical part, so steering only
				// bends the path sideways and along the view.
				rigidbody.AddForce(addForce.x, 0, addForce.y);
				
				//End acceleration
				if(Time.time - accelerateStartTime > ACCLERATE_MAX_DURING_TIME) {	
					isAccelerateOn = false;
				}
			}

			// In the air, time scale drops 0.01 per step down to 0.7; after the bounce it climbs
			// 0.13 per step up to 1, so from 0.7 it goes 0.83, 0.96, then 1.
			if(isAccelerateOn || Time.time - accelerateStartTime < TIME_START_ACCELERATION) {
				if(!isFirstEnterGround) {
					GlobalDefine.TIME_SCALE = GlobalDefine.TIME_SCALE - TIME_SCALE_STEP;
					if(GlobalDefine.TIME_SCALE < MIN_TIME_SCALE) {
						GlobalDefine.TIME_SCALE = MIN_TIME_SCALE;
					}
					Time.timeScale = GlobalDefine.TIME_SCALE;
				}else {
					GlobalDefine.TIME_SCALE = GlobalDefine.TIME_SCALE + 0.13f;
					if(GlobalDefine.TIME_SCALE > 1) {
						GlobalDefine.TIME_SCALE = 1;
					}
					Time.timeScale = GlobalDefine.TIME_SCALE;
				}
			}
		}
	}
	
	/// <summary>
	/// Career mode: when countFlick is a multiple of the repeat count, a null next field ends the
	/// round, otherwise play returns to PLAY_READY. With a repeat count of 3, shots 1 and 2 replay
	/// and shot 3 moves on. Other modes end when the UIPlaying countdown reads zero and otherwise
	/// ask for the next field.
	/// </summary>
	public void judgeResult() {
		if(GameMode.getMode() == GameMode.MODE_CAREER) {
			if(countFlick % LevelManager.getCurrentLevel().getRepeatTimes() == 0) { //repeatTimes = how many times it repeats until going to next level
				if(LevelManager.getCurrentLevel().getNextField(true) == null) {
					PlayState.setState(PlayState.State.PLAY_RESULT);
				}else {
					PlayState.setState(PlayState.State.PLAY_READY);
				}
			} else {
				PlayState.setState(PlayState.State.PLAY_READY);
			}
		} else {
			// Looks the UI object up by name on each call.
			if(GameObject.Find("UIPlaying").GetComponent<UIPlaying>().getCountTime() == 0) {
				PlayState.setState(PlayState.State.PLAY_RESULT);
				PlayState.setEffective(false);
			} else {
				LevelManager.getCurrentLevel().getNextField(true);
				PlayState.setState(PlayState.State.PLAY_READY);
				PlayState.setEffective(false);
			}
		}
	}
	
	public void onBallFirstCollisionEnter(Collider _collider) {
	}

	/// <summary>
	/// The hit time is stored only on the first contact, so the 1.5 s steering cutoff counts from
	/// the first bounce.
	/// </summary>
	public void onBallCollisionEnter(Collider _collider) {
		if(!isFirstEnterGround) {
			accelerateHitGroundTime = Time.time;
		}

		userScorer.onBallEnterGround(_collider);
		userScorer.onBallOnGround(_collider);
		followedCamera.GetComponent<CameraController>().isSmoothLookat = true;
		followedCamera.GetComponent<CameraController>().isFollowBallVelocity = false;
		// Zeroing the effect force ends any curve, and each contact also cuts speed by 30 percent.
		ballEffectForceWorld = Vector3.zero;
		ballEffectForce = Vector2.zero;
		isBallFly = false;
		isFirstEnterGround = true;
		rigidbody.velocity *= 0.7f;
		AudioController.playSound(AUDIO_NAME.HitsGround);
	}
	/// <summary>
	/// Keeps isBallFly false while the ball rolls, so Update stops running after-touch.
	/// </summary>
	public void onBallCollisionStay(Collider _collider) {
		isBallFly = false;
		userScorer.onBallOnGround(_collider);
	}

	public void onBallCollisionExit() {
		userScorer.onBallExitGround();
	}

	/// <summary>
	/// The caller passes whether the ball is rising. Rising applies the full horizontal effect as
	/// an acceleration. Falling first moves it toward zero by deltaTime*2 of the gap, for example 4
	/// percent per call at 0.02 s, so the curve fades during descent.
	/// </summary>
	public void onBallFly(bool isRise) {
		isBallFly = true;
		isBallRise = isRise;
		EventManager.onTimeInAir(Time.deltaTime);
		
		if(isRise) {
			rigidbody.AddForce(new Vector3(ballEffectForceWorld.x, 0, ballEffectForceWorld.z), ForceMode.Acceleration);
		} else {
			float factorX = Mathf.Lerp(ballEffectForceWorld.x, 0, Time.deltaTime * 2);
			float factorY = Mathf.Lerp(ballEffectForceWorld.y, 0, Time.deltaTime * 2);
			float factorZ = Mathf.Lerp(ballEffectForceWorld.z, 0, Time.deltaTime * 2);
			ballEffectForceWorld = new Vector3(factorX, factorY, factorZ);
			rigidbody.AddForce(new Vector3(ballEffectForceWorld.x,0, ballEffectForceWorld.z), ForceMode.Acceleration);
		}

	}
	
	/// <summary>
	/// Pauses the UI countdown so the time spent on the score screen is not counted.
	/// </summary>
	public void onBallStop(Collider _collider) {
		PlayState.setState(PlayState.State.PLAY_SCORE);
		colliderStopOn = _collider;
		
		uiPlaying.GetComponent<UIPlaying>().pauseCountTime();
	}
	
	/// <summary>
	/// Swipe speed is in pixels per second; a zero duration returns false before the division.
	/// accelerateStartTime is set before the speed check, so a rejected swipe also restarts the
	/// steering clock.
	/// </summary>
	public bool strikeBall(Vector2 start, Vector2 end, float timePassed) {
		if(timePassed == 0) {
			return false;
		}
		accelerateStartTime = Time.time;
		Vector2 slideVector2D = end - start;
		Vector2 slideV;
		slideV.x = slideVector2D.x / timePassed;
		slideV.y = slideVector2D.y / timePassed;
		return strikeObjectImp(rigidbody, followedCamera.transform.rotation, slideV, strikDegree, ForceMode.VelocityChange);
	}


	private bool strikeObjectImp(Rigidbody body, Quaternion rot, Vector2 slideV, float degree, ForceMode mode) {
		// This path ignores slideV and uses the stored touch points, the main camera and the time
		// since touch start, then applies the velocity NewGolfControler returns.
		if(GameData.newMethod == 1) {
			if(NewGolfControler.strickBall(LevelManager.getCurrentLevel().getCurrentField().getStrikPosition(), 
				                               target.position, 
				                               startPoint, 
				                               endPoint, 
				                               Camera.main.transform.rotation,
				                               Time.time - timeTouchStart)) {
 				body.AddForce(NewGolfControler.OUT_ball_flick_velocity, ForceMode.VelocityChange);
				return true;
			} else {
				return false;
			}
		}
		// A swipe must beat 500 px/s and move up the screen, where positive y is upward: (0, 1000)
		// passes, while (0, -1000) is rejected.
		if(slideV.magnitude > minSlideVelocityLength && slideV.y > 0) { 
			// The swipe's screen x and y become world x and z under the camera rotation; y is then
			// set so the launch climbs at strikDegree, at 45 degrees equal to the horizontal
			// length.
			Vector3 screenVelocity = rot * new Vector3(slideV.x, 0, slideV.y); 
			float y = Mathf.Tan(degree * Mathf.PI / 180) * Mathf.Sqrt(screenVelocity.x * screenVelocity.x + screenVelocity.z * screenVelocity.z);
			Vector3 localVelocity = new Vector3(screenVelocity.x, y, screenVelocity.z).normalized;

            // Speed grows with the square root of swipe speed: 2500 px/s gives 50 before any
            // clamping.
            Vector3 targetVelocity = localVelocity * Mathf.Sqrt(slideV.magnitude);

			// Three bands: above 4300 px/s the speed is clamped to the range-formula window,
			// between 3000 and 4300 it is the exact target speed, and below 3000 it is clamped and
			// cut to 92 percent or handled per scene.
			if(slideV.magnitude > 4300) {
				float aimDistance = Vector3.Distance(LevelManager.getCurrentLevel().getCurrentField().getStrikPosition(), target.position);
				aimDistance += LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceOffset();
				float distMin = aimDistance - LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceRange();
				float distMax = aimDistance + LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceRange();
				
				// Solves the projectile range R = v² sin(2θ) / g for v; at 45 degrees with g 9.81
				// and a distance of 10, v is about 9.9.
				float vMin = Mathf.Sqrt(distMin * Mathf.Abs(Physics.gravity.y) / Mathf.Sin(2 * strikDegree * Mathf.PI/180));
				float vMax = Mathf.Sqrt(distMax * Mathf.Abs(Physics.gravity.y) / Mathf.Sin(2 * strikDegree * Mathf.PI/180));
				Vector3 clampedVelocity = MathUtil.functionClampLength3D(targetVelocity, minFlickVelocitySqrt, maxFlickVelocitySqrt, vMin, vMax);
				body.AddForce(clampedVelocity * 1f, mode); 
				
			} else if(slideV.magnitude < 3000) {
				// For this scene at these two wind powers, the speed is the target-reaching speed
				// scaled by swipe strength: a swipe of 1500 px/s gives 1500/3000*0.3 + 0.7 = 0.85
				// of it.
				if((LevelManager.getCurrentLevel().getName() == "Scene_01_TYFQ" && LevelManager.getCurrentLevel().getCurrentField().getWindPower() == 0.2f) || 
				   (LevelManager.getCurrentLevel().getName() == "Scene_01_TYFQ" && LevelManager.getCurrentLevel().getCurrentField().getWindPower() == 0.8f)) {
					
					Vector3 posStart = LevelManager.getCurrentLevel().getCurrentField().getStrikPosition();
					Vector3 posTarget = target.position;
					Vector2 vecH = new Vector2(Vector2.Distance(new Vector2(posTarget.x, posTarget.z), new Vector2(posStart.x, posStart.z)), posTarget.y - posStart.y);

					// From y = x - g x² / v² for a 45 degree launch, v² = g d² / (d - h) reaches
					// horizontal distance d at height h; Abs absorbs the negative gravity. At d 20
					// and h 0 this gives about 14.0.
					float vHeight = Mathf.Sqrt(Mathf.Abs(vecH.x * vecH.x * Physics.gravity.y / (vecH.y - vecH.x)));
					Vector3 velocityTemp = targetVelocity.normalized * vHeight;
					velocityTemp = velocityTemp.normalized * ((slideV.magnitude / 3000 * 0.3f + 0.7f) * velocityTemp.magnitude);
					body.AddForce(velocityTemp, mode);

				} else { 
					float aimDistance = Vector3.Distance(LevelManager.getCurrentLevel().getCurrentField().getStrikPosition(), target.position);
					aimDistance += LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceOffset();
					float distMin = aimDistance - LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceRange();
					float distMax = aimDistance + LevelManager.getCurrentLevel().getCurrentField().getFlickDistanceRange();
					float vMin = Mathf.Sqrt(distMin * Mathf.Abs(Physics.gravity.y) / Mathf.Sin(2 * strikDegree * Mathf.PI/180));
					float vMax = Mathf.Sqrt(distMax * Mathf.Abs(Physics.gravity.y) / Mathf.Sin(2 * strikDegree * Mathf.PI/180));
					Vector3 clampedVelocity = MathUtil.functionClampLength3D(targetVelocity, minFlickVelocitySqrt, maxFlickVelocitySqrt, vMin, vMax);
					body.AddForce(clampedVelocity * 0.92f, mode);
				}
			
			} else {
				// In the middle band only the swipe direction counts; the speed is the one
				// computed to reach the target.
				Vector3 posStart = LevelManager.getCurrentLevel().getCurrentField().getStrikPosition();
				Vector3 posTarget = target.position;
				Vector2 vecH = new Vector2(Vector2.Distance(new Vector2(posTarget.x, posTarget.z), new Vector2(posStart.x, posStart.z)), posTarget.y - posStart.y);
				float vHeight = Mathf.Sqrt(Mathf.Abs(vecH.x * vecH.x * Physics.gravity.y / (vecH.y - vecH.x)));
				Vector3 velocityTemp = targetVelocity.normalized * vHeight;
				body.AddForce(velocityTemp, mode); 
			}	
			return true;
		} else {
			return false;
		}
	}
	
	/// <summary>
	/// The &amp;&amp; chain tries the strike only when the touch area reports a flick and input is
	/// accepted; only a successful strike plays the sound and starts PLAY_MOVE.
	/// </summary>
	private void doStrike() { 
		if(Input.touchCount > 0) { 
			if(Input.GetTouch(0).phase == TouchPhase.Ended || 
			   Input.GetTouch(0).phase == TouchPhase.Canceled) {
				if(TouchArea.isFlick() && InputState.isAcceptInput && strikeBall(startPoint, endPoint, Time.time - timeTouchStart)) { 
					//音效
					AudioController.playSound(AUDIO_NAME.FlickBall);
					
					PlayState.setState(PlayState.State.PLAY_MOVE);
				}
			}
		}
	}
	
	private void flickBall(Vector2 deflection, float deltaTime) {
		
	}
	
	/// <summary>
	/// Desktop uses the mouse delta on the click frame, clamped so a delta of 3 gives full
	/// strength; Android uses the whole swipe since touch start, full at 4000 px/s. Per axis, a
	/// deflection with the same sign adds (0.5 and 0.3 give 0.8), while an opposite sign replaces
	/// the old value (0.5 and -0.3 give -0.3).
	/// </summary>
	private void doAfterTouch(float factor) { 
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			if(Input.GetMouseButtonDown(0) && InputState.isAcceptInput) {
				Vector2 slideVector2D = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
				Vector2 deflect = slideVector2D.normalized * factor * MathUtil.functionClampLinear(slideVector2D.magnitude, 0, 3f, 0, 1f);
				float  x = ballEffectForce.x;
				float y = ballEffectForce.y;
				if(x * deflect.x >= 0) {
					x = x + deflect.x;
				} else {
					x = deflect.x;
				}
				if(y * deflect.y >= 0) {
					y = y + deflect.y;
				} else {
					y = deflect.y;
				}
				ballEffectForce = new Vector2(x, y);
				
				// The effect is rebuilt as wind plus the rotated deflection; its vertical part is
				// dropped.
				Vector3 worldforce = followedCamera.transform.rotation * new Vector3(ballEffectForce.x * effectFactorHorizontal, 0 , ballEffectForce.y * effectFactorVertical);
				ballEffectForceWorld = windPowerWorld + new Vector3(worldforce.x, 0, worldforce.z);
				
				worldforce = followedCamera.transform.rotation * new Vector3(deflect.x * 0.6f, 0, deflect.y);
				// Torque about world x comes from the push's z and torque about z from minus its
				// x, spinning the ball in the direction of the push.
				rigidbody.AddTorque(worldforce.z * torqueWeightZ, 0, -worldforce.x * torqueWeightX, ForceMode.Acceleration);
				userScorer.onAfterTouch();
			}
		} else if(Application.platform == RuntimePlatform.Android) {
			if(Input.touchCount > 0) { 
				if(Input.GetTouch(0).phase == TouchPhase.Ended && InputState.isAcceptInput) {
					Vector2 slideVector2D = endPoint - startPoint;
					float slideTime = Time.time - timeTouchStart;
					Vector2 slideV;
					slideV.x = slideVector2D.x / slideTime;
					slideV.y = slideVector2D.y / slideTime;
					
					Vector2 deflect = slideV.normalized * factor * MathUtil.functionClampLinear(slideV.magnitude, 0, 4000f, 0, 1f);
					
					float  x = ballEffectForce.x;
					float y = ballEffectForce.y;
					if(x * deflect.x >= 0) {
						x = x + deflect.x;
					} else {
						x = deflect.x;
					}
					if(y * deflect.y >= 0) {
						y = y + deflect.y;
					} else {
						y = deflect.y;
					}
					ballEffectForce = new Vector2(x, y);
					
					Vector3 worldforce = followedCamera.transform.rotation * new Vector3(ballEffectForce.x * effectFactorHorizontal , 0 , ballEffectForce.y * effectFactorVertical);
					
					ballEffectForceWorld = windPowerWorld + new Vector3(worldforce.x, 0, worldforce.z);
					
					worldforce = followedCamera.transform.rotation * new Vector3(deflect.x * 0.6f, 0, deflect.y);

					rigidbody.AddTorque(worldforce.z * torqueWeightZ, 0, -worldforce.x * torqueWeightX, ForceMode.Acceleration);
					userScorer.onAfterTouch();
				}
			}
		}
	}

	/// <summary>
	/// Used after the first bounce with stronger torque weights. Desktop uses fixed 1 and 1.5 axis
	/// factors and halves velocity first. Both platforms then scale horizontal velocity and all
	/// spin by how far the swipe points against the motion.
	/// </summary>
	private void doAfterTouchAfterEnter(float factor) {
		if(Application.platform == RuntimePlatform.WindowsPlayer || Application.platform == RuntimePlatform.WindowsEditor) {
			if(Input.GetMouseButtonDown(0) && InputState.isAcceptInput) {
				Vector2 slideVector2D = new Vector2(Input.GetAxis("Mouse X"), Input.GetAxis("Mouse Y"));
				Vector2 deflect = slideVector2D.normalized * factor * MathUtil.functionClampLinear(slideVector2D.magnitude, 0, 3f, 0, 1f);
				float  x = ballEffectForce.x;
				float y = ballEffectForce.y;
				if(x * deflect.x >= 0) {
					x = x + deflect.x;
				} else {
					x = deflect.x;
				}
				if(y * deflect.y >= 0) {
					y = y + deflect.y;
				} else {
					y = deflect.y;
				}
				ballEffectForce = new Vector2(x, y);
				float factorH = 1f;
				float factorV = 1f;
				if(ballEffectForce.y >=0) {
					factorV = 1.5f;
				} else {
					factorV = 1.5f;
				}
				Vector3 worldforce = followedCamera.transform.rotation * new Vector3(ballEffectForce.x * factorH, 0 , ballEffectForce.y * factorV);
				ballEffectForceWorld = windPowerWorld + new Vector3(worldforce.x, 0, worldforce.z);
				worldforce = followedCamera.transform.rotation * new Vector3(deflect.x * 0.6f, 0, deflect.y);
				rigidbody.AddTorque(worldforce.z * torqueWeightAfterEnterZ, 0, -worldforce.x * torqueWeightAfterEnterX, ForceMode.Acceleration);
				
				//NEW SLOW DOWN FEATURE
				rigidbody.velocity *= 0.5f;
				
				//Check the Angle here and set a factor, use factor to multiply the final result to compare
				Vector3 worldDeflect = followedCamera.transform.rotation * new Vector3(deflect.x, 0, deflect.y);
				// Angle between the current horizontal velocity and the world-space swipe, from 0
				// to 180 degrees.
				float tempAngle = Vector2.Angle(new Vector2(rigidbody.velocity.x, rigidbody.velocity.z), new Vector2(worldDeflect.x, worldDeflect.z));
				
				// Angles up to 90 keep factor 1, and 180 gives 0; 135 halves the horizontal speed
				// and the spin.
				float factorForVB = 1 - MathUtil.functionClampLinear(tempAngle, 90, 180, 0, 1);
				x = rigidbody.velocity.x; y = rigidbody.velocity.y; float z = rigidbody.velocity.z;
				x *= factorForVB; z *= factorForVB;
				rigidbody.velocity = new Vector3(x, y , z);
				
				x = rigidbody.angularVelocity.x; y = rigidbody.angularVelocity.y; z = rigidbody.angularVelocity.z;
				x *= factorForVB; y *= factorForVB; z *= factorForVB;
				rigidbody.angularVelocity = new Vector3(x, y, z);
				userScorer.onAfterTouch();
			}
		} else if(Application.platform == RuntimePlatform.Android) {
			if(Input.touchCount > 0) { 
				if(Input.GetTouch(0).phase == TouchPhase.Ended && InputState.isAcceptInput) {
					// Unlike desktop, this path does not halve velocity before the angle check.
					Vector2 slideVector2D = endPoint - startPoint;
					float slideTime = Time.time - timeTouchStart;
					Vector2 slideV;
					slideV.x = slideVector2D.x / slideTime;
					slideV.y = slideVector2D.y / slideTime;
					
					Vector2 deflect = slideV.normalized * factor * MathUtil.functionClampLinear(slideV.magnitude, 0, 4000f, 0, 1f);
					float  x = ballEffectForce.x;
					float y = ballEffectForce.y;
					if(x * deflect.x >= 0) {
						x = x + deflect.x;
					} else {
						x = deflect.x;
					}
					if(y * deflect.y >= 0) {
						y = y + deflect.y;
					} else {
						y = deflect.y;
					}
					ballEffectForce = new Vector2(x, y);
					
					Vector3 worldforce = followedCamera.transform.rotation * new Vector3(ballEffectForce.x * effectFactorHorizontal, 0 , ballEffectForce.y * effectFactorVertical);
					ballEffectForceWorld = windPowerWorld + new Vector3(worldforce.x, 0, worldforce.z);
					worldforce = followedCamera.transform.rotation * new Vector3(deflect.x * 0.6f, 0, deflect.y);
					rigidbody.AddTorque(worldforce.z * torqueWeightAfterEnterZ, 0, -worldforce.x * torqueWeightAfterEnterX, ForceMode.Acceleration);
					
					//NEW SLOW DOWN FEATURE
					//Check the Angle here and set a factor, use factor to multiply the final result to compare
					Vector3 worldDeflect = followedCamera.transform.rotation * new Vector3(deflect.x, 0, deflect.y);
					float tempAngle = Vector2.Angle(new Vector2(rigidbody.velocity.x, rigidbody.velocity.z), new Vector2(worldDeflect.x, worldDeflect.z));
					
					float factorForVB = 1 - MathUtil.functionClampLinear(tempAngle, 90, 180, 0, 1);
					x = rigidbody.velocity.x; y = rigidbody.velocity.y; float z = rigidbody.velocity.z;
					x *= factorForVB; z *= factorForVB;
					rigidbody.velocity = new Vector3(x, y , z);
					
					x = rigidbody.angularVelocity.x; y = rigidbody.angularVelocity.y; z = rigidbody.angularVelocity.z;
					x *= factorForVB; y *= factorForVB; z *= factorForVB;
					rigidbody.angularVelocity = new Vector3(x, y, z);
					userScorer.onAfterTouch();
				}
			}
		}
	}
	
	/// <summary>
	/// Clears motion and rotation and moves the ball back to the current field's strike position.
	/// </summary>
	private void resetBall() {
		// reset velocity
		rigidbody.angularVelocity = Vector3.zero;
		rigidbody.velocity = Vector3.zero;
		
		transform.position = LevelManager.getCurrentLevel().getCurrentField().getStrikPosition();
		transform.rotation = Quaternion.identity;
	}
	
	/// <summary>
	/// Erases the previous field's hole, if there is one, and creates the current field's hole.
	/// </summary>
	private void resetTarget() {
		target.position = LevelManager.getCurrentLevel().getCurrentField().getTargetPosition();
		if(LevelManager.getCurrentLevel().getLastField() != null) {
			LevelManager.getCurrentLevel().getLastField().eraseHole();
		}
		LevelManager.getCurrentLevel().getCurrentField().createHole();
	}

	/// <summary>
	/// Aims the camera from ball to target with roll removed, then places it 2 units behind the
	/// ball and 0.5 units up.
	/// </summary>
	private void resetCamera() {
		Vector3 tDir = target.position - transform.position;
		Quaternion tRot = Quaternion.FromToRotation(Vector3.forward, tDir);
		followedCamera.transform.rotation = Quaternion.Euler(new Vector3(tRot.eulerAngles.x, tRot.eulerAngles.y, 0));
		followedCamera.transform.position = transform.position - followedCamera.transform.rotation * Vector3.forward * 2 + 0.5f * Vector3.up;

	}
	
	/// <summary>
	/// Yaw only: the vertical part of the direction is dropped before building the rotation.
	/// </summary>
	private void resetBuddy() {
		Vector3 tDir = target.position - transform.position;
		Quaternion tRot = Quaternion.FromToRotation(Vector3.forward, new Vector3(tDir.x, 0, tDir.z));
		buddy.rotation = tRot;
		buddy.position = transform.position;
	}
	
	/// <summary>
	/// The ball and target move first because the camera and buddy are aimed from the ball's new
	/// position toward the new target.
	/// </summary>
	private void resetMoveable() {
		resetBall();
		resetTarget();
		resetCamera();
		resetBuddy();
	}
	
	/// <summary>
	/// Restarts the UI timer, the shot count and the level's field index, which PRE_PLAY relies on
	/// to begin a round fresh.
	/// </summary>
	public void resetData() {
		uiPlaying.GetComponent<UIPlaying>().resetTimeCounter();
		countFlick = 0;

		LevelManager.getCurrentLevel().resetFiledIndex();
	}
	
	
	/// <summary>
	/// Only the first touch is tracked; its begin time and position and its end position feed the
	/// strike and after-touch speed.
	/// </summary>
	private void updateSlide() {
		if(Input.touchCount > 0) { 
			if(Input.GetTouch(0).phase == TouchPhase.Began)
			{
				timeTouchStart = Time.time;
				startPoint = Input.GetTouch(0).position;
			}
			else if(Input.GetTouch(0).phase == TouchPhase.Ended || 
			        Input.GetTouch(0).phase == TouchPhase.Canceled)
			{
				endPoint = Input.GetTouch(0).position; 
			}
		}
	}
	
	public int getCountFlick() {
		return countFlick;
	}
	
	//state changed callback 状态转换时的回调函数 每个状态执行的操作
	public void quitState(PlayState.State state) {
		switch(state) {
		case PlayState.State.LOADING:
			break;
		case PlayState.State.START:
			AudioController.stopSound(AUDIO_NAME.Music_SceneEntrance);
			break;
		case PlayState.State.PRE_PLAY:
			break;
		case PlayState.State.PLAY_READY:
			break;
		case PlayState.State.PLAY_FLICK:
			// The trail is switched on as the ball leaves the flick state and off again at each
			// PLAY_READY.
			GetComponent<TrailRenderer>().enabled = true;
			break;
		case PlayState.State.PLAY_MOVE:
			// Reports the straight-line distance from the strike position to where the ball is
			// when the move state ends.
			EventManager.onShotDistance(Vector3.Distance(transform.position, LevelManager.getCurrentLevel().getCurrentField().getStrikPosition()));
			break;
		case PlayState.State.PLAY_SCORE:
			userScorer.onEndShot();
			break;
		case PlayState.State.PLAY_RESULT:
			AudioController.stopSound(AUDIO_NAME.Environment);
			break;
		case PlayState.State.PAUSE:
			break;
		case PlayState.State.QUIT:
			break;	
		}
	}

	public void startState(PlayState.State state) {
		switch(state) {
		case PlayState.State.LOADING:
			if(rigidbody){
				rigidbody.Sleep();
			}
			break;
		case PlayState.State.START:
			if(rigidbody){
				rigidbody.Sleep();
			}
			AudioController.playSound(AUDIO_NAME.Music_SceneEntrance);
			break;
		case PlayState.State.PRE_PLAY:
			resetData(); //in case user quit from a level
			// Restores normal speed, since slow motion may have left the scale below 1.
			GlobalDefine.TIME_SCALE = 1.0f;
			
			endPosition = LevelManager.getCurrentLevel().getCurrentField().getTargetPosition();
			distanceFromStartToEnd = (endPosition - transform.position).magnitude;

			userScorer.onStartRound();
			AudioController.playSound(AUDIO_NAME.Environment);
			break;
		case PlayState.State.PLAY_READY:
			if(rigidbody){
				rigidbody.Sleep();
			}

			// The ball is reset before the wind is read, because the wind direction is converted
			// using the ball and target objects.
			resetMoveable();
			countFlick++;
			
			windDirection = LevelManager.getCurrentLevel().getCurrentField().getWindDirection();
			windPower = LevelManager.getCurrentLevel().getCurrentField().getWindPower();
			windPowerWorld = windPower * WindUitl.convertToWorldDirection(windDirection, gameObject, target.gameObject);

			// The effect force starts as the wind, so onBallFly drifts the ball even when no
			// after-touch happens.
			ballEffectForceWorld = windPowerWorld;
			ballEffectForce = Vector2.zero;
			isFirstEnterGround = false;

			if(windPower > 0) {
				vane.renderer.enabled = true;
			} else {
				vane.renderer.enabled = false;
			}

			userScorer.onStartShot();
			GetComponent<TrailRenderer>().enabled = false;
			break;
		case PlayState.State.PLAY_FLICK:
			break;
		case PlayState.State.PLAY_MOVE:
			// Captures the reference tilt and empties the sample buffer at launch.
			accelerateQueen.clearUp();
			break;
		case PlayState.State.PLAY_SCORE:
			userScorer.onScore(colliderStopOn);
			break;
		case PlayState.State.PLAY_RESULT:
			vane.renderer.enabled = false;
			userScorer.onEndRound();
			break;
		case PlayState.State.PAUSE:
			break;
		case PlayState.State.QUIT:
			break;	
		}
	}
}
