/*
 * Runs the pause menu. While it is open, input to the main screen manager is blocked, background
 * full-screen ads are enabled, and a full-screen ad is shown once the entry animation ends. Resume
 * and Back run the same steps: clear the screen, resume the car and events, and end braking and
 * boost. Home reloads the first scene and resets run data. Restart starts a new run on the
 * gameplay screen, and the two control buttons save and apply tilt or touch input.
 */
using UnityEngine;

public class PauseScreenManager : GUIItemsManager
{
	// Use this for initialization
	void Start () 
    {
        Init();
        GameManager._gameManagerInstance._ScreenManager.DisableInput();
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;   
    }
   
    public override void OnBackButton()
    {
        // Mirrors the Resume button, so change both together.
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        _screenManager.LoadScreen("empty");
        CarController.Inctance.Resume();
        EventManager.ResumeTrigger();
        CarController._ScrCarController.EndBreak();
        BoostHandler.Instance.EndBoost();
    }
    #region implemented abstract members of GUIItemsManager

    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }
    public override void OnEntryAnimationCompleted()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, "2", null);
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "2_HomeBtn")
        {
            // Run data, score, fuel and health are reset after the scene load is requested, and
            // then the home event fires.
            _screenManager.LoadScreen("empty");
            Application.LoadLevel("scene1");
            DataHadler.OnGameRestart();
            ScoreHandler.Instance.ResetScore();
            FuelHandler.Instance.ResetFuel();
            CarDamageHandler.Instance.ResetCarHealth();
            EventManager.HomeTrigger();
            
          

        }
        if (item.name == "2_RestartBtn")
        {
            _screenManager.LoadScreen("empty");
            EventManager.GameStartTrigger();
            GameManager._gameManagerInstance._ScreenManager.LoadScreen("GamePlay");
            // The coroutine runs on this component and is started after the gameplay screen is
            // loaded.
            StartCoroutine(GamePlayScreenManager.instance.UpdateTexts());
        }
        if (item.name == "2_ResumeBtn")
        {
            ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
            _screenManager.LoadScreen("empty");
            CarController.Inctance.Resume();
            EventManager.ResumeTrigger();
            CarController._ScrCarController.EndBreak();
            BoostHandler.Instance.EndBoost();

        }
        if (item.name == "2_TiltControl")
        {
            // Each button saves its choice, and SetControl reads it back.
            PlayerPrefs.SetInt("Control", 1);
            GameManager._gameManagerInstance.SetControl();
        }
        if (item.name == "2_TouchControl")
        {
            PlayerPrefs.SetInt("Control", 0);
            GameManager._gameManagerInstance.SetControl();
        }
        
    }

    #endregion
}
