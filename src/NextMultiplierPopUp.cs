/*
 * Shows the next multiplier value in a pop-up, then 0.7 seconds after its entry animation ends,
 * swaps the pop-up screen to "empty".
 */
using UnityEngine;
using System.Collections;

public class NextMultiplierPopUp : GUIItemsManager {

	public GUIText _NextMultiplier;
	// Use this for initialization
	void Start () {
		Init ();
		_NextMultiplier.text = " Next Multiplier At:"+DataHadler.NextMultiplier.ToString ();
	}
	
	public override void OnEntryAnimationCompleted ()
	{
		base.StartCoroutine (wait ());
	}
	
	public IEnumerator wait()
	{
		yield return new WaitForSeconds (0.7f);
		// The pop-up closes itself by loading the "empty" screen.
		GameManager._gameManagerInstance._popUpScreen.LoadScreen ("empty");
	}
}
