using UnityEngine;

/// <summary>
/// Cycles through the cameras array so only one is enabled at a time; index 0 starts enabled.
/// </summary>
public class CameraController : MonoBehaviour {

	// Array to store indvidual cameras
	public Camera[] cameras;

	// To indicate which camera in the array is current enabled
	private int currentCameraIndex;
	public GameObject Jeep;

	// Use this for pre intialization
	void Awake ()
	{
		Jeep = GameObject.FindGameObjectWithTag ("Player");
		
	}

	// Use this for initialization
	void Start () {

		// Set the camera at index zero as enabled
		currentCameraIndex = 0;

		// Ensure that all other cameras not equal to index zero are disabled
		for (int i = 1; i < cameras.Length; i++) {
			cameras[i].gameObject.GetComponent<Camera>().enabled = false;
		}
		// If number of cameras being used is greater than zero, i.e at least one camera is assigned a camera component
		if (cameras.Length > 0) {

			// Set the camera at index zero to enabled as a starting camera in the scene
			cameras[0].gameObject.GetComponent<Camera>().enabled = true;
			
			// For debugging - to show via the console the current camera is enabled
			Debug.Log("Camera with name: " + cameras[0].GetComponent<Camera>().name + ", is now enabled");
		}

	}
	
	// Update is called once per frame
	void Update () {

	}

	/// <summary>
	/// Each call disables the current camera and enables the next, wrapping after the last: with
	/// three cameras the order is 0, 1, 2, 0. Both branches index the array, so at least one camera
	/// must be assigned.
	/// </summary>
	public void Change ()
	{
		// Advance to the next camera index
		currentCameraIndex++;
		Debug.Log("C button has been pressed. Switching to the next camera");

		// Index camera subsequently and ensure the next camera is set to enabled and the last camera is disabled
		if (currentCameraIndex < cameras.Length) {
			cameras[currentCameraIndex-1].gameObject.GetComponent<Camera>().enabled= false;
			cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
			Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");  

			// Else after the last camera is reached loop back to the zeroth element i.e reset current camera index
		} else {
			// Here the index equals cameras.Length, so index-1 is the last camera.
			cameras[currentCameraIndex-1].gameObject.GetComponent<Camera>().enabled= false;
			currentCameraIndex = 0;
			cameras[currentCameraIndex].gameObject.GetComponent<Camera>().enabled = true;
			Debug.Log("Camera with name: " + cameras[currentCameraIndex].GetComponent<Camera>().name + ", is now enabled");
		}

	}
}
