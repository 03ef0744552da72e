using UnityEngine;

/// <summary>
/// Pulses the object's scale between its starting size and double that size, forever.
/// </summary>
public class ScaleUpDwon : MonoBehaviour 
{

	// Variables for scaling the platform
	public float speed;
	private Vector3 mdefaultScale;
	private Vector3 mTargetScale;
	private Vector3 mTempScale;	

	// Use this for initialization
	void Start () 
	{
		mdefaultScale = transform.localScale;
		mTargetScale = mdefaultScale * 2;
		mTempScale = mTargetScale;
	}
	
	// Update is called once per frame
	void Update () 
	{		
		if (transform.localScale != mTempScale)
		{
			// Moves at most speed units per frame. MoveTowards lands exactly on the target, so the
			// equality checks below fire. With a start of (1,1,1), it grows to (2,2,2), then
			// shrinks back.
			transform.localScale = Vector3.MoveTowards (transform.localScale, mTempScale, speed);
		}
		else if (transform.localScale == mTargetScale)
		{		
			mTempScale = mdefaultScale;
		}
		else if (transform.localScale == mdefaultScale)
		{	
			mTempScale = mTargetScale;
		}
	}
}
