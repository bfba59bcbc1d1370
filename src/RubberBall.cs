/*
 * Squashes the ball sprite briefly and then springs it back. The static rubberEffectStart uses the
 * instance set in Start: it stops any running iTween on the ball, restores the normal scale, turns
 * the sprite toward the given point and shrinks one axis. iTween then calls _RubberEffectFinished
 * to tween both axes back.
 */
using UnityEngine;

public class RubberBall : MonoBehaviour
{
    public enum ScaleDownType { Horizontal, Vertical, NaN }

    static RubberBall instance;
    public Transform ballTransform;
    public float rubberEffectTime = 0.5f;
    public float scaleFactor = 0.9f;
    private Vector3 ballNormalScale;

	void Start ()
    {
	    instance = this;
        ballNormalScale = ballTransform.localScale;
	}
	
    public static void rubberEffectStart(Vector3 collisionPoint, ScaleDownType type)
    {
        instance._RubberEffectStart(collisionPoint, type);
    }
    void _RubberEffectStart(Vector3 collisionPoint, ScaleDownType type)
    {
        iTween.Stop(ballTransform.gameObject);
        ballTransform.localScale = ballNormalScale;

        // Subtracting 90 makes the sprite's local y axis point at the target, so a point straight
        // above gives an angle of 0.
        float angle = Mathf.Atan2(collisionPoint.y - transform.position.y, collisionPoint.x - transform.position.x)
                      * Mathf.Rad2Deg - 90;

        ballTransform.rotation = Quaternion.Euler(0, 0, angle);
        TextureRotator.SetOffsetAngleZ(angle);

        // Horizontal squashes y and Vertical squashes x to 60% over 0.1 s; any other type only
        // logs an error.
        if (type == ScaleDownType.Horizontal)
        {
            iTween.ScaleTo(ballTransform.gameObject, iTween.Hash("y", ballNormalScale.y * 0.6f, "easetype", "easeOutQuint", "time", 0.1f,
                                                              "oncomplete", "_RubberEffectFinished", "oncompletetarget", gameObject));
        }
        else if (type == ScaleDownType.Vertical)
        {
            iTween.ScaleTo(ballTransform.gameObject, iTween.Hash("x", ballNormalScale.x * 0.6f, "easetype", "easeOutQuint", "time", 0.1f,
                                  "oncomplete", "_RubberEffectFinished", "oncompletetarget", gameObject));
        }
        else
        {
            Debug.LogError("Unknown Scale Type");
        }
    }

    void _RubberEffectFinished()
    {
        iTween.ScaleTo(ballTransform.gameObject, iTween.Hash("x", ballNormalScale.x, "y", ballNormalScale.y, "easetype", "easeInOutSine", "time",
                                                             0.1f));
    }
}
