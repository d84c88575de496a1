/*
 * Ends a level when the Player-tagged object enters this trigger. The trigger may show one
 * interstitial, opens the com1 and com2 native banners, shows the complete panel, adds 50 to the
 * saved Reward and freezes time. On the next Update the complete flag makes it store 1 under the
 * unlock key for the current scene name, which LevelSelection and ModeSelection read to hide lock
 * icons. Start initialises Heyzap, Unity Ads and StartApp so an ad may be ready when the trigger
 * fires.
 */
using UnityEngine;
using admob;
using Heyzap;
using UnityEngine.Advertisements;
using StartApp;
public class LevelComplete : MonoBehaviour {
	public GameObject levelCompletePanel;
	private int reward;
	private bool complete;
	private bool canShowAd;
	void Start () {
		complete = false;
		reward=0;
		canShowAd = true;
		HeyzapAds.Start("HEYZAP_PUBLISHER_ID", 0);
		HZInterstitialAd.Fetch();
		Advertisement.Initialize ("UNITY_ADS_GAME_ID"); 

		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();

	}
	
	void Update () {
		// Update still runs at timeScale 0, so this block executes on the frame after the trigger
		// even though the game is frozen.
		if (complete) {	
						// Each scene name maps to one key. For example, finishing Level3 sets
						// lThree to 1, which hides lock3 in LevelSelection. A scene other than
						// Level1 to Level10 writes nothing but still clears complete.
						if (Application.loadedLevelName == "Level1") {
								PlayerPrefs.SetInt ("lOne", 1);
						}
						if (Application.loadedLevelName == "Level2") {
								PlayerPrefs.SetInt ("lTwo", 1);
						}
			if (Application.loadedLevelName == "Level3") {
				PlayerPrefs.SetInt ("lThree", 1);
			}
			if (Application.loadedLevelName == "Level4") {
				PlayerPrefs.SetInt ("lFour", 1);
			}
			if (Application.loadedLevelName == "Level5") {
				PlayerPrefs.SetInt ("lFive", 1);
			}
			if (Application.loadedLevelName == "Level6") {
				PlayerPrefs.SetInt ("lSix", 1);
			}
			if (Application.loadedLevelName == "Level7") {
				PlayerPrefs.SetInt ("lSeven", 1);
			}
			if (Application.loadedLevelName == "Level8") {
				PlayerPrefs.SetInt ("lEight", 1);
			}
			if (Application.loadedLevelName == "Level9") {
				PlayerPrefs.SetInt ("lNine", 1);
			}
			if (Application.loadedLevelName == "Level10") {
				PlayerPrefs.SetInt ("lTen", 1);
			}
				
						// Cleared so the keys are written once per completion.
						complete = false;
				}
	}
	void OnTriggerEnter(Collider col){
		if (col.tag == "Player") {
            		// Unity Ads is tried first, then Heyzap, else StartApp. canShowAd limits this to
            		// one ad per scene.
            		if (canShowAd && PlayerPrefs.GetInt ("Rads") != 1) {
                			if (Advertisement.IsReady ()) {
                    				Advertisement.Show ();
                    				canShowAd = false;
                			} else if (HZInterstitialAd.IsAvailable ()) {
                    				HZInterstitialAd.Show ();
                    				HZInterstitialAd.Fetch ();
                    				canShowAd = false;
                			} else {
					StartAppWrapper.showAd ();
					StartAppWrapper.loadAd ();
					canShowAd = false;
			}
		}


			admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.BOTTOM_CENTER,0, "ADMOB_NATIVE_BANNER_ID","com1");
			admob.Admob.Instance().showNativeBannerRelative(new AdSize(400, 280), AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_LARGE_ID","com2");
			admob.Admob.Instance().removeNativeBanner("gamePlay");
			levelCompletePanel.SetActive (true);
			complete = true;
			// An unset Reward reads as 0 and becomes 50, and a saved 120 becomes 170.
			reward=	PlayerPrefs.GetInt ("Reward");
			reward=reward+50;
			PlayerPrefs.SetInt("Reward",reward);
			Time.timeScale=0;
		}
	}
}
