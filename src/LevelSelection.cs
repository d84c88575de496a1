/*
 * Shows the level-select screen with two native banners and, every frame, hides each of the nine
 * lock icons whose saved unlock key equals 1. The keys are the ones LevelComplete writes: lock1
 * follows lOne, lock2 follows lTwo, and so on to lock9 and lNine, so finishing Level n hides lock
 * n. LoadLevel removes both banners and then loads the named scene.
 */
using UnityEngine;
using admob;

public class LevelSelection : MonoBehaviour {
	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	public GameObject lock5;
	public GameObject lock6;
	public GameObject lock7;
	public GameObject lock8;
	public GameObject lock9;
	//********************* AdMob*************
	// Use this for initialization
	void Start () {
		
			    	admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.TOP_CENTER,0, "ADMOB_NATIVE_BANNER_ID","levels1");
			    	admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.BOTTOM_CENTER,0, "ADMOB_NATIVE_BANNER_ID","levels2");

	}
	

	void Update () {
		// Any value other than 1, including an unset key that reads as 0, keeps the lock shown,
		// and polling every frame picks up new values without any event.
		if( PlayerPrefs.GetInt ("lOne")==1){
			lock1.SetActive(false);
			}
		else{
			lock1.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lTwo")==1){
			lock2.SetActive(false);
		}
		else{
			lock2.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lThree")==1){
			lock3.SetActive(false);
		}
		else{
			lock3.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lFour")==1){
			lock4.SetActive(false);
		}
		else{
			lock4.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lFive")==1){
			lock5.SetActive(false);
		}
		else{
			lock5.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lSix")==1){
			lock6.SetActive(false);
		}
		else{
			lock6.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lSeven")==1){
			lock7.SetActive(false);
		}
		else{
			lock7.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lEight")==1){
			lock8.SetActive(false);
		}
		else{
			lock8.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("lNine")==1){
			lock9.SetActive(false);
		}
		else{
			lock9.SetActive(true);
		}
	}
	/// <summary>
	/// Called from the UI with a scene name; it removes the two banners opened in Start, as no
	/// other code in this class closes them.
	/// </summary>
	public void LoadLevel(string name){
		admob.Admob.Instance().removeNativeBanner("levels1");
		admob.Admob.Instance().removeNativeBanner("levels2");
		Application.LoadLevel (name);
	}
}
