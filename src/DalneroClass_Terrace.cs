using UnityEngine;

/// <summary>
/// Flags and checks shared by the menu and the race.
/// </summary>
public static class DalneroClass_Terrace
{
    // Set once the first loading screen of the process has finished.
    public static bool ISWaitFake_LoadingOver = false;

    // The full-screen page of the ad helper (its quit page) is open.
    public static bool isFullScreenSmallShowing()
    {
        return UISdkInterstitial.Instance != null && UISdkInterstitial.Instance.gameObject.activeInHierarchy;
    }

    public static void hideFullScreenSmall()
    {
        UISdkInterstitial.Instance.gameObject.SetActive(false);
    }
}
