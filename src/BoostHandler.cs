/*
 * Raises the shared CarController's top speed and torque limits for a while, then puts back the
 * values stored through NormalSpeed. Boost is called again and again while boosting: it applies
 * the boost limits and drains DataHadler.RemainingBoost, scaled by the current car's boost
 * capacity, and it goes back to the normal limits once the reserve is empty. HeadStartBoost
 * applies stronger limits, which Update reverts after more than one second of frame time has added
 * up, but only while the game is not over.
 */
using UnityEngine;

public class BoostHandler : MonoBehaviour
{
    static BoostHandler mScrBoostHandlerInstance = null;

    float mfCarNormalSpeed;
    float mfCarNormalAcc;
    float mftime;
    bool mbHeadStartBoost ;

    CarController mScrCarControllerInstance;

    // Use this for initialization
    void Start()
    {
        mScrCarControllerInstance = CarController.Inctance;
    }


    void Update()
    {
        if (!DataHadler.GameOver)
        {
            if (mbHeadStartBoost)
            {
                mftime += Time.deltaTime;
                if (mftime > 1f)
                {
                    mftime = 0f;
                    mbHeadStartBoost = false;
                    EndBoost();
                }

            }
        }
    }

    

    public void Boost()
    {
        StartBoost();
        if (DataHadler.RemainingBoost > 0)
        {
            // The drain grows with frame time and shrinks as the selected car's boost capacity
            // entry grows.
            DataHadler.RemainingBoost -= (1 / GameManager._gameManagerInstance._CarBoostCapacity[GameManager._gameManagerInstance._CarNo]) * Time.deltaTime;
        }
        else
        {
            EndBoost();
        }
    }

    public static BoostHandler Instance
    {
        get
        {
            return mScrBoostHandlerInstance;
        }

        set
        {
            // Only an assignment made while the stored instance is null takes effect, so later
            // assignments are ignored.
            if (mScrBoostHandlerInstance == null)
            {
                mScrBoostHandlerInstance = value;
            }

        }
    }


    public void HeadStartBoost()
    {
        mbHeadStartBoost = true;
        
        mScrCarControllerInstance._MaxForwardSpeed = 170f;
        mScrCarControllerInstance._MaxTorque = 90f;

    }

    public void StartBoost()
    {
        mScrCarControllerInstance._MaxForwardSpeed = 120f;
        mScrCarControllerInstance._MaxTorque = 65;
    }

    public void EndBoost()
    {
        // Restores whatever NormalSpeed last stored; before NormalSpeed is first called, both
        // limits are set to zero.
        mScrCarControllerInstance._MaxForwardSpeed = mfCarNormalSpeed;
        mScrCarControllerInstance._MaxTorque = mfCarNormalAcc;
    }

    public void NormalSpeed(float acc, float speed)
    {
        mfCarNormalAcc = acc;
        mfCarNormalSpeed = speed;
    }

    public float BoostRemaining
    {
        get
        {
            return DataHadler.RemainingBoost;
        }
        set
        {
            // Assigning adds to the reserve instead of replacing it: BoostRemaining = 0.3 raises
            // it by 0.3.
            DataHadler.RemainingBoost += value;
        }
    }

    public void ResetBoost()
    {
        DataHadler.RemainingBoost = 0f;
    }
}
