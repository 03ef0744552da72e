/*
 * Runs the coin store screen and publishes itself through a static instance so other code can
 * refresh its coin label. Start shows the coin total only when the screen was opened from
 * "Continue", fills the price and coin labels, blocks input and caches the GameManager. Going back
 * returns to "Continue" or to the "empty" screen, turns input back on and refreshes the coin
 * labels on any other screen whose instance is set. The coin buttons pass their pack number to
 * InAppCalling.
 */
using UnityEngine;

public class StoreManager : GUIItemsManager
{

    public GUIText _CoinValue;
    public GUITexture _CoinBg;
    public GUIText[] _CoinPurchaseCost;
    public GUIText[] _CoinPurchaseValue;
    public static StoreManager instance;
    /// <summary>
    /// Set only in Start, so the coin buttons rely on Start having run before any selection.
    /// </summary>
    private GameManager mgameManager;
    void Awake()
    {
        instance = this;
    }
    void Start()
    {
		
        // userdata holds the name of the screen that opened this one, and it is read here before
        // Init.
        if(_screenManager.userdata=="Continue")
        {
            _CoinValue.gameObject.SetActive(true);
            _CoinBg.gameObject.SetActive(true);

        }
        Init();
        AssignText();        
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
        mgameManager=GameManager._gameManagerInstance;
    }

    public override void OnBackButton()
    {
		if(_screenManager.userdata=="Continue")
        {
            // Setting userdata to "Store" before loading tells the Continue screen where the
            // player came from.
            _screenManager.userdata="Store";
            _screenManager.LoadScreen("Continue");
            
        }
        else
        {
            _screenManager.LoadScreen("empty");
            
        }
        GameManager._gameManagerInstance._ScreenManager.EnableInput();   
        
        // Each of these screens is refreshed only when its static instance is non-null; the
        // "2_BackBtn" branch below repeats these steps and must be kept in step with them.
        if (MainMenuScreenHandler.instance != null)
        {
            MainMenuScreenHandler.instance.AssignText();
            MainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
        }

        if (CarSelectionScreen.instance != null)
        {
            CarSelectionScreen.instance.ChangeCoinsBtnPos(true);
        }
        if (GameOverScreenHadler.instance != null)
        {
            GameOverScreenHadler.instance.AssignText();
        }   
    }

    public override void OnSelectedEvent(GUIItem item)
    {

        if (item.name == "2_BackBtn")
        {
            
            if(_screenManager.userdata=="Continue")
            {
                _screenManager.userdata="Store";
                _screenManager.LoadScreen("Continue");
            }
            else
            { _screenManager.LoadScreen("empty");
            
            }
        GameManager._gameManagerInstance._ScreenManager.EnableInput();   
        
        if (MainMenuScreenHandler.instance != null)
        {
            MainMenuScreenHandler.instance.AssignText();
            MainMenuScreenHandler.instance.ChangeCoinsBtnPos(true);
        }
        if (CarSelectionScreen.instance != null)
        {
            CarSelectionScreen.instance.ChangeCoinsBtnPos(true);
        }

        if (GameOverScreenHadler.instance != null)
        {
            GameOverScreenHadler.instance.AssignText();
        }
        }

        // The number in the button name is passed as is, so "2_Coin3Btn" calls InAppCalling(3).
        if (item.name == "2_Coin1Btn")
        {
            mgameManager.InAppCalling(1);
        }
        if (item.name == "2_Coin2Btn")
        {
            mgameManager.InAppCalling(2);
        }
        if (item.name == "2_Coin3Btn")
        {
            mgameManager.InAppCalling(3);
        }
        if (item.name == "2_Coin4Btn")
        {
            mgameManager.InAppCalling(4);
        }
        if (item.name == "2_Coin5Btn")
        {
            mgameManager.InAppCalling(5);
        }
        if (item.name == "2_Coin6Btn")
        {
            mgameManager.InAppCalling(6);
        }
    }
    public void AssignText()
    {
        _CoinValue.text = DataHadler.TotalCoinCollected.ToString();
        // The loop is bounded by _StoreInfo, so both label arrays must be at least that long; null
        // entries are skipped.
        for (int i = 0; i < GameManager._gameManagerInstance._StoreInfo.Length; i++)
        {
            if (_CoinPurchaseCost[i] != null)
            {
				// The price text comes from a saved string whose key ends in the index, so i = 2
				// reads key "CrayOnCar1002".
				_CoinPurchaseCost[i].text = PlayerPrefs.GetString("CrayOnCar100"+i);
            }
            if (_CoinPurchaseValue[i] != null)
            {
                _CoinPurchaseValue[i].text = GameManager._gameManagerInstance._StoreInfo[i]._CoinValue.ToString();
            }
        }
    }
    /// <summary>
    /// Refreshes only the coin totals here and on the main menu and car selection screens, not the
    /// price rows.
    /// </summary>
    public void UodateCoinText()
    {
        if (MainMenuScreenHandler.instance != null)
        {
            MainMenuScreenHandler.instance.AssignText();
        }
        if (CarSelectionScreen.instance != null)
        {
            CarSelectionScreen.instance.AssignText();
        }
        _CoinValue.text = DataHadler.TotalCoinCollected.ToString();
    }
}
