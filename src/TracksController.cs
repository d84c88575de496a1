using UnityEngine;

/// <summary>
/// One track of a tank: the visible wheels of its WheelJoints spin with its motor wheel.
/// </summary>
public class TracksController : MonoBehaviour {
	public Rigidbody MotorWheel;

	public Vector3 MotorAngularVelocity {
		get { return MotorWheel.angularVelocity; }
	}
}
