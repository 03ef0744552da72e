/*
 * Scrolls a material's main texture offset every frame by fixed per-frame amounts, wrapping each
 * axis back to 0 once it reaches 1.
 */
using UnityEngine;

public class OffSetManager1 : MonoBehaviour {

	public float _fSpeedX = 0.0f;
	public float _fSpeedY = 0.0f;
	private float mfXoffset;
	private float mfYoffset;
	public Material _mMyMaterial;
	// Use this for initialization
	void Start () 
	{
		_mMyMaterial.mainTextureOffset = new Vector2(0,0);
	}
	
	// Update is called once per frame
	void Update () 
	{
		// The speeds are added once per frame and not scaled by deltaTime, so the scroll rate
		// follows the frame rate.
		mfXoffset += _fSpeedX;
		mfYoffset += _fSpeedY;
		_mMyMaterial.mainTextureOffset = new Vector2 (mfXoffset, mfYoffset);
		if(mfXoffset >= 1)
		{
			mfXoffset = 0;
		}
		if(mfYoffset >= 1)
		{
			mfYoffset = 0;
		}
	}
}
