using UnityEngine;

public class ads_home : MonoBehaviour
{
    /// <summary>
    /// Static, so it survives scene reloads; the splash shows only on the first load per run.
    /// </summary>
    public static bool splashShown;
	// Use this for initialization
    void Start()
    {
        MenuManager1.isMission = false;
        if (splashShown == false)
        {
            StartApp.StartAppWrapper.showSplash();/// running the startapp splash ad at start
            splashShown = true;//// making true if startapp ads came one time to available leve load
        }
        else
        {
            AdsManager.Instance.ShowInterstitial();
            AdsManager.Instance.ShowBannnerAtTop();
        }
    }
}
