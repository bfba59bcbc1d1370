/*
 * Starts floating coin text at a tiny scale, then sends it away from a point while it fades and
 * grows back toward its prefab scale.
 */
using UnityEngine;

public class CoinText : MonoBehaviour
{
    private Vector3 ballVelocity;

    private Vector3 scaleOriginal;

    void Awake()
	{
        scaleOriginal = transform.localScale;
        gameObject.transform.localScale = Vector3.one*0.01f;
	}
	
	public void DestroyText(Vector3 breakedObjectPosition)
    {
        ballVelocity = gameObject.transform.position - breakedObjectPosition;
        gameObject.rigidbody2D.velocity = ballVelocity * 4;
        iTween.FadeTo(gameObject, iTween.Hash("alpha", 0, "time", 0.9f, "delay",0.35f));
        iTween.ScaleTo(gameObject, scaleOriginal, 2);
        // The object is destroyed 1.2 s after this call, whatever the tweens are doing.
        Destroy (this.gameObject, 1.2f);
	}
}
