/*
 * Holds one car's current mileage, damage resistance, boost time and score multiplier as settable
 * floats; SetCarProperty fills all four from InitialCarProperties for a given car type, and before
 * that call each one is 0.
 */
using UnityEngine;

public class CarProperty 
{
	#region private variable
	private float mCurMileage;
	private float mCurDamageResistance;
	private float mCurBoostTime;
	private float mCurScoreMultiplier;
	#endregion
	
	
	#region contrcutor
	public CarProperty ()
	{
	}	
	
	#endregion
	#region Public Methods
	
	//to set Car property
	public void SetCarProperty(CarType peCarType)
	{
		// Mileage takes the type's fuel-capacity value and BoostTime its boost-capacity value.
		mCurMileage = InitialCarProperties.GetCurFuelCapacity(peCarType);
		mCurDamageResistance = InitialCarProperties.GetCurDamageResistance(peCarType);
		mCurBoostTime = InitialCarProperties.GetCurBoostCapacity(peCarType);
		mCurScoreMultiplier= InitialCarProperties.GetCurScoreMultiplier(peCarType);
	}
	
	#endregion
	#region public prop
	
	public float Mileage
	{
		get{return mCurMileage;}
		set{mCurMileage = value;}
	}
	public float DamageResistance
	{
		get{return mCurDamageResistance;}
		set{mCurDamageResistance = value;}
	}
	public float BoostTime
	{
		get{return mCurBoostTime;}
		set{mCurBoostTime = value;}
	}
	public float ScoreMultiplier
	{
		get{return mCurScoreMultiplier;}
		set{mCurScoreMultiplier = value;}
	}
	
	#endregion

}
