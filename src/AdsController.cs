using System;
using System.Collections;
using System.Collections.Generic;
using GoogleMobileAds.Api;
using UnityEngine.Advertisements;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;


using DalnoRa.Core;
using DalnoRa.Game.Popups;
using DalnoRa.Game.Scenes;
using DalnoRa.Core.MiniJSON;
using DalnoRa.Game.Common;
/// <summary>
/// This class handles all the ad logic. We use Unity Ads for doing Rewarded Ads
/// and Admob for displaying interstitial ads after a game and a banner ad.
/// </summary>
public class AdsController : MonoBehaviour
{
    [SerializeField] private string unityAndroidId;
    [SerializeField] private string unityIosId;
    [SerializeField] private string InterstitialAndroidId;
    [SerializeField] private string InterstitialIosId;
    [SerializeField] private string BannerAndroidId;
    [SerializeField] private string BannerIosId;
    [SerializeField] private string AndroidAppId;
    [SerializeField] private string iOSAppId;

    public static AdsController instance = null;

    private BannerView bannerView;
    private InterstitialAd interstitial;

	// Singleton code
	void Awake () {

        Debug.Log("___Init Unity Ads Android");
        // Runs before the singleton check, so a duplicate controller also initializes Unity Ads
        // before it is destroyed. The second argument turns on test mode.
#if UNITY_IOS
        Advertisement.Initialize(unityIosId, true);
#else
        Advertisement.Initialize(unityAndroidId, true);
#endif


        if (instance == null) {
			instance = this;
		} else if (instance != this) {
			Destroy (gameObject);
		}
		DontDestroyOnLoad(gameObject);
    }
    void Start () {

        initAdmob();
    }

	void Update () {
		
	}
    
    
    // Unity Ads
    public void ShowUnityAds(string zone = ""){
        // An empty zone becomes null so Unity Ads picks its default placement.
        if (string.Equals(zone, string.Empty)) {
            zone = null;
        }

        var options = new ShowOptions();
        options.resultCallback = AdCallbackhandler;
        // The banner is hidden even when no ad is ready. In that case nothing is shown, no result
        // callback fires, and the banner stays hidden.
        instance.hideBannerAdmob();
        if (Advertisement.IsReady(zone))
        {
            StartCoroutine(WaitForAd());
            Advertisement.Show(zone, options);
        }
    }

    protected void AdCallbackhandler(ShowResult result){
        switch(result){
            case ShowResult.Finished:
                Debug.Log("____Ad Finished. Rewarding player...");
                // Coins are granted before any UI work, so the reward still applies when no
                // LevelScene exists to show the popup.
                var game = PuzzleMatchManager.instance;

                var reward = game.gameConfig.rewardedAdCoins;

                game.coinsSystem.BuyCoins(reward);
                {
                   GameObject levelLayer = GameObject.Find("LevelScene");
                    if (levelLayer != null)
                    {
                        levelLayer.GetComponent<LevelScene>().OpenPopup<AlertPopup>("Popups/AlertPopup",
                        popup =>
                        {
                            popup.SetTitle("Reward");
                            popup.SetText(string.Format("You earned {0} coins!", reward));
                        }, false);
                    }
                   
                }
                    // The game continues only when NoMovesOrTimePopup set its flag before this ad.
                    // Clearing the flag keeps a later rewarded ad from continuing the game again.
                    var noMovesPopup = NoMovesOrTimePopup.instance;
                    var canContinue = noMovesPopup.getFlagViewAds();
                    if (canContinue)
                    {
                        Debug.Log("___view Ads get 100 coin");
                        noMovesPopup.processContinueGame();
                        noMovesPopup.setFlagViewAds(false);
                    }

                break;
            case ShowResult.Skipped:
                Debug.Log("____Ad skipped. Son, I am dissapointed in you");
                break;
            case ShowResult.Failed:
                Debug.Log("____I swear this has never happened to me before");
                break;

        }
    }
    void addReward() {
        
    }
    IEnumerator WaitForAd()
    {
        float currentTimeScale = Time.timeScale;
        // Saves the current time scale so it can be restored exactly, not reset to 1.
        Time.timeScale = 0f;

        // Waits one frame so Advertisement.isShowing has a chance to turn true before the loop
        // checks it.
        yield return null;

        while (Advertisement.isShowing)
            yield return null;

        Time.timeScale = currentTimeScale;
    }
    // Banner Admob
    void initAdmob() {
        // Runs from Start, so the banner is requested after every Awake has run.
#if UNITY_IOS
        MobileAds.Initialize (iOSAppId);
#else
        MobileAds.Initialize (AndroidAppId);
#endif
        requestBannerAdmob();
    }
    
    private AdRequest CreateAdRequest()
    {
        // Only interstitial requests use this builder. Banner requests are built plain.
        return new AdRequest.Builder()
            .AddTestDevice(AdRequest.TestDeviceSimulator)
            .AddTestDevice("C4DE94867C689995") //P9
            .AddKeyword("game")
            .SetGender(Gender.Male)
            .SetBirthday(new DateTime(1985, 1, 1))
            .TagForChildDirectedTreatment(false)
            .AddExtra("color_bg", "9B30FF")
            .Build();
    }
    public void requestBannerAdmob() {
        string adUnitId;
        adUnitId = BannerAndroidId;
#if UNITY_IOS
        adUnitId = BannerIosId;
#endif

        // Destroys the previous native banner so only one view exists at a time.
        if (bannerView != null)
        {
            bannerView.Destroy();
        }
        bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Bottom);
        // Called when an ad request has successfully loaded.
        bannerView.OnAdLoaded += BannerHandleOnAdLoaded;
        // Called when an ad request failed to load.
        bannerView.OnAdFailedToLoad += BannerHandleOnAdFailedToLoad;
        // Called when an ad is clicked.
        bannerView.OnAdOpening += BannerHandleOnAdOpened;
        // Called when the user returned from the app after an ad click.
        bannerView.OnAdClosed += BannerHandleOnAdClosed;
        // Called when the ad click caused the user to leave the application.
        bannerView.OnAdLeavingApplication += BannerHandleOnAdLeftApplication;

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
    }
    /// <summary>
    /// These three need requestBannerAdmob to have run first, or bannerView is null.
    /// </summary>
    public void showBannerAdmob() {
        bannerView.Show();
    }
    public void hideBannerAdmob() {
        bannerView.Hide();
    }
    public void destroyBannerAdmob() {
        // The field still points to the destroyed view, so call requestBannerAdmob before showing
        // it again.
        bannerView.Destroy();
    }
    public void BannerHandleOnAdLoaded(object sender, EventArgs args)
    {
        print("___ AdmobBanner LOADED");
        // A loaded banner starts hidden. showBannerAdmob must be called to display it.
        hideBannerAdmob();
    }

    public void BannerHandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("___ AdmobBanner load FAILED " + args.Message);
    }

    public void BannerHandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void BannerHandleOnAdClosed(object sender, EventArgs args)
    {
        print("___ AdmobBanner CLOSE");
    }

    public void BannerHandleOnAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }

    // Interstitial admob
    public void requestInterStitial() {
        string adUnitId;
        adUnitId = InterstitialAndroidId;
#if UNITY_IOS
        adUnitId = InterstitialIosId;
#endif

        // Each call creates a new interstitial and replaces the field.
        interstitial = new InterstitialAd(adUnitId);
        // Called when an ad request has successfully loaded.
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        // Called when an ad request failed to load.
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        // Called when an ad is clicked.
        interstitial.OnAdOpening += HandleOnAdOpened;
        // Called when the user returned from the app after an ad click.
        interstitial.OnAdClosed += HandleOnAdClosed;
        // Called when the ad click caused the user to leave the application.
        interstitial.OnAdLeavingApplication += HandleOnAdLeftApplication;

        interstitial.LoadAd(CreateAdRequest());
    }

    public void showInterStitial() {
        // This needs requestInterStitial to have run first. If the ad is not loaded yet, the call
        // does nothing and nothing is queued.
        if (interstitial.IsLoaded())
        {
            interstitial.Show();
        }
    }
    public void destroyInterstitial() {

        if (interstitial!=null)
        {
            interstitial.Destroy();
        }
        
    }


    public void HandleOnAdLoaded(object sender, EventArgs args)
    {
        print("___ Admob LOADED");
    }

    public void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args)
    {
        print("___ Admob load FAILED " + args.Message);
    }

    public void HandleOnAdOpened(object sender, EventArgs args)
    {
        print("HandleAdOpened event received");
    }

    public void HandleOnAdClosed(object sender, EventArgs args)
    {
        print("___ Admob CLOSE");
    }

    public void HandleOnAdLeftApplication(object sender, EventArgs args)
    {
        print("HandleAdLeftApplication event received");
    }


}
