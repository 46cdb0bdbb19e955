/*
 * Exercises the ad, payment, more-games, quit, toast and package-check paths of the CytarenSdk
 * singleton and its UI pages. Every test begins with World.Load, which gives it a fresh capture of
 * console output, cleared PlayerPrefs and the Android platform. Checks read what the code prints
 * into World.Output, either counted through Count or matched as text, and private handlers are
 * reached through CallPrivate. Any temporary switch to another platform is undone within the same
 * test, so later calls run as Android again.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using UnityEngine;
using UnityEngine.Advertisements;
using UnityEngine.UI;
using Xunit;

public class SdkTests
{
    static CytarenSdk Sdk { get { return CytarenSdk.Instance; } }

    /// <summary>
    /// Counts non-overlapping literal occurrences of text in everything captured since the last
    /// World.Load, so counts in a test are cumulative; Regex.Escape keeps dots and brackets from
    /// acting as patterns.
    /// </summary>
    static int Count(string text)
    {
        return Regex.Matches(World.Output.ToString(), Regex.Escape(text)).Count;
    }

    /// <summary>
    /// Looks up a non-public static or instance method by name and invokes it; pass null as target
    /// for static methods. A missing name makes GetMethod return null and the call throw, and
    /// overloads with the same name make the lookup ambiguous.
    /// </summary>
    static object CallPrivate(System.Type type, object target, string name, params object[] args)
    {
        return type.GetMethod(name, BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.Instance).Invoke(target, args);
    }

    [Fact]
    public void AdsShowInterstitialVideoUnityAdsAndBanner_WithCallbacksAndCoolDown()
    {
        World.Load("menu");
        // Right after a watch is recorded, the cooldown is not over and the remaining time reads
        // as 59:5x in minutes and seconds.
        CytarenSdk.SetLastWatchTime();
        Assert.False(CytarenSdk.IsCoolingDownOver());
        Assert.Matches(@"^59:5\d$", CytarenSdk.GetCoolingDownTime());

        PlayerPrefs.DeleteAll();
        CytarenSdk.IsAdInitDone = false;
        // After OnInit, the first interstitial request prints nothing and the second prints one.
        Sdk.OnInit();
        Sdk.ShowInterstitial();
        Assert.Equal(0, Count("Interstitial shown"));
        Sdk.ShowInterstitial();
        Assert.Equal(1, Count("Interstitial shown"));
        // A request while the platform is Linux prints nothing. The next request on Android prints
        // again.
        Application.platform = RuntimePlatform.LinuxPlayer;
        Sdk.ShowInterstitial();
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(1, Count("Interstitial shown"));
        Sdk.ShowInterstitial();
        Assert.Equal(2, Count("Interstitial shown"));

        var log = new List<string>();
        // Across four requests, the first three run their callbacks, but only one goes through
        // Unity Ads and two print as rewarded video. The fourth, made after Unity Ads is marked
        // uninitialized, gives the not-ready toast and no callback.
        CytarenSdk.PlayVideo(() => log.Add("video1"));
        CytarenSdk.PlayVideo(() => log.Add("video2"));
        Assert.Equal(1, Count("Unity Ads shown: rewardedVideo"));
        // The property is set through reflection so later requests see Unity Ads as not
        // initialized.
        typeof(Advertisement).GetProperty("isInitialized").SetValue(null, false);
        CytarenSdk.PlayVideo(() => log.Add("video3"));
        CytarenSdk.PlayVideo(() => log.Add("video4"));
        Assert.Equal(1, Count("Toast: Sorry,video is not ready"));
        Assert.Equal(new[] { "video1", "video2", "video3" }, log);
        Assert.Equal(2, Count("Rewarded video shown"));

        log.Clear();
        // Re-initializing makes the rewardedVideo placement ready again.
        Advertisement.Initialize("", false);
        Assert.True(CytarenSdk.IsReady("rewardedVideo"));
        CytarenSdk.ShowAd("rewardedVideo", () => log.Add("finished"), () => log.Add("skipped"), () => log.Add("failed"), () => log.Add("continue"));
        Assert.Equal(2, Count("Unity Ads shown: rewardedVideo"));
        // HandleShowResult is static and uses the callbacks stored by the last ShowAd. Each result
        // runs its own callback and then the continue callback, giving the finished, skipped and
        // failed pairs in order.
        CallPrivate(typeof(CytarenSdk), null, "HandleShowResult", ShowResult.Skipped);
        CallPrivate(typeof(CytarenSdk), null, "HandleShowResult", ShowResult.Failed);
        Assert.Equal(new[] { "finished", "continue", "skipped", "continue", "failed", "continue" }, log);

        // Showing and then closing the banner prints one show line and one hide line.
        Sdk.ShowBannerAd();
        Sdk.CloseBanner();
        Assert.Equal(1, Count("Banner shown: "));
        Assert.Equal(1, Count("Banner hidden: "));
    }

    [Fact]
    public void PaymentsLookUpItemsAndProducts_PaySuccessInTouchRaisesAndDeletesOrder_PayForPaysNothing()
    {
        World.Load("menu");
        // Lookups are zero-based. An unknown name gives -1, and names out of range at either end
        // give an empty string. A product id past the end gives the text "id is null".
        Assert.Equal(1, Sdk.GetItemIdx("coins2"));
        Assert.Equal(-1, Sdk.GetItemIdx("gems"));
        Assert.Equal("coins3", Sdk.GetIteamName(2));
        Assert.Equal("", Sdk.GetIteamName(3));
        Assert.Equal("", Sdk.GetIteamName(-1));
        Assert.Equal("pay.coins1", Sdk.GetProductId(0));
        Assert.Equal("id is null", Sdk.GetProductId(3));
        Assert.Equal("$0.99", Sdk.GetProductInfo("pay.coins1", "$0.99"));

        var paid = new List<string>();
        System.Action<string> handler = paid.Add;
        CytarenSdk.PaySuccess += handler;
        try
        {
            // With "item;order", PaySuccess is raised with the item part and deleteOrderId is
            // called with the order part. A bare name raises nothing.
            Sdk.PaySuccessInTouch("coins2;order7");
            Sdk.PaySuccessInTouch("coins3");
            Assert.Equal(new[] { "coins2" }, paid);
            Assert.Contains("android.app.Activity.deleteOrderId(order7)", World.Output.ToString());

            // Clearing the capture lets the next check prove that PayFor, by index or by name,
            // prints nothing and raises no payment.
            World.Output.GetStringBuilder().Clear();
            Sdk.PayFor(0);
            Sdk.PayFor("coins1");
            Assert.Single(paid);
            Assert.Equal("", World.Output.ToString());
        }
        finally
        {
            // PaySuccess is static, so the handler is removed even on failure to keep it out of
            // later tests.
            CytarenSdk.PaySuccess -= handler;
        }
    }

    [Fact]
    public void MoreGamesListAndBannerPageShowGamesAndOpenTheirUrls_RateAndDeveloperPage()
    {
        World.Load("menu");
        Sdk.OnInit();
        Host.Frame();
        UISdkMoreGame list = Object.FindObjectOfType<UISdkMoreGame>();
        // Of the six icon slots, only the first four are active after one frame.
        Assert.Equal(new[] { true, true, true, true, false, false }, list.allIconObj.Select(o => o.activeSelf));
        Assert.Equal("Game 2", list.allIconObj[1].transform.Find("Title").GetComponent<Text>().text);
        list.ClickIconURL(list.allIconObj[2]);
        Assert.Contains("OpenURL: market://details?id=com.example.game3", World.Output.ToString());
        list.OnBtnCloseClick();
        Assert.False(list.gameObject.activeSelf);
        // FindObjectOfType skips inactive objects, so the null check means no active more-games
        // page remains after CloseMoreGame.
        Sdk.OnInit();
        Host.Frame();
        Sdk.CloseMoreGame();
        Assert.Null(Object.FindObjectOfType<UISdkMoreGame>());

        QuitGameNormal.Instance.ShowUI();
        Host.Wait(1);
        // The banner page starts at index 0 and moves to the next of three banners every 3
        // seconds, wrapping back to 0. Both OpenBigURL and OnDownloadClick open the current
        // banner's URL.
        UISdkInterstitial page = UISdkInterstitial.Instance;
        Assert.True(page.gameObject.activeSelf);
        Assert.Equal(0, UISdkInterstitial._index);
        Assert.Equal("Banner 1", page.pop_name.text);
        Host.Wait(3);
        Assert.Equal(1, UISdkInterstitial._index);
        Assert.Equal("Banner 2", page.pop_name.text);
        page.OpenBigURL();
        Assert.Contains("OpenURL: market://details?id=com.example.banner2", World.Output.ToString());
        Host.Wait(3);
        Assert.Equal(2, UISdkInterstitial._index);
        Assert.Equal("Banner 3", page.pop_name.text);
        page.OnDownloadClick();
        Assert.Contains("OpenURL: market://details?id=com.example.banner3", World.Output.ToString());
        Host.Wait(3);
        Assert.Equal(0, UISdkInterstitial._index);
        Assert.Equal("Banner 1", page.pop_name.text);

        Assert.Matches(@"^\(\d,\d{3}\)$", page.pop_pinglun.text);
        // GetPinglunNum is sampled 300 times to show its first digit stays within 1 to 4 and is
        // followed by three digits.
        for (int i = 0; i < 300; i++)
        {
            Assert.Matches(@"^\([1-4],\d{3}\)$", (string)CallPrivate(typeof(UISdkInterstitial), page, "GetPinglunNum"));
        }

        Sdk.RateApp();
        Sdk.OpenMoreGame();
        // RateApp opens a market URL with an empty id, and OpenMoreGame opens the developer page.
        // Carriage returns are removed so the check holds with either newline style.
        Assert.EndsWith("OpenURL: market://details?id=\nOpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio+Works\n",
            World.Output.ToString().Replace("\r", ""));
    }

    [Fact]
    public void QuitPageClosesOnNoAndTerraceHide_QuitsOnYes_OpensDeveloperPage_OnExitReachesActivity()
    {
        World.Load("menu");
        // The quit page shows the small full-screen view. The No button, CloseQuitGame and
        // hideFullScreenSmall each hide it again.
        Sdk.OnQuitGame();
        Host.Frame();
        Assert.True(DalneroClass_Terrace.isFullScreenSmallShowing());
        UISdkInterstitial.Instance.QuitGame_BtnNo();
        Assert.False(DalneroClass_Terrace.isFullScreenSmallShowing());
        Sdk.OnQuitGame();
        Sdk.CloseQuitGame();
        Assert.False(DalneroClass_Terrace.isFullScreenSmallShowing());
        Sdk.OnQuitGame();
        DalneroClass_Terrace.hideFullScreenSmall();
        Assert.False(DalneroClass_Terrace.isFullScreenSmallShowing());

        UISdkInterstitial.Instance.QuitGame_BtnMoreGame();
        Assert.Contains("OpenURL: https://play.google.com/store/apps/developer?id=Sample+Studio+Works", World.Output.ToString());
        // OnExit reaches the activity's OnQuit without requesting a quit; only the Yes button sets
        // QuitRequested. The flag is reset because it is static.
        Sdk.OnExit();
        Assert.Contains("android.app.Activity.OnQuit()", World.Output.ToString());
        Assert.False(Host.QuitRequested);
        UISdkInterstitial.Instance.QuitGame_BtnYes();
        Assert.True(Host.QuitRequested);
        Host.QuitRequested = false;
    }

    [Fact]
    public void ToastsPrintOnAndroidOnly()
    {
        World.Load("menu");
        CytarenSdk.showToast("sdk toast");
        DalneroClass_HandelSDK.showToast("handel toast");
        Assert.Equal(1, Count("Toast: sdk toast"));
        Assert.Equal(1, Count("Toast: handel toast"));

        // Toasts from either class print only on Android, so the Linux calls leave the total at
        // two.
        Application.platform = RuntimePlatform.LinuxPlayer;
        CytarenSdk.showToast("sdk toast");
        DalneroClass_HandelSDK.showToast("handel toast");
        Application.platform = RuntimePlatform.Android;
        Assert.Equal(2, Count("Toast: "));
    }

    [Fact]
    public void PackageCheckQuitsWhenPackageNameIsEmptyOrAnother()
    {
        World.Load("menu");
        foreach (string package in new[] { "", "com.other.game" })
        {
            Host.QuitRequested = false;
            // The object is inactive while the component is added so the package name can be set
            // before the component's start-up code runs on activation. Both an empty name and
            // another game's name request a quit.
            GameObject go = new GameObject("HandelSDK");
            go.SetActive(false);
            go.AddComponent<DalneroClass_HandelSDK>().CurGamePackageName = package;
            go.SetActive(true);
            Assert.True(Host.QuitRequested, "package '" + package + "'");
        }
        Host.QuitRequested = false;
    }
}
