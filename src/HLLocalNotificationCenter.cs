/*
 * Wraps three native iOS functions linked into the app binary ("__Internal") that schedule, cancel
 * and register local notifications. Every entry point first requires AdManager.Instance with a
 * non-null m_hlInterface whose market_reviwed_status is 1, and returns silently otherwise. Native
 * calls are further limited to the iPhone player, so other platforms skip them.
 */
using UnityEngine;
using System.Runtime.InteropServices;


public class HLLocalNotificationCenter : SingletonMonoBehaviour<HLLocalNotificationCenter>
{

    [DllImport("__Internal")]
	private static extern void _scheduleAllLocalNotifications();

	[DllImport("__Internal")]
	private static extern void _cancelAllLocalNotifications();

    [DllImport("__Internal")]
    private static extern void _registerUserNotification();


    void OnApplicationPause(bool pause)
    {

        bool isOpenSplash = false;

        if (AdManager.Instance && AdManager.Instance.m_hlInterface != null && AdManager.Instance.m_hlInterface.market_reviwed_status == 1)
        {
            isOpenSplash = true;
        }

        if (!isOpenSplash)
        {
            return;
        }


        // Notifications are scheduled only when the app goes to the background (pause true), not
        // on resume.
        if (pause && Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _scheduleAllLocalNotifications();
        }
    }


	void _receivedNotification ()
	{

        bool isOpenSplash = false;

        if (AdManager.Instance && AdManager.Instance.m_hlInterface != null && AdManager.Instance.m_hlInterface.market_reviwed_status == 1)
        {
            isOpenSplash = true;
        }


        if (!isOpenSplash)
        {
            return;
        }

        // Shows the splash interstitial only when AdManager reports it already loaded; nothing is
        // requested here.
        if (AdManager.Instance.isSplashInterstitialLoaded)
        {
            AdManager.Instance.ShowSplashInterstitial();
        }
 	}



    public void RegisterUserNotification()
    {
        bool isOpenSplash = false;

        if (AdManager.Instance && AdManager.Instance.m_hlInterface != null && AdManager.Instance.m_hlInterface.market_reviwed_status == 1)
        {
            isOpenSplash = true;
        }

        if (!isOpenSplash)
        {
            return;
        }

        if (Application.platform == RuntimePlatform.IPhonePlayer)
        {
            _registerUserNotification();
        }
    }

}
