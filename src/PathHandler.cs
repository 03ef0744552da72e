/*
 * Builds and recycles an endless track along x from segments PathLength (40.96) units long. Awake
 * instantiates the environment prefabs and copies the children of prefabs 1 to 3 into the easy,
 * medium and hard arrays. CreateRandomPath then lays five easy, five medium and five hard parts
 * end to end, collects their colliders, and destroys unchosen easy and medium parts. After that,
 * Update moves a random hard part to the front whenever the car passes a threshold, avoiding the
 * five most recently placed. ResetPath lays the kept parts out again from the start, and
 * ActivatePowerUp toggles power-ups on every collected collider.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PathHandler : MonoBehaviour 
{
	/// <summary>
	/// Set in Awake so other scripts can reach this handler.
	/// </summary>
	public static PathHandler _ScrPathHandlerInstance;
	public Transform _Car;
	public Transform _BackGround;
	
	// Arrays store path parts as reference of easy, medium and hard levels
	public Transform[] _EasyPathParts;
	public Transform[] _MediumPathParts;
	public Transform[] _HardPathParts;

	public GameObject[] CityPath;
	public GameObject[] ForestPath;
	public GameObject[] DesertPath;

	/// <summary>
	/// Holds one obstacle handler per hard part, using the same index as _HardPathParts, and is
	/// filled by CreateRandomPath.
	/// </summary>
	public Obstacles_Handler[] _ScrObsHandler = new Obstacles_Handler[20]; 
	
	// stores full path part 
	private Transform[] mEasyPathParts = new Transform[5];
	private Transform[] mMediumPathParts= new Transform[5];

	GameObject[] mPathPrefab;
	// stores indexx of path part
	private int miIndex;
	// stores count of path part;
	private int miCount;
	// stores used indexx of path part
	private int miFirstUsedIndex, miSecondUsedIndex = 1, miThirdUsedIndex = 2, miForthUsedIndex = 3, miFifthUsedIndex = 4;
	// set the length of path part
	private float mfPathLength = 40.96f;
	// change the position of path part
	private bool mbChangePathposition;
	
	RandomNumberGenerator mRandomNumberGenerator = new RandomNumberGenerator();

	private Environment meSelectedEnvironment = Environment.None;

	int paternCount = 5;
	
	// stores colliders of path parts
	public List<Transform> mCollider = new List<Transform>();

	// Use this for initialization
	void Awake() 
	{
		meSelectedEnvironment = DataHadler.Environment;
		meSelectedEnvironment = Environment.Desert;
		switch (meSelectedEnvironment) 
		{
		case Environment.City:
			mPathPrefab = CityPath;		
			break;
		case Environment.Forest:
			mPathPrefab = ForestPath;		
			break;
		case Environment.Desert:
			mPathPrefab = DesertPath;		
			break;
		}
		_ScrPathHandlerInstance = this;
		// CreatePath needs mPathPrefab chosen above, and it fills the arrays that
		// CreateRandomPath, started by OnLoad, reads.
		CreatePath ();
		OnLoad ();
	}

	public void OnLoad()
	{
		StartCoroutine (CreateRandomPath());
	}

	// Update is called once per frame
	void Update () 
	{
		ChangePathPartPosition ();
	}
	
	// changes path position
	void ChangePathPartPosition()
	{	
		// Recycling stays off during layout and reset, because mbChangePathposition only becomes
		// true at the end of each.
		if (mbChangePathposition)
		{
			// miCount is the number of slots laid so far. With 15 laid, the trigger is x >
			// 40.96*11 = 450.56, and the moved part lands at 40.96*15 = 614.4.
			if (_Car.position.x > (PathLength * (miCount - 4)))
			{
				miIndex = GiveMeARandomNumber();	
				// The recent-use window shifts so the new part joins it and the oldest drops out,
				// becoming eligible again.
				miFirstUsedIndex = miSecondUsedIndex;
				miSecondUsedIndex = miThirdUsedIndex;
				miThirdUsedIndex = miForthUsedIndex;
				miForthUsedIndex = miFifthUsedIndex;
				miFifthUsedIndex = miIndex;
				
				_HardPathParts[miIndex].position = new Vector3(PathLength * miCount, 0,0);				
				// The moved part's obstacles are reset for its new place.
				_ScrObsHandler[miIndex].Reset_Obstacles();
				
				miCount++;
			} 
		}		
	}

	//Give me a random number 
	int GiveMeARandomNumber()
	{
		List<int> list = new List<int> ();
		// Leaving out five distinct indices from 0 to 19 leaves 15 candidates, which is why
		// Random.Range(0, 15), whose upper bound is exclusive, can index them.
		for (int i = 0; i < 20; ++i) 
		{
			if(i != miFirstUsedIndex && i != miSecondUsedIndex && i != miThirdUsedIndex && i != miForthUsedIndex  && i != miFifthUsedIndex )
			{
				list.Add(i);
			}
		}	
		return list [Random.Range(0, 15)];
	}	
	
	// generating random path
	IEnumerator CreateRandomPath()
	{
		miCount = 0;
		mbChangePathposition = false;

		// The same chosen indices pick both the easy and the medium parts.
		int[] RandomIndex = mRandomNumberGenerator.NumberGenerator (0, 15, paternCount);
		
		yield return null;		
		for (int i = 0; i < paternCount; ++i) 
		{			
			Transform temp = _EasyPathParts[RandomIndex[i]].FindChild("EnvironMent");
			StartCoroutine(ActivateObjects(temp, 0));
			mCollider.Add(temp.FindChild("Collider"));
			// Each part is placed at PathLength times its slot: easy parts take slots 0 to 4,
			// medium 5 to 9, and hard 10 to 14.
			_EasyPathParts[RandomIndex[i]].position = new Vector3(PathLength * miCount, 0,0);
			mEasyPathParts[i] = _EasyPathParts[RandomIndex[i]];
			miCount++;
		}
		for (int i = 0; i < paternCount; ++i) 
		{			
			Transform temp = _MediumPathParts[RandomIndex[i]].FindChild("EnvironMent");
			StartCoroutine(ActivateObjects(temp, 0));
			mCollider.Add(temp.FindChild("Collider"));
			_MediumPathParts[RandomIndex[i]].position = new Vector3(PathLength * miCount, 0,0);
			mMediumPathParts[i] = _MediumPathParts[RandomIndex[i]];	
			miCount++;
		}	
		for (int i = 0; i < 20; ++i) 
		{
			Transform temp = _HardPathParts[i].FindChild("EnvironMent");
			
			if(i < 5)
			{
				_HardPathParts[i].position = new Vector3(PathLength * miCount, 0,0);
				miCount++;
			}
			else 
			{
				// Hard parts 5 to 19 are parked off the track at x = -500 until recycling brings
				// them in.
				_HardPathParts[i].position = new Vector3(-500, 0,0);
			}			
			
			Transform Childtemp = temp.FindChild("Collider");
			mCollider.Add(Childtemp);
			_ScrObsHandler[i] = Childtemp.GetComponent<Obstacles_Handler>();
			// Yielding on each pass spreads the 20 hard-part lookups over 20 frames.
			yield return null;
		}
		
		// Easy and medium parts at indices 0 to 14 that were not chosen are destroyed, and their
		// slots are set to null.
		for (int i = 0; i < 15; ++i) 
		{ 
			bool removeObject = true;			
			for (int j = 0; j < paternCount; ++j) 
			{ 
				if( i == RandomIndex[j])
				{ 
					removeObject = false;
				} 
			}
			
			if(removeObject)
			{					
				Destroy(_EasyPathParts[i].gameObject);
				_EasyPathParts[i] = null;
				
				Destroy(_MediumPathParts[i].gameObject);
				_MediumPathParts[i] = null;
			}
		}
		// Only from this point can Update start recycling.
		mbChangePathposition = true;
	}
	
	// return path length
	public float PathLength 
	{
		get {return mfPathLength;	} 
		set {mfPathLength = value;	}
	}
	
	// return index
	public int Index 
	{
		set {miIndex = value;	}
	}

	IEnumerator ActivateObjects(Transform ParentObject, int ptime)
	{
		yield return new WaitForSeconds (ptime);
	}

	/// <summary>
	/// Prefab 0 is instantiated, but its children are not stored. The children of prefabs 1, 2 and
	/// 3 fill the easy, medium and hard arrays in child order, so each array needs at least that
	/// many slots.
	/// </summary>
	void CreatePath()
	{
		for (int i = 0; i < 4; ++i) 
		{
			GameObject temp = Instantiate(mPathPrefab[i]) as GameObject;			
			switch (i)
			{
			case 1:
				for (int j = 0; j < temp.transform.childCount; ++j) 
				{					
					_EasyPathParts[j] = temp.transform.GetChild(j);					
				}
				break;
			case 2:
				for (int j = 0; j < temp.transform.childCount; ++j) 
				{
					_MediumPathParts[j] = temp.transform.GetChild(j);
				}
				break;
			case 3:
				for (int j = 0; j < temp.transform.childCount; ++j) 
				{
					_HardPathParts[j] = temp.transform.GetChild(j);
				}
				break;
			}
		}
	}
	
	public void ResetPath()
	{
		miCount = 0;
		miIndex = 0;	
		miFirstUsedIndex = 0;
		miSecondUsedIndex = 1;
		miThirdUsedIndex = 2;
		miForthUsedIndex = 3;
		miFifthUsedIndex = 4;
		mbChangePathposition = false;

		// The generated indices pick entries from the five stored easy and medium parts to set
		// their order along the track.
		int[] RandomIndex = mRandomNumberGenerator.NumberGenerator (0, paternCount, paternCount);

		for (int i = 0; i < paternCount; ++i) 
		{		
			if(mEasyPathParts [RandomIndex [i]] != null)
				mEasyPathParts [RandomIndex [i]].position = new Vector3 (PathLength * miCount, 0, 0);
			else
				Debug.Log(mEasyPathParts[RandomIndex[i]]+"   "+i+"   "+RandomIndex [i]);		
			if(mEasyPathParts [RandomIndex [i]].FindChild("EnvironMent")!= null)
			{
				Transform temp = mEasyPathParts [RandomIndex [i]].FindChild("EnvironMent").FindChild("Collider");
				temp.GetComponent<Obstacles_Handler>().Reset_Obstacles();
			}
			miCount++;
		}
		
		for (int i = 0; i < paternCount; ++i) 
		{
			mMediumPathParts [RandomIndex [i]].position = new Vector3 (PathLength * miCount, 0, 0);
			if(mMediumPathParts [RandomIndex [i]].FindChild("EnvironMent")!= null)
			{
				Transform temp = mMediumPathParts [RandomIndex [i]].FindChild("EnvironMent").FindChild("Collider");
				temp.GetComponent<Obstacles_Handler>().Reset_Obstacles();
			}
			miCount++;
		}	
		
		// The hard parts return to the starting layout: 0 to 4 on slots 10 to 14, the rest parked,
		// and all obstacles reset. This matches the recent-use indices reset to 0 to 4 above.
		for (int i = 0; i < 20; ++i) 
		{					
			if(i < 5)
			{				
				_HardPathParts[i].position = new Vector3(PathLength * miCount, 0,0);
				miCount++;
			}
			else 
			{
				_HardPathParts[i].position = new Vector3(-500, 0,0);
			}
			_ScrObsHandler[i].Reset_Obstacles();
		}		

		mbChangePathposition = true;
	}

	public void ActivatePowerUp(bool isTrue)
	{
		if (isTrue) 
		{
			// Every collected collider must carry an Obstacles_Handler, because each one is called
			// here.
			for (int i = 0; i < mCollider.Count; ++i)
			{
				mCollider[i].GetComponent<Obstacles_Handler>().EablePowerUp();
			}
		} 
		else 
		{
			for (int i = 0; i < mCollider.Count; ++i)
			{
				mCollider[i].GetComponent<Obstacles_Handler>().DesablePowerUp();
			}
		}
	}
}
