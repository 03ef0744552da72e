using UnityEngine;


public class CountRotation : MissionHandler
{
	public GameObject _flipCountObj;
	
	private float totalRotation;
	private Vector3 lastPoint;
	private int miLeftTurns, miRightTurns;
	
	
	private static CountRotation mScrCountRotation = null;
	#region MonoBehaviour Callbaks
		void Awake()
	{
		
	}
	
		// Use this for initialization
	void Start ()
	{
		SetInitialValue();
	}

	void Update ()
	{
		RotationCounter();
	}
		
	#endregion
	
	#region private Mehtods
	
	/// <summary>
	/// Adds the signed angle since the last call, e.g. 30 then -10 leaves 20. Angle is at most 180,
	/// so each step must turn less than that.
	/// </summary>
	void RotationCounter()
	{
		//the rotation algorithm
		Vector3 dirVector = transform.TransformDirection(Vector3.right);
		
		dirVector.z = 0;  // horizontal plane rotation is only included
		
		float rotation = Vector3.Angle(lastPoint, dirVector);
		
		// A negative z on the cross product marks a turn the other way.
		if(Vector3.Cross(lastPoint, dirVector).z < 0){
			rotation *= -1;
		}
		
		totalRotation += rotation;
		
		lastPoint = dirVector;

		// Each whole turn, either way, counts once for the score: only a count beyond the furthest
		// reached that way is new. Clockwise turns are right turns.
		if(nrOfRotations < miRightTurns)
		{
			miRightTurns = nrOfRotations;
			DataHadler._TotalRotation++;
			MissionData.RightRotationCoount++;
		}
		if(nrOfRotations > miLeftTurns)
		{
			miLeftTurns = nrOfRotations;
			DataHadler._TotalRotation++;
			MissionData.LeftRotationCount++;
		}
	}
	
	#endregion
	
	#region public methods
	
	public void SetInitialValue()
	{
		lastPoint = transform.TransformDirection(Vector3.right);
		lastPoint.z = 0;
		
		totalRotation = 0;
		miLeftTurns = miRightTurns = 0;
		
		DataHadler._TotalRotation = 0;
	}
	#endregion
	
	#region public prop
	public int nrOfRotations
	{
		get
		{
			// The cast runs before the division: 719.9 gives 1, -400 gives -1.
			return (int)totalRotation / 360;
		}
	}
	#endregion
	
	#region public static prop
	public static CountRotation Instance 
	{ 
		get{return mScrCountRotation;}
		set
		{
			if(mScrCountRotation == null)
			{
				mScrCountRotation = value;						
			}
		}
	}
	
#endregion
	
	#region Mission Methods
	
	public override void Mission (int rank, int pMission)
	{
	}
	
	#endregion
	


}
