/*
 * Central singleton that restores saved progress and settings from PlayerPrefs, subscribes to
 * EventManager's game lifecycle events and drives each run from start to game over. Awake
 * publishes the static instance and seeds first-run defaults. Start wires the event handlers and
 * loads the selected car, best distance, ads flag, power-up levels and dot total. Gamestart resets
 * the car, path, rotation, damage, score and camera singletons. GameOver computes the score, saves
 * totals and best distance, shows the GameOver screen and posts score and achievements through
 * ExternalInterfaceHandler. It also spawns the selected car body, hands its transform to the
 * camera, path and collection handlers, and applies in-app purchase results.
 */
using UnityEngine;

public class GameManager : MissionHandler
{
	public InputHandler _inputhandler;
	
	public Camera _guiCamera;
	
	public Transform _BgCamera;
	
	public GameObject[] _SceneObjects;
	
	public GameObject[] _uiObjects;
	
	public CarManager _Carmanager;
	
	public GameObject _GameOverCar;
	
	public bool[] _IsTruckUnlock;
	
	
	public   int[] _CarCost;
	
	public int[] _CarDamageResistance;
	
	public int[] _CarBoostCapacity;
	
	/// <summary>
	/// Assigned in Awake, so it holds whichever GameManager ran Awake last.
	/// </summary>
	public static GameManager _gameManagerInstance;
	
	public ScreenManager _ScreenManager;
	
	public ScreenManager _otherScreenManager;
	
	public ScreenManager _popUpScreen;
	
	public int _NextUnlock;
	
	public int _CarNo;
	
	public int _PreviousBest;
	
	
	public PowerUp[] _PowerUp;
	
	public Color[] _CoinColor;
	
	public Material _CoinMaterial;
	
	/// <summary>
	/// Static so the static ActivateCar can reach it. CreateTruck destroys the previous body before
	/// spawning a new one.
	/// </summary>
	static GameObject mGoSelectedTruck = null;
	
	private bool mIsBackGroundActive;
	
	public Transform _BG;
	
	/// <summary>
	/// These career counters for distance, rotations and perfect landings live only in memory and
	/// start at zero each time this component is created. GameOver adds each run to them.
	/// </summary>
	int mTotalDistance=0;
	
	int mRightRotation=0;
	
	int mLeftRotation=0;
	
	
	int mTotalPerfectLanding=0;
	
	public bool BGStatus
	{
		get
		{
			return mIsBackGroundActive;
		}
		set
		{
			mIsBackGroundActive = value;
			// Iterating a Transform visits only its direct children, so deeper descendants keep
			// their own active state.
			foreach (Transform childObj in _BG)
			{
				childObj.gameObject.SetActive(mIsBackGroundActive);
				Debug.Log(childObj.name);
			}
		}
	}


	// Use this for initialization
	void Awake()
	{
		_gameManagerInstance = this;
		// Runs in Awake, before any Start, so the car list is ready when Start calls
		// RetriveCarUnlockingCondition.
		_Carmanager.Init();
		
		
		//intialize player pref for very first time
		if(PlayerPrefs.GetString("FirstTime") != "Done")
		{
			PlayerPrefs.SetFloat("SFXVALUE",1);
			PlayerPrefs.SetFloat("MUSICVALUE",1);
			PlayerPrefs.SetString("FirstTime","Done");
			PlayerPrefs.SetFloat("music",0.71f);
			PlayerPrefs.SetFloat("sfxvalue",0.71f);
		    PlayerPrefs.SetFloat("CaliberationValue",0.71f);
		}
		
		
		
	}
	
	public void SetControl()
	{
		// A stored 1 selects tilt. Any other value, including the 0 returned for a missing key,
		// selects touch.
		if(PlayerPrefs.GetInt("Control") == 1)
		{
			_IsTilt = true;
			_Istouch = false;
		}
		else
		{
			_Istouch = true;
			_IsTilt = false;
		}
	}
	void Start() 
	{
		Input.multiTouchEnabled = false;
		// Home removes only the GameStart and GameOver handlers, so Pause and Resume stay
		// subscribed afterwards.
		EventManager.GameStart     += Gamestart;
		SetControl();
		EventManager.GameOver       += GameOver ;
		EventManager.Home 			+= Home;
		EventManager.Pause         += GamePause;
		EventManager.Resume        += GameResume;
		RetriveCarUnlockingCondition();
		GetNextUnlock();
		// The "PeriviousBest" key must be spelled the same here, in Gamestart and in
		// ChkForBestScore.
		_PreviousBest = PlayerPrefs.GetInt("PeriviousBest");
		selectedcar = PlayerPrefs.GetInt("selectedcar");
		
		
		_CarNo = selectedcar ;
		if(_PreviousBest > 0)
		{
			_IsHIghScore = true;
			isTrigger = true;
		}
		
		if(PlayerPrefs.GetInt("CrayOnISADSRemoved") == 1)
			_IsRemoveAds = true;
		else
			_IsRemoveAds = false;
		
		// Slots 0, 1 and 2 hold magnet, shield and coin. UpdatUpgraDeNo cases 1 to 3 use the same
		// order and keys, and _PowerUp needs at least three elements.
		_PowerUp[0].currentUpgrade = PlayerPrefs.GetInt("_MagnetUpGradeNo"); 
		_PowerUp[1].currentUpgrade = PlayerPrefs.GetInt("_ShieldUpgradeNo");
		_PowerUp[2].currentUpgrade = PlayerPrefs.GetInt("_CoinUpgradeNo");
		
		totalDotsCollected = PlayerPrefs.GetInt("totalDotsCollected");
		
			PlayerPrefs.SetString ("isAdsDisplayed", "true");
		
	}
	
	void Home()
	{
		EnbleBgCamera(false);
		EventManager.GameStart     -= Gamestart;
		EventManager.GameOver      -= GameOver;
	}
	
	
	void Gamestart()
	{
		CarController.Inctance.AcivateCar();
		DataHadler.OnGameRestart();
		PathHandler._ScrPathHandlerInstance.ResetPath();
		CarController.Inctance.ResetCar();
		CountRotation.Instance.SetInitialValue();
		CarDamageHandler.Instance.ResetCarHealth();
		ScoreHandler.Instance.ResetScore();
		CameraFallow._CameraFallow.SetCamera();
		DataHadler.GameOver = false;
		_PreviousBest = PlayerPrefs.GetInt("PeriviousBest");
		_IsHIghScore = true;
		// Re-enables input that GamePause may have turned off.
		if( _inputhandler != null)
			_inputhandler.enabled = true;
	}
	
	void GamePause()
	{
		if( _inputhandler != null)
			_inputhandler.enabled = false;
	}
	
	void GameResume()
	{
		if( _inputhandler != null)
			_inputhandler.enabled = true;
		
	}
	
	void GameOver()
	{
		EnbleBgCamera(false);
		mRightRotation += MissionData.RightRotationCoount;
		// The cast applies to the distance before the multiply. For example, distance 1234.7,
		// Multiplier 2 and 3 rotations give 1234*2 + 3*500 = 3968.
		DataHadler._Score = (int)ScoreHandler.mScrScoreHandler.mfDistanceTravel * DataHadler.Multiplier + DataHadler._TotalRotation * 500;
		
		
		
		mLeftRotation += MissionData.LeftRotationCount;
		
		// Integer division, so 57 dots in a run add 5 coins. The full dot count still goes to
		// totalDotsCollected and is saved.
		DataHadler.TotalCoinCollected += DataHadler.TotalCoinCollectedPerGame/10;

		totalDotsCollected += DataHadler.TotalCoinCollectedPerGame;
		PlayerPrefs.SetInt ("totalDotsCollected", totalDotsCollected);
		
		CarController._ScrCarController.StopCar();
		// ChkForBestScore may set _IsHIghScore and isTrigger. _IsHIghScore is then cleared below,
		// while isTrigger keeps its value.
		ChkForBestScore();
		_ScreenManager.LoadScreen("GameOver");	
		AudioManager.instance.GameOverSound();
		
		_IsHIghScore = false;
		
		
		int distance = (int)ScoreHandler.mScrScoreHandler.mfDistanceTravel;
		mTotalDistance+=distance;
		
		// Score is sent as a string with no callback, so no reply is handled.
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Score,DataHadler._Score +string.Empty,null);
		
		// The checks are independent, so one run can post several achievements: a 120000 distance
		// posts 1, 2 and 3. They are posted again on every run that meets them.
		if(distance >= 10000)
		{
			UpdateAchievements(1);
		}
		if(distance >= 50000)
		{
			UpdateAchievements(2);
		}
		if(distance >= 100000)
		{
			UpdateAchievements(3);
		}
		if(distance >= 200000)
		{
			UpdateAchievements(4);
		}
		// Uses the in-memory career distance, not this run's.
		if(mTotalDistance >= 1000000)
		{
			UpdateAchievements(5);
		}
		if(mTotalDistance >= 5000000)
		{
			UpdateAchievements(6);
		}
		if(DataHadler.TotalCoinCollectedPerGame >= 100)
		{
			UpdateAchievements(7);
		}
		if(DataHadler.TotalCoinCollectedPerGame >= 500)
		{
			UpdateAchievements(8);
		}
		if(DataHadler.TotalCoinCollectedPerGame >= 1000)
		{
			UpdateAchievements(9);
	    }
	    
		// totalDotsCollected persists across sessions, unlike the rotation and landing totals.
		if(totalDotsCollected >= 5000)
		{
			UpdateAchievements(10);
	    }
		if(totalDotsCollected >= 10000)
		{
			UpdateAchievements(11);
	    }
			
		if(MissionData.RightRotationCoount >= 25 && MissionData.LeftRotationCount >= 25)
		{
			UpdateAchievements(17);
	    }
		if(MissionData.RightRotationCoount >= 10)
		{
			UpdateAchievements(18);
	    }
		if(MissionData.RightRotationCoount >= 50)
		{
			UpdateAchievements(19);
	    }
		if(MissionData.LeftRotationCount >= 50)
		{
			UpdateAchievements(20);
	    }
		
		if(mRightRotation >= 500)
		{
			UpdateAchievements(21);
	    }
		if(mLeftRotation >= 500)
		{
			UpdateAchievements(22);
	    }
		
		// Achievements 23 and 24 use this run's landings. The running total is updated afterwards
		// and checked for 25.
		if(DataHadler.PerfectLandingCount >= 10)
		{
			UpdateAchievements(23);
	    }
		if(DataHadler.PerfectLandingCount >= 50)
		{
			UpdateAchievements(24);
	    }
			
		
		mTotalPerfectLanding += DataHadler.PerfectLandingCount;
		if(mTotalPerfectLanding >= 500)
		{
			UpdateAchievements(25);
	    }
	}
	
	public override void Mission(int rank, int pMission)
	{	
		
	}
	
	public bool _Istouch;
	public bool _IsTilt;
	/// <summary>
	/// Set by ActivateControl. Update turns on tilt 1.5 seconds later, whatever SetControl chose.
	/// </summary>
	public bool isCountDownStart = false;
	float time = 0f;
	public int continueRemainingTime;
	public bool _IsFirstTime;
	// Update is called once per frame
	void Update()
	{

		// Time accumulates only while the countdown flag is set, and it is reset to zero when the
		// countdown fires.
		if(isCountDownStart)
		{
			time += Time.deltaTime;
			if(time >= 1.5f)
			{
				time = 0f;
				isCountDownStart = false; 
				_IsTilt = true;
			}
		}
	}
	
	 void EnableTilt()
	{
		Debug.Log("AfterActivate");
		_IsTilt=true;
	}
	
	public void ActivateObjects()
	{

		foreach(GameObject childofPanel in _SceneObjects)
		{
			childofPanel.SetActive(true);
		}
	}
	/// <summary>
	/// Destroys each UI object rather than disabling it, so ActivateObjects cannot bring them back.
	/// </summary>
	public void DeActivateObjects()
	{
		foreach(GameObject childofPanel in _uiObjects)
		{
			Destroy(childofPanel);
		}

	}
	
	
	//select truck based on prefs value /and deselct previous selected truck
	public void CreateTruck()
	{
		// The body is cleared to null after Destroy so the next check always passes and a fresh
		// body is spawned.
		if(mGoSelectedTruck != null)
		{
			Destroy(mGoSelectedTruck);
			mGoSelectedTruck = null;
		}
		if(mGoSelectedTruck == null)
		{

			// Spawns from _Cars[selectedcar], the index loaded from PlayerPrefs in Start.
			mGoSelectedTruck = Instantiate(_Carmanager._Cars[selectedcar]._CarBody) as GameObject;
			
			// The camera, path and coin and fuel collectors all follow the new body.
			// ColliderHandler gets it later, in ActivateCar.
			Camera.main.GetComponent<CameraFallow>()._TargetObject = mGoSelectedTruck.transform;
			PathHandler._ScrPathHandlerInstance._Car = mGoSelectedTruck.transform;
			CoinCollectionHandler._Truck = mGoSelectedTruck.transform;
			FuelCollectionHandler._Truck = mGoSelectedTruck.transform;
			
		}
		
	}

	public void UpdateCarCounter(int x)
	{
		// Shifts by x, so car 2 with x = -1 becomes 1.
		_CarNo += x;
	}
	
	/// <summary>
	/// Needs CreateTruck to have run first so mGoSelectedTruck is set.
	/// </summary>
	public static void ActivateCar()
	{
		mGoSelectedTruck.SetActive(true);
		ColliderHandler._Truck = mGoSelectedTruck.transform;
	}
	
	public void SetCarUnLock(int index)
	{
		// Saves keys like "_IsTruckUnlock3". Indices 1 to 5 post achievements 12 to 16 (index +
		// 11), and index 0 posts none.
		PlayerPrefs.SetInt("_IsTruckUnlock" + index,1);
		_Carmanager._Cars[index]._IsAvailable = true;
		_Carmanager.UpdateDataInSystem();
		if(index == 1)
		{
			UpdateAchievements(12);
		}
		if(index == 2)
		{
			UpdateAchievements(13);
		}
		if(index == 3)
		{
			UpdateAchievements(14);
		}
		if(index == 4)
		{
			UpdateAchievements(15);
		}
		if(index == 5)
		{
			UpdateAchievements(16);
		}
		
	}
	
	// The first car still locked, or -1 once every car is unlocked.
	public void RetriveCarUnlockingCondition()
	{
		// _NextUnlock is refreshed only here; SetCarUnLock does not call this.
		_NextUnlock = _Carmanager._Cars.FindIndex(car => !car._IsAvailable);
	}
	
	
	public int GetNextUnlock()
	{
		return _NextUnlock;
	}
	
	
	public void ChkForBestScore()
	{
		int dis =(int)ScoreHandler.mScrScoreHandler.mfDistanceTravel;
		// Strictly greater, so tying the best distance saves nothing and sets no flags.
		if(dis > _PreviousBest)
		{
			_PreviousBest = dis;
			PlayerPrefs.SetInt("PeriviousBest",dis);
			isTrigger = true;
			_IsHIghScore = true;
		}
	}
	
	public void UpdatUpgraDeNo(int x)
	{
		// Values 1 to 3 raise power-ups 0 to 2 and save the new level. Any other value is ignored.
		switch(x)
		{
		case 1:
			_PowerUp[0].currentUpgrade++;
			PlayerPrefs.SetInt("_MagnetUpGradeNo",_PowerUp[0].currentUpgrade);
			break;
		case 2:
			_PowerUp[1].currentUpgrade++;
			PlayerPrefs.SetInt("_ShieldUpgradeNo",_PowerUp[1].currentUpgrade);
			break;
		case 3:
			_PowerUp[2].currentUpgrade++;
			PlayerPrefs.SetInt("_CoinUpgradeNo",_PowerUp[2].currentUpgrade);
			break;
		}
	}
	
	public void ChangeCoinColor(int index)
	{
		// Changes the shared material, so every renderer using it changes colour at once.
		_CoinMaterial.color = _CoinColor[index];
	}
	
	public void EnbleBgCamera(bool pisEnable)
	{
	}
	
	public void ActivateControl()
	{
		isCountDownStart = true;		
	}
	
			
	public Transform HighScoreBg;
	
	public Transform _NextMultiPlier;
	
	public TextMesh _NextmultiplierText;
	public bool _IsHIghScore;
	
	public bool isTrigger;
	
	public Store[] _StoreInfo;

	
	public int selectedcar;
	
	
	
	public void Receiver(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
	{
		// A "false" result means the request failed, so no reward is given.
		if(result == "false")
			return;
		if(requestType == eEXTERNAL_REQ_TYPE.InAppConsumable)
		{
			ScreenManager sm = _ScreenManager.GetComponent<ScreenManager>();
			
			AudioManager.instance.OnSuccessPurchase();
			StoreManager.instance.AssignText();
			// InAppCalling sends "0" to "5" for IDs 1 to 6, so ID n credits
			// _StoreInfo[n-1]._CoinValue.
			switch(requestedID)
			{
				case "0":
					DataHadler.TotalCoinCollected += _StoreInfo[0]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
				case "1":
					DataHadler.TotalCoinCollected += _StoreInfo[1]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
				case "2":
					DataHadler.TotalCoinCollected += _StoreInfo[2]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
				case "3":
					DataHadler.TotalCoinCollected += _StoreInfo[3]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
				case "4":
					DataHadler.TotalCoinCollected += _StoreInfo[4]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
				case "5":
					DataHadler.TotalCoinCollected += _StoreInfo[5]._CoinValue;
					StoreManager.instance.UodateCoinText();
					break;
			}
		}
		else if(requestType == eEXTERNAL_REQ_TYPE.InAppNonConsumable)
		{
			switch(requestedID)
			{
			// Saves the ads flag that Start reads, hides the remove-ads button when the main menu
			// exists and hides the banner.
			case "6":
				_IsRemoveAds = true;
				PlayerPrefs.SetInt("CrayOnISADSRemoved",1);
				if(MainMenuScreenHandler.instance != null)
				{
					MainMenuScreenHandler.instance._RemoveAdsBtn.gameObject.SetActive(false);
					MainMenuScreenHandler.instance._RemoveAdsBtn.GetComponent<GUITexture>().texture = null;
					MainMenuScreenHandler.instance.ChangeUiPosition();
				}
				
				AudioManager.instance.OnSuccessPurchase();
				ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
				break;
			case "2":
				break;
			case "3":
				break;
			}
		}
		else if(requestType == eEXTERNAL_REQ_TYPE.RateApplication)
		{
			// Rating the app grants the first store pack's coin value and records the rating in
			// PlayerPrefs.
			DataHadler.TotalCoinCollected += _StoreInfo[0]._CoinValue;
			StoreManager.instance.UodateCoinText();
			PlayerPrefs.SetInt("RateApplication",1);
		}
	}

	public void InAppCalling(int ID)
	{
		switch(ID)
		{
		case 1:
			// Receiver is passed as the callback that applies the purchase result.
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "0", Receiver);
			break;
		case 2: 
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "1", Receiver);
			break;
		case 3:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "2", Receiver);
			break;
		case 4: 
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "3", Receiver);
			break;
		case 5:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "4", Receiver);
			break;
		case 6:
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppConsumable, "5", Receiver);
			break;
		}
	}
	
	public bool _IsRemoveAds = false;
	
	public void  UpdateAchievements(int piIndex)
	{
		ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Send_Achievement,string.Empty + piIndex,null);
	}
	
	public void GenerateGameOverCar()
	{
		// Spawns the wreck at the live car's position with the prefab's own rotation, then
		// deactivates the live car.
		Instantiate (_GameOverCar,mGoSelectedTruck.transform.position, _GameOverCar.transform.rotation);
		CarController.Inctance.DeactivateCar();
	}
	
	public float leftBrkXposition = 0f;
	public float rightBrkXposition = 0f;
	
	public void CalculateBrkPosition(Vector3 leftBrakPosition,Vector3 rightBrkPosition)
	{
		// Takes points at 8% and 92% of screen width, such as 80 and 920 pixels on a 1000-pixel
		// screen, keeps the given y and z, and stores only the world x.
		Vector3 gui =_guiCamera.ScreenToWorldPoint (new Vector3(0.08f * Screen.width,leftBrakPosition.y,leftBrakPosition.z));
		leftBrkXposition = gui.x;
		gui =_guiCamera.ScreenToWorldPoint (new Vector3(0.92f*Screen.width,rightBrkPosition.y,rightBrkPosition.z));
		rightBrkXposition = gui.x;
	}
	
	/// <summary>
	/// Loaded in Start, then increased and saved in GameOver.
	/// </summary>
	int totalDotsCollected;
}
