using UnityEngine;

public class GateOpen : MonoBehaviour {
	public GameObject gate;
	public GameObject jeep;
	public float distance;
	private bool once;

	// Use this for initialization
	void Start () {
		jeep = GameObject.FindGameObjectWithTag ("Player");
		once = true;
	}
	
	// Update is called once per frame
	void Update () {
		distance = Vector3.Distance (gate.transform.position, jeep.transform.position);

		// once makes the "Open" animation play a single time, on the first frame the player is
		// within 12 units of the gate.
		if (distance <= 12.0f && once) {
			gate.GetComponent<Animation> ().Play ("Open");
			once =false;
		}

	}
}
