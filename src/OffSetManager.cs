/*
 * Scrolls a material's texture each frame by adding per-frame speeds to stored offsets, resetting
 * each to 0 once it reaches 1. After AssinTruckRef supplies a truck, the horizontal speed tracks
 * that truck's rigidbody speed, and the static instance lets other code reach it.
 */
using UnityEngine;

public class OffSetManager : MonoBehaviour
{
    public static OffSetManager instance;

    public float _fSpeedX;

    private float mfXoffset;
    private Transform mTruck;
    public float _fSpeedY;
    public float _Speed;
    private float mfYoffset;

    public Transform _BgCamera;
    public Material _mMyMaterial;

    void Awake()
    {
        instance = this;
    }
	void Start ()
    {
        _mMyMaterial.mainTextureOffset = new Vector2(0, 0);
        mfXoffset = 0;
	}
	
	// Update is called once per frame
	void Update ()
    {

        if (mTruck != null)
        {
            // Example: _Speed 1 and a velocity magnitude of 70 give 70 / 7000 = 0.01 per frame.
            _fSpeedX = _Speed * mTruck.rigidbody.velocity.magnitude / 7000;
        }

        mfXoffset += _fSpeedX;
        mfYoffset += _fSpeedY;
        _mMyMaterial.mainTextureOffset = new Vector2(mfXoffset, mfYoffset);

        if (mfXoffset >= 1)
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
        mTruck = pTruck;
    }
}
