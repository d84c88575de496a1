/*
 * Swings this object each frame to face the checkPoint transform.
 */
using UnityEngine;

public class CheckPoints : MonoBehaviour 
{
	public Transform checkPoint;
	public GameObject car;

	// Use this for initialization
	void Start () 
	{
	}

	void FixedUpdate ()
	{
    

	}
	// Update is called once per frame
	void Update ()
	{
		car = GameObject.FindGameObjectWithTag ("Player");

		float distance = Vector3.Distance (checkPoint.transform.position, car.transform.position);


		Quaternion lookRot = Quaternion.LookRotation(checkPoint.position - this.transform.position);
		// The Slerp factor is clamped at 1, so once a frame takes 0.02 seconds or longer the
		// object snaps straight to facing the checkpoint.
		this.transform.rotation = Quaternion.Slerp(transform.rotation, lookRot, Time.deltaTime * 50f);



	}
}
