/*
 * Runs the timed power-ups a car can pick up: a magnet, a shield and a coin doubler. A trigger
 * pickup reads the base time and upgrade level from the game manager, shows the matching visual
 * and tells the path handler to stop offering power-ups. It then starts two countdowns from one
 * StartTime. Update ends the effect when the first countdown runs out; when the second runs out,
 * it lets the path offer power-ups again and reopens pickup. Pause and Resume shift StartTime so
 * paused time is skipped, and Restart clears everything for a new run.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PowrUpsManager : MonoBehaviour 
{
    #region PUBLIC_VARS
    public static PowrUpsManager instance;
    public int mRemainingPowerUpEffectTime;
    public int _TotalEffectTime;
    public int _PowerUpgenrationRemainingTime;
    public int _TotalPowerUpgenerationTime;
    #endregion PUBLIC_VARS

    #region PRIVATE_VARS
    int mUpgradeTime;
    float StartTime = 0;
    float PauseTime = 0;
    float ResumeTime = 0;
    bool isCountDownStart = false;
    bool isPowerUpGenReamingTimeStart = false;
    public PowerUpType _PowerUpType = PowerUpType.NONE;
    public List<Transform> mPowerUp = new List<Transform>();
    public GameObject _Magnet, _Shield, _Coindoubler;
    /// <summary>
    /// Closed on each pickup and reopened only when the generation countdown ends or on Restart, so
    /// a second power-up cannot be taken while one is in its cycle.
    /// </summary>
    bool mCanBeCollide = true;
    #endregion PRIVATE_VARS

    void Awake() 
    {
        // No null check: the last instance to wake is the one other scripts reach.
        instance = this;
    }
    void Start() 
    {
    }

    void Update()
    {
        if (isCountDownStart)
        {
            // Resume moves StartTime on by each pause, so only time of play counts. With a start at
            // 10, a pause from 20 to 25, now 30 and a total of 15, the result is 15 - (30 - 15) = 0.
            mRemainingPowerUpEffectTime = _TotalEffectTime - (int)(Time.time - StartTime);

            if (mRemainingPowerUpEffectTime <= 0)
            {
                isCountDownStart = false;
                // Only the effect ends here; the generation countdown keeps running, so pickup
                // stays closed until it also reaches zero.
                _PowerUpType = PowerUpType.NONE;
                _Magnet.SetActive(false);
                _Shield.SetActive(false);
                _Coindoubler.SetActive(false);
            }
        }
        if (isPowerUpGenReamingTimeStart)
        {
            // This shares StartTime with the effect countdown, so both timers measure from the same
            // pickup.
            _PowerUpgenrationRemainingTime = _TotalPowerUpgenerationTime - (int)(Time.time - StartTime);

            if (_PowerUpgenrationRemainingTime <= 0)
            {
                isPowerUpGenReamingTimeStart = false;
                PathHandler._ScrPathHandlerInstance.ActivatePowerUp(true);
                // Reopening goes through the coroutine, so mCanBeCollide turns true on a later
                // frame rather than in the same Update.
                StartCoroutine(ActivatePowerUp());
            }
        }
    }
    
    void OnTriggerEnter(Collider other)
    {
        if (mCanBeCollide)
        {
            if (other.tag == "Magnet")
            {
                mCanBeCollide = false;
                // Each upgrade level adds three seconds: a base of 10 at level 2 gives 16 seconds.
                // Index 0 is read for the magnet, 1 for the shield and 2 for the coin doubler.
                mUpgradeTime = GameManager._gameManagerInstance._PowerUp[0].currentUpgrade * 3;
                _TotalEffectTime = GameManager._gameManagerInstance._PowerUp[0]._powerUpEffectTime + mUpgradeTime;
                StartTime = Time.time;
                isCountDownStart = true;
                isPowerUpGenReamingTimeStart = true;
                _PowerUpType = PowerUpType.MAGNET;
                _Magnet.SetActive(true);
                PathHandler._ScrPathHandlerInstance.ActivatePowerUp(false);
            }
            if (other.tag == "Shield")
            {
                mCanBeCollide = false;
                mUpgradeTime = GameManager._gameManagerInstance._PowerUp[1].currentUpgrade * 3;
                _TotalEffectTime = GameManager._gameManagerInstance._PowerUp[1]._powerUpEffectTime + mUpgradeTime;
                StartTime = Time.time;
                isCountDownStart = true;
                isPowerUpGenReamingTimeStart = true;
                _PowerUpType = PowerUpType.SHIELD;
                _Shield.SetActive(true);
                PathHandler._ScrPathHandlerInstance.ActivatePowerUp(false);
            }
            if (other.tag == "CoinDoubler")
            {
                mCanBeCollide = false;
                mUpgradeTime = GameManager._gameManagerInstance._PowerUp[2].currentUpgrade * 3;
                _TotalEffectTime = GameManager._gameManagerInstance._PowerUp[2]._powerUpEffectTime + mUpgradeTime;
                StartTime = Time.time;
                isCountDownStart = true;
                isPowerUpGenReamingTimeStart = true;
                _PowerUpType = PowerUpType.COINDOUBLER;
                _Coindoubler.SetActive(true);
                PathHandler._ScrPathHandlerInstance.ActivatePowerUp(false);
            }
        }
    }
    /// <summary>
    /// Both countdowns freeze here, and Resume uses PauseTime to move StartTime on by the paused
    /// span.
    /// </summary>
    public void Pause()
    {
        isCountDownStart = false;
        isPowerUpGenReamingTimeStart = false;
        PauseTime = Time.time;
    }

    /// <summary>
    /// Resume must follow Pause: it moves StartTime on by Time.time minus the stored PauseTime, so
    /// a pause from 40 to 43 adds 3 seconds.
    /// </summary>
    public void Resume()
    {
        isCountDownStart = true;
        isPowerUpGenReamingTimeStart = true;
        ResumeTime = Time.time;
        StartTime += ResumeTime - PauseTime;
    }

    /// <summary>
    /// StartTime is left as is, since each pickup sets it anew before either countdown runs.
    /// </summary>
    public void Restart()
    {
        mCanBeCollide = true;
        isCountDownStart = false;
        isPowerUpGenReamingTimeStart = false;
        _TotalEffectTime = 0;
        mUpgradeTime = 0;
        mRemainingPowerUpEffectTime = 0;
        _PowerUpgenrationRemainingTime = 0;
        PauseTime = 0;
        ResumeTime = 0;
        _Magnet.SetActive(false);
        _Shield.SetActive(false);
        _Coindoubler.SetActive(false);
        _PowerUpType = PowerUpType.NONE;
        PathHandler._ScrPathHandlerInstance.ActivatePowerUp(true);
        StartCoroutine(ActivatePowerUp());
    }

    public IEnumerator ActivatePowerUp()
    {
        yield return new WaitForSeconds(0f);
        mCanBeCollide = true;
    }

    /// <summary>
    /// Moves every listed power-up to layer 17; EnableInput returns them to layer 0, Unity's
    /// default layer.
    /// </summary>
    public void DesablePowerUp()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 17;
        }
    }

    public void EnableInput()
    {
        for (int i = 0; i < mPowerUp.Count; i++)
        {
            mPowerUp[i].gameObject.layer = 0;
        }
    }
}
