/*
 * Wraps MessageBox.Show so that nothing is shown once the calling form is marked closed, and sets
 * up the child controls of a group box according to whether the user has admin rights. The group
 * box method changes each property by name through SafeThread.SetControlPropertyThreadSafe, using
 * names from PropertiesNames. That helper uses Invoke when formIsClosed is false and BeginInvoke
 * when it is true, and only when the call comes from a thread other than the control's own.
 */
using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SharedFormsClasses.Helpers;

namespace SharedFormsClasses.Controls
{
	public static partial class FormsMethods
	{
		public static void ShowMessageBox(string text, bool formIsClosed = false)
        {
            if (!formIsClosed)
                MessageBox.Show(text);
        }

        public static void ShowMessageBox(string text, string caption, bool formIsClosed = false)
        {
            if (!formIsClosed)
                MessageBox.Show(text, caption);
        }

        public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, bool formIsClosed = false)
        {
            // Cancel is the default, so a closed form returns Cancel without showing anything and
            // callers take the cancel path.
            DialogResult res = DialogResult.Cancel;

            if(!formIsClosed)
            {
                res = MessageBox.Show(text, caption, buttons);
            }

            return res;
        }

        public static DialogResult ShowMessageBox(string text, string caption, MessageBoxButtons buttons, MessageBoxIcon icon, bool formIsClosed = false)
        {
            DialogResult res = DialogResult.Cancel;

            if (!formIsClosed)
            {
                res = MessageBox.Show(text, caption, buttons, icon);
            }

            return res;
        }

        /// <summary>
		/// Set enability of controls in a groupbox
		/// </summary>
		/// <param name="controls">the controls of elements of the groupbox</param>
		/// <param name="userisGarraliaAdmin">user has admin rights or not</param>
		/// <param name="formIsClosed">the form linked to displayed elements is closed or not (change the invoke method)</param>
		public static void SetGroupBoxControlEnability(Control.ControlCollection controls, bool userisGarraliaAdmin, bool formIsClosed = false)
		{
			// Set enabled elements
			foreach (Control c in controls)
			{
				// Buttons are shown or hidden, not disabled, so non-admin users do not see them at
				// all.
				if (c is Button)
				{
					SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.VISIBLE_PROPERTY_NAME, userisGarraliaAdmin, formIsClosed);
				}
				else if (c is TextBox || c is MaskedTextBox)
				{
					if (c is TextBox)
					{
						// A text box that is already read-only is left read-only for every user;
						// only editable boxes are switched.
						if (!(c as TextBox).ReadOnly)
						{
							SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.READONLY_PROPERTY_NAME, !userisGarraliaAdmin, formIsClosed);
						}
						// An admin with an editable box gets the Window color, and any other case
						// gets the grey Control color.
						SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.BACKCOLOR_PROPERTY_NAME, (userisGarraliaAdmin && !(c as TextBox).ReadOnly) ? SystemColors.Window : SystemColors.Control, formIsClosed);
					}
					else if (c is MaskedTextBox)
					{
						if (!(c as MaskedTextBox).ReadOnly)
						{
							SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.READONLY_PROPERTY_NAME, !userisGarraliaAdmin, formIsClosed);
						}
						SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.BACKCOLOR_PROPERTY_NAME, (userisGarraliaAdmin && !(c as MaskedTextBox).ReadOnly) ? SystemColors.Window : SystemColors.Control, formIsClosed);
					}
				}
				else if (c is ComboBox || c is CheckBox)
				{
					// Combo boxes and check boxes are enabled only for admins; other control types
					// such as labels are not changed.
					SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.ENABLED_PROPERTY_NAME, userisGarraliaAdmin, formIsClosed);
				}
			}
		}
    }
}
