/*
 * Acts as a flashing roadside hazard: its material's emission pulses every frame, and when the
 * player's vehicle enters its trigger it plays a sound, throws the vehicle upward, tips it over,
 * turns on its smoke and fire children and, three seconds later, shows the fail screen. Start must
 * run first because it caches the audio source and the player object and sets up the interstitial
 * ad services that FailShow later uses.
 */
using UnityEngine;
using UnityEngine.Advertisements;
using admob;

public class CarLights : MonoBehaviour 
{
	/// <summary>
	/// Set in Start and cleared whenever an interstitial is shown, so FailShow shows at most one
	/// per lifetime of this object.
	/// </summary>
	bool canShowAd;
	public Renderer Bom;
	public Material LightOn;
	public GameObject vehicel;
	public GameObject LevelFail;

	private AudioSource source;
	public AudioClip clip;


	void Start()
	{
		canShowAd = true;
		source = GetComponent<AudioSource> ();
		Bom.material = LightOn;
		vehicel = GameObject.FindGameObjectWithTag ("Player");

		Heyzap.HeyzapAds.Start ("YOUR_HEYZAP_PUBLISHER_ID", 0);
		Heyzap.HZInterstitialAd.Fetch ();

		//UnityAds
		Advertisement.Initialize ("YOUR_UNITY_ADS_GAME_ID");

		// Startapp
		StartApp.StartAppWrapper.init();
		StartApp.StartAppWrapper.loadAd();


	}

	// Update is called once per frame
	void Update ()
	{
		// Time.time * 2 ping-pongs over 0 to 1, so the glow goes from black to full white and back
		// once per second; at 0.25 seconds the value is 0.5.
		float intensity = 1f;
		float minimum = 0;
		// Set intensity to a value that ping-pongs between 0 and 1
		float value = minimum + Mathf.PingPong (Time.time * 2, intensity - minimum);

		//Set the color, multiplied by the intensity value
		Bom.material.SetColor ("_EmissionColor", new Color (1, 1, 1) * value);
	}

	void OnTriggerEnter(Collider col)
	{
		if (col.tag == "Player") 
		{
				source.PlayOneShot (clip);
				col.gameObject.GetComponent<Rigidbody> ().AddForce (0, 1000000, 0);
				col.gameObject.transform.Rotate (-90, 0, 0);

				GameObject Smoke = vehicel.transform.FindChild ("Particle System").gameObject;
				Smoke.SetActive (true);
				GameObject Fire = vehicel.transform.FindChild ("Fire").gameObject;
				Fire.SetActive (true);

				Invoke ("FailShow", 3f);
		}
	}

	void FailShow()
	{
		admob.Admob.Instance ().removeNativeBanner("gamePlay");

		if (canShowAd && PlayerPrefs.GetInt ("Rads") != 1) 
		{
			if (Heyzap.HZInterstitialAd.IsAvailable ()) {
				Heyzap.HZInterstitialAd.Show ();
				Heyzap.HZInterstitialAd.Fetch ();
				canShowAd = false;
	
			} 
			else if (Advertisement.IsReady ()) 
			{
				Advertisement.Show();
				canShowAd = false;
	
			} 
			else  
			{
				StartApp.StartAppWrapper.showAd ();
				StartApp.StartAppWrapper.loadAd ();
				canShowAd = false;
	
			}
		}

		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (550, 80),admob.AdPosition.BOTTOM_CENTER,0,"YOUR_ADMOB_NATIVE_AD_UNIT_ID_1","fail1");
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (400, 280),admob.AdPosition.TOP_RIGHT,0,"YOUR_ADMOB_NATIVE_AD_UNIT_ID_2","fail2");
		this.LevelFail.SetActive(true);
		// A time scale of 0 pauses physics and scaled timers until another scene sets it back.
		Time.timeScale = 0;
	}
}
