/*
 * Runs the gameplay screen and its ads. Awake spawns the car saved under CarNo at the point
 * marker, and Start opens the gameplay native banner and initialises AdMob, Heyzap, Unity Ads and
 * StartApp. Update counts down a six-second loading screen, may show one AdMob interstitial during
 * it, and copies the saved Reward total into the coin text. Pause, Resume, Restart, MainMenu and
 * Next are button handlers that remove or open native banners by tag, including the com and fail
 * tags that LevelComplete and LevelFail open, before freezing time or loading a scene.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Advertisements;
using admob;
using Heyzap;
using StartApp;
public class GuiManager : MonoBehaviour {
	/// <summary>
	/// Static so it survives the scene reload in Restart; Start copies it into canShowOpeningAd and
	/// then clears it.
	/// </summary>
	public static bool restart=false;
		 
	public GameObject pausePanel;
	public GameObject loading;
	public GameObject point ;
	public Text Coins;
	private float timer;
	public GameObject[] Cars;
	private int currentIndex;
		private bool canShowOpeningAd;
	private bool canShowAd;

	void Awake(){
		// CarNo indexes Cars directly: an unset key reads as 0 and spawns the first car, and a
		// value outside the array throws here.
		currentIndex = PlayerPrefs.GetInt ("CarNo");
		Instantiate (Cars[currentIndex], point.transform.position, point.transform.rotation);

	}
	void Start () {
		// Pause and the level-end panels set timeScale to 0, and that value carries across scene
		// loads, so it is restored here.
		Time.timeScale = 1;
		// Six seconds of loading screen; Update hides it once the timer reaches 0, or on the next
		// frame after AdClose sets it to -1.
		timer = 6;
			canShowOpeningAd = !restart;
		restart = false;
		canShowAd = true;
		//****************AdMob Start***************
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(360, 80),AdPosition.TOP_CENTER, 0, "ADMOB_NATIVE_GAMEPLAY_ID","gamePlay");
		admob.Admob.Instance().initAdmob("admob banner id", "ADMOB_INTERSTITIAL_ID");
		Admob.Instance().loadInterstitial();
		// Removed again in OnDestroy, so the handler does not stay attached after this object is
		// gone.
		Admob.Instance().interstitialEventHandler+=AdClose;

		//****************Heyzap Start***************
		HeyzapAds.Start("HEYZAP_PUBLISHER_ID",0);
		HZInterstitialAd.Fetch();
		//****************Unity Ad Start***************
		Advertisement.Initialize ("UNITY_ADS_GAME_ID"); 
		//****************StartApp Start**************
		StartAppWrapper.init ();
		StartAppWrapper.loadAd ();
		
	}
	
	// Update is called once per frame
	void Update () {
		timer -= Time.deltaTime;
				// Shows at most one interstitial, only while the timer is above 0. It is skipped
				// when Rads is 1 or after Restart; restart is static, so it survives the reload
				// that Restart does, and Start clears it.
				if (timer > 0 && canShowOpeningAd && PlayerPrefs.GetInt ("Rads") != 1 && !(restart) && admob.Admob.Instance().isInterstitialReady()) {
						admob.Admob.Instance().showInterstitial();
						canShowOpeningAd = false;
				}
				if (timer <= 0) {
						loading.SetActive (false);
				}
		//*****Reward Refresh*******
		int reward=PlayerPrefs.GetInt ("Reward");
		// Re-read every frame, so coins added elsewhere, such as the 50 that LevelComplete adds,
		// show up without a direct call.
		Coins.text =reward.ToString ();

		
	}
	public void Pause (){
		//******AdMob********
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.BOTTOM_CENTER,0, "ADMOB_NATIVE_BANNER_ID","pause1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(400, 280), AdPosition.TOP_RIGHT,0, "ADMOB_NATIVE_BANNER_ID","pause2");
		admob.Admob.Instance().removeNativeBanner("gamePlay");

		//*****Interstitial ***********
				if (canShowAd && PlayerPrefs.GetInt ("Rads") != 1) {
				if (Advertisement.IsReady()) {
						Advertisement.Show ();
						canShowAd = false;
				} else if (HZInterstitialAd.IsAvailable()) {
						HZInterstitialAd.Show ();
						HZInterstitialAd.Fetch ();
						canShowAd = false;
				} else {
						StartAppWrapper.showAd ();
						StartAppWrapper.loadAd ();
						canShowAd = false;
				}
		}
		pausePanel.SetActive (true);
		// With timeScale 0, Time.deltaTime is 0, so physics and the loading countdown stop until
		// Resume sets it back to 1.
		Time.timeScale = 0;
	}
	public void Resume(){
		Time.timeScale = 1;
		//*****AdMob*******
		Admob.Instance().removeNativeBanner("pause1");
		Admob.Instance().removeNativeBanner("pause2");
		//*****AdMob Gameplay****
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(360, 80),AdPosition.TOP_CENTER, 0, "ADMOB_NATIVE_GAMEPLAY_ID","gamePlay");

		pausePanel.SetActive (false);
	}
	public void Restart(){
		// Set before the reload, so the reloaded scene's Start skips the opening interstitial.
		restart = true;
		//*****AdMob*******
		Admob.Instance().removeNativeBanner("com1");
		Admob.Instance().removeNativeBanner("com2");
		//**AdMob***
		Admob.Instance().removeNativeBanner("fail1");
		Admob.Instance().removeNativeBanner("fail2");
		Admob.Instance().removeNativeBanner("pause1");
		Admob.Instance().removeNativeBanner("pause2");

		Application.LoadLevel (Application.loadedLevel);
	}
	public void MainMenu(){
		//*****AdMob*****
		Admob.Instance().removeNativeBanner("com1");
		Admob.Instance().removeNativeBanner("com2");
		//****AdMob****
		Admob.Instance().removeNativeBanner("fail1");
		Admob.Instance().removeNativeBanner("fail2");
		Admob.Instance().removeNativeBanner("pause1");
		Admob.Instance().removeNativeBanner("pause2");
		Application.LoadLevel ("MainMenu");
	}
	public void Next(){
		//******AdMob********
		Admob.Instance().removeNativeBanner("com1");
		Admob.Instance().removeNativeBanner("com2");

		Application.LoadLevel ("LevelSelection");
	}
	/// <summary>
	/// When an interstitial closes, the timer is forced below zero, so the loading screen hides on
	/// the next Update and no further opening ad is tried; a new interstitial is requested for
	/// later.
	/// </summary>
	void AdClose(string eventName, string msg) {
		Admob ad = admob.Admob.Instance();
			if (eventName == AdmobEvent.onAdClosed) {
			timer=-1;
			ad.loadInterstitial ();
			
			}
	}
	void OnDestroy() {
		Admob.Instance().interstitialEventHandler-=AdClose;
	}
}
