/*
 * Shows the end-of-run results screen and handles its buttons. Start fills the labels from the
 * run's data (storing a new high score on the way) and, if any coins were collected, animates a
 * count-up through UpdateCoin. OnSelectedEvent matches the pressed item by its GameObject name and
 * either reloads gameplay, revives, returns to the home scene after resetting score, fuel and
 * health, buys the next car, opens the store, switches music or shares the score. The static
 * instance is set in Awake, so it is only valid once this screen has awoken.
 */
using UnityEngine;
using System.Collections;

public class GameOverScreenHadler : GUIItemsManager
{
	public static GameOverScreenHadler instance;
	public GUIText _MultiPlierValue;
	public GUIText _CoinsGainedValue;
	public GUIText _DotsGanedValue;
	public GUIText _PerFectLandingValue;
	public GUIText _CurrentDistanceValue;
	public GUIText _PreviousBestDistance;
	public GUIText _ScoreValue;
	public Transform _Restart;
	public GUITexture _HomeBtn;
	public GUITexture _RestartBtn;
	public GUITexture _ShareBtn;
	static int highScore = 0;
	int counter=1;
	int randomCar;
	void Awake()
	{
		instance = this;
		ExternalInterfaceHandler.Instance.ExternalBackGroundAds = ScriptInterfacesHadler.eEXTERNAL_BackGround_FullAds.Activate;
	}
	void Start()
	{
		// Runs before Init so that the moved button positions are in place before the screen is
		// set up.
		if(GameManager._gameManagerInstance._IsRemoveAds)
		{
			ChangeUiPosition();
		}
		Init();
		AssignText();
		// With zero coins the count-up never starts, so the gained labels keep whatever they
		// already show.
		if(DataHadler.TotalCoinCollectedPerGame>=1)
		{
			StartCoroutine(UpdateCoin());
		}
		DataHadler._GameOverCount++;
	}
	#region GUIManager Code
	public override void OnEntryAnimationCompleted ()
	{
		// Every completed entry animation sends a rate-app request and a full-screen ad request,
		// and turns the background camera off.
		ExternalInterfaceHandler.Instance.SendRequest(ScriptInterfacesHadler.eEXTERNAL_REQ_TYPE.RateApplication,string.Empty);
		GameManager._gameManagerInstance.EnbleBgCamera(false);
		ExternalInterfaceHandler.Instance.SendRequest(ScriptInterfacesHadler.eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads,"3");
	}
	public override void OnSelectedEvent (GUIItem item)
	{
		// Logic for Restart
		if(item.name == "3_RestartBtn")
		{
			EventManager.GameStartTrigger();
			_screenManager.LoadScreen("GamePlay");
			
		}
		
		//Logic for revive
		if(item.name == "3_ReviveBtn")
		{
			_screenManager.LoadScreen("GamePlay");
			CarController._ScrCarController.ReviveCarFromLastChkPoint();
		}
		
		// Logic for quit to menu
		if(item.name == "3_MenuBtn")
		{
			// Score, fuel and car health are reset before the home scene loads, so the next run
			// starts from fresh values.
			DataHadler.OnGameRestart();
			ScoreHandler.Instance.ResetScore();
			FuelHandler.Instance.ResetFuel();
			CarDamageHandler.Instance.ResetCarHealth();
			EventManager.HomeTrigger();
			Application.LoadLevel("scene1");
		}
		
		//Logic for unlock button
		if(item.name == "2_UnlockBtn")
		{
			// Coins are deducted only when a car is still locked and the player can afford it;
			// otherwise the press does nothing.
			if(GameManager._gameManagerInstance._NextUnlock >= 0 && DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._NextUnlock])
			{
				GameManager._gameManagerInstance.SetCarUnLock ( GameManager._gameManagerInstance._NextUnlock);
				// Adding the negated cost subtracts it: with 500 coins and a cost of 300, 200
				// remain.
				DataHadler.TotalCoinCollected += -GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._NextUnlock];
				// Refreshes the unlock data, and AssignText then redraws the labels for the new
				// balance.
				GameManager._gameManagerInstance.RetriveCarUnlockingCondition();
				AssignText();
			}
		}
		if(item.name == "1_FreeCoinsBtn")
		{
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
		}
		
		//Logic for sound on
		if(item.name == "Sound_on")
		{
			// The stored Music value follows the flag passed to PlayMusic: 0 with false here, 1
			// with true for Sound_off.
			PlayerPrefs.SetInt("Music", 0);
			AudioManager.instance.PlayMusic ( false );
		}
		
		//Logic for sound off
		if(item.name == "Sound_off")
		{
			PlayerPrefs.SetInt("Music", 1);
			AudioManager.instance.PlayMusic ( true );
			
		}
		
		//Logic for share score
		if(item.name == "3_ShareBtn")
		{
			ExternalInterfaceHandler.Instance.SendRequest(ScriptInterfacesHadler.eEXTERNAL_REQ_TYPE.ShareScore,DataHadler._Score.ToString()+string.Empty);
		}
				
	}
	#endregion
	public override void OnBackButton ()
	{
		// Same reset-and-go-home sequence as the menu button, so the back button and the menu
		// button end a run the same way.
		DataHadler.OnGameRestart();
		ScoreHandler.Instance.ResetScore();
		FuelHandler.Instance.ResetFuel();
		CarDamageHandler.Instance.ResetCarHealth();
		EventManager.HomeTrigger();
		Application.LoadLevel("scene1");
	}
	public void AssignText()
	{
		_MultiPlierValue.text = DataHadler.Multiplier.ToString();
		_PerFectLandingValue.text = DataHadler.PerfectLandingCount.ToString();
		// The distance is cut to a whole number, not rounded: 152.9 shows as "152 Unit".
		_CurrentDistanceValue.text =  ((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString()+" Unit";
		_PreviousBestDistance.text =  GameManager._gameManagerInstance._PreviousBest.ToString()+" Unit";
		_ScoreValue.text =  DataHadler._Score.ToString();
		// The check is strictly greater, so tying the stored high score neither saves it nor sends
		// the live tile notification. When no high score is stored, GetInt returns 0, so any
		// positive score counts as a new best.
		if(DataHadler._Score > PlayerPrefs.GetInt("HighScore"))
		{
			PlayerPrefs.SetInt("HighScore",DataHadler._Score);
			ExternalInterfaceHandler.Instance.SendRequest(ScriptInterfacesHadler.eEXTERNAL_REQ_TYPE.sendLiveTileNotify,"Your Best Score Is : "+PlayerPrefs.GetInt("HighScore"));
		}
	}
	
	/// <summary>
	/// Counts counter up from 1 to the run's coin total, one step per restart roughly every 0.01 s.
	/// Each step starts a new coroutine instead of looping. The dots label shows every step, while
	/// the coins label changes only on multiples of ten, showing counter/10. For a total of 25, the
	/// dots label reaches 25 and the coins label stops at 2.
	/// </summary>
	public IEnumerator UpdateCoin()
	{
		_DotsGanedValue.text= counter.ToString();
		if(counter % 10 == 0)
		{
			_CoinsGainedValue.text = (counter/10).ToString();
		}
		yield return new WaitForSeconds(0.01f);
		if(counter < DataHadler.TotalCoinCollectedPerGame)
		{
			counter++;
			StartCoroutine(UpdateCoin());
		}
	}

	public void ChangeUiPosition()
	{
		// Each button's entry animation end position gets the same y of 0.21 as its current
		// position, so the animation finishes at the moved spot and does not return it to the old
		// one.
		_HomeBtn.transform.position = new Vector3(_HomeBtn.transform.position.x,0.21f,_HomeBtn.transform.position.z);
		_HomeBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_HomeBtn.transform.position.x,0.21f,_HomeBtn.transform.position.z);
		_RestartBtn.transform.position = new Vector3(_RestartBtn.transform.position.x,0.21f,_RestartBtn.transform.position.z);
		_RestartBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_RestartBtn.transform.position.x,0.21f,_RestartBtn.transform.position.z);
		_ShareBtn.transform.position = new Vector3(_ShareBtn.transform.position.x,0.21f,_ShareBtn.transform.position.z);
		_ShareBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_ShareBtn.transform.position.x,0.21f,_ShareBtn.transform.position.z);
	}
}
