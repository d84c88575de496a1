/*
 * Mode-select screen. Start opens the mode1 and mode2 native banners, and Update keeps the
 * tank-mode lock shown until the lTen key, which LevelComplete writes on finishing Level10, equals
 * 1. The buttons remove both banners before loading CarSelection or TankLevelSelection or opening
 * the store panel, and Back reopens them and hides the store panel.
 */
using UnityEngine;
using admob;

public class ModeSelection : MonoBehaviour {
	public GameObject locktanks;
	public GameObject storepanel;

	void Start () {
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.TOP_CENTER,0, "ADMOB_NATIVE_BANNER_ID","mode1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 80), AdPosition.BOTTOM_RIGHT,0, "ADMOB_NATIVE_BANNER_ID","mode2");
	}
	void Update () {
		// Polled every frame, so the lock disappears as soon as the key is set; an unset key reads
		// as 0 and keeps tanks locked.
		if(PlayerPrefs.GetInt("lTen")==1){
			locktanks.SetActive(false);
		}
		else{
			locktanks.SetActive(true);
		}
		
	}
	public void SimpleMode(){
				admob.Admob.Instance().removeNativeBanner("mode1");
				admob.Admob.Instance().removeNativeBanner("mode2");
		Application.LoadLevel ("CarSelection");
	}
	public void TankMode(){
				admob.Admob.Instance().removeNativeBanner("mode1");
				admob.Admob.Instance().removeNativeBanner("mode2");
		Application.LoadLevel ("TankLevelSelection");
	}
	public void Store(){
				admob.Admob.Instance().removeNativeBanner("mode1");
				admob.Admob.Instance().removeNativeBanner("mode2");
		storepanel.SetActive (true);
	}
	public void Back(){
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(550, 80), AdPosition.TOP_CENTER,0, "ADMOB_NATIVE_BANNER_ID","mode1");
		admob.Admob.Instance().showNativeBannerRelative(new AdSize(450, 80), AdPosition.BOTTOM_RIGHT,0, "ADMOB_NATIVE_BANNER_ID","mode2");
		storepanel.SetActive (false);
	}
}
