/*
 * Drives the on-screen driving controls. Start resets the static Reverse and handBreakon flags and
 * shows the forward image and pedal set, and UI buttons call Reversing or Forwarding to swap
 * between that set and the reverse set while setting Reverse. The hand-brake buttons lock or
 * unlock the Rigidbody of the Player-tagged car, and Horn plays a one-shot clip.
 */
using UnityEngine;
public class ControlesScript : MonoBehaviour {
	/// <summary>
	/// Static, so other scripts can read it without a reference; Start resets it because statics
	/// keep their value across scene loads.
	/// </summary>
	public static bool Reverse=false;
	public static bool handBreakon=false;
	public GameObject reverseImg;
	public GameObject forwardImg;
	public GameObject accelator;
	public GameObject reversepadal;
	public GameObject handBreakOn;
	public GameObject HandBreakOff;
	public GameObject Car;
	private float timer;
	public AudioClip shootSound;
	private	AudioSource source;
	void Awake(){
		// Fetched in Awake so the AudioSource is ready before any button can call Horn.
		source =GetComponent<AudioSource> ();
	}
	// Use this for initialization
	void Start () {
		Screen.sleepTimeout=SleepTimeout.NeverSleep;
		// Car is looked up by the Player tag, so the car must already exist when this Start runs.
		Car =GameObject.FindGameObjectWithTag ("Player");
		Reverse = false;
		handBreakon = false;
		reverseImg.SetActive (false);
		forwardImg.SetActive (true);
		accelator.gameObject.SetActive (true);
		handBreakOn.SetActive (false);
		HandBreakOff.SetActive (true);
		reversepadal.gameObject.SetActive (false);
	}
	
	// Update is called once per frame
	void Update () {
	}
	/// <summary>
	/// Puts the controls in the forward state: forward image and accelerator on, reverse pedal off,
	/// and Reverse false.
	/// </summary>
	public void Reversing(){
		forwardImg.SetActive(true);
		reverseImg.SetActive(false);
		accelator.SetActive(true);
		reversepadal.SetActive (false);
		Reverse =false;
	}
	public void Forwarding(){
		reverseImg.SetActive(true);
		forwardImg.SetActive(false);
		accelator.SetActive(false);
		reversepadal.SetActive (true);
		Reverse =true;
	}
	public void Horn(){
		source.PlayOneShot (shootSound);
	}
	void HideReversing(){

	}

	public void BreakMar(){
		handBreakOn.SetActive (false);
		HandBreakOff.SetActive (true);
		// None removes every position and rotation lock, releasing the car, while FreezeAll in
		// startkr holds it in place.
		Car.GetComponent<Rigidbody> ().constraints =RigidbodyConstraints.None;

	}
	public void startkr(){
		handBreakOn.SetActive (true);
		HandBreakOff.SetActive (false);
		Car.GetComponent<Rigidbody> ().constraints =RigidbodyConstraints.FreezeAll;
	}
}
