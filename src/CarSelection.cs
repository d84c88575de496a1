/*
 * Runs a three-car selection screen around currentIndex, which Next and Previous change and Update
 * reads each frame to glide the camera to the matching pos entry and to pick the select or buy
 * button from the stored purchase flags. Coins live in the Reward preference, which Update reloads
 * into reward every frame and Buy spends to set Purchase1 or Purchase2. Select stores the index as
 * CarNo and loads the level selection scene.
 */
using UnityEngine;
using UnityEngine.UI;
using admob;

public class CarSelection : MonoBehaviour {

	int currentIndex;
	public Transform cam;
	int reward;
	public Text Coins;
	public Text BuyText;

	public GameObject[] pos;
	public GameObject selectButton;
	public GameObject BuyButton;

	public GameObject storePanel;

	// Use this for initialization
	void Start () {

		admob.Admob.Instance().showNativeBannerRelative(new admob.AdSize(450,80),admob.AdPosition.TOP_RIGHT,0,"YOUR_ADMOB_NATIVE_AD_UNIT_ID_1","cars");

		currentIndex = 0;	
	}


	// Update is called once per frame
	void Update ()
	{

		if (currentIndex == 0) 
		{
			// MoveTowards moves at most 5 units per second, so a camera 10 units away arrives in
			// two seconds; pos needs at least three entries.
			cam.position = Vector3.MoveTowards (cam.transform.position, pos [0].transform.position, 5 * Time.deltaTime);		
		} 
		else if (currentIndex == 1) {
			cam.position = Vector3.MoveTowards (cam.transform.position, pos [1].transform.position, 5 * Time.deltaTime);		

		} else if (currentIndex == 2) {
			cam.position = Vector3.MoveTowards (cam.transform.position, pos [2].transform.position, 5 * Time.deltaTime);		
		}

		// Car 0 is always selectable, while cars 1 and 2 show the buy button until their purchase
		// flag equals 1.
		if (currentIndex == 0) {			
			selectButton.SetActive (true);
			BuyButton.SetActive (false);
			BuyText.text = string.Empty;
		}
		else if (currentIndex == 1 && PlayerPrefs.GetInt ("Purchase1") != 1) {
			selectButton.SetActive (false);
			BuyButton.SetActive (true);
			BuyText.text = "Need 500 Coins to Unlock";
		} else if (currentIndex == 2 && PlayerPrefs.GetInt ("Purchase2") != 1) {
			selectButton.SetActive (false);
			BuyButton.SetActive (true);
			BuyText.text = "Need 800 Coins to Unlock";
			
		} else if (currentIndex == 1 && PlayerPrefs.GetInt ("Purchase1") == 1) {
			selectButton.SetActive (true);
			BuyButton.SetActive (false);
			BuyText.text = string.Empty;
			
		} else if (currentIndex == 2 && PlayerPrefs.GetInt ("Purchase2") == 1) {
			selectButton.SetActive (true);
			BuyButton.SetActive (false);
			BuyText.text = string.Empty;
			
			
		}

		reward = PlayerPrefs.GetInt ("Reward");
		Coins.text = reward.ToString ();

	
	}

	public void Next ()
	{
		currentIndex++;

		if (currentIndex >= 3) 
		{
			currentIndex = 0;		
		}
	}

	public void Previous ()
	{
		currentIndex--;
		// Stepping back from 0 stays at 0, while Next wraps from 2 back to 0.
		if (currentIndex <= -1) 
		{
			currentIndex = 0;		
		}
	}

	public void Buy ()
	{
		Debug.Log (currentIndex);


		// reward is the value Update last read, and the costs match the prices shown in BuyText.
		if (currentIndex == 1 && reward >= 500) 
		{
			PlayerPrefs.SetInt ("Purchase1", 1);
			reward = reward - 500;
			PlayerPrefs.SetInt ("Reward", reward);
			Debug.Log (PlayerPrefs.GetInt ("Purchase1"));
		} 
		else if (currentIndex == 2 && reward >= 800) 
		{
			PlayerPrefs.SetInt ("Purchase2", 1);
			reward = reward - 800;
			PlayerPrefs.SetInt ("Reward", reward);
		}
	}

	public void Select ()
	{
		admob.Admob.Instance().removeNativeBanner("cars");
		PlayerPrefs.SetInt ("CarNo", currentIndex);
		Application.LoadLevel ("LevelSelection");
	}

	public void Store()
	{
		storePanel.SetActive (true);
	}

	public void Back()
	{
		admob.Admob.Instance ().showNativeBannerRelative (new admob.AdSize (450, 80), admob.AdPosition.TOP_RIGHT, 0, "YOUR_ADMOB_NATIVE_AD_UNIT_ID_1", "cars");
		storePanel.SetActive (false);
	}

}
