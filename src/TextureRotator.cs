/*
 * Spins the ball sprite around z at rotationSpeed degrees per second of game time, minus an
 * accumulated offset. Other scripts add to that offset through the static SetOffsetAngleZ, which
 * needs Start to have set instance first.
 */
using UnityEngine;

public class TextureRotator : MonoBehaviour {

	static TextureRotator instance;
	
    public UI2DSprite ballTexture ;
	public float offsetAngleZ = 0f;
	public float rotationSpeed = 1200f;
	
	// Use this for initialization
	void  Start  () {
		instance = this;
	}
	
	// Update is called once per frame
	void  Update  (){
		_RotateUITexture();
		return;

	}
	
	void  _RotateUITexture (){
		// The angle comes from Time.time, not from per-frame steps. At 1200°/s, 0.5s with an
		// offset of 30 gives 570°.
		ballTexture.transform.rotation = Quaternion.Euler(0f, 0f, rotationSpeed * Time.time - offsetAngleZ);
	}
	 
	
	void  _SetOffsetAngle ( float angleForOffset  ){
		offsetAngleZ += angleForOffset;
		// Wraps only once and only above 360, so negative additions can take the offset below
		// zero.
		if(offsetAngleZ > 360f)
			offsetAngleZ -= 360f;
	}
	

	public static void SetOffsetAngleZ (float rotaionOffset)
	{
		instance._SetOffsetAngle(rotaionOffset);
	}

	
}
