/*
 * Sends SDK setup and banner-hiding requests with background fullscreen ads off, then three
 * seconds later requests initialization, loads scene 1 and turns background ads back on.
 */
using UnityEngine;

public class LoadingScene : MonoBehaviour 
{
	// Use this for initialization
	void Start ()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.InitExternalSDK, string.Empty, null);
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Deactivate;
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
        // Invoke finds LoadGame by name, so renaming it silently breaks the delay.
        Invoke("LoadGame", 3.0f);
	}
	
    void LoadGame()
    {
        ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Initialize, string.Empty, null);
        Application.LoadLevel(1);
        ExternalInterfaceHandler.Instance.ExternalBackGroundAds = eEXTERNAL_BackGround_FullAds.Activate;
    }
}
