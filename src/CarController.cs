/*
 * Drives a four-wheeled Unity physics vehicle. Each frame Update turns rear-left wheel rpm into a
 * km/h speed and tracks air time from the right-side wheels. It then applies motor torque or
 * brakes, depending on the shared DataHadler pause and game-over flags and the fuel flag. While
 * airborne it adds extra downward velocity and lets player input spin the body, and on landing it
 * may count a perfect landing and start a timed boost. When the car body hits path geometry,
 * DataHadler.TruckHealth drops by an amount that grows with tilt.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class CarController : MonoBehaviour {

	/// <summary>
	/// Speed cap in the km/h units of mfCurrentSpeed; CarMovement stops motor torque at or above
	/// it, and the boost, reset and brake methods rewrite it at run time.
	/// </summary>
	public float _MaxForwardSpeed = 100f;
	public float _MaxReverseSpeed = 50f;
	public float _MaxAngularVelocity = 2f;
	/// <summary>
	/// Motor torque put on every wheel while under the speed cap; InitialSpeed, ResetCar and the
	/// brake methods overwrite it.
	/// </summary>
	public float _MaxTorque = 20f;
	
	public Transform _CarBody;
	public Transform[] _Wheel;
	public Transform[] _Poweup;
	public Transform _trail;

	public CarType _CarType;
	public Vector3 _CenterOfMass ; 
	public WheelCollider _FLWheelCollider;
	public WheelCollider _FRWheelCollider;
	public WheelCollider _RLWheelCollider;
	public WheelCollider _RRWheelCollider;
	public CarDamageHandler	Instance;			//Instance ref for DamageHandler 
												//Var
	private float mftoKmperhour = 0.06f;		//for converting rpm to Killometer
	private float mfCurrentSpeed = 0;			//Current Speed of Car
	/// <summary>
	/// Km/h per wheel rpm, equal to wheel circumference times 0.06, set once in Start from the
	/// rear-left collider radius.
	/// </summary>
	private float mfValueForCalculateCurrentSpeed;
	private float mfbrake = 10f;					//Varibale for brake
	private float mfMaxSpeed = 20f;				//Max Speed ref var for ENgine sound
	private float mfRLMotorTorqueOnPause = 0;	//RLmotorTorque on Game Pause
	private float mfRRMotorTorqueOnPause = 0;	//RRmotorTorque on Game Pause
	private float mfFLMotorTorqueOnPause = 0;	//FLmotorTorque on Game Pause
	private float mfFRMotorTorqueOnPause = 0;	//FRmotorTorque on Game Pause
	private Vector3 mVec3VelocityOnPause;		//Velocity reference of rigidbody on pause
	private bool mbIsgrounded = true;			//check whether grounded or not
	private Vector3 CarInitialPosition;
	private Vector3 CarInitialRotation;
	/// <summary>
	/// Set while airborne; the first grounded frame after a flight uses it to run the landing check
	/// once and then clears it.
	/// </summary>
	private bool CameraCanBeShake;
	public bool isFirstTime = true;
	private Rigidbody mRigidbody;
	public Transform mTruck;
	public CarDamageHandler _CardamageHandler;
	private CarProperty mScrCarPropInstance;
	//Ref vars
	[SerializeField]	//Used for reference in Inspacetor
	private FuelHandler mScrfuelHandlerInctance;
	private WheelHit hit;
	public Transform _CarBoost;
	private  PowrUpsManager mpowerUpManager;
	public bool isBoost;
	public GameObject _ExplosionPrefab;
	public GameObject _TempExplosionPrefab;
	public bool CanBeCollide = true;

    public static CarController  _ScrCarController;    
  	
	private Vector3 CarTempVelocity;

	private Vector3 surfaceNormal;
	private float Angle;
	
	/// <summary>
	/// Publishes this car and its sibling handlers through static instances before any Start runs,
	/// so Start here and other scripts can reach them. The pose saved here is where ResetCar, and a
	/// revive with no checkpoint passed, put the car back.
	/// </summary>
	private void Awake(){
		_ScrCarController = this;
		mTruck = transform;
		CarInitialPosition = transform.position;
		CarInitialRotation = transform.eulerAngles;
		ScoreHandler.Instance = GetComponent<ScoreHandler>();
		FuelHandler.Instance = GetComponent<FuelHandler>();
		CountRotation.Instance = GetComponent<CountRotation>();
		BoostHandler.Instance  = GetComponent<BoostHandler>();
		CarDamageHandler.Instance = Instance;
	
	}
	public static CarController Inctance { get { return _ScrCarController;} }
	public float CarSpeed{ get{ return mfCurrentSpeed; } }				//Access Current car speed
	public bool IsGrounded{ get{ return mbIsgrounded; } }				//Access current carState 
	public CarProperty CarPropInstance{ get { return mScrCarPropInstance;} }

	// Use this for initialization
	void Start () {
		mScrCarPropInstance = new CarProperty();
		mRigidbody = rigidbody;
		mRigidbody.centerOfMass = _CenterOfMass;
		// Example: radius 0.5 gives 2π·0.5 ≈ 3.1416 m per turn, times 0.06 ≈ 0.1885, so 500 rpm
		// reads as about 94 km/h in Update.
		mfValueForCalculateCurrentSpeed = 2f*Mathf.PI*_RLWheelCollider.radius*mftoKmperhour;
		mScrCarPropInstance.SetCarProperty( _CarType );

		BoostHandler.Instance.enabled 		= true;
		FuelHandler.Instance.enabled   		= true;
		ScoreHandler.Instance.enabled  		= true;
		CarDamageHandler.Instance.enabled  	= true;
		mScrfuelHandlerInctance = FuelHandler.Instance;
		InputHandler.instance.carinstance = this;
		// Background, meter and offset scripts receive the truck transform to follow; the last
		// three are optional and skipped when absent.
		GameManager._gameManagerInstance._BG.GetComponent<GrassBgMovement>().AssinTruckRef(mTruck);
		GameManager._gameManagerInstance._BG.GetComponent<MountainMovement>().AssinTruckRef(mTruck);
		GameManager._gameManagerInstance._BG.GetComponent<CloudsMovement>().AssinTruckRef(mTruck);
		if(MeterOffsetManager.instance != null){
			MeterOffsetManager.instance.AssinTruckRef(mTruck);
		}
		if(BgcameraMovement.instance != null){
			BgcameraMovement.instance.AssinTruckRef(mTruck);
		}
		if(OffSetManager.instance != null){
			OffSetManager.instance.AssinTruckRef(mTruck);
		}

		mpowerUpManager = GetComponent<PowrUpsManager>();

		BoostHandler.Instance.NormalSpeed(_MaxTorque,_MaxForwardSpeed);
		BoostHandler.Instance.NormalSpeed(_MaxTorque,_MaxForwardSpeed);
	}

	// Update is called once per frame
	void Update () {

		// The rpm-based speed is negative when the wheel turns backwards.
		mfCurrentSpeed = Mathf.Round(mfValueForCalculateCurrentSpeed*_RLWheelCollider.rpm); //calculating current speed in kmh
		// Grounded state is refreshed before the air-rotation and movement steps use it.
		if(!DataHadler.GamePause){ CheckForCarNotGrounded();}
		if(!DataHadler.GameOver){CarAirRotationControl();}

		if(!DataHadler.GamePause){
			if(!DataHadler.GameOver && !mScrfuelHandlerInctance._FuelOver){
				//Engine functions
				CarMovement();
			}
			else{
				StopCar();
			}
		}
		// Extra fall while airborne, applied per frame rather than per second: 0.2 off a rising
		// vertical velocity and 0.05 off a falling one; a kinematic (paused) body is left alone.
		if(!IsGrounded && !mTruck.rigidbody.isKinematic){
			CarTempVelocity = mTruck.rigidbody.velocity;
			if(CarTempVelocity.y > 0){
				CarTempVelocity.y = CarTempVelocity.y - 0.2f;
			}
			else{
				CarTempVelocity.y = CarTempVelocity.y - 0.05f;
			}
			mTruck.rigidbody.velocity = CarTempVelocity;
		}
	}
	
	void LateUpdate(){
		if(!DataHadler.GamePause){
			if(!DataHadler.GameOver){
				EngineSound(mfCurrentSpeed,mfMaxSpeed);
			}
			else{
				EngineSound(mfCurrentSpeed,mfMaxSpeed);
			}
		}
	}
	void CarMovement(){
		// Blocks backward drift: a negative x velocity is replaced by a small forward 0.1, with z
		// zeroed and y kept.
		if(mRigidbody.velocity.x<0){
			mRigidbody.velocity = new Vector3(0.1f,mRigidbody.velocity.y,0f);
		}
		if(mfCurrentSpeed < 0){
			_RLWheelCollider.motorTorque = 100;
			_RRWheelCollider.motorTorque = 100;
		}
		// Torque is all-or-nothing against the cap, so speed hovers around _MaxForwardSpeed
		// instead of being limited smoothly.
		if(mfCurrentSpeed < _MaxForwardSpeed){
			_RLWheelCollider.motorTorque = _MaxTorque;
			_RRWheelCollider.motorTorque = _MaxTorque;
			_FLWheelCollider.motorTorque = _MaxTorque;
			_FRWheelCollider.motorTorque = _MaxTorque;
		}
		else {
			_RLWheelCollider.motorTorque = 0;
			_RRWheelCollider.motorTorque = 0;
			_FLWheelCollider.motorTorque = 0;
			_FRWheelCollider.motorTorque = 0;
		}
		// Clears brakes left by StopCar or Pause and keeps the front wheels straight.
		_RLWheelCollider.brakeTorque = 0;
		_RRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.brakeTorque = 0;
		_FRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.steerAngle = 0;
		_FRWheelCollider.steerAngle = 0;
	}
	/// <summary>
	/// Cuts drive and applies mfbrake on every wheel; Update calls it on each unpaused frame once
	/// the game is over or fuel runs out.
	/// </summary>
	public void StopCar(){
		_RLWheelCollider.motorTorque = 0;
		_RRWheelCollider.motorTorque = 0;
		_FLWheelCollider.motorTorque = 0;
		_FRWheelCollider.motorTorque = 0;
		_RLWheelCollider.brakeTorque = mfbrake;
		_RRWheelCollider.brakeTorque = mfbrake;
		_FLWheelCollider.brakeTorque = mfbrake;
		_FRWheelCollider.brakeTorque = mfbrake;
	}
	void CarAirRotationControl(){
		//Check for angular velocity of car
		if(!mbIsgrounded){
		// Input spin only starts when the body turns slower than _MaxAngularVelocity and input
		// magnitude is above 0.3. It sets angular velocity about z directly, so input 1 gives 2.9,
		// above the default cap of 2, and later frames then leave it alone until it slows.
		if(mRigidbody.angularVelocity.magnitude < _MaxAngularVelocity && Mathf.Abs(InputHandler.GetInput) > 0.3f && !mRigidbody.isKinematic){
			//CarRotation force
				mRigidbody.angularVelocity =  -Vector3.forward*InputHandler.GetInput * 2.9f;
			}
		}
	}
	void OnCollisionEnter(Collision other){
		// The flag plus WaitForCollision ignore any further contact for 0.5 seconds after one is
		// handled, so one crash costs health once.
		if(CanBeCollide){
			StartCoroutine(WaitForCollision());
			CanBeCollide = false;
			if(!DataHadler.GameOver  && mpowerUpManager._PowerUpType  != PowerUpType.SHIELD) {
				if(other.collider.CompareTag("Path"))
				{
					if(other.contacts.Length>0 && other.contacts[0].thisCollider.CompareTag("CarBody"))
					{
						if(isBoost){
							isBoost =false;
						}
						// Angle between the contact normal and the car's up axis: near 0 for a hit
						// on the underside, larger as the car lands tilted or upside down.
						surfaceNormal = other.contacts[0].normal;
						Angle = Vector3.Angle(surfaceNormal,transform.up);
						float mfdecreaseHealth;
						// Example: 90° gives 3·90/90 = 3, 70° about 1.56, 45° gives (45/3)/90 ≈
						// 0.17 and 20° about 0.056, all before division by the chosen car's damage
						// resistance; health then stays clamped to 0..1.
						if(Angle >= 80){ 
							mfdecreaseHealth = 3*Angle/90;
						}else if(Angle >= 60){
							mfdecreaseHealth = 2*Angle/90;
						}else if(Angle >= 30){
							mfdecreaseHealth = (Angle/3)/90;
						}else{
							mfdecreaseHealth = (Angle/4)/90;
						}
						mfdecreaseHealth /= GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._DamageResistance;
						DataHadler.TruckHealth -=  mfdecreaseHealth;
						DataHadler.TruckHealth = Mathf.Clamp01(DataHadler.TruckHealth);
					}
				}		
				}
			}
	}
	IEnumerator WaitForCollision(){
		yield return new WaitForSeconds(0.5f);
			CanBeCollide = true;
	}
	void CheckForCarNotGrounded(){
		// The car counts as airborne only when both right-side wheels, front and rear, are off the
		// ground.
		if(!_FRWheelCollider.isGrounded && !_RRWheelCollider.isGrounded){ 
			isBoost = true;
			CameraCanBeShake = true;
			// Take-off runs once per flight: it records the height for the camera and gives an
			// initial spin about z, whose direction follows whether the car's right axis points
			// more than 0.5 upward.
			if(mbIsgrounded){
				mbIsgrounded = false;
				CameraFallow._CameraFallow.MaxDistanceFound = false;
				CameraFallow._CameraFallow.TakeOffPosition = mTruck.position.y;
				if(mTruck.right.y > 0.5f){
					if(!mRigidbody.isKinematic){
						mRigidbody.angularVelocity =  Vector3.forward*0.67f;	//clockwise rotattion	
					}
				}
				else{
					if(!mRigidbody.isKinematic){
						mRigidbody.angularVelocity =  -Vector3.forward*0.67f;	//anticlockwise rotattion		
					}
				}
			}
			
		}
		else{
			if(!mbIsgrounded){
				mbIsgrounded = true;
			}
			// Landing check, once per flight: if the camera measured a height of at least 5 and
			// the right axis is nearly level (x above 0.95), it counts a perfect landing and,
			// while isBoost holds, starts InitialSpeed for one second.
			if(CameraCanBeShake){
				CameraCanBeShake = false;
				if(CameraFallow._CameraFallow.MaxDistance >= 5){
					if(mTruck.right.x > 0.95)
					{
						if(isBoost){
							StartCoroutine(InitialSpeed(1f));
						}
						DataHadler.PerfectLandingCount++;
					}
				}
				CameraFallow._CameraFallow.MaxDistance = 0;
			}
		}
		
	}
	//---------------------------game Pause/Unpause------------------------
	public void Pause(){
			// Saves velocity and each wheel's motor torque so Resume can put them back, then
			// freezes the body and brakes.
			DataHadler.GamePause =  true;
			mRigidbody.isKinematic = true;
			mVec3VelocityOnPause = 	mRigidbody.velocity;
			mfRLMotorTorqueOnPause = _RLWheelCollider.motorTorque;
			mfRRMotorTorqueOnPause = _RRWheelCollider.motorTorque;
			mfFLMotorTorqueOnPause = _FLWheelCollider.motorTorque;
			mfFRMotorTorqueOnPause = _FRWheelCollider.motorTorque;
			_RLWheelCollider.motorTorque = 0;
			_RRWheelCollider.motorTorque = 0;
			_FLWheelCollider.motorTorque = 0;
			_FRWheelCollider.motorTorque = 0;
			_RLWheelCollider.brakeTorque = mfbrake;
			_RRWheelCollider.brakeTorque = mfbrake;
			_FLWheelCollider.brakeTorque = mfbrake;
			_FRWheelCollider.brakeTorque = mfbrake;
			mpowerUpManager.Pause();
	}
	public void Resume(){
		DataHadler.GamePause =  false;
		// The body is made non-kinematic before its saved velocity is written back, so that
		// velocity takes effect.
		mRigidbody.isKinematic = false;
		mRigidbody.velocity = mVec3VelocityOnPause;
		_RLWheelCollider.motorTorque = mfRLMotorTorqueOnPause;
		_RRWheelCollider.motorTorque = mfRRMotorTorqueOnPause;
		_FLWheelCollider.motorTorque = mfFLMotorTorqueOnPause;
		_FRWheelCollider.motorTorque = mfFRMotorTorqueOnPause;
		_RLWheelCollider.brakeTorque = 0;
		_RRWheelCollider.brakeTorque = 0;
		_FLWheelCollider.brakeTorque = 0;
		_FRWheelCollider.brakeTorque = 0;
		mpowerUpManager.Resume();
	}
	//Engine sound function
	public void EngineSound(float currentSpeed, float topSpeed){

	}
	/// <summary>
	/// Returns the car to its starting pose with the fixed 175 speed cap and 150 torque, stopped
	/// and braked, with health and power-ups reset.
	/// </summary>
	public void ResetCar(){
		isFirstTime = true;
		_MaxForwardSpeed = 175;
		_MaxTorque = 150;
		//Set all reference var to its default value
		mRigidbody.isKinematic =  false;
		mRigidbody.velocity = Vector3.zero;
		mTruck.position = CarInitialPosition;
		mTruck.eulerAngles = CarInitialRotation;
		StopCar();
		mbIsgrounded = true;
		CameraCanBeShake = false;
		CameraFallow._CameraFallow.MaxDistance = 0f;
		CarDamageHandler.Instance.ResetCarHealth();
		mpowerUpManager.Restart();
	}
	public void ReviveCarFromLastChkPoint(){
		DataHadler.GameOver = false;
		ChkPointManager mScrChkContoller = GetComponent<ChkPointManager>();
		// Equal previous and current checkpoints mean none has been passed yet, so the car
		// restarts at its initial position; otherwise it is lifted by 1 where it is.
		if( mScrChkContoller._PrevChkPoint == mScrChkContoller._CurrentChkPoint){
			Debug.Log("ResettedFromStart");
			mTruck.position = CarInitialPosition;
		}else{
			mTruck.position = new Vector3(mTruck.position.x,mTruck.position.y+1f,mTruck.position.z);	
		}
		isFirstTime = true;
		_MaxForwardSpeed = 175;
		_MaxTorque = 150;
		//Set all reference var to its default value
		mRigidbody.isKinematic =  false;
		mRigidbody.velocity = Vector3.zero;
		mTruck.eulerAngles = CarInitialRotation;
		StopCar();
		mbIsgrounded = true;
		CameraCanBeShake = false;
		CameraFallow._CameraFallow.MaxDistance = 0f;
		CarDamageHandler.Instance.ResetCarHealth();
		// Unlike ResetCar, a revive also refills fuel and clears the fuel-over flag, so Update
		// drives again.
		DataHadler.RemainingFuel = 1f;
		GetComponent<FuelHandler>()._FuelOver = false;
		mpowerUpManager.Restart();

	}
	/// <summary>
	/// Coroutine; the first call after a reset or revive only clears isFirstTime. Later calls raise
	/// the cap to 250 and torque to 200 and show _CarBoost. After waitTime every call hides it and
	/// restores 175 and 150.
	/// </summary>
	public IEnumerator InitialSpeed(float waitTime){
		if(!isFirstTime){
			_MaxForwardSpeed = 250;
			_MaxTorque = 200;
			_CarBoost.gameObject.SetActive(true);
		}
		else{
			isFirstTime = false;
		}
		yield return new WaitForSeconds(waitTime);
		_CarBoost.gameObject.SetActive(false);
		_MaxForwardSpeed = 175;
		_MaxTorque = 150;
	}
	/// <summary>
	/// Must be started as a coroutine; its work runs before the yield. On the ground with any wheel
	/// touching, it lowers cap and torque by 10 and stops the body; in the air it pushes vertical
	/// velocity down by 0.5.
	/// </summary>
	public IEnumerator ApplyBreak(){
		if(IsGrounded){
			if(_FRWheelCollider.isGrounded || _FLWheelCollider.isGrounded || _RRWheelCollider.isGrounded || _RLWheelCollider.isGrounded){
				_MaxForwardSpeed -= 10;
				_MaxTorque -= 10;
				if(mTruck.rigidbody.velocity != Vector3.zero){
					mTruck.rigidbody.velocity = Vector3.zero;
				}
			}
		}else{
			if(!mTruck.rigidbody.isKinematic){
				Vector3 temp = mTruck.rigidbody.velocity;
				temp.y = temp.y-0.5f;
				mTruck.rigidbody.velocity = temp;
			}
		}
		yield return  new WaitForSeconds(0f);
	}
	/// <summary>
	/// Same steps as ApplyBreak with steps of 20. It returns true only when velocity is exactly
	/// zero afterwards, which the grounded case always produces.
	/// </summary>
	public bool ApplyGameOver(){
		if(IsGrounded){
			
			if(_FRWheelCollider.isGrounded || _FLWheelCollider.isGrounded || _RRWheelCollider.isGrounded || _RLWheelCollider.isGrounded){
				_MaxForwardSpeed -= 20;
				_MaxTorque -= 20;
				if(mTruck.rigidbody.velocity != Vector3.zero){
					mTruck.rigidbody.velocity = Vector3.zero;
				}
			}
		}else{
			if(!mTruck.rigidbody.isKinematic){
				Vector3 temp = mTruck.rigidbody.velocity;
				temp.y = temp.y-0.5f;
				mTruck.rigidbody.velocity = temp;
			}
		}
		if(mTruck.rigidbody.velocity.Equals(Vector3.zero)){	
			return true;
		}
		else{
			return false;
		}
	}
	public void EndBreak(){
		mRigidbody.mass = 10;
	}
	public void AddManualBoost(){
		if(!mTruck.rigidbody.isKinematic){
			// Each call adds 0.95 to velocity along the car's right (local x) axis, and does
			// nothing while the body is kinematic.
			mTruck.rigidbody.velocity = mTruck.rigidbody.velocity + 0.95f*(mTruck.right);
		}
	}
	/// <summary>
	/// Assumes at least four wheels and three power-up transforms; DeactivateCar moves the same
	/// objects to layer 17.
	/// </summary>
	public void AcivateCar(){
		_CarBody.gameObject.layer = 9;
		for(int i =0;i<4;i++){
			_Wheel[i].gameObject.layer =8;
		}
		for(int i =0;i<3;i++){
			_Poweup[i].gameObject.layer =0;
		}
		_trail.gameObject.layer =0;
	}
	public void DeactivateCar(){
		_CarBody.gameObject.layer = 17;
		for(int i =0;i<4;i++){
			_Wheel[i].gameObject.layer = 17;
		}
		for(int i =0;i<3;i++){
			_Poweup[i].gameObject.layer =17;
		}
		_trail.gameObject.layer =17;
	}
}
