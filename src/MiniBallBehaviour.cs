/*
 * Drives a mini ball that runs along the inside of four border platforms and can jump toward the
 * origin. Motion is set directly as rigidbody velocity. Touching a border picks a velocity along
 * that border. A jump aims the velocity at the origin, and near the origin a coroutine reverses it
 * so the ball heads back to the border. Hitting a block or bonus breaks it and destroys the ball.
 * The static accessors read the instance field, which each Awake overwrites, so they act on the
 * most recently awakened ball.
 */
using UnityEngine;
using System.Collections;

public class MiniBallBehaviour : MonoBehaviour {
	public enum State
	{
		TouchedGround, TouchedPlatform, Jumped, NaN
	}
	
	public State playerState = State.TouchedGround;
	
	public static MiniBallBehaviour instance;
	public int ballIndex;
	public float velocityOnBorder = 2f;
	public float velocityOnJump = 3f;
	public float timeForJump = 2f;
	public Transform startingPoint1;
	public Transform startingPoint2;
	public LayerMask platformLayer;
	public LayerMask smallPlatformLayer;
	public LayerMask triggerLayer;
	public GameObject topPlatform;
	public GameObject bottomPlatform;
	public GameObject leftPlatform;
	public GameObject rightPlatform;
	public GameObject[] referancePoints;
	public TrailRenderer ballTrail;
	public GameObject fireballEffect;
	/// <summary>
	/// Counts down after a jump. While it is positive, the reference-point border scan is skipped,
	/// so the ball can leave the border it jumped from.
	/// </summary>
	float tempTimeForJump;

	public enum BorderType {
		Right, Top, Left, Bottom, NaN
	}

	Vector3 velocityVector;
	/// <summary>
	/// NaN means no border has been followed yet. The middle-return check needs a real border.
	/// </summary>
	BorderType borderLastTouched = BorderType.NaN;
	bool hasCollidedWithBlock = false;
	private float borderLastTouchedTime = 0f;
	/// <summary>
	/// After a border contact, further contact with the border just left is ignored for this many
	/// seconds.
	/// </summary>
	float borderLastTouchTreshold = .5f;

	Transform transformCurrent;
	Rigidbody rigidbodyCurrent;
	Vector3[] platformPosition = new Vector3[4];
	float angleRadianToCenter;
	float jumpStartLoc;
	public float ballStartVelocityX;
	float ballJumpStart;
	bool returned;
	
	void Awake() {
		instance = this;
		rigidbodyCurrent = gameObject.GetComponent<Rigidbody>();
		transformCurrent = gameObject.transform;
	}

	void Start () {
		borderLastTouchedTime = 0f;
		// Each ball gets its own border speed between 1.5 and 3.5 and jump speed between 2.5 and
		// 4.5, so several balls spread apart.
		velocityOnBorder = Random.Range(1.5f, 3.5f);
		velocityOnJump = Random.Range(2.5f, 4.5f);
		playerState = State.Jumped;
		// Platform positions are read once, here; the border scan keeps using these stored copies.
		_FindPlatformPositions();
	}

	/// <summary>
	/// OnEnable runs before Start on the first enable. It puts the ball at the origin, blocks jumps
	/// for 0.4s, and launches the ball along x at ballStartVelocityX.
	/// </summary>
	void OnEnable() {
		transform.position = Vector3.zero;
		ballJumpStart = Time.time + 0.4f;
		playerState = State.Jumped;
		velocityVector = new Vector3(ballStartVelocityX, 0f, 0f);
		_ApplyAccerelationForce();
	}
	
	void FixedUpdate () {
		if(tempTimeForJump <= 0)
			_CheckForBorderCollisions();
		else
			tempTimeForJump -= Time.deltaTime;
		if(playerState == State.Jumped)
			_CheckForPlayerPositionMiddle();
		// Any step with exactly one touch counts as a press, so a held finger keeps asking for a
		// jump. Only the TouchedGround state, the playing game state and the start delay gate it.
		if(Input.GetKeyDown(KeyCode.Space) || Input.touchCount == 1) {
			if(playerState == State.TouchedGround && GameStateManager.GetGameState() == GameStateManager.State.playing && ballJumpStart < Time.time) {
				tempTimeForJump = timeForJump;
				Jump();
			}
		}
		
	}

	/// <summary>
	/// Scans reference points 0, 2, 4 and 6 in turn; referancePoints needs at least 7 entries. For
	/// each point it checks right, top, left and bottom borders in that order. It switches to the
	/// first border whose inner face the point has reached, skipping the border already being
	/// followed. The inner face is the platform position minus its collider width: a right platform
	/// at x 5 with width 1 triggers at x 4 or more. The break limits this to one switch per step.
	/// </summary>
	void _CheckForBorderCollisions() {
		for(int i = 0; i < 8; i += 2) {
			Vector3 lookingPoint = referancePoints[i].transform.position;
			if(lookingPoint.x > 0f) {
				if(lookingPoint.x >= platformPosition[0].x - rightPlatform.GetComponent<Collider>().bounds.size.x) {
					if(borderLastTouched != BorderType.Right) {
						_UpdateGravityOnCornerCases(rightPlatform);
						break;
					}
				}
			}
			
			if(lookingPoint.y > 0f) {
				if(lookingPoint.y >= platformPosition[1].y - topPlatform.GetComponent<Collider>().bounds.size.y) {
					if(borderLastTouched != BorderType.Top) {
						_UpdateGravityOnCornerCases(topPlatform);
						break;
					}
				}
			}
			if(lookingPoint.x < 0f) {
				if(lookingPoint.x <= platformPosition[2].x + leftPlatform.GetComponent<Collider>().bounds.size.x) {
					if(borderLastTouched != BorderType.Left) {
						_UpdateGravityOnCornerCases(leftPlatform);
						break;
					}
				}
			}
			if(lookingPoint.y < 0f) {
				if(lookingPoint.y <= platformPosition[3].y + bottomPlatform.GetComponent<Collider>().bounds.size.y) {
					if(borderLastTouched != BorderType.Bottom) {
						_UpdateGravityOnCornerCases(bottomPlatform);
						break;
					}
				}
			}
		}
	}
	
	void OnCollisionEnter(Collision c) {
		bool isPlatform = false;
		hasCollidedWithBlock = false;
		TextureRotator.SetOffsetAngleZ(0f);
		
		if(c.transform.CompareTag("Platform"))
			isPlatform = true;

		// Each pair below is the border being followed plus the border it came from. Touching the
		// previous border again at a corner is ignored until the threshold passes, so the ball
		// does not flip straight back.
		if(isPlatform)
		{
			// Any platform contact re-arms the middle-return check.
			returned = true;
			if(borderLastTouched == BorderType.Bottom && (c.gameObject == leftPlatform)) {
				if(_CheckCornerTimeTreshold()) {
					_UpdateGravityOnCornerCases(leftPlatform);
				}
			} else if(borderLastTouched == BorderType.Right && (c.gameObject == bottomPlatform)) {
				if(_CheckCornerTimeTreshold()) {
					_UpdateGravityOnCornerCases(bottomPlatform);
				}
			} else if((borderLastTouched == BorderType.Top) && (c.gameObject == rightPlatform)) {
				if(_CheckCornerTimeTreshold()) {
					_UpdateGravityOnCornerCases(rightPlatform);
				}
			} else if((borderLastTouched == BorderType.Left) && c.gameObject == topPlatform) {
				if(_CheckCornerTimeTreshold()) {
					_UpdateGravityOnCornerCases(topPlatform);
				}
			} else {
				_UpdateGravityOnCornerCases(c.gameObject);
			}
			// The time is stamped on every platform contact, including ignored ones. A ball that
			// keeps touching the old border therefore keeps extending the wait.
			borderLastTouchedTime = Time.time;
		}
		else if(c.gameObject.name == "Block(Clone)")
		{
			c.gameObject.GetComponent<BlockScript>().OnBreak(transformCurrent.position, true);
			BlocksManager.ShakeBlocks(c.gameObject, 4);
			Destroy(gameObject);
		}
		else if(c.gameObject.tag == "Bonus")
		{
			c.gameObject.GetComponent<BonusBlock>().OnBreak ();
			Destroy(gameObject);
		}
		else {
			Debug.LogError("Collided Object Is Unknown !");
		}
	}

	bool _CheckCornerTimeTreshold() {
		return Time.time >= borderLastTouchedTime + borderLastTouchTreshold;
	}
	
	/// <summary>
	/// Velocity runs counterclockwise along the borders: bottom moves +x, right +y, top −x, left
	/// −y. Any other object sets NaN and keeps the previous velocity, but the state still becomes
	/// TouchedGround.
	/// </summary>
	void _UpdateGravityOnCornerCases(GameObject g) {
		playerState = State.TouchedGround;
		
		if(g == bottomPlatform)
		{
			velocityVector = new Vector3(velocityOnBorder, 0f, 0f);
			borderLastTouched = BorderType.Bottom;
			
		} else if(g == rightPlatform)
		{
			velocityVector = new Vector3(0f, velocityOnBorder, 0f);
			borderLastTouched = BorderType.Right;
		} else if(g == topPlatform)
		{
			velocityVector = new Vector3(-velocityOnBorder, 0f, 0f);
			borderLastTouched = BorderType.Top;
		} else if(g == leftPlatform)
		{
			velocityVector = new Vector3(0f, -velocityOnBorder, 0f);
			borderLastTouched = BorderType.Left;
		} else {
			borderLastTouched = BorderType.NaN;
		}
		_ApplyAccerelationForce();
	}

	
	void Jump ()
	{
		// Stores the squared distance from the origin: position (3,4) gives 25, not 5.
		jumpStartLoc = Mathf.Pow(transformCurrent.position.x, 2) + Mathf.Pow(transformCurrent.position.y, 2);
		SoundManager.PlayJumpSound();
		playerState = State.Jumped;
		returned = true;
		_ApplyJumpForce();
	}
	
	void _ApplyJumpForce() {
		// The velocity points from the ball straight at the origin at velocityOnJump. At (0,−4)
		// the angle is −90°, which gives a velocity of (0, +velocityOnJump).
		angleRadianToCenter = Mathf.Atan2(transformCurrent.position.y, transformCurrent.position.x);
		Vector3 forceToMove = new Vector3(Mathf.Cos(angleRadianToCenter) * -velocityOnJump, Mathf.Sin(angleRadianToCenter) * -velocityOnJump, transformCurrent.position.z);
		velocityVector = forceToMove;
		_ApplyAccerelationForce();
		RubberBall.rubberEffectStart(forceToMove, RubberBall.ScaleDownType.Vertical);
	}
	
	public static void ApplyAccerelationForce() {
		instance._ApplyAccerelationForce();
	}
	
	void _ApplyAccerelationForce() {
		rigidbodyCurrent.velocity = velocityVector;
	}

	/// <summary>
	/// The middle is a 0.3 by 0.3 square around the origin. Setting returned to false in the
	/// coroutine prevents repeat starts until the next platform contact or jump.
	/// </summary>
	void _CheckForPlayerPositionMiddle() {
		Vector3 position = transformCurrent.position;
		bool isInMiddle = position.x >= -0.15f && position.x <= 0.15f && position.y >= -0.15f && position.y <= 0.15f;
		if(!hasCollidedWithBlock) {
			if(isInMiddle) {
				if(borderLastTouched != BorderType.NaN  &&  returned) {
					StartCoroutine(_StopAndReturnBack());
					_ApplyAccerelationForce();
				}
			}
		}
	}
	
	/// <summary>
	/// Reverses the velocity in about ten steps, each adding 0.1 to the Lerp factor. Starting from
	/// (0,3), the first step gives (0,2.4) and the fifth gives zero. The 5ms wait is shorter than a
	/// typical frame, so steps land about once per frame. z is zeroed in every step.
	/// </summary>
	IEnumerator _StopAndReturnBack () {
		Vector3 startSpeed = velocityVector;
		Vector3 targetSpeed = velocityVector * -1f;
		float slownessTime = 0;
		returned = false;
		while(slownessTime <= 1f) {
			if(hasCollidedWithBlock) {
				velocityVector = targetSpeed;
				ApplyAccerelationForce();
				yield break;
			}
			slownessTime += 0.1f;
			Vector3 currentSpeed = new Vector3(Mathf.Lerp(startSpeed.x, targetSpeed.x, slownessTime), Mathf.Lerp(startSpeed.y, targetSpeed.y, slownessTime),0);
			velocityVector = currentSpeed;
			_ApplyAccerelationForce();
			yield return new WaitForSeconds(0.005f);
		}
	}
	
	public static BorderType GetBorderLastTouched() {
		return instance.borderLastTouched;
	}
	
	
	public static Vector3 GetReferencePointPos(int pointIndex) {
		return instance._GetReferencePointPos(pointIndex);
	}
	Vector3 _GetReferencePointPos(int pointIndex) {
		return referancePoints[pointIndex].transform.position;
	}


	/// <summary>
	/// Returns NaN when no live instance exists, for example after the last ball was destroyed.
	/// </summary>
	public static State getPlayerState() {
		if(instance)
			return instance.playerState;
		else
			return State.NaN;
	}

	/// <summary>
	/// −1 marks no ball, since a squared distance is never negative.
	/// </summary>
	public static float getPlayerStartJumpLocation() {
		if(instance)
			return instance.jumpStartLoc;
		else
			return -1;
	}
	
	
	
	/// <summary>
	/// Unlike its neighbours, this has no instance check and needs a live ball.
	/// </summary>
	public static Vector3 getPlayerPosition() {
		return instance.transform.position;
	}
	
	bool _IsPlayerAbove(Transform t) {
		return t.position.y < this.GetComponent<Rigidbody>().position.y;
	}
	
	bool _IsPlayerBelow(Transform t) {
		return t.position.y > this.GetComponent<Rigidbody>().position.y;
	}
	
	void _FindPlatformPositions(){
		platformPosition[0] = rightPlatform.transform.position;
		platformPosition[1] = topPlatform.transform.position;
		platformPosition[2] = leftPlatform.transform.position;
		platformPosition[3] = bottomPlatform.transform.position;
	}
}
