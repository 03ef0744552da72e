/*
 * Fuel pickup that pulses its scale on screens taller than 640 pixels when mbEnable is set. Under
 * the truck's MAGNET power-up it waits 0.15 seconds, then pulls itself toward the truck at 100
 * units per second once within 8. Within 2 it adds 0.1 fuel, capped at 1, hides itself on the
 * "hide" layer and plays the pickup sound, and moveCollider then stops further pulls.
 */
using UnityEngine;

public class FuelCollectionHandler : MissionHandler {

	public static Transform 	_Truck;
	private Transform	mCollider;
	private float mfTime;
	public bool moveCollider;
	public bool mbEnable;
	private Vector3 mdefaultScale;
	private Vector3 mTargetScale;
	private Vector3 mTempScale;
	private float mfdistbtncarandCoin;

	private PowrUpsManager mpowerUpManger;

	private float mfSpeed = 100;
	private float mfdelay = 0.15f;
	void Awake(){
		mdefaultScale = transform.localScale;
		mTargetScale =  1.5f*mdefaultScale;
		mCollider = transform;
		mTempScale = mTargetScale;
		moveCollider = true;
	}
	void Start () {
		mpowerUpManger = _Truck.GetComponent<PowrUpsManager>();
	}
	
	// Update is called once per frame
	void Update () {
		if(Screen.height>640 && mbEnable){
			// Scale moves 0.001 per frame toward mTempScale, which switches between 1.5 times and
			// the original scale each time it is reached.
			if(transform.localScale != mTempScale){
				transform.localScale = Vector3.MoveTowards(transform.localScale,mTempScale,0.001f);	
			}
			else if (transform.localScale == mTargetScale){
				mTempScale = mdefaultScale;	
			}
			else if(transform.localScale == mdefaultScale){
				mTempScale = mTargetScale;	
			}
		}
		if(mpowerUpManger._PowerUpType == PowerUpType.MAGNET && moveCollider){
			if(mfTime <mfdelay){
				mfTime+=Time.deltaTime;
			}else{

			mfdistbtncarandCoin = Vector3.Distance(mCollider.position,_Truck.position);
			
			if(mfdistbtncarandCoin < 8f){
					if(mCollider.gameObject.layer != 0 )
					{
						mCollider.gameObject.layer = 0;
					}
					mCollider.position = Vector3.MoveTowards(mCollider.position,_Truck.position,mfSpeed*Time.deltaTime);
			}
			if(mfdistbtncarandCoin  <= 2f){
				DataHadler.RemainingFuel= 	DataHadler.RemainingFuel + 0.1f;
				if(DataHadler.RemainingFuel >= 1){
					DataHadler.RemainingFuel = 1;
				}
				moveCollider = false;
				mCollider.gameObject.layer = LayerMask.NameToLayer("hide");
				AudioManager.instance.CoinCollectionSound();
			}
		}
		}
	}
}
