/*
 * Runs the main menu. It shows the coin total, lets the player spend coins on three power-up
 * upgrades and on unlocking the browsed car, and routes the other buttons to play, the store,
 * settings, leaderboards, audio, data reset and quit. Start sets the layout for the build type,
 * paints one pip per upgrade level already owned, disables maxed upgrades and settles which car is
 * on display. Index 0 of GameManager._PowerUp pairs with the magnet widgets, 1 with the shield and
 * 2 with the coin doubler. Every purchase is followed by ChkForUpgradeBtnActivation and AssignText
 * so the widgets follow the new levels.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
public class MainMenuScreenHandler : GUIItemsManager
{
    public static MainMenuScreenHandler instance;
    public GUITexture _NextCarBtn;
    public GUITexture _PrevCarBtn;
    public GUITexture _PlayBtn;
    public GUIText _CoinsValue;
    public GUITexture _CarTexture;
    bool mbisAnimateCoinText = false;
    /// <summary>
    /// Coin label sizes: the base read in Start, a larger target, and a working size that is reset
    /// to the base when a purchase falls short.
    /// </summary>
    float InitialCoinFontSize, TargetCoinFontSize, tempSize;

    public Texture2D _UpgradeTexture;
    public GUITexture[] _MagnetUpgrade;
    public GUITexture[] _ShieldUpgrade;
    /// <summary>
    /// Pip rows, one GUITexture per upgrade level, painted with _UpgradeTexture once that level is
    /// owned.
    /// </summary>
    public GUITexture[] _CoinDoublerUpgrade;

    public GUITexture _MagnetUpgradeBtn;
    public GUITexture _ShieldUpgradeBtn;
    public GUITexture _CoinDoublerUpgradeBtn;

    public GUIText _MagnetUpgradeCost;
    public GUIText _ShieldUpgradeCost;
    public GUIText _coinUpgradeCost;

    /// <summary>
    /// Texture put on an upgrade button once its power-up reaches the maximum.
    /// </summary>
    public Texture2D _DesableTexture;

    public GUITexture _MagnetCoinImage;
    public GUITexture _CoinDoublerCoinImage;
    public GUITexture _ShieldCoinImage;
    public GUITexture _Coinsbtn;

    public GUITexture _PlusImage;
    public Transform _RemoveAdsBtn;
    public GUITexture _SettingBtn;
    public GUITexture _HighScroreBtn;
    public GUITexture _GameCenterBtn;
    public GUITexture ReturnToMenu;
    public  bool _IsAndroid;
    void Awake()
    {
        // Set in Awake rather than Start, so other scripts can reach the menu from their own
        // Start.
        instance = this;
    }
	// Use this for initialization
	void Start () 
    {
        CustomConditions();
        InitialCoinFontSize = _CoinsValue.guiText.fontSize;
        TargetCoinFontSize = InitialCoinFontSize + 20;
        Init();
        // Costs are written before the pips and the activation check below, which hides the cost
        // labels of maxed power-ups.
        AssignText();

        // Paints the first currentUpgrade pips of each row. A magnet level of 3 fills pips 0, 1
        // and 2 and leaves the rest with their scene texture. Each array needs at least
        // maximumUpgrade entries, because purchases paint the pip at the current level.
        for (int i = 0; i < GameManager._gameManagerInstance._PowerUp[0].currentUpgrade; i++)
        {
            _MagnetUpgrade[i].texture = _UpgradeTexture;
        }
        for (int i = 0; i < GameManager._gameManagerInstance._PowerUp[1].currentUpgrade; i++)
        {
            _ShieldUpgrade[i].texture = _UpgradeTexture;
        }

        for (int i = 0; i < GameManager._gameManagerInstance._PowerUp[2].currentUpgrade; i++)
        {
            _CoinDoublerUpgrade[i].texture = _UpgradeTexture;
        }
       
        ChkForUpgradeBtnActivation();
        ChangeCar();
        // Banner ads are hidden while the menu is up.
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
    }

    /// <summary>
    /// Adjusts the menu per build. Free and FreeWithAlphonso hide the remove-ads button only once
    /// ads are already removed, and then raise the button row through ChangeUiPosition; every other
    /// build hides it outright. Custom, CustomWithQuit and FreeWithOutIAP also hide the plus sign
    /// and disable the coin button. ReturnToMenu stays visible only in CustomWithQuit.
    /// </summary>
    void CustomConditions()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
                if (GameManager._gameManagerInstance._IsRemoveAds)
                {
                    _RemoveAdsBtn.gameObject.SetActive(false);
                    ChangeUiPosition();
                }

                ReturnToMenu.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.Premium:
                _RemoveAdsBtn.gameObject.SetActive(false);
                  ReturnToMenu.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.Custom:
                _RemoveAdsBtn.gameObject.SetActive(false);
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                 ReturnToMenu.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                _RemoveAdsBtn.gameObject.SetActive(false);
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:
                _RemoveAdsBtn.gameObject.SetActive(false);
                  ReturnToMenu.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                _RemoveAdsBtn.gameObject.SetActive(false);
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                 ReturnToMenu.gameObject.SetActive(false);
                break;
            case eEXTERNAL_Build_Type.FreeWithAlphonso:
                if (GameManager._gameManagerInstance._IsRemoveAds)
                {
                    _RemoveAdsBtn.gameObject.SetActive(false);
                    ChangeUiPosition();
                }

                ReturnToMenu.gameObject.SetActive(false);
                break;
        }
    }
    IEnumerator InitialSpeed(int Count)
    {
        yield return null;

    }
	// Update is called once per frame
	void Update () 
    {
        checkUserButtonInput();
	}
    public override void OnEntryAnimationCompleted()
    {
    }
   
    /// <summary>
    /// Dispatches by the pressed item's scene name. The checks are separate ifs, so each name
    /// should match only one branch.
    /// </summary>
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "3_RemoveAds")
        {
            // Sends a non-consumable in-app purchase request, and GameManager's Receiver gets the
            // result.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InAppNonConsumable, "6", GameManager._gameManagerInstance.Receiver);
        }
        if (item.name == "3_LeatherBoard")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Score, string.Empty, null);
        }
        if (item.name == "3_Achievement")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Achievement, string.Empty, null);
        }

        if (item.name == "3_PlayBtn")
        {
            // Deactivates and then reactivates the scene objects, creates the truck and activates
            // the car, all before switching to the loading screen.
            GameManager._gameManagerInstance.DeActivateObjects();
            GameManager._gameManagerInstance.ActivateObjects();
            GameManager._gameManagerInstance.CreateTruck();
            GameManager.ActivateCar();
            _screenManager.LoadScreen("LoadingScreen");
        }
        if (item.name == "1_PauseBtn")
        {
            CarController.Inctance.Pause();
        }
        if (item.name == "2_UnlockBtn")
        {
            // Unlocks the browsed car (_CarNo) when the coins cover its _CarCost entry, then
            // deducts the cost, re-reads the unlock state and refreshes the labels. Short of
            // coins, it only flags the coin label for animation and resets the label to its base
            // size.
            if (DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance. _CarCost[GameManager._gameManagerInstance._CarNo])
            {
                GameManager._gameManagerInstance.SetCarUnLock(GameManager._gameManagerInstance._CarNo);
                DataHadler. TotalCoinCollected += -GameManager._gameManagerInstance._CarCost[GameManager._gameManagerInstance._CarNo];
                GameManager._gameManagerInstance.RetriveCarUnlockingCondition();
                AssignText();
            }
            else
            {
                mbisAnimateCoinText = true;
                tempSize = InitialCoinFontSize;
            }
        }

        if (item.name == "3_SelectCar")
        {
            _screenManager.LoadScreen("CarSelection");
        }
        if (item.name == "ReturnToMenu")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
        }
        if (item.name == "1_FreeCoinsBtn")
        {
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            // While the store is open the play button stops scaling and the coin display moves to
            // fixed spots. ChangeCoinsBtnPos(true) puts both back.
            _PlayBtn.GetComponent<PostEntryScale>().enabled = false;
            ChangeCoinsBtnPos(false);
        }
        if (item.name == "4_ResetData")
        {
            // Clears every saved preference, leaves the static events as every way home does, and
            // then reloads the first scene so nothing in memory outlives the wipe.
            PlayerPrefs.DeleteAll();
            EventManager.HomeTrigger();
            Application.LoadLevel("scene1");
        }
        if (item.name == "Sound_on")
        {
            // Sound_on stores Music 0 and stops the music. Sound_off stores 1 and plays it.
            PlayerPrefs.SetInt("Music", 0);
            AudioManager.instance.PlayMusic(false);
        }
        if (item.name == "Sound_off")
        {
            PlayerPrefs.SetInt("Music", 1);
            AudioManager.instance.PlayMusic(true);
        }

        if (item.name == "3_SettingsBtn")
        {
            // FreeWithAlphonso opens its own settings screen, and all other builds share the
            // standard one.
            if (ExternalInterfaceHandler.Instance.BuildType != eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Settings");
            }
            else
            {
                GameManager._gameManagerInstance._otherScreenManager.LoadScreen("SettingsAlphanso");
            }
        }
        if (item.name == "2_DoublerUpgradeBtn")
        {
            // The level check comes first, so && skips the _Cost lookup once the power-up is at
            // its maximum. A purchase paints the pip at the current level and then calls
            // UpdatUpgraDeNo with the one-based power-up number, 3 for the doubler. At level 2,
            // pip 2 is painted.
            if (GameManager._gameManagerInstance._PowerUp[2].currentUpgrade < GameManager._gameManagerInstance._PowerUp[2].maximumUpgrade
                && DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._PowerUp[2]._Cost[GameManager._gameManagerInstance._PowerUp[2].currentUpgrade])
            {
                DataHadler.TotalCoinCollected += -GameManager._gameManagerInstance._PowerUp[2]._Cost[GameManager._gameManagerInstance._PowerUp[2].currentUpgrade];
                _CoinDoublerUpgrade[GameManager._gameManagerInstance._PowerUp[2].currentUpgrade].texture = _UpgradeTexture;
                GameManager._gameManagerInstance.UpdatUpgraDeNo(3);
            }
            else if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                // When the power-up is maxed or coins are short, builds with a store open it and
                // the rest show the no-coins popup.
                GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
                tempSize = InitialCoinFontSize;
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
            // Checked again after every press, so a purchase that reaches the maximum disables the
            // button at once.
            ChkForUpgradeBtnActivation();
            AssignText();
        }
        if (item.name == "2_MagnetUpgradeBtn")
        {
            // Same flow as the doubler, with index 0 and upgrade number 1.
            if (GameManager._gameManagerInstance._PowerUp[0].currentUpgrade < GameManager._gameManagerInstance._PowerUp[0].maximumUpgrade &&
               DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._PowerUp[0]._Cost[GameManager._gameManagerInstance._PowerUp[0].currentUpgrade])
            {
                DataHadler.TotalCoinCollected += -GameManager._gameManagerInstance._PowerUp[0]._Cost[GameManager._gameManagerInstance._PowerUp[0].currentUpgrade];
                _MagnetUpgrade[GameManager._gameManagerInstance._PowerUp[0].currentUpgrade].texture = _UpgradeTexture;
                GameManager._gameManagerInstance.UpdatUpgraDeNo(1);
            }
            else if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP
                 || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
                tempSize = InitialCoinFontSize;
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
            ChkForUpgradeBtnActivation();
            AssignText();
        }
        if (item.name == "2_ShieldUpgradeBtn")
        {
            // Same flow, with index 1 and upgrade number 2.
            if (GameManager._gameManagerInstance._PowerUp[1].currentUpgrade < GameManager._gameManagerInstance._PowerUp[1].maximumUpgrade &&
               DataHadler.TotalCoinCollected >= GameManager._gameManagerInstance._PowerUp[1]._Cost[GameManager._gameManagerInstance._PowerUp[1].currentUpgrade])
            {
                DataHadler.TotalCoinCollected += -GameManager._gameManagerInstance._PowerUp[1]._Cost[GameManager._gameManagerInstance._PowerUp[1].currentUpgrade];
                _ShieldUpgrade[GameManager._gameManagerInstance._PowerUp[1].currentUpgrade].texture = _UpgradeTexture;
                GameManager._gameManagerInstance.UpdatUpgraDeNo(2);
            }
            else if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
                tempSize = InitialCoinFontSize;
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
           
            ChkForUpgradeBtnActivation();
            AssignText();
        }
    }
    /// <summary>
    /// Writes the coin total and each power-up's next-level cost. The fixed bound of 5 guards the
    /// _Cost lookup, so at level 5 or above a label keeps its previous text.
    /// </summary>
    public void AssignText()
    {
        _CoinsValue.text = DataHadler.TotalCoinCollected.ToString();
        if (GameManager._gameManagerInstance._PowerUp[0].currentUpgrade < 5)
        {
            _MagnetUpgradeCost.text = GameManager._gameManagerInstance._PowerUp[0]._Cost[GameManager._gameManagerInstance._PowerUp[0].currentUpgrade].ToString();
        }
        if (GameManager._gameManagerInstance._PowerUp[1].currentUpgrade < 5)
        {
            _ShieldUpgradeCost.text = GameManager._gameManagerInstance._PowerUp[1]._Cost[GameManager._gameManagerInstance._PowerUp[1].currentUpgrade].ToString();
        }
        if (GameManager._gameManagerInstance._PowerUp[2].currentUpgrade < 5)
        {
            _coinUpgradeCost.text = GameManager._gameManagerInstance._PowerUp[2]._Cost[GameManager._gameManagerInstance._PowerUp[2].currentUpgrade].ToString();
        }

    }

    public void ChangeBarScale()
    {

    }

    public void UpGrade()
    {

    }
    /// <summary>
    /// Only disables. A power-up whose level equals its maximum gets a disabled button showing
    /// _DesableTexture and loses its coin icon and cost label. Nothing here enables a button again.
    /// </summary>
    public void ChkForUpgradeBtnActivation()
    {
        if (GameManager._gameManagerInstance._PowerUp[0].currentUpgrade == GameManager._gameManagerInstance._PowerUp[0].maximumUpgrade)
        {
            _MagnetUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
            _MagnetUpgradeBtn.texture = _DesableTexture;
            _MagnetCoinImage.gameObject.SetActive(false);
            _MagnetUpgradeCost.gameObject.SetActive(false);

        }

        if (GameManager._gameManagerInstance._PowerUp[1].currentUpgrade == GameManager._gameManagerInstance._PowerUp[1].maximumUpgrade)
        {
            _ShieldUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
            _ShieldUpgradeBtn.texture = _DesableTexture;
            _ShieldCoinImage.gameObject.SetActive(false);
            _ShieldUpgradeCost.gameObject.SetActive(false);
        }

        if (GameManager._gameManagerInstance._PowerUp[2].currentUpgrade == GameManager._gameManagerInstance._PowerUp[2].maximumUpgrade)
        {
            _CoinDoublerUpgradeBtn.GetComponent<GUIItemButton>().setDisabled(true);
            _CoinDoublerUpgradeBtn.texture = _DesableTexture;
            _CoinDoublerCoinImage.gameObject.SetActive(false);
            _coinUpgradeCost.gameObject.SetActive(false);
        }
    }

    public void ChangeCar()
    {
        // Starts from the saved car and switches to the car being browsed only if that car is
        // available. Otherwise the saved car stays on display, and _CarNo follows the car shown.
        GameManager._gameManagerInstance.selectedcar = PlayerPrefs.GetInt("selectedcar");
        if (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._IsAvailable)
        {
            GameManager._gameManagerInstance.selectedcar = GameManager._gameManagerInstance._CarNo;
        }
        // Example: the saved car is 1 while car 3 is browsed. If car 3 is available, both values
        // become 3. Otherwise both become 1 and the texture shows car 1.
        GameManager._gameManagerInstance._CarNo = GameManager._gameManagerInstance.selectedcar;

        _CarTexture.texture = GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance.selectedcar]._CarTexture;
    }

    /// <summary>
    /// true restores each element's MenuItemEntryAnim end position and turns the play button's
    /// scaling back on. false moves the coin button, plus sign and coin label to fixed viewport
    /// coordinates, where z sets their drawing order.
    /// </summary>
    public void ChangeCoinsBtnPos(bool isOriginal)
    {
        if (isOriginal)
        {
            _Coinsbtn.transform.position = _Coinsbtn.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlusImage.transform.position = _PlusImage.GetComponent<MenuItemEntryAnim>()._EndPos;
            _CoinsValue.transform.position = _CoinsValue.GetComponent<MenuItemEntryAnim>()._EndPos;
            _PlayBtn.GetComponent<PostEntryScale>().enabled = true;
        }
        else
        {
            _Coinsbtn.transform.position = new Vector3(0.86f, 0.9312f, 5);
            _PlusImage.transform.position = new Vector3(0.95f, 0.928f, 6);
            _CoinsValue.transform.position = new Vector3(0.8356104f, 0.9331767f, 6);
        }
    }
    /// <summary>
    /// Lowers the play, remove-ads, settings, game-center and high-score buttons to y 0.15.
    /// Settings moves to x 0.4 and game center to x 0.225, while the others keep their x. Each
    /// _EndPos is set as well, so the entry animation ends at the new spot rather than the scene's.
    /// </summary>
    public void ChangeUiPosition()
    {
      
        _PlayBtn.transform.position = new Vector3(_PlayBtn.transform.position.x, 0.15f, _PlayBtn.transform.position.z);
        _PlayBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_PlayBtn.transform.position.x, 0.15f, _PlayBtn.transform.position.z);

        _RemoveAdsBtn.transform.position = new Vector3(_RemoveAdsBtn.transform.position.x, 0.15f, _RemoveAdsBtn.transform.position.z);
        _RemoveAdsBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_RemoveAdsBtn.transform.position.x, 0.15f, _RemoveAdsBtn.transform.position.z);


        _SettingBtn.transform.position = new Vector3(0.4f, 0.15f, _SettingBtn.transform.position.z);
        _SettingBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.4f, 0.15f, _SettingBtn.transform.position.z);
                                                                            
        _GameCenterBtn.transform.position = new Vector3(0.225f, 0.15f, _GameCenterBtn.transform.position.z);
        _GameCenterBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(0.225f, 0.15f, _GameCenterBtn.transform.position.z);

        _HighScroreBtn.transform.position = new Vector3(_HighScroreBtn.transform.position.x, 0.15f, _HighScroreBtn.transform.position.z);
        _HighScroreBtn.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_HighScroreBtn.transform.position.x, 0.15f, _HighScroreBtn.transform.position.z);
    }

    /// <summary>
    /// Back on the main menu asks the platform layer to quit the app.
    /// </summary>
    public override void OnBackButton()
    {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.ApplicationQuit, string.Empty, null);
    }
}
