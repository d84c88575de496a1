// Stand-in for TouchControlsKit's InputManager: the on-screen joysticks' axes, as the host holds them.
using System.Collections.Generic;

namespace TouchControlsKit
{
	public static class InputManager
	{
		static readonly Dictionary<string, float> axes = new Dictionary<string, float>();

		public static float GetAxis(string controllerName, string axisName)
		{
			return axes.TryGetValue(controllerName + "." + axisName, out var value) ? value : 0;
		}

		/// <summary>Not part of the kit: the host holds a joystick axis at a value.</summary>
		public static void SetAxis(string controllerName, string axisName, float value)
		{
			axes[controllerName + "." + axisName] = value;
		}
	}
}
