// Stand-ins for the ad plug-ins (StartApp's splash, the AdsManager's interstitial and banner):
// plain, each ad shown is recorded as an event for the host to print.
using UnityEngine;

namespace StartApp
{
	public static class StartAppWrapper
	{
		public static void showSplash() { Host.Record("ad: splash"); }
	}
}

public class AdsManager
{
	public static readonly AdsManager Instance = new AdsManager();
	public void ShowInterstitial() { Host.Record("ad: interstitial"); }
	public void ShowBannnerAtTop() { Host.Record("ad: banner at top"); }
}
