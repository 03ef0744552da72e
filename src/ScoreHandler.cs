/*
 * Measures how far this object has moved along x since the run started, and opens the high-score
 * popup once that distance beats the stored best. Awake publishes the static instance, and Start
 * records the start position. Update then refreshes the distance every frame. ResetScore restarts
 * the measurement for a new run.
 */
using UnityEngine;

public class ScoreHandler : MissionHandler {

	public Transform _Car;	
	public GUIText _DistanceTravelText;	
	private float mfStartPosition;
	private float mfPrevPosition;
	private float mfCheckPoint;
	public float mfDistanceTravel;
	private bool isChange;
	public static ScoreHandler mScrScoreHandler = null;
	// Use this for initialization
	void Start () {
		// Any inspector value for _Car is replaced here, so distance is always measured on this
		// script's own object.
		_Car = transform;
		mfStartPosition = _Car.position.x;
		mfPrevPosition = mfStartPosition;
	}
	
	
	void Awake()
	{
		mScrScoreHandler = this;
	}
	
	
	
	// Update is called once per frame
	void Update () 
	{
		DistanceCalculater();
		// isChange limits this handler to one popup load a run, even while the distance keeps
		// growing past the best.
		if(GameManager._gameManagerInstance._IsHIghScore && mfDistanceTravel > GameManager._gameManagerInstance._PreviousBest && !isChange)
		{
			isChange = true;
			GameManager._gameManagerInstance._popUpScreen.LoadScreen("HighstScorePopUp");
		}
	}
	
	
	void DistanceCalculater()
	{
		// The distance updates only while x holds or grows, so backing up keeps the last forward
		// value. For example, start 10, reach 50, back to 40: the distance stays 40.
		if(mfPrevPosition <= _Car.position.x){
		mfDistanceTravel = _Car.position.x - mfStartPosition;			
		mfPrevPosition = _Car.position.x;
		}
	}
	
	/// <summary>
	/// Any car type not listed returns 0.
	/// </summary>
	float TimeForMinToMax(CarType peSelectedCar){
		float tempTime = 0;
		switch(peSelectedCar){
		case CarType.RedMonster :
			tempTime = 60;
			break;
		case CarType.YellowMonster :
			tempTime = 55;
			break;	
		case CarType.GreenMonster :
			tempTime = 50;
			break;	
		case CarType.BlueMonster :
			tempTime = 40;
			break;
		case CarType.BlueMonster1 :
			tempTime = 30;
			break;
		case CarType.BlueMonster2 :
			tempTime = 20;
			break;
		}
		
		return tempTime;
	}
	
	public float DistanceTravel{
		get{ return mfDistanceTravel;}
	}
	
	public static ScoreHandler Instance
	{
		get 
		{
			return mScrScoreHandler;	
		}
		
		set
		{
			// The setter only fills an empty slot, but Awake writes the field directly.
			if(mScrScoreHandler == null){
				mScrScoreHandler = value;
			}
		}
	}
	
	/// <summary>
	/// Clearing isChange lets the popup fire again in the next run.
	/// </summary>
	public void ResetScore()
	{
		mfStartPosition = _Car.position.x;
		mfPrevPosition = mfStartPosition;
		isChange = false;
	}
}
