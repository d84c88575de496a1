/*
 * Gates the main menu behind privacy consent: a saved accept flag skips this screen on later
 * launches, while declining only shows a panel for four seconds.
 */
using UnityEngine;
using System.Collections;

public class PrivacyPolicy : MonoBehaviour {

	public GameObject black;
	public GameObject declinePanel;

	// Use this for initialization
	void Start () {
        // Time scale persists across scene loads, so a game left paused by the fail screen is
        // resumed here.
        Time.timeScale = 1;
        if (PlayerPrefs.GetInt("accept") == 1) {

			black.SetActive(true);
			Application.LoadLevel("MainMenu");
		}
	}
	
	// Update is called once per frame
	void Update () {
        
	}

	public void Accept()
	{
		PlayerPrefs.SetInt("accept", 1);
		Application.LoadLevel("MainMenu");
	}

	public void Decline()
	{
		declinePanel.SetActive (true);
		StartCoroutine (Remove());
	}

	public void PrivacyPolicyLink()
	{
		Application.OpenURL ("https://studio.example/p/privacy-policy.html");
	}

	IEnumerator Remove()
	{
		yield return new WaitForSeconds (4);
		declinePanel.SetActive (false);
		yield return null;
	}
}
