/*
 * Shows the control hints for touch or tilt input. Once the entry animation ends, it holds the
 * car's brake for about two seconds and then loads the gameplay screen. When the screen's exit
 * animation finishes, the brake and any boost are ended.
 */
using UnityEngine;

public class LoadingScreen : GUIItemsManager 
{
	public GUIText _LoadingText;
	public Texture2D _TouchTexture;
	public Texture2D _TiltTexture;
	public Texture2D _leftTiltTexture;
	public GUITexture _LeftCotntrol;
	public GUITexture _RightTexture;
	public GUIText _LeftInformationText;
	public GUIText _RightInformationText;
	bool isCountDownStart;
	float startTime;
	int waitingtime=2;
	void Start()
	{
		if(GameManager._gameManagerInstance._IsRemoveAds)
		{
			// Moves the loading text to y 0.11 and updates its entry animation end point to match,
			// so the animation does not return it to the old spot.
			_LoadingText.transform.position = new Vector3(_LoadingText.transform.position.x,0.11f,_LoadingText.transform.position.z);
			_LoadingText.GetComponent<MenuItemEntryAnim>()._EndPos = new Vector3(_LoadingText.transform.position.x,0.11f,_LoadingText.transform.position.z);
		}
		Init();
		System.GC.Collect();
		if(GameManager._gameManagerInstance._Istouch)
		{
			_LeftCotntrol.texture = _TouchTexture;
			_RightTexture.texture = _TouchTexture;
			_LeftInformationText.text = "Touch left\nto rotate left";
			_RightInformationText.text = "Touch right\n to rotate right";
		}
		else
		{
			_LeftCotntrol.texture = _leftTiltTexture;
			_RightTexture.texture = _TiltTexture;
			_LeftInformationText.text = "Tilt left\n to rotate left";
			_RightInformationText.text = "Tilt right\n to rotate right";

		}
	}
	
	void Update()
	{
		if(isCountDownStart)
		{
			// The elapsed time is truncated, so with a wait of 2 the switch happens once two full
			// seconds have passed, not at 1.5.
			if((int)(Time.time-startTime)>=waitingtime)
			{
				isCountDownStart=false;
				_screenManager.LoadScreen("GamePlay");
				GameManager._gameManagerInstance.ChangeCoinColor( GameManager._gameManagerInstance._CarNo);
			}
			else
			{
				// While counting down, a new ApplyBreak coroutine is started each frame.
				StartCoroutine(CarController._ScrCarController.ApplyBreak());
			}
		}
	}
	#region GUIManager Code
	public override void OnEntryAnimationCompleted ()
	{
		StartCoroutine(CarController._ScrCarController.ApplyBreak());
		// The countdown begins only after the entry animation, so the animation's length is not
		// part of the two seconds.
		startTime = Time.time;
		isCountDownStart=true;
	}
	
	public override void OnExitAnimationCompleted ()
	{
		CarController._ScrCarController.EndBreak();
		BoostHandler.Instance.EndBoost();
	}
	

	#endregion
}
