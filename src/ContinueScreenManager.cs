/*
 * Offers a paid revive when a run ends. The price doubles for each DataHadler._ReviveNo past the
 * first. A countdown starts once the entry animation finishes, and reaching zero, the No button or
 * Back ends the game. Paying deducts coins and returns the car to its last checkpoint. When coins
 * are short, builds with a store open it and save the seconds left in
 * GameManager.continueRemainingTime, which Start reads back when userdata shows the player came
 * from the store. PauseTime and ResumeTime must be called as a pair so the countdown leaves out
 * the paused span.
 */
using UnityEngine;

public class ContinueScreenManager : GUIItemsManager
{
    /// <summary>
    /// Seconds left in the countdown. The countdown starts from mCountdownSeconds.
    /// </summary>
    int mTimeRemaining = 10;
    float mStartTime;
    bool isTimerStart = false;
    public static ContinueScreenManager instance;
    bool mbisAnimateCoinText = false;
    public int _ContinueCost = 500;
    float InitialCoinFontSize, TargetCoinFontSize, tempSize;
    float _PauseTime, _ResumeTime;
    public float delay;
    public GUIText _CoinsValue;
    public GUIText _Timer;
    public GUIText _DistanceValue;
    public GUIText _ContinueCostValue;
    public GUITexture _Coinsbtn;
    public GUITexture _PlusImage;
    int mCountdownSeconds = 10;
    public int commanratio = 1;
    void Start()
    {
        instance = this;
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
        CustomConditions();
        InitialCoinFontSize = _CoinsValue.guiText.fontSize;
        TargetCoinFontSize = InitialCoinFontSize + 10;
        Init();
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
        _DistanceValue.text = ((int)ScoreHandler.mScrScoreHandler.mfDistanceTravel).ToString() + " Unit";
        _CoinsValue.text = DataHadler.TotalCoinCollected.ToString();

        // Doubles commanratio once for each revive past the first, so the price is _ContinueCost
        // times 2^(_ReviveNo - 1). With _ReviveNo 3 the loop runs twice, giving a ratio of 4 and a
        // price of 2000 at the default 500. At _ReviveNo 1 or less the loop does not run and the
        // ratio keeps its starting value.
        for (int i = 0; i < DataHadler._ReviveNo  -1; i++)
        {
            commanratio = 2 * commanratio;
        }
       _ContinueCostValue.text = (commanratio * _ContinueCost).ToString();

        // Coming back from the store resumes the countdown from the saved seconds and clears the
        // marker so a later entry starts fresh. Any other entry zeroes the saved time.
        if (_screenManager.userdata == "Store")
        {
            _screenManager.userdata = " ";
           mCountdownSeconds = GameManager._gameManagerInstance.continueRemainingTime;
        }
        else
        {
            GameManager._gameManagerInstance.continueRemainingTime = 0;
        }
    }

    void Update()
    {
        // Worked example: with 10 starting seconds, 4.7 s since the start and 1.5 s paused, the
        // cast gives (int)3.2 = 3, so 7 is shown. Truncation means the label changes once per
        // whole second.
        if (isTimerStart)
        {
            // Calculate difference between current time and time when timer was started, less the
            // time spent paused
            mTimeRemaining = mCountdownSeconds - (int)(Time.time - mStartTime - delay);

            _Timer.text = mTimeRemaining.ToString();

            // If timer is 0 or below.
            if (mTimeRemaining <= 0)
            {
                // Clearing the flag first stops later frames from firing game over a second time
                // before the screen is gone.
                isTimerStart = false;
                _screenManager.LoadScreen("empty");
                EventManager.GameOverTrigger();
            }
        }
      
        checkUserButtonInput();
    }
    void CustomConditions()
    {
        switch (ExternalInterfaceHandler.Instance.BuildType)
        {
            case eEXTERNAL_Build_Type.Free:
               
                break;
            case eEXTERNAL_Build_Type.Premium:
                break;
            case eEXTERNAL_Build_Type.Custom:
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                break;
            case eEXTERNAL_Build_Type.CustomWithQuit:
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                break;
            case eEXTERNAL_Build_Type.CustomWithIAP:

                break;
            case eEXTERNAL_Build_Type.FreeWithOutIAP:
                _PlusImage.gameObject.SetActive(false);
                _Coinsbtn.GetComponent<GUIItemButton>().enabled = false;
                break;
            case eEXTERNAL_Build_Type.FreeWithAlphonso:
                break;
        }
    }

    #region implemented abstract members of GUIItemsManager

    public override void OnEntryAnimationCompleted()
    {
        // The countdown is measured from here, so the entry animation takes none of the player's
        // time.
        mStartTime = Time.time;
        isTimerStart = true;
    }
    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }

    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "2_YesBtn")
        {
            // This check uses the same doubled price that Start wrote to the label, so the shown
            // price and the deducted amount agree.
            if (DataHadler.TotalCoinCollected >= _ContinueCost*commanratio)
            {
                ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
                CarController.Inctance.AcivateCar();
                DataHadler.TotalCoinCollected -= _ContinueCost * commanratio;
                _screenManager.LoadScreen("empty");
                GameManager._gameManagerInstance._ScreenManager.LoadScreen("GamePlay");
                CarController._ScrCarController.ReviveCarFromLastChkPoint();

                // For Tilt
                if (GameManager._gameManagerInstance._IsTilt)
                {
                    // A set tilt flag is cleared and controls are applied again through
                    // ActivateControl after the revive.
                    GameManager._gameManagerInstance._IsTilt = false;
                    GameManager._gameManagerInstance.ActivateControl();
                }
            }
            else if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Free
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.Premium
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.CustomWithIAP
                || ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            {
                // Builds with a store pause the countdown and send the player there, marking
                // userdata so Start knows to resume. The remaining builds only show the no-coins
                // popup.
                isTimerStart = false;
                _screenManager.userdata = "Continue";
                  GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
                // Saves the time left for when the player returns from the store.
                GameManager._gameManagerInstance.continueRemainingTime = mTimeRemaining;
               tempSize = InitialCoinFontSize;
            }
            else
            {
                GameManager._gameManagerInstance._popUpScreen.LoadScreen("UDontHaveCoins");
            }
          
        }
        if (item.name == "1_FreeCoinsBtn")
        {
            // Same hand-off to the store as the Yes button's fallback, offered directly.
            isTimerStart = false;
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Store");
            _screenManager.userdata = "Continue";
            GameManager._gameManagerInstance.continueRemainingTime = mTimeRemaining;
        }
        if (item.name == "2_NoBtn")
        {
            EventManager.GameOverTrigger();
           _screenManager.LoadScreen("empty");
        }
    }

    public override void OnBackButton()
    {
        EventManager.GameOverTrigger();
        _screenManager.LoadScreen("empty");
    }
    public void PauseTime()
    {
        _PauseTime = Time.time;
        isTimerStart = false;
    }
    public void ResumeTime()
    {
        // Call only after PauseTime. Otherwise _PauseTime is stale or zero and the wrong span is
        // added to delay.
        _ResumeTime = Time.time;
        // Adds up the time spent paused, which the countdown leaves out.
        delay = delay + (_ResumeTime - _PauseTime);
        isTimerStart = true;
    }
    #endregion
}
