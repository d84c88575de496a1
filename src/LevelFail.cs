/*
 * Shows the fail screen when the Player-tagged object enters this trigger. It may show one
 * interstitial, swaps the gameplay banner for the fail1 and fail2 native banners, which GuiManager
 * removes on Restart or MainMenu, and freezes time. Start initialises Heyzap, Unity Ads and
 * StartApp so an ad may be ready.
 */
using UnityEngine;
using admob;
using Heyzap;
using StartApp;
using UnityEngine.Advertisements;
public class LevelFail : MonoBehaviour {
	public GameObject levelFailPanel;
	private bool canShowAd;

		
	// Use this for initialization
	void Start () {
		canShowAd = true;
		HeyzapAds.Start("HEYZAP_PUBLISHER_ID", 0);
		HZInterstitialAd.Fetch();
		Advertisement.Initialize ("UNITY_ADS_GAME_ID"); 
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
			admob.Admob.Instance().removeNativeBanner("gamePlay");
            		// Heyzap is tried before Unity Ads here, the reverse of LevelComplete, with
            		// StartApp as the fallback; Rads set to 1 skips all three.
            		if (canShowAd && PlayerPrefs.GetInt ("Rads") != 1) {
                			if (HZInterstitialAd.IsAvailable ()) {
                    				HZInterstitialAd.Show ();
                    				HZInterstitialAd.Fetch ();
                    				canShowAd = false;
                			} else if (Advertisement.IsReady ()) {
                    				Advertisement.Show ();
                    				canShowAd = false;
                			} else {
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
					canShowAd = false;
			}
		}
			admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.BOTTOM_CENTER,0, "ADMOB_NATIVE_BANNER_ID","fail1");
			admob.Admob.Instance().showNativeBannerRelative(new AdSize(400, 280), AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_LARGE_ID","fail2");
			admob.Admob.Instance().removeNativeBanner("gamePlay");

			levelFailPanel.SetActive (true);
			// Time stays frozen until Restart or MainMenu loads a scene whose Start sets timeScale
			// back to 1.
			Time.timeScale=0;
		}
	}
}
