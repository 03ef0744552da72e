/*
 * Runs the in-game HUD. A self-restarting coroutine refreshes coins, distance and the fuel and
 * health bars every half second. Update drives a timed manual boost and a one-off font-size pulse
 * on the multiplier. Button presses pause the game, toggle the background flag, refill health or
 * start the boost. Brake button positions are worked out by GameManager in Awake and applied in
 * Start, so Awake must run first.
 */
using UnityEngine;
using System.Collections;

public class GamePlayScreenManager : GUIItemsManager
{
	public static GamePlayScreenManager instance;
	public GUIText _CoinsValue;
	public GUIText _multiplierValue;
	public Transform _CarStatus;
	private Vector3 _temp;
	public Texture2D[] _CarImage;
	public GUIText _CarMeter;
	public Transform _Meter;
	bool _IsTimeStart;
	public Transform _LifeStatus;
	public Transform _LeftBreak;
	public Transform _RightBreak;
	bool isScale;
	public Transform _FuelIcon;
	public Transform _HelthIcon;
	float StartTime;
	public float _WaitingTime;
	int defaultFontSize;
	int targetFontsize;
	void Awake()
	{
		instance = this;
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = ScriptInterfacesHadler.eEXTERNAL_BackGround_FullAds.Deactivate;
		// Hands the current brake positions to GameManager; Start reads back the x values it
		// computes.
		GameManager._gameManagerInstance.CalculateBrkPosition(_LeftBreak.position,_RightBreak.position);
	}
	void Start()
	{
		_LeftBreak.position = new Vector3(GameManager._gameManagerInstance.leftBrkXposition,_LeftBreak.position.y,_LeftBreak.position.z);
		_RightBreak.position = new Vector3(GameManager._gameManagerInstance.rightBrkXposition,_RightBreak.position.y,_RightBreak.position.z);
		GameManager._gameManagerInstance.EnbleBgCamera(true);
		defaultFontSize = _multiplierValue.GetComponent<GUIText>().fontSize;
		// The multiplier pulse grows the font by 20 points.
		targetFontsize = defaultFontSize+20;
		Init ();
		// Captured before UpdateTexts starts, because the bar scales reuse these y and z values.
		_temp = _CarStatus.localScale;
		ChangeCarStatus(DataHadler.TruckHealth);
		StartCoroutine(UpdateTexts());
		UpdateMultiplier();
		ExternalInterfaceHandler.Instance.SendRequest(ScriptInterfacesHadler.eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads,string.Empty);
	}
	void Update()
	{
		if(_IsTimeStart)
		{
			// The window lasts _WaitingTime seconds, but boost is added only in its first quarter:
			// with 2 s, boost is applied every frame for 0.5 s and the flag clears after 2 s.
			// Another press resets StartTime and restarts the window.
			if((Time.time-StartTime)>_WaitingTime)
			{
				_IsTimeStart=false;
			}
			if((Time.time-StartTime)<_WaitingTime/4)
			{
				CarController._ScrCarController.AddManualBoost();
			}
		}
		if(isScale)
		{
			if(_multiplierValue.fontSize != targetFontsize)
			{
				// Grows one point per frame, so a pulse takes 20 frames and then snaps back to the
				// default size.
				_multiplierValue.fontSize = (int)Mathf.MoveTowards(_multiplierValue.fontSize,targetFontsize,1);
			}
			else
			{
				isScale = false;
				_multiplierValue.fontSize = defaultFontSize;
			}
		}
		checkUserButtonInput();
	}
	#region GUIManager Code
	public override void OnBackButton ()
	{
		// Pausing is ignored once the run is over.
		if(!DataHadler.GameOver)
		{
			CarController.Inctance.Pause();
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Pause");
			EventManager.PauseTrigger();
		}
	}
	public override void OnEntryAnimationCompleted ()
	{
	}
	
	public override void OnSelectedEvent (GUIItem item)
	{
		//Logic for pause the game
		if(item.name == "1_PauseBtn")
		{
			if(!DataHadler.GameOver)
			{
				CarController.Inctance.Pause();
				GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Pause");
				EventManager.PauseTrigger();
			}
		}
		
		if(item.name == "BGControllerButton")
		{
			if(GameManager._gameManagerInstance.BGStatus)
			{
				GameManager._gameManagerInstance.BGStatus = false;
			}
			else
			{
				GameManager._gameManagerInstance.BGStatus = true;
			}
		}
		if(item.name == "2_FullHealth")
		{
			// Refills health to 1.0, which suggests bar scales run from 0 to 1.
			DataHadler.TruckHealth = 1.0f;
			ChangeCarStatus(1.0f);
		}
		
		if(item.name == "2_ManualBoost")
		{
			_IsTimeStart = true;
			StartTime = Time.time;
		}		
	}
	#endregion
	
	public void ChangeCarStatus(float carstatus)
	{
		_CarStatus.localScale = _temp;
	}
	
	public IEnumerator UpdateTexts()
	{
		_CoinsValue.text = DataHadler.TotalCoinCollectedPerGame.ToString();
		_CarMeter.text = ((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString()+" Unit";
		// The one _temp vector carries fuel into the first bar and then health into the second,
		// and both keep the y and z captured in Start.
		_temp.x = DataHadler.RemainingFuel;
		_CarStatus.localScale = _temp;
		_temp.x = DataHadler.TruckHealth;
		_LifeStatus.localScale = _temp;
		yield return new WaitForSeconds(0.5f);
		// Unity's overloaded equality makes this false once the component is destroyed, which ends
		// the half-second chain.
		if(this != null)
		{
			StartCoroutine(UpdateTexts());			
		}
	}
	
	public void UpdateMultiplier()
	{
		_multiplierValue.text = DataHadler.Multiplier.ToString();
	}

	public void ChangeFonSize()
	{
		isScale = true;
	}
}
