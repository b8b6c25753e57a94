/*
 * Property names for SafeThread.SetProperty, which sets them by reflection with InvokeMember on
 * the control's runtime type, so each string must match a public settable property name exactly.
 */
namespace SharedFormsClasses.Helpers
{
    public static partial class PropertiesNames
    {
        public const string ENABLED = "Enabled";
        public const string TEXT = "Text";
        public const string VISIBLE = "Visible";
        public const string CHECKED = "Checked";
        public const string READONLY = "ReadOnly";
        public const string FORECOLOR = "ForeColor";
        public const string BACKCOLOR = "BackColor";
        public const string FONT = "Font";
        public const string SELECTEDINDEX = "SelectedIndex";
        public const string SELECTEDITEM = "SelectedItem";
        /// <summary>
        /// Sent by SetSelectedTab for any Control, so it only applies to control types that define
        /// a SelectedTab property.
        /// </summary>
        public const string SELECTEDTAB = "SelectedTab";
        public const string TAG = "Tag";
        public const string HEIGHT = "Height";
        public const string WIDTH = "Width";
        public const string BORDERSTYLE = "BorderStyle";
        public const string SCROLLBARS = "ScrollBars";
        public const string CURSOR = "Cursor";
        public const string IMAGE = "Image";
        /// <summary>
        /// Used by ProgressBar.SetValue; a setter exception, such as a value outside Minimum and
        /// Maximum, comes back wrapped in TargetInvocationException, which SetProperty catches and
        /// ignores.
        /// </summary>
        public const string VALUE = "Value";
        public const string MAXIMUM = "Maximum";
        public const string MINIMUM = "Minimum";
        public const string SIZE = "Size";
        public const string DATETIME = "DateTime";
        public const string MASK = "Mask";
        public const string LOCATION = "Location";
    }
}
