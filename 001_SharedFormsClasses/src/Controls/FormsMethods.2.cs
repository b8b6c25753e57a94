using System.ComponentModel;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Windows.Forms;
using SharedFormsClasses.Helpers;

namespace SharedFormsClasses.Controls
{
	public static class FormsMethods
	{
		public static bool CheckDeviceEvent(Message m)
		{
			// True only when WParam is 0x8004 or 0x8000 and either the int read four bytes into
			// LParam equals 3 or WParam is 256. Since WParam must already be 0x8000 or 0x8004, the
			// 256 test never decides the result, and the LParam read always happens.
			if ((m.WParam.ToInt32() == 0x8004 || m.WParam.ToInt32() == 0x8000) && (Marshal.ReadInt32(m.LParam, 4) == 3 || m.WParam.ToInt32() == 256))
				return true;

			return false;
		}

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
            // Cancel is what a caller gets back when the form is closed and no box is shown, so
            // callers must treat Cancel as "not asked".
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
				// Buttons are hidden, not disabled, for non-admin users.
				if (c is Button)
				{
					SafeThread.SetControlPropertyThreadSafe((c as Button), PropertiesNames.VISIBLE_PROPERTY_NAME, userisGarraliaAdmin, formIsClosed);
				}
				else if (c is TextBox || c is MaskedTextBox)
				{
					if (c is TextBox)
					{
						// A box that is already ReadOnly stays ReadOnly even for admins; only
						// editable boxes get toggled.
						if (!(c as TextBox).ReadOnly)
						{
							SafeThread.SetControlPropertyThreadSafe((c as TextBox), PropertiesNames.READONLY_PROPERTY_NAME, !userisGarraliaAdmin, formIsClosed);
						}
						// The colour test reads ReadOnly again after the set above. With
						// BeginInvoke the set may not have run yet, so the colour can reflect the
						// old state.
						SafeThread.SetControlPropertyThreadSafe((c as TextBox), PropertiesNames.BACKCOLOR_PROPERTY_NAME, (userisGarraliaAdmin && !(c as TextBox).ReadOnly) ? SystemColors.Window : SystemColors.Control, formIsClosed);
					}
					else if (c is MaskedTextBox)
					{
						if (!(c as MaskedTextBox).ReadOnly)
						{
							SafeThread.SetControlPropertyThreadSafe((c as MaskedTextBox), PropertiesNames.READONLY_PROPERTY_NAME, !userisGarraliaAdmin, formIsClosed);
						}
						SafeThread.SetControlPropertyThreadSafe((c as MaskedTextBox), PropertiesNames.BACKCOLOR_PROPERTY_NAME, (userisGarraliaAdmin && !(c as MaskedTextBox).ReadOnly) ? SystemColors.Window : SystemColors.Control, formIsClosed);
					}
				}
				else if (c is ComboBox || c is CheckBox)
				{
					SafeThread.SetControlPropertyThreadSafe(c, PropertiesNames.ENABLED_PROPERTY_NAME, userisGarraliaAdmin, formIsClosed);
				}
			}
		}

		/// <summary>
		/// Get the good value for SplitterDistance of a splitcontainer according to PropertieSizeLog
		/// </summary>
		/// <param name="propertieSizeLog">propertieSizeLog</param>
		/// <param name="splitContainerSizeHeight">height of splitcontainer</param>
		/// <returns>the good value for SplitterDistance to Config</returns>
		public static int GetSplitterDistance(int propertieSizeLog, int splitContainerSizeHeight)
		{
			int retSplitterDistance = propertieSizeLog;

			// Zero means no stored size, so the default puts the splitter at two thirds of the
			// height. Integer division truncates first: 100 gives (100/3)*2 = 66.
			if (propertieSizeLog == 0)
			{
				retSplitterDistance = (splitContainerSizeHeight / 3) * 2;
			}

			return retSplitterDistance;
		}
    }
}
