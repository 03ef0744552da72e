/*
 * Keeps the car moving every frame by applying fixed drive torque with straight steering, and
 * resets its velocity forward and upward whenever it stops or moves backward along x.
 */
using UnityEngine;

public class MoveCar : MonoBehaviour {

	public WheelCollider _WheelCollider;
	private Rigidbody mRigidbody;
	public Transform _FLeftWheel;
	public Transform _FRightWheel;
	private float mfCurrentSpeed;
	public float _MaxForwardSpeed = 100;
	public float _MaxReverseSpeed = 50;
	public float _MaxAngularVelocity = 2;
	public float _MaxTorque = 20;

	// Use this for initialization
	void Start () {
		mRigidbody = rigidbody;
		CarMovement();
	}
	
	// Update is called once per frame
	void Update () {
		CarMovement();
	}

	void CarMovement()
	{
		// The check uses less-or-equal, so a car at rest also gets this push.
		if(mRigidbody.velocity.x <= 0)
		{
			mRigidbody.velocity= new Vector3(2,5,0);
		}
	
		_WheelCollider.motorTorque = 200;
		_WheelCollider.steerAngle = 0;
	}
}
