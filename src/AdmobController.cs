/*
 * Shows AdMob banner and interstitial ads through static members, so other scripts can call them
 * without holding a reference. Start initializes the SDK with the app id, destroys any
 * interstitial left in the static field and preloads a new one. cargarInter shows that ad only
 * when it has loaded and more than 60 seconds have passed since the last one, then requests the
 * next ad at once. The event handlers only log, except the interstitial close handler, which
 * destroys the closed ad. cargarInter needs Start to have run first, and ocultarBanner needs
 * MostrarBanner to have run first.
 */
using GoogleMobileAds.Api;
using System;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;

public class AdmobController : MonoBehaviour {

    public static string BANNER_ANDROID    = "YOUR_ADMOB_BANNER_ANDROID_UNIT_ID";
    public static string INTER_ANDROID     = "YOUR_ADMOB_INTERSTITIAL_ANDROID_UNIT_ID";
    public static string BANNER_IOS        = "YOUR_ADMOB_BANNER_IOS_UNIT_ID";
    public static string INTER_IOS         = "YOUR_ADMOB_INTERSTITIAL_IOS_UNIT_ID";
    public static string APPID_ANDROID     = "YOUR_ADMOB_ANDROID_APP_ID";
    public static string APPID_IOS         = "YOUR_ADMOB_IOS_APP_ID";

    public static BannerView bannerView;
    public static InterstitialAd interstitial;
    /// <summary>
    /// Unix seconds of the last interstitial actually shown. Starting at 0 means the first call
    /// always passes the 60-second gap.
    /// </summary>
    private static int tiempo_ultimo_inter = 0;

    void Start() {
        MobileAds.Initialize(APPID_ANDROID);
        // The static field outlives scene reloads, so the previous ad is destroyed before it is
        // replaced.
        if (interstitial != null) interstitial.Destroy();
        RequestInterstitial();
    }

    public static void MostrarBanner() {
		// Each call builds a new BannerView and overwrites the field. ocultarBanner destroys only
		// the banner held in the field.
		bannerView = new BannerView(BANNER_ANDROID, AdSize.Banner, AdPosition.Bottom);

		bannerView.OnAdLoaded += HandleOnAdLoadedBanner;
		bannerView.OnAdFailedToLoad += HandleOnAdFailedToLoadBanner;
		bannerView.OnAdOpening += HandleOnAdOpenedBanner;
		bannerView.OnAdClosed += HandleOnAdClosedBanner;
        bannerView.OnAdLeavingApplication += HandleOnAdLeavingApplicationBanner;

        AdRequest request = new AdRequest.Builder().Build();
        bannerView.LoadAd(request);
	}
    public static void ocultarBanner() {
        bannerView.Destroy(); //Si se oculta sin destruir, salta un error, mando orden de destruccion
    }

    private static void RequestInterstitial() {
        
        interstitial = new InterstitialAd(INTER_ANDROID);
        
        interstitial.OnAdLoaded += HandleOnAdLoaded;
        interstitial.OnAdFailedToLoad += HandleOnAdFailedToLoad;
        interstitial.OnAdOpening += HandleOnAdOpened;
        interstitial.OnAdClosed += HandleOnAdClosed;
        interstitial.OnAdLeavingApplication += HandleOnAdLeavingApplication;

        AdRequest request = new AdRequest.Builder().Build();
        interstitial.LoadAd(request);
    }

    public static void cargarInter() {
        int tiempo_now = Time_now();
        // The gap must be strictly more than 60. With the last ad shown at 1000, a call at 1060 is
        // skipped and a call at 1061 shows the ad.
        if (tiempo_now - tiempo_ultimo_inter > 60) {
            //Google prohibe mostrar inters en un tiempo inferior a x (no me acuerdo, entre 15 y 30 segundos)
            if (interstitial.IsLoaded()) {
                // The time is stored only when an ad is shown, so calls made while the ad is not
                // loaded do not restart the wait.
                tiempo_ultimo_inter = tiempo_now;
                interstitial.Show();
                // The field now points to the next ad while the one on screen is still open. For
                // that reason, the close handler destroys the sender and not the field.
                RequestInterstitial();
            }
            else {
                print("aaa El inter no está cargado");
            }
        }
    }

    public static void HandleOnAdLoaded(object sender, EventArgs args) { print("aaa Inter:HandleAdLoaded event received"); }

    public static void HandleOnAdFailedToLoad(object sender, AdFailedToLoadEventArgs args) { print("aaa Inter:HandleFailedToReceiveAd event received with message: " + args.Message); }

    public static void HandleOnAdOpened(object sender, EventArgs args) { print("aaa Inter:HandleAdOpened event received"); }

    public static void HandleOnAdClosed(object sender, EventArgs args) { print("aaa Inter:HandleAdClosed event received"); ((InterstitialAd)sender).Destroy(); }

    public static void HandleOnAdLeavingApplication(object sender, EventArgs args) { print("aaa Inter:HandleAdLeavingApplication event received"); }
	
    public static void HandleOnAdLoadedBanner(object sender, EventArgs args) { print("aaa Banner:HandleAdLoaded event received"); }

    public static void HandleOnAdFailedToLoadBanner(object sender, AdFailedToLoadEventArgs args) { print("aaa Banner:HandleFailedToReceiveAd event received with message: " + args.Message); }

    public static void HandleOnAdOpenedBanner(object sender, EventArgs args) { print("aaa Banner:HandleAdOpened event received"); }

    public static void HandleOnAdClosedBanner(object sender, EventArgs args) { print("aaa Banner:HandleAdClosed event received"); }

    public static void HandleOnAdLeavingApplicationBanner(object sender, EventArgs args) { print("aaa Banner:HandleAdLeavingApplication event received"); }
    public static int Time_now() {
        DateTime epochStart = new DateTime(1970, 1, 1, 0, 0, 0, System.DateTimeKind.Utc);

        // Whole seconds since the Unix epoch, truncated to int. The call also logs the gap since
        // the last interstitial.
        int cur_time = (int)(System.DateTime.UtcNow - epochStart).TotalSeconds;
        print("aaa Tiempo desde ultimo inter: " + (cur_time-tiempo_ultimo_inter));
        return cur_time;
    }
}
