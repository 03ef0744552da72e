/*
 * A popup that closes itself by loading the empty screen into the popup manager as soon as its
 * entry animation ends.
 */
using UnityEngine;

public class HighestScorePop : GUIItemsManager
{

	// Use this for initialization
	void Start () 
    {
        Init();
	}
    #region implemented abstract members of GUIItemsManager

    public override void OnEntryAnimationCompleted()
    {
        GameManager._gameManagerInstance._popUpScreen.LoadScreen("empty");
    }
 
    #endregion
}
