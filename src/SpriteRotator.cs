/*
 * Shows a bonus icon and spins it every frame; an empty state is a zero scale with no sprite, and
 * SetBonusSprite restores originalScale.
 */
using UnityEngine;

/**
 * Script for bonuses. Sets up and rotates the bonus icon in front of the ball.
 */
public class SpriteRotator : MonoBehaviour
{
    public UI2DSprite bonusSprite;
    public float rotationSpeed = 1200;
    public float offsetAngleZ;
    public Vector3 originalScale;

    void Start() {
        originalScale = Vector3.one;
        ClearBonusSprite();
    }

    void Update() {
        _RotateUITexture();
    }

    private void _RotateUITexture() {
        // The angle is computed from Time.time rather than accumulated, e.g. at 0.5 s it is 600
        // degrees minus offsetAngleZ.
        bonusSprite.transform.rotation = Quaternion.Euler(0, 0, rotationSpeed * Time.time - offsetAngleZ);
    }
    
    public void SetBonusSprite(Sprite newSprite) {
        transform.localScale = originalScale;
        bonusSprite.sprite2D = newSprite;
    }

    public void ClearBonusSprite() {
        transform.localScale = Vector3.zero;
        bonusSprite.sprite2D = null;
    }
}
