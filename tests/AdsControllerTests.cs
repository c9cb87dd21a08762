/*
 * Checks start-up, banner and interstitial requests, and rewarded ads that pay coins and may
 * continue a level. The scene, the ad list and the singletons are static, so the constructor
 * resets them, and each test loads the scene afresh and runs one frame.
 */
using System.IO;
using System.Linq;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using GoogleMobileAds.Api;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;

// Each test loads the start's scene in a host started anew.
public class AdsControllerTests
{
    public AdsControllerTests()
    {
        MonoBehaviour.Restart();
        // Restart leaves the controller's static instance alone, so it is cleared here too.
        AdsController.instance = null;
    }

    static AdsController Start(string unityGameId = "game")
    {
        var ads = Scene.Load(unityGameId, "banner", "interstitial");
        // One frame runs each woken behaviour's Start once, so start-up is finished before a test
        // acts.
        MonoBehaviour.RunFrame();
        return ads;
    }

    /// <summary>
    /// Restart never empties Ad.Made, so this takes the newest ad of a type across tests.
    /// </summary>
    static T Last<T>() => Ad.Made.OfType<T>().Last();

    static int Coins => PuzzleMatchManager.instance.coinsSystem.coins;

    static NoMovesOrTimePopup OpenNoMovesPopup()
    {
        GameObject.Find("LevelScene").GetComponent<LevelScene>().OpenPopup<NoMovesOrTimePopup>("Popups/NoMovesOrTimePopup");
        return NoMovesOrTimePopup.instance;
    }

    [Fact]
    public void StartUpInitializesBothAdServicesAndHidesTheLoadedBanner()
    {
        var ads = Start();
        Assert.Equal(("game", true), (Advertisement.gameId, Advertisement.testMode));
        Assert.Equal("admob-app", MobileAds.AppId);
        // LoadAd turns a banner's Shown on, so false means start-up hid it after loading.
        Assert.Equal((true, false), (Last<BannerView>().Loaded, Last<BannerView>().Shown));
        // A second controller is added: its object leaves the scene and the first stays the
        // instance.
        new GameObject("Second").AddComponent<AdsController>();
        Assert.Null(GameObject.Find("Second"));
        Assert.Same(ads, AdsController.instance);
    }

    [Fact]
    public void BannerShowsHidesAndIsRequestedAnew()
    {
        var ads = Start();
        var first = Last<BannerView>();
        ads.showBannerAdmob();
        Assert.True(first.Shown);
        ads.hideBannerAdmob();
        Assert.False(first.Shown);
        ads.requestBannerAdmob();
        Assert.True(first.Destroyed);
        Assert.Equal((true, false), (Last<BannerView>().Loaded, Last<BannerView>().Shown));
        ads.destroyBannerAdmob();
        Assert.True(Last<BannerView>().Destroyed);

        var output = new StringWriter();
        // Output is captured because an empty id makes LoadAd raise OnAdFailedToLoad, which is
        // checked here through the log.
        System.Console.SetOut(output);
        ads.SetSerializedField("BannerAndroidId", "");
        ads.requestBannerAdmob();
        Assert.False(Last<BannerView>().Shown);
        Assert.Contains("load FAILED No ad unit id", output.ToString());
    }

    [Fact]
    public void InterstitialLoadsTheTargetedRequestAndShowsOnlyWhenLoaded()
    {
        var ads = Start();
        ads.requestInterStitial();
        var ad = Last<InterstitialAd>();
        // The request builder keeps only keywords, so this is the one targeting detail that can be
        // checked.
        Assert.Equal(["game"], ad.Request.Keywords);
        ads.showInterStitial();
        Assert.True(ad.Shown);
        ads.destroyInterstitial();
        Assert.True(ad.Destroyed);

        ads.SetSerializedField("InterstitialAndroidId", "");
        ads.requestInterStitial();
        ads.showInterStitial();
        Assert.False(Last<InterstitialAd>().Shown);
    }

    [Fact]
    public void WatchingAnAdPaysAndContinuesTheLevelWhilePaused()
    {
        Start();
        // A time scale other than 1 shows that the pause gives back the earlier value.
        Time.timeScale = 0.5f;
        var popup = OpenNoMovesPopup();
        // Show runs the Finished callback before it returns, so the pay, the alert and the close
        // all happen within this call.
        popup.processViewAds();
        var alert = GameObject.Find("Popups/AlertPopup").GetComponent<AlertPopup>();
        Assert.Equal(("Reward", "You earned 100 coins!", 100), (alert.title, alert.text, Coins));
        Assert.Null(GameObject.Find("Popups/NoMovesOrTimePopup"));
        Assert.False(popup.getFlagViewAds());
        Assert.Equal(0f, Time.timeScale);
        MonoBehaviour.RunFrame();
        Assert.Equal(0.5f, Time.timeScale);
    }

    [Fact]
    public void LaterRewardedAdPaysAndContinuesNothing()
    {
        var ads = Start();
        OpenNoMovesPopup();
        // The popup's flag was never set, so the ad pays but continues nothing.
        ads.ShowUnityAds("");
        Assert.Equal(100, Coins);
        Assert.NotNull(GameObject.Find("Popups/AlertPopup"));
        Assert.NotNull(GameObject.Find("Popups/NoMovesOrTimePopup"));
    }

    [Fact]
    public void WithoutAGameIdNoAdIsShownPaidOrPaused()
    {
        // With no game id, IsReady is false for every placement.
        Start("").ShowUnityAds();
        Assert.Equal(0, Coins);
        Assert.Null(GameObject.Find("Popups/AlertPopup"));
        Assert.Equal(1f, Time.timeScale);
    }
}
