using UnityEngine;

public class CoinCollectionHandler : MissionHandler {
	public static Transform 	_Truck;
	private Transform	mCollider;
 // collider transform

	private float mfTime;
	public bool moveCollider;
	public bool mbEnable;
	private Vector3 mdefaultScale;
	private Vector3 mTargetScale;
	private Vector3 mTempScale;

	private PowrUpsManager mPowerUpManager;

	private float mfScreenHeight;

	private float mfSpeed = 20;
	private float mfdelay = 0.15f;

	private float mfdistbtncarandCoin;
	void Awake(){
		mdefaultScale = transform.localScale;
		mTargetScale =  1.5f*mdefaultScale;
		mCollider = transform;
		mTempScale = mTargetScale;
		
		moveCollider = true;
	}
	void Start () {
		mfScreenHeight = Screen.height;
		mPowerUpManager =_Truck.GetComponent<PowrUpsManager>();
	}
	
	// Update is called once per frame
	void Update () {
		// The pulse animation only runs on screens taller than 640 px. The scale changes by 0.001
		// per frame, and the direction flips when the scale exactly equals one of its ends.
		if(mfScreenHeight>640 && mbEnable){
			if (transform.localScale.Equals(mTargetScale)){	//mTargetScale  = defaultScale
				mTempScale = mdefaultScale;			//so assign defaultScale to the mTempScale so it return to the target scale
			}
			else if(transform.localScale.Equals(mdefaultScale)){ //if it is equal with default scale we need
				mTempScale = mTargetScale;			// to again grow the scale as well as reduce the defaultScale
			}else{
				 transform.localScale = Vector3.MoveTowards(transform.localScale,mTempScale,0.001f);
			}
			
		}
		//MagnetMethod
		if(mPowerUpManager._PowerUpType  == PowerUpType.MAGNET && !DataHadler.GameOver && moveCollider){
			// Magnet pull begins 0.15 s after this coin first sees an active magnet; mfTime is
			// never reset.
			if(mfTime <mfdelay){
				mfTime+=Time.deltaTime;
			}else{
			mfdistbtncarandCoin = Vector3.Distance(mCollider.position,_Truck.position);
			
			// Within 8 units, the coin is counted once when its layer first becomes 0, then it
			// chases the truck at truck speed + 10 so it always catches up. Within 2 units it is
			// hidden and stops moving.
			if(mfdistbtncarandCoin <=8f){
					if(mCollider.gameObject.layer != 0 )
					{
						mCollider.gameObject.layer = 0;
						DataHadler.TotalCoinCollectedPerGame++;
					}
					mfSpeed = _Truck.rigidbody.velocity.magnitude + 10;
					mCollider.position = Vector3.MoveTowards(mCollider.position,_Truck.position,mfSpeed*Time.deltaTime);
			}
			if(mfdistbtncarandCoin  <= 2f){
				moveCollider = false;
				mCollider.gameObject.layer = LayerMask.NameToLayer("hide");
				AudioManager.instance.CoinCollectionSound();
			}

			}
		}
	}
	/// <summary>
	/// A touch takes the coin out of the magnet's reach and counts it, double under COINDOUBLER,
	/// unless the magnet already counted it (layer 0).
	/// </summary>
	void OnTriggerEnter(Collider Other){
		moveCollider = false;
		bool isCounted = mCollider.gameObject.layer == 0;
		mCollider.gameObject.layer = LayerMask.NameToLayer("hide");
		AudioManager.instance.CoinCollectionSound();
		if(isCounted)
			return;
		if(mPowerUpManager._PowerUpType == PowerUpType.COINDOUBLER){
			DataHadler.TotalCoinCollectedPerGame+=2;
		}
		else{
			DataHadler.TotalCoinCollectedPerGame++;
		}
	}
}
