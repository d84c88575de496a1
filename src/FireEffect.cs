/*
 * When an object tagged "Boms" collides, turns on the child "Fire", and two seconds later shows
 * one interstitial from the first ready ad network, AdMob native banners and the complete panel,
 * then sets the static Completed flag, which Update turns into a per-scene PlayerPrefs unlock key.
 */
using UnityEngine;
using UnityEngine.Advertisements;

public class FireEffect : MonoBehaviour {
	public GameObject completePanel;
	/// <summary>
	/// Static, so every instance shares it; Start resets it to false.
	/// </summary>
	public static bool Completed;

	/// <summary>
	/// Cleared after an interstitial is shown, so each instance shows at most one.
	/// </summary>
	private bool canShowAd;

	// Use this for initialization
	void Start () {
		canShowAd = true;
		Completed = false;
		Heyzap.HeyzapAds.Start("YOUR_HEYZAP_PUBLISHER_ID",0);
		Heyzap.HZInterstitialAd.Fetch();

		Advertisement.Initialize("YOUR_UNITY_ADS_GAME_ID");

		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();
	}
	
	// Update is called once per frame
	void Update () {
		if(Completed == true){
			// Rewrites the key every frame while Completed stays true; only scenes Tank1 to Tank5
			// store one.
			if(Application.loadedLevelName == "Tank1")
			{
				PlayerPrefs.SetInt("tank1",1);
			}
			
			if(Application.loadedLevelName == "Tank2")
			{
				PlayerPrefs.SetInt("tank2",1);
			}
			
			if(Application.loadedLevelName == "Tank3")
			{
				PlayerPrefs.SetInt("tank3",1);
			}
			
			if(Application.loadedLevelName == "Tank4")
			{
				PlayerPrefs.SetInt("tank4",1);
			}
			
			if(Application.loadedLevelName == "Tank5")
			{
				PlayerPrefs.SetInt("tank5",1);
			}
		}
	}

	void OnCollisionEnter(Collision col)
	{
		if(col.gameObject.tag == "Boms")
		{
			transform.FindChild("Fire").gameObject.SetActive(true);
			// Invoke finds the method by name, so renaming complete breaks this call.
			Invoke("complete",2.0f);
		}
	}
	
	void complete()
	{
		if(canShowAd)
		{
			// A stored Rads value of 1 skips interstitials; banners and the panel still show.
			if(PlayerPrefs.GetInt("Rads")!=1)
			{
				if(Advertisement.IsReady())
				{
					Advertisement.Show();
					canShowAd = false;
				}
				else if(Heyzap.HZInterstitialAd.IsAvailable())
			    {
			        Heyzap.HZInterstitialAd.Show();
			        Heyzap.HZInterstitialAd.Fetch();
					canShowAd = false;
			    }
				else
				{
					StartApp.StartAppWrapper.showAd();
					StartApp.StartAppWrapper.loadAd();
					canShowAd = false;
				}
			}
		
		}
		
		
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(550, 80), admob.AdPosition.BOTTOM_CENTER, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID_1","com1");
		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(400, 280), admob.AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID_2","com2");
		admob.Admob.Instance().removeNativeBanner("gamePlay");
		
		completePanel.SetActive(true);
	
		Completed = true;
	}
}
