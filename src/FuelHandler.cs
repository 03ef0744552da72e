/*
 * Drains a shared fuel level over time, refills it when the car's trigger meets fuel drums, and
 * ends the run when the tank is empty. Update lowers DataHadler.RemainingFuel on each unpaused
 * frame, at a rate that Start sets from the chosen car's capacity. OnTriggerEnter adds drum
 * amounts, capped at 1. An empty tank ends the game only once the car is grounded, and then the
 * Continue screen opens.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class FuelHandler : MonoBehaviour 
{
	#region PUBLIC_VARS
    public float mfFuelDecreasingFactor;

    public bool _FuelOver;
	#endregion PUBLIC_VARS
	
	#region PRIVATE_VARS
	
	private static FuelHandler mScrFueHandlerInstance = null;

	private float mfRemainingFuel = 1.0f;
	private float mfsmallDrumCapacity = 0.02f;
	private float mfBigDrumCapacity = 0.3f;

    bool isPlayCollectionSound = true;
	
    #endregion PRIVATE_VARS

    void Start() 
    {
        EventManager.GameStart += ResetFuel;
        // The rate is per second of play, so a full tank of 1 lasts 2 × capacity / 0.1 seconds; a
        // capacity of 5 gives 0.01 per second and 100 seconds.
        mfFuelDecreasingFactor = 0.1f / (GameManager._gameManagerInstance._Carmanager._Cars[GameManager._gameManagerInstance._CarNo]._FuelCapacity * 2.0f);
    }

    void Update()
    {
        if (!DataHadler.GameOver && !DataHadler.GamePause)
        {
            DataHadler.RemainingFuel -= 1.0f * mfFuelDecreasingFactor * Time.deltaTime;
        }

        // While the car is airborne CallGameOver does nothing, so this check starts it again each
        // frame until the car lands.
        if (!DataHadler.GameOver && DataHadler.RemainingFuel <= 0f)
        {
            DataHadler.RemainingFuel = 0;
            StartCoroutine(CallGameOver(0.0f));
        }
    }

    IEnumerator CallGameOver(float time)
    {
        if (CarController._ScrCarController.IsGrounded)
        {
            _FuelOver = true;
            DataHadler.GameOver = true;
            yield return new WaitForSeconds(0f);
            // Making the body kinematic stops physics from moving the car behind the Continue
            // screen.
            CarController._ScrCarController.gameObject.rigidbody.isKinematic = true;
            GameManager._gameManagerInstance._otherScreenManager.LoadScreen("Continue");
        }
    }

    void OnGUI()
    {

    }

    void OnTriggerEnter(Collider other)
    {
        switch (other.tag)
        {
            case "Fuel1":
                // The flag lets only one sound play per 0.1 seconds when several drums are hit
                // close together.
                if (!DataHadler.GameOver && isPlayCollectionSound)
                {
                    isPlayCollectionSound = false;
                    StartCoroutine(PlayCoinCollectionSound());
                }

                // Moving the drum to the "hide" layer takes it out of view and collision, and out
                // of the magnet's reach, so it cannot be collected twice.
                other.gameObject.layer = LayerMask.NameToLayer("hide");
                other.GetComponent<FuelCollectionHandler>().moveCollider = false;
                mfRemainingFuel += mfsmallDrumCapacity;
                _FuelOver = false;
                mfRemainingFuel = Mathf.Clamp01(mfRemainingFuel);
                DataHadler.RemainingFuel += mfsmallDrumCapacity;
                if (DataHadler.RemainingFuel > 1.0f)
                {
                    DataHadler.RemainingFuel = 1.0f;
                }
                break;

            case "Fuel2":
                mfRemainingFuel += mfBigDrumCapacity;
                _FuelOver = false;
                mfRemainingFuel = Mathf.Clamp01(mfRemainingFuel);
                // A big drum at 0.85 gives 1.15, which is clamped to 1.
                DataHadler.RemainingFuel = Mathf.Clamp01(DataHadler.RemainingFuel + mfBigDrumCapacity);
                break;
        }
    }

	#region SERVICES
    
    public static FuelHandler Instance
    {
        get 
		{ 
			return mScrFueHandlerInstance;
		}

        set 
		{ 
			if(mScrFueHandlerInstance== null) 
			{
				mScrFueHandlerInstance = value; 
			}
		}
    }
	#endregion SERVICES

    public IEnumerator PlayCoinCollectionSound()
    {
        AudioManager.instance.CoinCollectionSound();
        yield return new WaitForSeconds(0.1f);
        isPlayCollectionSound = true;
    }

    public void ResetFuel() 
    {
        mfRemainingFuel = 1;
        _FuelOver = false;
    }
}
