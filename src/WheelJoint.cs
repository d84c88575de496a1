#if UNITY_EDITOR
using UnityEditor;
#endif
using System.Collections;
using UnityEngine;

[AddComponentMenu("Physics/WheelJoint")]
public class WheelJoint : MonoBehaviour 
{
	public float Radius = 0.5f;
	float factor = 1.0f;
	private float oldVelocity;
	private float oldMotorForce;
	private float wheelLocalPositionX;
	private float trackPointsLocalPositionX;

	public TankController Controller;
	private TankController _Controller;

	[System.Serializable]
	public class Parameters
	{
		public float Velocity = 100.0f;
		public float MotorForce = 10.0f;
		public float SpringForce = 10.0f;
		public float SpringDamper = 0.8f;
		public float SpringMin = -10.0f;
		public float SpringMax = 10.0f;
	}
	public Parameters WheelParameters;

	public TracksController tracksController;
	private TracksController _tracksController;

	public bool isRight;
	public bool Upper;
	public bool Invisible;
	public Rigidbody Motor;
	public WheelJoint MotorWheel;
	public Transform Spring;
	public Rigidbody SpringRigidbody;
	public Transform TrackPoints;
	public Transform Wheel;
	public Rigidbody WheelRigidbody;
	private float damper;
	private float wheelBreak;
	private float vertical;
	private float horizontal;
	private float oldHorizontal;

	private void Awake()
	{
		_Controller = Controller;
		_tracksController = tracksController;
	}

	private void OnEnable()
	{
		Radius = Vector3.Distance(transform.position, TrackPoints.GetChild(0).position);
		if (MotorWheel) StartCoroutine(SetRadius());

		wheelLocalPositionX = Wheel.localPosition.x;
		trackPointsLocalPositionX = TrackPoints.localPosition.x;

		if (!Upper && Invisible)
		{
			if (Wheel)
			{
				for (int i = 0; i < Wheel.childCount; i++)
				Destroy(Wheel.GetChild(i).gameObject);
			}
			if (Spring) Destroy(Spring.gameObject);
		}

		Collider[] colliders = WheelRigidbody.GetComponentsInChildren<Collider>();

		for (int i = 0; i < colliders.Length; i++)
		{
			_Controller.WheelsCollider.Add(colliders[i]);
		}

		SetMotorParameters();
	}

	private IEnumerator SetRadius()
	{
		yield return new WaitForEndOfFrame();
		factor = MotorWheel.Radius / Radius;
	}

	private void Start()
	{
		if (!Upper)
		{
			SpringRigidbody.GetComponent<HingeJoint>().useLimits = true;
			JointLimits limits;
			limits = new JointLimits();
			limits.min = WheelParameters.SpringMin;
			limits.max = WheelParameters.SpringMax;
			SpringRigidbody.GetComponent<HingeJoint>().limits = limits;
		}

		SetSpringParameters();
	}

	private void SetSpringParameters()
	{
		if (!Upper)
		{
			oldHorizontal = horizontal;
			SpringRigidbody.GetComponent<HingeJoint>().useSpring = true;
			JointSpring springs;
			springs = new JointSpring();
			springs.spring = (10.0f * horizontal + 1.0f) * WheelParameters.SpringForce;
			springs.targetPosition = horizontal * WheelParameters.SpringMin;
			springs.damper = WheelParameters.SpringDamper;
			SpringRigidbody.GetComponent<HingeJoint>().spring = springs;
		}
	}

	private void SetMotorParameters()
	{
		oldVelocity = WheelParameters.Velocity;
		oldMotorForce = WheelParameters.MotorForce;

		WheelRigidbody.GetComponent<HingeJoint>().useMotor = true;
		JointMotor motor;
		motor = new JointMotor();
		motor.targetVelocity = WheelParameters.Velocity / Radius;
		motor.force = WheelParameters.MotorForce;
		WheelRigidbody.GetComponent<HingeJoint>().motor = motor;
	}

	private void Update()
	{
		wheelBreak = _Controller.WheelBreak;
		vertical = _Controller.Vertical;

		if(isRight){
			horizontal = Mathf.Clamp01(_Controller.Horizontal);
		}else{
			horizontal = Mathf.Clamp01(-_Controller.Horizontal);
		}

		damper = Mathf.Lerp(damper, vertical, 5.0f * Time.deltaTime);
		WheelParameters.Velocity = _Controller.Velocity * Mathf.Clamp01(1.0f - wheelBreak) * (1.0f - horizontal) * damper;
		WheelParameters.MotorForce = _Controller.MotorForce;

		if (oldVelocity != WheelParameters.Velocity
		    ||
		    oldMotorForce != WheelParameters.MotorForce)
		{
			SetMotorParameters();
		}

		if (oldHorizontal != horizontal)
		{
			SetSpringParameters();
		}

		if (!Upper)
		{
			Vector3 LocalPosition = WheelRigidbody.transform.localPosition;

			if (!Invisible)
			{
				Wheel.localPosition = new Vector3(wheelLocalPositionX, LocalPosition.y, LocalPosition.z);
				Spring.LookAt(Wheel.position, -transform.forward);
			}
			TrackPoints.localPosition = new Vector3(trackPointsLocalPositionX, LocalPosition.y, LocalPosition.z);
		}

		if (!Invisible)
		{
			Wheel.RotateAroundLocal(Vector3.right, (Vector3.Dot(factor * _tracksController.MotorAngularVelocity, transform.right) * Time.deltaTime));
		}
	}
}
