/*
 * Destroys Marine-tagged objects that enter this trigger and counts them in the static count,
 * which is reset in each Start.
 */
using UnityEngine;

public class Destroyer : MonoBehaviour {
	public static int count;

	// Use this for initialization
	void Start () {
		count = 0;
		
	}

 void OnTriggerEnter(Collider col){
		if(col.tag=="Marine")
		{
			Destroy (col.gameObject);
			count++;
		}
	}
}
