// The start. Unity isn't here, so this does its part: it loads the scene and runs frames. It then does what a
// player's presses do and prints what the player would see.
using System;
using System.Linq;
using DalnoRa.Game.Common;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using GoogleMobileAds.Api;
using UnityEngine;

var ads = Scene.Load("unity-game", "admob-banner", "admob-interstitial");
MonoBehaviour.RunFrame();
Print("Started");
ads.showBannerAdmob();
Print("Banner shown");
ads.requestInterStitial();
ads.showInterStitial();
Print("Interstitial shown");
GameObject.Find("LevelScene").GetComponent<LevelScene>().OpenPopup<NoMovesOrTimePopup>("Popups/NoMovesOrTimePopup");
Print("No moves left");
NoMovesOrTimePopup.instance.processViewAds();
Print("Watch-ad pressed");
MonoBehaviour.RunFrame();
Print("Next frame");
ads.ShowUnityAds("");
MonoBehaviour.RunFrame();
Print("Later rewarded ad");

void Print(string step)
{
    var alert = GameObject.Find("Popups/AlertPopup")?.GetComponent<AlertPopup>();
    Console.WriteLine($"== {step}: banner shown {Ad.Made.OfType<BannerView>().Last().Shown}, "
        + $"coins {PuzzleMatchManager.instance.coinsSystem.coins}, time scale {Time.timeScale}, "
        + $"no-moves popup open {GameObject.Find("Popups/NoMovesOrTimePopup") != null}"
        + (alert != null ? $", popup \"{alert.title}\": {alert.text}" : ""));
}

public static class Scene
{
    // Fills the ads controller's ids before it wakes, as a scene load does.
    public static AdsController Load(string unityGameId, string bannerId, string interstitialId)
    {
        new GameObject("PuzzleMatchManager").AddComponent<PuzzleMatchManager>();
        var holder = new GameObject("AdsController");
        holder.SetActive(false);
        var ads = holder.AddComponent<AdsController>();
        ads.SetSerializedField("unityAndroidId", unityGameId);
        ads.SetSerializedField("AndroidAppId", "admob-app");
        ads.SetSerializedField("BannerAndroidId", bannerId);
        ads.SetSerializedField("InterstitialAndroidId", interstitialId);
        holder.SetActive(true);
        new GameObject("LevelScene").AddComponent<LevelScene>();
        return ads;
    }
}
