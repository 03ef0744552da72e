using UnityEngine;
using Platform;

namespace ScriptInterfacesHadler
{
    public enum eEXTERNAL_REQ_TYPE
    {
        InitExternalSDK, Initialize, Show_FullScreen_Ads, Show_Banner_Top_Ads, Show_Banner_Bottom_Ads, Hide_Banner_Ads,
        InAppConsumable, InAppNonConsumable, RateApplication, Send_Score, Show_Score, Send_Achievement, Show_Achievement,
        ShareScore, sendLiveTileNotify, MicStatus, ApplicationQuit
    }

    public enum eEXTERNAL_BackGround_FullAds { Activate, Deactivate }

    public enum eEXTERNAL_Build_Type { Free, Premium, Custom, CustomWithQuit, CustomWithIAP, FreeWithOutIAP, FreeWithAlphonso }
}

/// <summary>
/// Connects the game to the phone's services. It lives from the loading scene on, through every
/// scene, and full-screen ads reach the phone only when its AdsHandler allows them. Once ads are
/// removed ("CrayOnISADSRemoved" 1), no ad is shown.
/// </summary>
public class ExternalInterfaceHandler : MonoBehaviour
{
    public delegate void RequestCallback(eEXTERNAL_REQ_TYPE requestType, string requestedID, string result);

    public static ExternalInterfaceHandler Instance;
    public eEXTERNAL_Build_Type BuildType = eEXTERNAL_Build_Type.Free;
    public AdsHandler _AdsHandler;

    void Awake()
    {
        Instance = this;
        DontDestroyOnLoad(gameObject);
    }

    /// <summary>
    /// Whether the phone may show a full-screen ad when the app comes back from the background.
    /// </summary>
    public eEXTERNAL_BackGround_FullAds ExternalBackGroundAds
    {
        get { return Phone.BackgroundAdsAllowed ? eEXTERNAL_BackGround_FullAds.Activate : eEXTERNAL_BackGround_FullAds.Deactivate; }
        set { Phone.BackgroundAdsAllowed = value == eEXTERNAL_BackGround_FullAds.Activate; }
    }

    public bool IsMicOn
    {
        get { return Phone.MicOn; }
    }

    public void SendRequest(eEXTERNAL_REQ_TYPE requestType, string requestedID, RequestCallback callback = null)
    {
        if (PlayerPrefs.GetInt("CrayOnISADSRemoved") == 1 && (requestType == eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads
            || requestType == eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads || requestType == eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads))
            return;
        if (!_AdsHandler.IsAdsDisplayAllowed(requestType))
            return;
        Phone.Request(requestType.ToString(), requestedID, result =>
        {
            if (callback != null)
                callback(requestType, requestedID, result);
        });
    }
}
