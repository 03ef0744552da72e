/*
 * Rate-limits fullscreen ad requests by real time since startup, and every other request type is
 * allowed at once.
 */
using UnityEngine;

public class AdsHandler : MonoBehaviour 
{
    private float mfPrevAdsShownTime;
    public float _fAdsDisplayInterval;
    /// <param name="eExtRequestType">Should be Fullscreen Ads</param>
    public bool IsAdsDisplayAllowed(eEXTERNAL_REQ_TYPE eExtRequestType)
    {
        if (eExtRequestType != eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads) return true;

        if (Time.realtimeSinceStartup - mfPrevAdsShownTime < _fAdsDisplayInterval) return false;
        // Once an ad passes, the gap becomes a fixed 30 seconds.
        _fAdsDisplayInterval = 30.0f;
        mfPrevAdsShownTime = Time.realtimeSinceStartup;
        return true;
    }
}
