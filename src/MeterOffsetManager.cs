/*
 * Scrolls a material's texture each frame: horizontal speed follows the truck's rigidbody speed,
 * vertical speed is fixed, and each axis wraps to zero at its limit.
 */
using UnityEngine;

public class MeterOffsetManager : MonoBehaviour {

	public static MeterOffsetManager instance;
	public float _fSpeedX;
	Transform mTruck;
	public float _fSpeedY;
	public float offsetcotoff;
	float mfXoffset;
	float mfYoffset;

	
	public Material _mMyMaterial= null;
	// Use this for initialization
	void Awake () {
		instance = this;
	
	}
	void Start () {
		_mMyMaterial.mainTextureOffset = new Vector2(0, 0);
		mTruck= CarController._ScrCarController.mTruck;
	}
	
	// Update is called once per frame
	void Update () {

		if (mTruck!=null)
		                   {
			// Speed 20 gives 0.02 offset per frame.
			_fSpeedX=mTruck.rigidbody.velocity.magnitude/1000;
		}
		mfXoffset += _fSpeedX;
		mfYoffset += _fSpeedY;
		// The offset is applied before the wrap checks, so one frame may show a value at or past
		// the limit.
		_mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);

		if (mfXoffset >= offsetcotoff) 
		{
			mfXoffset = 0;
		}

		if (mfYoffset >= 1) 
		{
			mfYoffset = 0;
		}
	}
	public void AssinTruckRef(Transform pTruck)
	{
		mTruck =pTruck;
	}
}
