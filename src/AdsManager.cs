/*
 * Sends exactly one ad request to the external interface handler at startup, chosen from the
 * inspector flags.
 */
using UnityEngine;

public class AdsManager : MonoBehaviour 
{

	public bool ShowFullScreen;
	public bool ShowBanner_Top;
	public bool ShowBanner_Bottom;
	public bool HideAds;

	// Use this for initialization
	void Start ()
	{
		// The flags are checked in a fixed order: full-screen, bottom banner, then top banner.
		// Only the first true flag takes effect, so ticking both ShowFullScreen and ShowBanner_Top
		// sends only the full-screen request. With none set, banners are hidden.
		if (ShowFullScreen)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_FullScreen_Ads, string.Empty, null);
		}
		else if (ShowBanner_Bottom)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Bottom_Ads, string.Empty, null);
		}
		else if (ShowBanner_Top)
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Show_Banner_Top_Ads, string.Empty, null);
		}
		else
		{
			ExternalInterfaceHandler.Instance.SendRequest(eEXTERNAL_REQ_TYPE.Hide_Banner_Ads, string.Empty, null);
		}
	}
}
