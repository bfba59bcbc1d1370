/*
 * Drives a ball that rolls along four platforms framing the origin and jumps toward the center.
 * Each physics step, FixedUpdate keeps the ball moving, checks border contact through reference
 * points, starts jumps on Space or a single touch, and pauses on Escape or a two-finger hold.
 * Platform, block and bonus collisions set velocityVector, which _ApplyAccerelationForce copies
 * into the rigidbody. The instance set in Awake serves the static wrappers other scripts call;
 * only some of these check it for null first.
 */
using UnityEngine;
using System.Collections;

public class PlayerBehaviour : MonoBehaviour {

    /// <summary>
    /// TouchedGround means the ball is on a border and may jump; Jumped lasts until the next border
    /// contact. NaN is only returned by getPlayerState when there is no instance.
    /// </summary>
    public enum State { TouchedGround, TouchedPlatform, Jumped, NaN };
    public State playerState;
    /// <summary>
    /// Paused is set by _TogglePauseBall; NaN is only returned by getGameState when there is no
    /// instance.
    /// </summary>
    public enum PlayState { Playing, Paused, NaN };
    public PlayState gameState;

    public static PlayerBehaviour instance;

    /// <summary>
    /// Right, Top, Left and Bottom take the values 0 to 3, which match the platformPosition indices
    /// filled by _FindPlatformPositions.
    /// </summary>
    public enum BorderType { Right, Top, Left, Bottom, NaN };

    public GameObject topPlatform;
    public GameObject bottomPlatform;
    public GameObject leftPlatform;
    public GameObject rightPlatform;
    /// <summary>
    /// Needs at least eight entries: _FindClosestRPointToObject reads indices 0 to 7, the border
    /// check reads the even ones, and the block bounce switch gives each index its own deflection
    /// rule.
    /// </summary>
    public GameObject[] referancePoints;
    public GameObject ballHalo;
    public TrailRenderer ballTrail;

    public GameObject bonusFireballEffect;
    public GameObject bonusBigBallEffect;
    public GameObject bonusSpeedEffect;
    public GameObject bonusTimeEffect;
    /// <summary>
    /// Vector3.zero here means no velocity is saved, so resuming leaves the rigidbody alone.
    /// </summary>
    Vector3 velocityBeforePause;
    bool isGamePaused = false;
    bool isFireballBonusActive;

    /// <summary>
    /// Both speeds are overwritten in OnEnable from BallCustomizationApplier, so inspector values
    /// only hold if that is not reached.
    /// </summary>
    public float velocityOnBorder = 3f;
    public float velocityOnJump = 3.5f;

    /// <summary>
    /// Replaced by the actual scale in OnEnable and Start; bonus scaling always multiplies this
    /// base, so scale bonuses never compound.
    /// </summary>
    private Vector3 defaultScale = Vector3.one * 0.1f;
    /// <summary>
    /// Multiplier applied after every non-fireball velocity set; 1 means no speed bonus.
    /// </summary>
    private float bonusVelocity = 1f;
    public float bonusVelocityInc;
    public float bonusVelocityDec;
    private float bonusScale = 1f;
    public float bonusScaleInc;
    public float bonusScaleDec;

    /// <summary>
    /// While this countdown is positive, the position-based border check is skipped, so for
    /// timeForJump seconds after a jump the ball cannot be snapped back onto a border.
    /// </summary>
    private float tempTimeForJump = 0;
    public float timeForJump = 2;
    public SpriteRotator spriteRotator;

    private Vector3 originalPos;
    private Vector3 velocityVector;
    /// <summary>
    /// Copy of the launch velocity; while a fireball is jumping, it replaces velocityVector so
    /// bounces do not change its path.
    /// </summary>
    private Vector3 velocityForFireball;

    /// <summary>
    /// Cleared at the start of every collision and set by a block bounce; while true it blocks the
    /// center reversal and aborts a running _StopAndReturnBack.
    /// </summary>
    private bool hasCollidedWithBlock = false;

    /// <summary>
    /// Together with borderLastTouchedTime this stops the border check from re-triggering the
    /// current border and drives the corner timing in OnCollisionEnter.
    /// </summary>
    private BorderType borderLastTouched = BorderType.NaN;
    private float borderLastTouchedTime = 0;
    private float borderLastTouchTreshold = 0.2f;

    Transform transformCurrent;
    Rigidbody rigidbodyCurrent;

    private Vector3[] platformPosition = new Vector3[4];

    private float angleRadianToCenter;

    /// <summary>
    /// Squared distance from the origin at the moment of the last jump.
    /// </summary>
    private float jumpStartLoc = 0;

    /// <summary>
    /// Set by a platform contact or a jump and cleared when the center reversal begins, so only one
    /// reversal happens per crossing; the speed boost in FixedUpdate also needs it.
    /// </summary>
    private bool returned;
    private Vector3 vectorRight = new Vector3(0.1f, 0, 0);

    /// <summary>
    /// Blocks jumping until InitializingLevel(false) is called.
    /// </summary>
    private bool isInitializingLevel = true;

    /// <summary>
    /// Restored when the fireball bonus ends, because activation moves the ball to layer 0.
    /// </summary>
    private int originalLayer;

    public FireballCollision fireballCollisionManager;

    //doubleTouch
    private float doubleTouchTime = 0.5f;
    /// <summary>
    /// Zero means no two-finger hold is being timed.
    /// </summary>
    private float doubleTouchStartTime = 0;

    void Awake()
    {
        instance = this;
    }

    
    void Start ()
    {
        rigidbodyCurrent = gameObject.rigidbody;
        transformCurrent = gameObject.transform;
        originalPos = transformCurrent.position;

        playerState = State.TouchedGround; 
        borderLastTouchedTime = 0;

        defaultScale = gameObject.transform.localScale;

        velocityVector = new Vector3(0, -1, 0);
        rigidbodyCurrent.velocity = velocityVector;

        // Platform positions are cached once; platforms moved after Start are not seen by the
        // border check.
        _FindPlatformPositions();

        originalLayer = gameObject.layer;
	}	
	
	
	void FixedUpdate ()
    {
        // A slow ball is sped up by 10% per step. From speed 1, eight boosts give about 2.14
        // (squared 4.59, still at most 4.6), and the ninth gives about 2.36, which ends the
        // boosting.
        if (rigidbodyCurrent.velocity.sqrMagnitude <= 4.6 && gameState == PlayState.Playing && returned == true)
        {
            // Scaling a zero velocity keeps it zero, so the ball is nudged first.
            if (rigidbodyCurrent.velocity.sqrMagnitude == 0) // ball sometimes stuck in space so this gives an impulsion to move the ball
            {
                rigidbodyCurrent.velocity += vectorRight;
            }
            rigidbodyCurrent.velocity *= 1.1f;
        }

        if (tempTimeForJump <= 0)
        {
            _CheckForBorderCollisions();
        }

        if (tempTimeForJump > 0)
        {
            // Inside FixedUpdate, Time.deltaTime is the fixed timestep, so the timer counts down
            // in physics steps.
            tempTimeForJump -= Time.deltaTime;
        }

        if (playerState == State.Jumped)
        {
            _CheckForPlayerPositionMiddle();
        }

        if (Input.GetKeyDown(KeyCode.Space) ||Input.touchCount == 1)
        {         
            // A held touch is seen on every step, but Jump sets Jumped, so only one jump happens
            // per border contact.
            if (playerState == State.TouchedGround && !isInitializingLevel)
            {
                tempTimeForJump = timeForJump;
                Jump();
            }
        }

        if (GameStateManager.GetGameState() != GameStateManager.State.gameover && GameStateManager.GetGameState() != GameStateManager.State.levelchanging)
        {
            if (Input.touchCount == 2)
            {

                // The timer starts when either finger begins and is cleared when either ends. A
                // hold that began at t=10 pauses from t=10.5 on; the != 0 test excludes a cleared
                // timer.
                if (Input.touches[0].phase == TouchPhase.Began || Input.touches[1].phase == TouchPhase.Began)
                {
                    doubleTouchStartTime = Time.time;
                }

                if (Input.touches[0].phase == TouchPhase.Ended || Input.touches[1].phase == TouchPhase.Ended)
                {
                    doubleTouchStartTime = 0;
                }

                if (doubleTouchStartTime + doubleTouchTime <= Time.time && doubleTouchStartTime != 0)
                {
                    GameStateManager.PauseState();
                    GameTimeManager.PauseGame();
                }
            }
        }

        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (GameStateManager.GetGameState() != GameStateManager.State.gameover && GameStateManager.GetGameState() != GameStateManager.State.levelchanging)
            {
                GameStateManager.PauseState();
                GameTimeManager.PauseGame();
            }
        }
    }


    void OnEnable()
    {
        // OnEnable runs before Start on the first activation, so Start reads the scale again
        // afterwards.
        defaultScale = gameObject.transform.localScale;
        ballTrail = BallCustomizationApplier.GetActiveTrail();

        velocityOnBorder = BallCustomizationApplier.GetSpeedOnBorder();

        velocityOnJump = BallCustomizationApplier.GetSpeedOnJump();

    }


    void OnDisable()
    {
        transformCurrent.position = originalPos;
    }


    public static void ResetBallPos()
    {
        if (instance)
        {
            instance._ResetBallPos();
        }
    }
    void _ResetBallPos()
    {
        // Also clears the saved pause velocity, so a later resume cannot restore a speed from
        // before the reset.
        transformCurrent.position = originalPos;

        velocityVector = new Vector3(0, -1, 0);
        rigidbodyCurrent.velocity = velocityVector;
        velocityBeforePause = Vector3.zero;
    }

    void _CheckForBorderCollisions()
    {
        // Only points 0, 2, 4 and 6 are tested. A point triggers a border once it passes that
        // platform's inner edge, its position minus or plus its collider width, on the matching
        // side of the origin. With the right platform at x=2 and width 0.2, x≥1.8 triggers. The
        // border just touched is excluded, and the first match ends the loop.
        for (int i = 0; i < 8; i += 2)
        {
            Vector3 point = referancePoints[i].transform.position;
            if (point.x > 0 && point.x >= platformPosition[0].x - rightPlatform.collider.bounds.size.x && borderLastTouched != BorderType.Right)
            {
                _UpdateGravityOnCornerCases(rightPlatform);
                break;

            }
            if (point.y > 0 && point.y >= platformPosition[1].y - topPlatform.collider.bounds.size.y && borderLastTouched != BorderType.Top)
            {
                _UpdateGravityOnCornerCases(topPlatform);
                break;
            }
            if (point.x < 0 && point.x <= platformPosition[2].x + leftPlatform.collider.bounds.size.x && borderLastTouched != BorderType.Left)
            {
                _UpdateGravityOnCornerCases(leftPlatform);
                break;
            }
            if (point.y < 0 && point.y <= platformPosition[3].y + bottomPlatform.collider.bounds.size.y && borderLastTouched != BorderType.Bottom)
                {
                    _UpdateGravityOnCornerCases(bottomPlatform);
                    break;
                }
            }

        }

    void OnCollisionEnter(Collision c)
    {
        // Resetting the block flag here means only a block hit since the latest collision can
        // suppress the center reversal.
        hasCollidedWithBlock = false;
        TextureRotator.SetOffsetAngleZ(0);
        

        bool isPlatform = c.transform.CompareTag("Platform");

        if (isPlatform)
        {
            returned = true;

            // Four pairings switch to the new border only after borderLastTouchTreshold seconds:
            // Bottom then left, Right then bottom, Top then right, and Left then top. Any other
            // platform contact, including the same border again, switches at once.
            if (borderLastTouched == BorderType.Bottom && c.gameObject == leftPlatform)
            {
                if (_CheckCornerTimeTreshold())
                {
                     _UpdateGravityOnCornerCases(leftPlatform);
                }
            }
            else if (borderLastTouched == BorderType.Right && c.gameObject == bottomPlatform)
            {
                if (_CheckCornerTimeTreshold())
                {
                    _UpdateGravityOnCornerCases(bottomPlatform);
                }
            }

            else if (borderLastTouched == BorderType.Top && c.gameObject == rightPlatform)
            {
                if (_CheckCornerTimeTreshold())
                {
                    _UpdateGravityOnCornerCases(rightPlatform);
                }
            }

            else if (borderLastTouched == BorderType.Left && c.gameObject == topPlatform)
            {
                if (_CheckCornerTimeTreshold())
                {
                    _UpdateGravityOnCornerCases(topPlatform);
                }
            }
            else
            {
                _UpdateGravityOnCornerCases(c.gameObject);
            }

            // Updated on every platform contact, even an ignored one. With contacts at 5.0 and
            // then an ignored one at 5.1, the next corner switch needs 5.3 or later.
            borderLastTouchedTime = Time.time;
        }
        else if (c.gameObject.name == "Block(Clone)")
        {
            _UpdateVelocityOnCollisionWithBlock(c);
        }
        else if (c.gameObject.tag == "Bonus")
        {
            // Bonuses are broken here, then bounce like blocks; the bounce itself only breaks
            // objects named "Block(Clone)".
            c.gameObject.GetComponent<BonusBlock>().OnBreak();
            _UpdateVelocityOnCollisionWithBlock(c);
        }
        else
        {
            Debug.LogError("Collided Object Is Unknown !");
        }
    }

    /// <summary>
    /// Passes once borderLastTouchTreshold seconds have gone by since the last platform contact:
    /// with 0.2 and a contact at 3.0, from 3.2 on.
    /// </summary>
    bool _CheckCornerTimeTreshold()
    {
        return (Time.time >= borderLastTouchedTime + borderLastTouchTreshold);
    }

    /// <summary>
    /// Sets a velocity of velocityOnBorder along the platform in a fixed direction for each one
    /// (bottom +x, right +y, top −x, left −y) and records that border. With 3 on the bottom, the
    /// velocity is (3,0,0). An unknown object keeps the old velocity but records NaN, which also
    /// disables the center reversal.
    /// </summary>
    void _UpdateGravityOnCornerCases(GameObject g)
    {
        playerState = State.TouchedGround;
        if (g == bottomPlatform) // right side of ball touches +x // bottom platform +y
        {
            velocityVector = new Vector3(velocityOnBorder, 0, 0);
            borderLastTouched = BorderType.Bottom;
        }
        else if (g == rightPlatform) // top side of ball touches +y // right platform -x
        {
            velocityVector = new Vector3(0, velocityOnBorder, 0);
            borderLastTouched = BorderType.Right;
        }
        else if (g == topPlatform) // left side of ball touches -x // top platform -y
        {
            velocityVector = new Vector3(-velocityOnBorder, 0, 0);
            borderLastTouched = BorderType.Top;
        }
        else if (g == leftPlatform)
        {
            velocityVector = new Vector3(0, -velocityOnBorder, 0);
            borderLastTouched = BorderType.Left;
        }
        else
        {
            borderLastTouched = BorderType.NaN;
        }

        _ApplyAccerelationForce();
    }

    public static int FindClosestRPointToObject(Vector3 closeObjectPos)
    {
       return instance._FindClosestRPointToObject(closeObjectPos);
    }
    /// <summary>
    /// Returns the index, 0 to 7, of the nearest reference point by squared distance; ties keep the
    /// lower index because the test is strict.
    /// </summary>
    int _FindClosestRPointToObject(Vector3 closeObjectPos)
    {
        int closestRPoint = 0;
        float closesDist = (referancePoints[0].transform.position - closeObjectPos).sqrMagnitude;

        for (int i = 0; i < 8; i++)
        {
            float dist = (referancePoints[i].transform.position - closeObjectPos).sqrMagnitude;
            if (dist < closesDist)
            {
                closestRPoint = i;
                closesDist = dist;
            }
        }

        return closestRPoint;
    }

    void _UpdateVelocityOnCollisionWithBlock(Collision c)
    {
        // Min(−v,v) is −|v| and Max is |v|. Points 0 and 4 force x negative or positive, points 2
        // and 6 force y, and odd points swap the components for a diagonal deflection. Each
        // component then gets up to ±0.2 of jitter. Example: (3,0) nearest point 0 gives about
        // (−3,0).
        int closestRPoint = _FindClosestRPointToObject(c.contacts[0].point);
        float _vx = velocityVector.x;
        float _vy = velocityVector.y;
        float randomizeFactorx = Random.Range(-0.2f, 0.2f);
        float randomizeFactory = Random.Range(-0.2f, 0.2f);
        hasCollidedWithBlock = true;

        switch (closestRPoint)
        {
            case 0:
                velocityVector = new Vector3(Mathf.Min(-_vx,_vx) + randomizeFactorx, _vy + randomizeFactory, 0);
                break;
            case 4:
                velocityVector = new Vector3(Mathf.Max(-_vx, _vx) + randomizeFactorx, _vy + randomizeFactory, 0);
                break;
            case 1:
                velocityVector = new Vector3(Mathf.Min(-_vy, _vy) + randomizeFactorx, Mathf.Min(-_vx, _vx) + randomizeFactory, 0);
                break;
            case 5:
                velocityVector = new Vector3(Mathf.Max(-_vy, _vy) + randomizeFactorx, Mathf.Max(-_vx, _vx) + randomizeFactory, 0);
                break;
            case 2:
                velocityVector = new Vector3(_vx + randomizeFactorx, Mathf.Min(-_vy, _vy) + randomizeFactory, 0);
                break;
            case 6:
                velocityVector = new Vector3(_vx + randomizeFactorx, Mathf.Max(-_vy, _vy) + randomizeFactory, 0);
                break;
            case 3:
                velocityVector = new Vector3(Mathf.Max(-_vy, _vy) + randomizeFactorx, Mathf.Min(-_vx, _vx) + randomizeFactory, 0);
                break;
            case 7:
                velocityVector = new Vector3(Mathf.Min(-_vy, _vy) + randomizeFactorx, Mathf.Max(-_vx, _vx) + randomizeFactory, 0);
                break;
            default:
                break;
        }
        if (hasCollidedWithBlock && c.gameObject.name == "Block(Clone)")
        {
            c.gameObject.GetComponent<BlockScript>().OnBreak(transformCurrent.position, true);
            BlocksManager.ShakeBlocks(c.gameObject, 4);
        }
        else if (c.gameObject.name == "Block(Clone)")
        {
            Debug.LogError("Collided with block but values was not expected, block didn't destroyed");
        }
        _ApplyAccerelationForce();
    }

    void Jump()
    {
        // At (0,−2) this stores 4.
        jumpStartLoc = Mathf.Pow(transformCurrent.position.x, 2) + Mathf.Pow(transformCurrent.position.y, 2);
        SoundManager.PlayJumpSound();
        playerState = State.Jumped;
        returned = true;
        _ApplyJumpForce();
    }

    void _ApplyJumpForce()
    {
        
      // Atan2 gives the angle from the origin to the ball; negating cos and sin points the ball
      // back toward the origin at velocityOnJump. At (0,−2) with 3.5, the velocity is (0,3.5). The
      // z component is the ball's z position.
      angleRadianToCenter = Mathf.Atan2(transformCurrent.position.y, transformCurrent.position.x);

        Vector3 newVector = new Vector3((Mathf.Cos(angleRadianToCenter) * -1) * velocityOnJump, (Mathf.Sin(angleRadianToCenter) * -1) * velocityOnJump,
                                     transformCurrent.position.z);

        velocityVector = newVector;
        velocityForFireball = newVector;
        _ApplyAccerelationForce();

        RubberBall.rubberEffectStart(newVector, RubberBall.ScaleDownType.Vertical);
    }

    public static void ApplyAccerelationForce()
    {
        instance._ApplyAccerelationForce();
    }
    void _ApplyBonusVelocity()
    {
        rigidbodyCurrent.velocity *= bonusVelocity;
    }

    /// <summary>
    /// A fireball in the Jumped state keeps its launch velocity and ignores the speed bonus.
    /// Otherwise (3,0,0) with bonusVelocity 1.5 becomes (4.5,0,0).
    /// </summary>
    void _ApplyAccerelationForce()
    {
        if (isFireballBonusActive && playerState == State.Jumped)
        {
            rigidbodyCurrent.velocity = velocityForFireball;
        }
        else
        {
            rigidbodyCurrent.velocity = velocityVector;
            _ApplyBonusVelocity();
        }
    }

    void _CheckForPlayerPositionMiddle()
    {
        Vector3 middleOfScreenToBallDist = transformCurrent.position;

        // The center is a ±0.15 square around the origin.
        bool isInMiddle = middleOfScreenToBallDist.x >= -0.15f && middleOfScreenToBallDist.x <= 0.15f && middleOfScreenToBallDist.y >= -0.15f && middleOfScreenToBallDist.y <= 0.15f;
        if (hasCollidedWithBlock == false && isInMiddle  && borderLastTouched != BorderType.NaN && returned == true)
        {
            StartCoroutine(_StopAndReturnBack());
            // StartCoroutine runs the coroutine up to its first yield, so velocityVector already
            // holds the first blended step when this applies it.
            _ApplyAccerelationForce();
        }
    }

    /// <summary>
    /// Blends the velocity toward its negative. Because the loop runs while slownessTime ≤ 1, it
    /// applies 0.25, 0.5, 0.75, 1.0 and then 1.25, which Mathf.Lerp clamps to the target. So
    /// (0,3.5) goes through (0,1.75), 0, (0,−1.75) and (0,−3.5) twice.
    /// </summary>
    IEnumerator _StopAndReturnBack()
    {
        Vector3 startSpeed = velocityVector;
        Vector3 targetSpeed = velocityVector * -1;
        Vector3 currentSpeed;
        float slownessTime = 0f;
        returned = false;
        while (slownessTime <= 1)
        {
            if (hasCollidedWithBlock)
            {
                velocityVector = targetSpeed;
                ApplyAccerelationForce();
                yield break;
            }

            slownessTime += 0.25f;
            currentSpeed = new Vector3(Mathf.Lerp(startSpeed.x, targetSpeed.x, slownessTime),
                                       Mathf.Lerp(startSpeed.y, targetSpeed.y, slownessTime),0);
            velocityVector = currentSpeed;
            _ApplyAccerelationForce();
            yield return new  WaitForSeconds(0.005f);
        }
    }

    public static void ResetBonuses()
    {
        instance._ResetBonuses();
    }
    /// <summary>
    /// Multiplying by the reset factor of 1 leaves the current rigidbody speed unchanged; base
    /// speed returns at the next _ApplyAccerelationForce. The fireball bonus is reset separately.
    /// </summary>
    void _ResetBonuses()
    {
        bonusVelocity = 1;
        ballTrail.time = 0.1f;
        ballTrail.endWidth = 0.11f;
        transformCurrent.localScale = defaultScale;
        _ApplyBonusVelocity();

        bonusBigBallEffect.SetActive(false);
        bonusSpeedEffect.SetActive(false);

        ballHalo.SetActive(true);

        spriteRotator.ClearBonusSprite();
    }

    public static void ResetBonusFireball()
    {
        instance._ResetBonusFireball();
    }
    void _ResetBonusFireball()
    {
        isFireballBonusActive = false;
        bonusFireballEffect.SetActive(false);
        gameObject.layer = originalLayer;
        fireballCollisionManager.DisableFireballCollisionDetection();
    }

    public static void BonusSpeed(bool isAdvantageous)
    {
        instance._BonusSpeed(isAdvantageous);
    }
    /// <summary>
    /// The factor replaces the previous one but multiplies the current velocity. Two 1.5 bonuses in
    /// a row give ×2.25 until the next _ApplyAccerelationForce brings it back to ×1.5.
    /// </summary>
    void _BonusSpeed(bool isAdvantageous)
    {
        if (isAdvantageous)
        {
            bonusVelocity = bonusVelocityInc;
            ballTrail.time = 0.3f;
            ballTrail.endWidth = 0.05f;
            bonusSpeedEffect.SetActive(true);
        }
        else
        {
            bonusVelocity = bonusVelocityDec;
            ballTrail.time = 0;
            ballTrail.endWidth = 0.11f;
            ballHalo.SetActive(false);
        }
        _ApplyBonusVelocity();
    }

    public static void BonusScale(bool isAdvantageous)
    {
        instance._BonusScale(isAdvantageous);
    }
    void _BonusScale(bool isAdvantageous)
    {
        if (isAdvantageous)
        {
            bonusScale = bonusScaleInc;
            bonusBigBallEffect.SetActive(true);

        }
        else
        {
            ballTrail.time = 0;
            ballTrail.endWidth = 0.11f;
            bonusScale = bonusScaleDec;
            ballHalo.SetActive(false);
        }
        // Setting Jumped blocks jumping until the next border contact and enables the center
        // check.
        gameObject.transform.localScale = defaultScale * bonusScale;
        playerState = State.Jumped;
    }

    public static void ActivateFireballBonus()
    {
        instance._ActivateFireballBonus();
    }
    void _ActivateFireballBonus()
    {
        bonusFireballEffect.SetActive(true);

        isFireballBonusActive = true;
        // The fireball collision manager gets the original layer while the ball sits on layer 0.
        gameObject.layer = 0 ;

        fireballCollisionManager.ActivateFireballCollisionDetection(originalLayer);
    }

    public static BorderType GetBorderLastTouched()
    {
        return instance.borderLastTouched;
    }

    public static Vector3 GetReferencePointPos(int pointIndex)
    {
        return instance._GetReferencePointPos(pointIndex);
    }
    /// <summary>
    /// No bounds check: the index must be valid for referancePoints.
    /// </summary>
    Vector3 _GetReferencePointPos(int pointIndex)
    {
        return referancePoints[pointIndex].transform.position;
    }


    public static void TogglePauseBall(bool isPaused)
    {
        if (instance)
        {
            instance._TogglePauseBall(isPaused);
        }
    }
    /// <summary>
    /// Pausing defers stopping the ball until it is on a border. Resuming restores the saved
    /// velocity, if the ball was stopped, and clears it.
    /// </summary>
    void _TogglePauseBall(bool isPaused)
    {
        if (isPaused)
        {
            gameState = PlayState.Paused;
            StartCoroutine(_WaitForBallOnBorder());
        }
        else if (!isPaused)
        {
            gameState = PlayState.Playing;
            // If the game resumes before the ball reached a border, nothing was saved and the wait
            // loop ends on its next check, so the ball never stops.
            if (velocityBeforePause != Vector3.zero)
            {
                gameObject.rigidbody.velocity = velocityBeforePause;
            }
            velocityBeforePause = Vector3.zero;
        }
    }

    /// <summary>
    /// Polls every 0.1 s while paused until TouchedGround, then saves the velocity and stops the
    /// ball. A velocity already saved is kept, so a second pause before resuming doesn't overwrite
    /// it with zero.
    /// </summary>
    IEnumerator _WaitForBallOnBorder()
    {
        while (gameState == PlayState.Paused)
        {
            if (playerState == State.TouchedGround && velocityBeforePause != Vector3.zero)
            {
                gameObject.rigidbody.velocity = Vector3.zero;
                break;
            }
            else if (playerState == State.TouchedGround)
            {
                velocityBeforePause = gameObject.rigidbody.velocity;
                gameObject.rigidbody.velocity = Vector3.zero;
                break;
            }
            else
            {
                yield return new WaitForSeconds(0.1f);                
            }
        }
    }

    public static void InitializingLevel(bool isInitLevel)
    {
        instance._InitializingLevel(isInitLevel);
    }

    void _InitializingLevel(bool isInitLevel)
    {
        isInitializingLevel = isInitLevel;
    }

    public static State getPlayerState()
    {
        if (instance)
        {
            return instance.playerState;
        }
        else
        {
            return State.NaN;
        }
    }

    public static PlayState getGameState()
    {
        if (instance)
        {
            return instance.gameState;
        }
        else
        {
            return PlayState.NaN;
        }
    }

    public static float getPlayerStartJumpLocation()
    {
        if (instance)
        {
            return instance.jumpStartLoc;
        }
        else
        {
            // Real values are squared distances and never negative, so −1 marks a missing
            // instance.
            return -1;
        }
    }

    public static Vector3 getPlayerPosition()
    {
        return instance.transform.position;
    }

    bool _IsPlayerAbove(Transform t)
    {
        // True when t is lower than the ball.
        return t.position.y < rigidbody.position.y;
    }

    bool _IsPlayerBelow(Transform t)
    {
        return t.position.y > rigidbody.position.y;
    }

    void _FindPlatformPositions()
    {
        platformPosition[0] = rightPlatform.transform.position;
        platformPosition[1] = topPlatform.transform.position;
        platformPosition[2] = leftPlatform.transform.position;
        platformPosition[3] = bottomPlatform.transform.position;
    }

    public static void SetPlayState()
    {
        if (instance)
        {
            // Only flips gameState: unlike _TogglePauseBall(false), it leaves any saved pause
            // velocity saved and does not restore it.
            instance.gameState = PlayState.Playing;
        }
    }
}
