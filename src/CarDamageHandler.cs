/*
 * Holds the truck's damage state for a mission: a static instance that can be set only once, a
 * collision gate that a coroutine reopens after 0.1 seconds, a knock-back coroutine that pushes
 * the attached rigidbody, and a reset that puts health back to 1 and resizes the trigger collider.
 */
using UnityEngine;
using System.Collections;


public class CarDamageHandler : MissionHandler
{
	public Transform Car;

	private bool mbCollsion;
	
	private static CarDamageHandler mScrCarDamageHandlerInstance = null;
	
	private int miCoinCountForHealth;
	
	
	public bool CanBeCollide = true;
	public Transform triggerCollider;
	
	#region Properties
		
	public int CoinCollectedForHealth
	{
		get{return miCoinCountForHealth;}
		set{miCoinCountForHealth = value;}
	}
	#endregion
	
	
	
	#region monobehaviour Callbacks
		
	void Awake()
	{
		
		
	}
	
	void Start()
	{
		

	}
	
	// Update is called once per frame
	void Update ()
	{
		if(DataHadler.TruckHealth<=0  && !EventManager._IsGameOver)
		{
			
		}
	}
	#endregion
	
	#region Mission Methods
	
	public override void Mission (int rank, int pMission)
	{
	}
	
	#endregion
	
	
	
	IEnumerator WaitForCollision()
	{
		yield return new WaitForSeconds(0.1f);
		CanBeCollide = true;
	}
	
	IEnumerator Move ()
	{
	   int i=0;
	  rigidbody.AddExplosionForce (-2,rigidbody.position,0,0,ForceMode.VelocityChange);
	   // Waits five frames between the -2 push and the 8 push.
	   while(i<5)
	  {
		yield return null;
		i++;
	  }
	   rigidbody.AddExplosionForce (8,rigidbody.position,0,0,ForceMode.VelocityChange);
		// The int overload excludes the upper bound, so the torque below is applied about half the
		// time.
		int rand=Random.Range(0,2);// only for 0 & 1 value 
		if(rand==0)
		{
			rigidbody.AddTorque(Vector3.forward * 60f,ForceMode.VelocityChange);
		}
		yield return null;
		yield return null;
	}
	
	#region public static prop
	public static CarDamageHandler Instance 
	{ 
		get{return mScrCarDamageHandlerInstance;}
		set
		{
			// Only the first assignment takes effect; later sets are ignored while the field holds
			// a value.
			if(mScrCarDamageHandlerInstance == null)
			{
				mScrCarDamageHandlerInstance = value;						
			}
		}
	}
	
	#endregion
	
	public void ResetCarHealth()
	{
		DataHadler.TruckHealth = 1;
		
		// Restores the trigger's box to 3.6 by 2.5 by 1 units along with the health.
		BoxCollider temp = triggerCollider.GetComponent<BoxCollider>();
		
		temp.size = new Vector3(3.6f, 2.5f, 1);
	}

}
