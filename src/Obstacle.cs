/*
 * Records each listed obstacle's world position and Euler rotation at startup. The
 * SetInitialPosition coroutine waits one frame, then puts those saved poses back and turns each
 * obstacle's renderer on again.
 */
using UnityEngine;
using System.Collections;

public class Obstacle : MonoBehaviour 
{	
	// Stores obstacles legth
	public Transform[] _Obstacles;
	private Vector3[] mVec3Position;
	private Vector3[] mVec3Rotation;
	
	// stores no of obstacle
	private int miNoOfObstacles;

	void Awake () 
	{
		// The arrays are sized in Awake so they exist before Start fills them.
		miNoOfObstacles = _Obstacles.Length;
		mVec3Position = new Vector3[miNoOfObstacles];
		mVec3Rotation = new Vector3[miNoOfObstacles];
	}

	// Use this for initialization
	void Start () 
	{
		for (int i = 0; i < miNoOfObstacles; ++i) 
		{
			mVec3Position[i] = _Obstacles[i].transform.position;
			mVec3Rotation[i] = _Obstacles[i].eulerAngles;
		}
	}
	
	IEnumerator SetInitialPosition()
	{
		yield return null;			
		for (int i = 0; i < miNoOfObstacles; ++i) 
		{
			_Obstacles[i].position = mVec3Position[i];
			_Obstacles[i].eulerAngles = mVec3Rotation[i];
			_Obstacles[i].renderer.enabled = true;
		}
	}
}
