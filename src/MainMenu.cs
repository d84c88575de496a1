/*
 * Runs the main menu. Start shows a loading panel, opens the main1 native banner and initialises
 * AdMob, loading an interstitial and subscribing AdClose, and Unity Ads. Update circles the camera
 * around Base, opens the quit panel on Escape, may show one interstitial while the six-second
 * timer is positive, and swaps the loading panel for the main panel once it runs out. Buttons load
 * other scenes, open store pages, toggle the store and quit panels with their banners, or play a
 * rewarded Unity ad that adds 100 to the saved Reward.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using admob;

public class MainMenu : MonoBehaviour {
	public GameObject Base;
	public GameObject Cam;
	public GameObject Loading;
	public GameObject mainPanel;
	public GameObject storePanel;
	public GameObject quitPanel;
	/// <summary>
	/// Loading lasts six seconds unless AdClose sets the timer to -1 when an interstitial closes.
	/// </summary>
	private float timer =6;
	private bool canShowOpeningAd=true;
	// Use this for initialization
	void Start () {
		Time.timeScale = 1;
		Loading.SetActive (true);
		mainPanel.SetActive (false);
		canShowOpeningAd = true;
		//****************AdMob Start***************
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 80), AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_BANNER_ID","main1");
		admob.Admob.Instance().initAdmob("admob banner id", "ADMOB_INTERSTITIAL_ID");
		Admob.Instance().loadInterstitial();
		Admob.Instance().interstitialEventHandler+=AdClose;

		Advertisement.Initialize ("UNITY_ADS_GAME_ID"); 
	}

	void Update () {
		timer-=Time.deltaTime;
		// LookAt followed by a local leftward Translate keeps the camera facing Base while moving
		// it sideways at 3 units per second, so it roughly circles Base.
		Cam.transform.LookAt(Base.transform);
		Cam.transform.Translate(Vector3.left *(Time.deltaTime *3));

		// GetKey is true on every frame the key is held, so this block re-runs while Escape stays
		// down.
		if (Input.GetKey (KeyCode.Escape)) {
			admob.Admob.Instance().removeNativeBanner("main1");
			admob.Admob.Instance().removeNativeBanner("main2");
			quitPanel.SetActive(true);
			mainPanel.SetActive(false);
		}


		// One AdMob interstitial at most, only while loading and unless Rads is 1.
		if (timer > 0 && canShowOpeningAd && PlayerPrefs.GetInt ("Rads") != 1 && admob.Admob.Instance().isInterstitialReady()) {
			admob.Admob.Instance().showInterstitial();
			canShowOpeningAd = false;
		}
		if (timer <= 0) {
			Loading.SetActive (false);
			mainPanel.SetActive (true);
		}
	}
		


	public void Play(){
		admob.Admob.Instance().removeNativeBanner("main1");
		admob.Admob.Instance().removeNativeBanner("main2");
		Application.LoadLevel ("ModeSelection");
	}
	public void RateUs(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.war.mountain.soldier.transport.apps&hl=en");
	}
	public void Next(){
		admob.Admob.Instance().removeNativeBanner("main1");
		admob.Admob.Instance().removeNativeBanner("main2");
		Application.LoadLevel ("LevelSelection");
	}
	public void ArmyMissile(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.offroad.transport.simulator.apps");
	}
	public void HillBus(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.city.driver.passenger.track.apps");
	}
	public void OffroadJeep(){		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.offroad.dirt.hill.legend.apps");
	}
	public void CityDrive(){		
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.city.rush.traffic.fast.apps");
	}
	public void SchoolBus(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.city.pickup.student.school.apps");
	}
	public void Mermaid(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.mermaid.cute.water.apps");
	}
	public void AirPlane(){
		Application.OpenURL("https://play.google.com/store/apps/details?id=com.garritia.parking.airport.taxi.apps");
	}

	/// <summary>
	/// Forces the timer below zero, so the main panel appears on the next frame and no further
	/// opening ad is tried; a new interstitial is loaded for later.
	/// </summary>
	void AdClose(string eventName, string msg) {
		Admob ad = admob.Admob.Instance();
		if (eventName == AdmobEvent.onAdClosed) {
			timer=-1;
			ad.loadInterstitial ();
			
		}
	}
	void OnDestroy() {
		// GuiManager subscribes to the same Admob.Instance() in other scenes, so each class
		// removes its own handler when destroyed.
		Admob.Instance().interstitialEventHandler-=AdClose;
	}
	/// <summary>
	/// Receives the outcome of a ShowAD playback from Unity Ads. Only Finished pays out, so a saved
	/// Reward of 50 becomes 150, while Skipped and Failed only log.
	/// </summary>
	void AdCallbackhanler(ShowResult result){
		switch (result) {
		case ShowResult.Finished:
			Debug.Log ("Ad Finished. Rewarding player...");
			int reward = PlayerPrefs.GetInt ("Reward");
			reward = reward + 100;
			PlayerPrefs.SetInt ("Reward", reward);

			break;

		case ShowResult.Skipped:
			Debug.Log ("Ad Skipped");
			break;

		case  ShowResult.Failed:
			Debug.Log ("Ad failed");
			break;

		}
	}


	public void ShowAD(string zone ="rewardedVideoZone"){
		ShowOptions options = new ShowOptions ();
		options.resultCallback = AdCallbackhanler;
		// If the zone has no ad ready, nothing is shown and no callback is registered, so no
		// reward is given.
		if (Advertisement.IsReady (zone)) {
			Advertisement.Show (zone, options);
		}
	}
	public void RewardedVideo(){
		ShowAD ("rewardedVideoZone");

	}
	public void Store(){
		admob.Admob.Instance().removeNativeBanner("main1");
		admob.Admob.Instance().removeNativeBanner("main2");
		storePanel.SetActive (true);
		mainPanel.SetActive (false);
	}
	/// <summary>
	/// Back and No reopen both main banners, including main2, which Start does not open.
	/// </summary>
	public void Back(){
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 80), AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_BANNER_ID","main1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 250), AdPosition.BOTTOM_RIGHT,0, "ADMOB_NATIVE_BOTTOM_ID","main2");
		storePanel.SetActive (false);
		mainPanel.SetActive (true);
	}

	public void Yes(){
		Application.Quit ();
	}
	public void No(){
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 80), AdPosition.TOP_LEFT,0, "ADMOB_NATIVE_BANNER_ID","main1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 250), AdPosition.BOTTOM_RIGHT,0, "ADMOB_NATIVE_BOTTOM_ID","main2");
		quitPanel.SetActive (false);
		mainPanel.SetActive (true);
	}
}
