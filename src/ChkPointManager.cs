/*
 * Raises the score multiplier at distance checkpoints that spread further apart. Once
 * ScoreHandler's distance reaches _CurrentChkPoint, Update bumps the DataHadler counters, moves
 * the next checkpoint out by Multiplier·1000 and shows it. Start keeps the inspector values in the
 * mi fields so GameStart can restore them.
 */
using UnityEngine;

public class ChkPointManager : MonoBehaviour {
	public int _CurrentChkPoint;
	public int miCurrentChkPoint;
	public int miPrevChkPoint;
	public int _PrevChkPoint;
	
	void Start () {
		miCurrentChkPoint = _CurrentChkPoint;
		miPrevChkPoint = _PrevChkPoint;
		EventManager.GameStart += GameStart;
		EventManager.Home += Home;
		_PrevChkPoint = _CurrentChkPoint;
		DataHadler.NextMultiplier =_CurrentChkPoint;
	}

	void Update () {
		if(ScoreHandler.mScrScoreHandler.mfDistanceTravel >= _CurrentChkPoint){
			DataHadler._TotalChkPoint ++;
			DataHadler.Multiplier++;
			_PrevChkPoint = _CurrentChkPoint;
			// Example: checkpoint 1000 with Multiplier going from 1 to 2 sets the next one at
			// 3000.
			_CurrentChkPoint = _CurrentChkPoint + (DataHadler.Multiplier)*1000;
			DataHadler.NextMultiplier = _CurrentChkPoint;
			GameManager._gameManagerInstance._NextmultiplierText.text = _CurrentChkPoint.ToString();
			GameManager._gameManagerInstance._otherScreenManager.LoadScreen("ScoreIncreasor");
		}
	}
	void GameStart(){
		ScoreHandler.mScrScoreHandler.mfDistanceTravel = 0;
		_CurrentChkPoint =  miCurrentChkPoint;
		DataHadler.NextMultiplier = miCurrentChkPoint;
		_PrevChkPoint = miPrevChkPoint;
		this.enabled = true;
	}
	void Home(){
		EventManager.GameStart -= GameStart;
		EventManager.Home -= Home;
	}
}
