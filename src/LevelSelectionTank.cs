/*
 * Tank-mode level select: Start opens two native banners, Update hides each of four lock icons
 * whose PlayerPrefs key tank1 to tank4 equals 1, and LoadTankLevels removes the banners and loads
 * the named scene. Unset keys read as 0, so all four locks show until 1 is stored.
 */
using UnityEngine;
using admob;

public class LevelSelectionTank : MonoBehaviour {
	public GameObject lock1;
	public GameObject lock2;
	public GameObject lock3;
	public GameObject lock4;
	//********************* AdMob*************
	// Use this for initialization
	void Start () {


		admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.MIDDLE_CENTER,0, "ADMOB_NATIVE_BANNER_ID","tank1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 180), AdPosition.BOTTOM_CENTER,0, "ADMOB_NATIVE_BOTTOM_ID","tank2");
		
	}
	
	
	void Update () {
		// These PlayerPrefs keys share their names with the tank1 and tank2 banner tags used in
		// Start, but the two are separate stores.
		if( PlayerPrefs.GetInt ("tank1")==1){
			lock1.SetActive(false);
		}
		else{
			lock1.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("tank2")==1){
			lock2.SetActive(false);
		}
		else{
			lock2.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("tank3")==1){
			lock3.SetActive(false);
		}
		else{
			lock3.SetActive(true);
		}
		if( PlayerPrefs.GetInt ("tank4")==1){
			lock4.SetActive(false);
		}
		else{
			lock4.SetActive(true);
		}
	}
	public void LoadTankLevels(string name){
        		admob.Admob.Instance().removeNativeBanner("tank1");
        		admob.Admob.Instance().removeNativeBanner("tank2");
		Application.LoadLevel (name);
	}
}
