/*
 * Turns mouse, touch, tilt and keyboard input into a steering value and into brake or boost calls
 * on the car. Each frame, Update eases the static mfTouchValue toward -1 or 1 while steering is
 * held and toward 0.3 when nothing is pressed; other code reads it through GetInput. A screen
 * raycast decides the action by the tag of the object hit: TP surfaces steer by screen half, and
 * BtnBoost starts braking on CarController. Releasing the mouse or Space ends braking and boost.
 */
using UnityEngine;

public class InputHandler : MonoBehaviour 
{
	public Camera _Camera;
	RaycastHit RayHit;

	public static InputHandler instance;
	GameObject mObLastSelectedObject;
	GameObject mObCurSelectedObj;
	public Texture2D _NormalTexture;
	public Texture2D _PressedTexture;
	public LayerMask _Layernew;
	
	float mfLeftRamp;
	float mfRightRamp;
	

	/// <summary>
	/// Ramp growth per second. With 0.02 s frames each ramp gains 0.17 per frame, so after six held
	/// frames it passes 1 and Lerp snaps the value to its target.
	/// </summary>
	private  float mfTouchSenstivity = 8.5f;
	private  static int miDir;
	private  static bool mbTouchEnable;
	private  static bool mbInverted;


	static float mfTouchValue = 0;
	
	void Start () 
	{
		instance = this;
		_layer.value = -1;
		if(DataHadler.Inverted == 1)
		{
			mbInverted = true;
		}
	}
	
	void Update() 
	{
		// All layers are included while grounded with boost left; once boost is gone, every layer
		// except 25.
		if(carinstance.IsGrounded && DataHadler.RemainingBoost != 0)
		{
			_layer.value = -1;
		}
		else if(DataHadler.RemainingBoost <= 0)
		{
			_layer.value = 1<<25;
			_layer.value = ~_layer.value;
		}
		if(Input.GetMouseButtonDown(0))
		{
			mbTouchEnable = true;
		}
			

		if(GameManager._gameManagerInstance._IsTilt)
		{
			// Tilt steering applies only in the air and when not inverted; otherwise both ramps
			// reset, so the next tilt starts slowly.
			if(!mbInverted && !CarController._ScrCarController.IsGrounded)
			{
				if(Input.acceleration.x > 0.1f || Input.GetKey(KeyCode.RightArrow))
				{   
					mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
					mfTouchValue = Mathf.Lerp(mfTouchValue, 1, mfRightRamp);
				}
				else if(Input.acceleration.x < -0.1f || Input.GetKey(KeyCode.LeftArrow))
				{
					mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
					mfTouchValue = Mathf.Lerp(mfTouchValue, -1, mfLeftRamp);
				}
			}
			else{
				mfLeftRamp = 0;
				mfRightRamp = 0;
			}
		}	

		if(Input.GetKey(KeyCode.Space))
		{
			// This runs every frame the key is held, so a new ApplyBreak coroutine starts each
			// frame.
			StartCoroutine(CarController._ScrCarController.ApplyBreak());
		}

		if(Input.GetKeyUp(KeyCode.Space))
		{
			CarController._ScrCarController.EndBreak();
			BoostHandler.Instance.EndBoost();
		}

		if (Input.GetMouseButton(0))
		{	

			// Objects on the _Layernew layers are excluded from the hit test.
			if (Physics.Raycast(_Camera.ScreenPointToRay(Input.mousePosition), out RayHit, Mathf.Infinity, ~_Layernew))
			{
				mObCurSelectedObj = RayHit.collider.gameObject;
				if (mObCurSelectedObj != mObLastSelectedObject)
				{			
					mObLastSelectedObject = mObCurSelectedObj;		
				}
				if(mObCurSelectedObj.CompareTag("TP"))
				{
					if(GameManager._gameManagerInstance._Istouch)
					{
						if(!mbInverted)
						{
							if(Input.mousePosition.x < Screen.width/2)
							{
								mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue, -1, mfLeftRamp);
							}
							else
							{
								mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue, 1, mfRightRamp);
							}
						}
						else
						{
							// Inverted mode swaps the halves: the right half steers toward -1 and
							// the left half toward 1.
							if(Input.mousePosition.x > Screen.width/2)
							{
								mfLeftRamp = Mathf.MoveTowards(mfLeftRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue, -1, mfLeftRamp);
							}
							else
							{
								mfRightRamp = Mathf.MoveTowards(mfRightRamp, 1.3f, mfTouchSenstivity * Time.deltaTime);
								mfTouchValue = Mathf.Lerp(mfTouchValue, 1, mfRightRamp);
							}
						}
					}
				}
				else if(mObCurSelectedObj.CompareTag("BtnBoost"))
				{
					if(!DataHadler.GameOver)
					{
						mObCurSelectedObj.renderer.material.mainTexture = _PressedTexture;

						if(CarController._ScrCarController != null)
						{
							StartCoroutine(CarController._ScrCarController.ApplyBreak());
						}
					}
				}
			}
			
		}
		else
		{
			mfLeftRamp = 0;
			mfRightRamp = 0; 
			// With no input the value drifts to 0.3, not 0, at 2 units per second.
			mfTouchValue =  Mathf.MoveTowards(mfTouchValue, 0.3f , 2 * Time.deltaTime);
		}
		
		// Restores both brake button textures and stops braking and boost once the press ends.
		if (Input.GetMouseButtonUp(0))
		{
			if(GamePlayScreenManager.instance != null)
			{
				GamePlayScreenManager.instance._LeftBreak.gameObject.renderer.material.mainTexture = _NormalTexture;
				GamePlayScreenManager.instance._RightBreak.gameObject.renderer.material.mainTexture = _NormalTexture;
			}

			if(CarController._ScrCarController != null)
			{
				CarController._ScrCarController.EndBreak();
				BoostHandler.Instance.EndBoost();
			}
		}
	}

	#region KeyStrokes

	public static int Direction
	{
		get{ return miDir;} set{ miDir = value;}
	}

	public static bool TouchEnable
	{
		get{ return mbTouchEnable;} set{mbTouchEnable = value;}
	}

	public static float GetInput
	{
		get{ return mfTouchValue;}
	}

	#endregion

	#region VARIABLES AND REFERENCES
	
	public LayerMask _layer = -1;
	public CarController carinstance;
	
	#endregion
}
