#if UNITY_EDITOR
using UnityEditor;
#endif

using UnityEngine;

public class TankInput : MonoBehaviour 
{
	public TankController Controller;
	private TankController _Controller;

	private void Awake()
	{
		_Controller = Controller;
	}
		
	private void Update()
	{
		_Controller.WheelBreak = Input.GetKey(KeyCode.B) ? 1.0f : 0.0f;	
		_Controller.Vertical = TouchControlsKit.InputManager.GetAxis ("Movement", "Vertical");
		_Controller.Horizontal =TouchControlsKit.InputManager.GetAxis("Movement", "Horizontal");

	}
}
