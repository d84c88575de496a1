using UnityEngine;

public class RayViewer : MonoBehaviour {
	public Camera fpsCam;
	public float weaponRange=50f;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
				// Viewport (0.5, 0.5) is the screen centre, so this red debug ray, weaponRange
				// units long, follows Shooter's aim.
				Vector3 rayOrigin = fpsCam.ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, 0f));
				Debug.DrawRay (rayOrigin, fpsCam.transform.forward * weaponRange, Color.red);
	}
}
