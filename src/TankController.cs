using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Drive state of a tank: TankInput sets the player's input, and each WheelJoint reads it, with
/// the tuning set in the scene, and hands its wheel colliders over.
/// </summary>
public class TankController : MonoBehaviour {
	public float WheelBreak;
	public float Vertical;
	public float Horizontal;
	public float Velocity = 100.0f;
	public float MotorForce = 10.0f;
	public List<Collider> WheelsCollider = new List<Collider>();
}
