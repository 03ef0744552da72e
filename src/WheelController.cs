/*
 * Makes a visual wheel follow its WheelCollider each frame, spinning it by the collider's rpm and
 * placing it on the ground below.
 */
using UnityEngine;

public class WheelController : MonoBehaviour {
	
	public WheelCollider _WheelCollider;
	public Transform _WheelSoccer;
	public LayerMask _Layer;
	private Transform mTWheel;
	private float mfInitialSoccerPosition;
	// Use this for initialization
	void Start () {
		mTWheel = transform;		
		mfInitialSoccerPosition = _WheelSoccer.position.z;
	}
	
	// Update is called once per frame
	void Update () {
		WheelRotation();
	}
	
	void WheelRotation()
	{
		// rpm/60 gives turns per second, so 120 rpm at 0.02 s per frame rotates 14.4 degrees.
		mTWheel.Rotate(new Vector3(0,0,-_WheelCollider.rpm/60 * 360 * Time.deltaTime));
		
		RaycastHit wheeleHit;
		Vector3 wheeleNewPos;
		
		// A hit puts the wheel centre one radius above the contact point, and a miss hangs it at
		// full suspension drop.
		if(Physics.Raycast(_WheelCollider.transform.position, -_WheelCollider.transform.up, out wheeleHit, _WheelCollider.radius + _WheelCollider.suspensionDistance, _Layer)){
			wheeleNewPos = wheeleHit.point + _WheelCollider.transform.up * _WheelCollider.radius;
		}
		else
		{
			wheeleNewPos = _WheelCollider.transform.position - _WheelCollider.transform.up * _WheelCollider.suspensionDistance;
		}
		
		mTWheel.position = wheeleNewPos;
		// The z coordinate stays at the value read in Start.
		_WheelSoccer.position = new Vector3(wheeleNewPos.x,wheeleNewPos.y,mfInitialSoccerPosition);
	}
}
