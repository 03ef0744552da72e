/*
 * Runs the settings screen, which blocks game input while it is open and turns it back on when the
 * player leaves. Buttons save the tilt or touch choice, ask the external interface to switch the
 * microphone on or off, or open the privacy policy page. For one build type, a repeating timer
 * keeps the two microphone opt buttons in step with the microphone state reported by the external
 * interface.
 */
using UnityEngine;

public class SettingsScreenManager : GUIItemsManager
{
    public GameObject Optoff, OptOn,PrivacyPolicy, info;
    public GameObject OptOutText;
    void Start()
    {
        Init();
        if (ExternalInterfaceHandler.Instance.BuildType == eEXTERNAL_Build_Type.FreeWithAlphonso)
            InvokeRepeating("SetMicButtonStatus", 0f, 0.5f);


        GameManager._gameManagerInstance._ScreenManager.DisableInput();
    
    }
    public override void OnBackButton()
    {
        // Leaving loads the "empty" screen and undoes the DisableInput call made in Start; the
        // "2_Back" button does the same.
        _screenManager.LoadScreen("empty");
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }
    public override void OnExitAnimationCompleted()
    {
        GameManager._gameManagerInstance._ScreenManager.EnableInput();
    }
    public override void OnSelectedEvent(GUIItem item)
    {
        if (item.name == "2_Back")
        {
            _screenManager.LoadScreen("empty");
            GameManager._gameManagerInstance._ScreenManager.EnableInput();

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
        if (item.name == "OptOn")
        {
            // The buttons are not toggled here; MicCallback reads the state back, so the buttons
            // show what the external side reports.
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "1", MicCallback);
        }
        if (item.name == "OptOff")
        {
            ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.MicStatus, "0", MicCallback);
        }
        if (item.name == "PrivacyPolicy")
        {
            Application.OpenURL("http://studio.example/privacy-policy/");
        }


    }
    void MicCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result)
    {
        SetMicButtonStatus();
    }

    void SetMicButtonStatus()
    {
        bool isMicOn= ExternalInterfaceHandler.Instance.IsMicOn;
        // The button shown is the opposite of the current state, so with the microphone on, only
        // the opt-off button can be pressed.
        if (isMicOn)
        {
            Optoff.gameObject.SetActive(true);
            OptOn.gameObject.SetActive(false);
        }
        else
        {
            Optoff.gameObject.SetActive(false);
            OptOn.gameObject.SetActive(true);
        }

    }


    
}
