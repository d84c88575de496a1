/*
 * When Fire1 is pressed, casts a ray straight ahead from the centre of fpsCam, at most once per
 * fireRate seconds. It then draws a LineRenderer from gunEnd to the hit point, or to the end of
 * weaponRange on a miss. ShootEffect plays the gun sound and shows the line for one short wait
 * before hiding it.
 */
using UnityEngine;
using System.Collections;

public class Shooter : MonoBehaviour {
	public int gunDamge=1;
	public float fireRate=0.25f;
	public float weaponRange=50f;
	public float hitForce=100f;
	public Transform gunEnd;
	public Camera fpsCam;
	private float nextFire;
	private AudioSource gunAudio;
	private LineRenderer laserLine;
	/// <summary>
	/// Cached once so each shot reuses the same wait object instead of allocating a new one.
	/// </summary>
	private WaitForSeconds shotDuration=new WaitForSeconds(0.01f);
	// Use this for initialization
	void Start () {
		gunAudio = GetComponent<AudioSource> ();
		laserLine = GetComponent<LineRenderer> ();
	}
	
	// Update is called once per frame
	void Update () {
		// For example, firing at Time.time 3.0 sets nextFire to 3.25, so presses up to and
		// including 3.25 are ignored.
		if (Input.GetButtonDown ("Fire1") && Time.time > nextFire) {
						nextFire = Time.time + fireRate;
						StartCoroutine (ShootEffect ());
						// Viewport point (0.5, 0.5, 0) is the screen centre on the camera's near
						// plane.
						Vector3 rayOrigin = fpsCam.ViewportToWorldPoint (new Vector3 (0.5f, 0.5f, 0f));
						laserLine.SetPosition (0, gunEnd.position);
						RaycastHit hit;
						if (Physics.Raycast (rayOrigin, fpsCam.transform.forward, out hit, weaponRange)) {
								laserLine.SetPosition (1, hit.point);
						} else {
								laserLine.SetPosition (1, rayOrigin + (fpsCam.transform.forward * weaponRange));
						}
				}
	}
	private IEnumerator ShootEffect(){
		gunAudio.Play ();
		laserLine.enabled=true;
		yield return shotDuration;
		laserLine.enabled = false;
	}
}
