using UnityEngine;

public class HandleTank : MonoBehaviour {
	public Camera firCam;
	public Camera FollowCam;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
	/// <summary>
	/// When the player enters, this freezes its body and switches from the follow camera to the
	/// firing camera.
	/// </summary>
	void OnTriggerEnter(Collider col){


		if (col.tag=="Player") {
						col.gameObject.GetComponent<Rigidbody> ().constraints = RigidbodyConstraints.FreezeAll;
			FollowCam.enabled=false;
			firCam.enabled=true;

				}
				}
}
