/*
 * Property names that SafeThread passes to reflection's InvokeMember, so each name must match a
 * public property of the target control exactly, including case.
 */
using System.Windows.Forms;

namespace SharedFormsClasses.Helpers
{
	public static partial class PropertiesNames
	{
		public const string ENABLED_PROPERTY_NAME = "Enabled";
		public const string TEXT_PROPERTY_NAME = "Text";
		public const string VISIBLE_PROPERTY_NAME = "Visible";
		public const string CHECKED_PROPERTY_NAME = "Checked";
		/// <summary>
		/// Only some control types have ReadOnly, such as TextBox and MaskedTextBox. A control
		/// without it makes InvokeMember throw, and SetControlPropertyThreadSafe catches that
		/// exception.
		/// </summary>
		public const string READONLY_PROPERTY_NAME = "ReadOnly";
		public const string FORECOLOR_PROPERTY_NAME = "ForeColor";
		public const string BACKCOLOR_PROPERTY_NAME = "BackColor";
		public const string FONT_PROPERTY_NAME = "Font";
		public const string SELECTEDINDEX_PROPERTY_NAME = "SelectedIndex";
		public const string SELECTEDITEM_PROPERTY_NAME = "SelectedItem";
		public const string SELECTEDTAB_PROPERTY_NAME = "SelectedTab";
		public const string TAG_PROPERTY_NAME = "Tag";
		public const string CURSOR_PROPERTY_NAME = "Cursor";
		public const string IMAGE_PROPERTY_NAME = "Image";
	}
}
