using UnityEngine;

/// <summary>
/// Shows one screen at a time from its list of screen prefabs. Loading a screen makes the current
/// one leave first; the screen asked for last is the one shown.
/// </summary>
public class ScreenManager : MonoBehaviour
{
    public GUIItemsManager[] _Screens;
    public string _FirstScreen;
    public string userdata;

    bool mbIsInputEnabled = true;
    GUIItemsManager mCurrentScreen;
    string mNextScreen;

    void Start()
    {
        LoadScreen(_FirstScreen);
    }

    /// <summary>
    /// False too while the current screen leaves, so a leaving screen takes no more input.
    /// </summary>
    public bool IsInputEnabled
    {
        get { return mbIsInputEnabled && mNextScreen == null; }
    }

    public void LoadScreen(string name)
    {
        bool isLeaving = mNextScreen != null;
        mNextScreen = name;
        if (isLeaving)
            return;
        // A screen that destroyed itself is just gone.
        if (mCurrentScreen == null)
            ShowNextScreen();
        else
            mCurrentScreen.Leave(OnScreenLeft);
    }

    void OnScreenLeft()
    {
        Destroy(mCurrentScreen.gameObject);
        ShowNextScreen();
    }

    void ShowNextScreen()
    {
        GUIItemsManager prefab = System.Array.Find(_Screens, screen => screen.name == mNextScreen);
        mNextScreen = null;
        mCurrentScreen = Instantiate(prefab) as GUIItemsManager;
        mCurrentScreen.name = prefab.name;
        mCurrentScreen.transform.parent = transform;
        mCurrentScreen._screenManager = this;
    }

    public void EnableInput()
    {
        mbIsInputEnabled = true;
    }

    public void DisableInput()
    {
        mbIsInputEnabled = false;
    }
}
