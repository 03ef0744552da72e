/*
 * A popup whose text animates onto the gameplay multiplier label. When it arrives, the popup
 * destroys itself. Because Destroy takes effect after the frame, the multiplier update, font
 * change and NextMultiplier popup that follow still run.
 */
using UnityEngine;

public class ScoreIncreaser : GUIItemsManager
{
    public GUIText _ScoreIncreasor;
	// Use this for initialization
	void Start () 
    {
        Init();

        if (GamePlayScreenManager.instance != null)
        {
            _ScoreIncreasor.GetComponent<MenuItemEntryAnim>()._EndPos = GamePlayScreenManager.instance._multiplierValue.transform.position;
        }
        
	}
    #region implemented abstract members of GUIItemsManager

    public override void OnEntryAnimationCompleted()
    {
        Destroy(gameObject);
        GamePlayScreenManager.instance.UpdateMultiplier();
        GamePlayScreenManager.instance.ChangeFonSize();
        GameManager._gameManagerInstance._popUpScreen.LoadScreen("NextMultiplier");
    }

    #endregion
}
