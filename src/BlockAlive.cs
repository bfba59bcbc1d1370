/*
 * Pulses the object while enabled: a coroutine started in OnEnable waits 0.2–0.4 s, tweens the
 * scale up by scaleFactor, then down below originalScale, over tweenTime each, waits 0.4–0.8 s
 * more and repeats while isActive holds.
 */
using UnityEngine;
using System.Collections;

// Scaling effect of the bonus blocks
public class BlockAlive : MonoBehaviour
{
    private bool isActive;
    private Vector3 originalScale = new Vector3(0.078f, 0.078f, 0.078f);
    private Vector3 scaleFactor;
    private float tweenTime = 0.2f;

    private GameObject gameObjectCurrent;

    void Start() {
        gameObjectCurrent = gameObject;

        scaleFactor = new Vector3(0.007f, 0.007f, 0.007f);
    }

    void OnEnable() {
        isActive = true;

        StartCoroutine(blockMovements());
    }
    
    void OnDisable() {
        isActive = false;
        StopCoroutine("blockMovements");
    }

    private IEnumerator blockMovements() {
        while(isActive) {
            // OnEnable runs before Start, and this first wait lets Start set gameObjectCurrent and
            // scaleFactor before the first tween.
            yield return new WaitForSeconds(Random.Range(0.2f, 0.4f));
            TweenScale.Begin(gameObjectCurrent, tweenTime, originalScale + scaleFactor);
            yield return new WaitForSeconds(tweenTime);
            TweenScale.Begin(gameObjectCurrent, tweenTime, originalScale - scaleFactor);
            yield return new WaitForSeconds(tweenTime);
            yield return new WaitForSeconds(Random.Range(0.4f, 0.8f));
        }
    }
}
