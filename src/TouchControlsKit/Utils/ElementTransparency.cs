/*
 * Shares white Color32 tints whose alpha is either 0, fully transparent, or 255, fully opaque.
 */
using UnityEngine;

namespace TouchControlsKit.Utils
{
	public static class ElementTransparency
	{
		public static Color32 colorZeroAll = new Color32( byte.MaxValue, byte.MaxValue, byte.MaxValue, 0 );
		/// <summary>
		/// Alpha is byte.MaxValue, so this tint is fully opaque.
		/// </summary>
		public static Color32 colorHalfSprite = new Color32( byte.MaxValue, byte.MaxValue, byte.MaxValue, byte.MaxValue );
		public static Color32 colorHalfGuiTexture = new Color32( byte.MaxValue, byte.MaxValue, byte.MaxValue, 0 );
	}
}
