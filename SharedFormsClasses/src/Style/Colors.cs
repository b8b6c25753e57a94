/*
 * Shared named colors, each built from hex red, green and blue values with FromArgb, which makes
 * them fully opaque.
 */
using System.Drawing;

namespace SharedFormsClasses.Style
{
	/// <summary>
	/// The fields are static but not readonly, so assigning one changes it for every form that
	/// reads it afterwards.
	/// </summary>
	public static class Colors
	{
		public static Color BLUE_DARK = Color.FromArgb(0x02, 0x38, 0x59);
		public static Color BLUE_MEDIUM = Color.FromArgb(0x00, 0x4B, 0x85);
		public static Color BLUE_LIGHT = Color.FromArgb(0x69, 0xCE, 0xF6);
		public static Color BLUE_LIGHT_30PCT = Color.FromArgb(0xD2, 0xF0, 0xFC);
		public static Color ORANGE = Color.FromArgb(0xE5, 0x77, 0x26);
		public static Color YELLOW = Color.FromArgb(0xFF, 0xD2, 0x00);
		public static Color WHITE = Color.FromArgb(0xFF,0xFF,0xFF);
		public static Color ALT_BLUE_GREY1 = Color.FromArgb(0x66, 0x95, 0xB5);
		public static Color ALT_BLUE_GREY2 = Color.FromArgb(0x5D, 0xB9, 0xE4);
		public static Color ALT_BLUE_TURQUOISE = Color.FromArgb(0x00, 0xB2, 0xF7);
		public static Color ALT_RED = Color.FromArgb(0xB5, 0x1D, 0x18);
		/// <summary>
		/// Differs from ORANGE only in its blue value, 0x25 against 0x26.
		/// </summary>
		public static Color ORANGE_GENERAL = Color.FromArgb(0xE5, 0x77, 0x25);
		/// <summary>
		/// Differs from BLUE_DARK in all three components: 0x00, 0x39, 0x64 against 0x02, 0x38,
		/// 0x59.
		/// </summary>
		public static Color BLUE_DARK_GENERAL = Color.FromArgb(0x00, 0x39, 0x64);
		public static Color BLUE_LIGHT_GENERAL = Color.FromArgb(0x00, 0x63, 0xB0);
		public static Color ORANGE_LIGHT_GENERAL = Color.FromArgb(0xFF, 0xC0, 0x80);
		public static Color YELLOW_GENERAL = Color.FromArgb(0xFE, 0xCD, 0x0B);
	}
}
