using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace SharedFormsClasses.Controls
{
	public static partial class SafeThread
	{
		/// <summary>
		/// Set a property of a control in a thread-safe way
		/// </summary>
		public static void SetControlPropertyThreadSafe(Control control, string propertyName, object propertyValue, bool formIsClosed_BeginInvoke = false)
		{
			if (null != control && !control.IsDisposed)
			{
				try
				{
					// Off the UI thread the call re-enters itself through Invoke, or through
					// BeginInvoke when the form is closing. The re-entry then takes the reflection
					// branch.
					if (control.InvokeRequired)
					{
						if (!formIsClosed_BeginInvoke)
							control.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue, formIsClosed_BeginInvoke });
						else
							control.BeginInvoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { control, propertyName, propertyValue, formIsClosed_BeginInvoke });
					}
					else
					{
						// The property is set by name through reflection. A wrong name or a value
						// of the wrong type throws, and the catch blocks below swallow it.
						control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, control, new object[] { propertyValue });
					}
				}
				catch (ObjectDisposedException) { } // Catch stop/exit Exception
				catch (NullReferenceException) { } // Catch stop/exit Exception
				catch (System.Reflection.TargetInvocationException) { } // Catch stop/exit Exception
				catch (Exception) { }
			}
		}

        /// <summary>
		/// Use to set a property to many control in a list in only one call but whith many invoke thread
		/// </summary>
		/// <param name="propertyName">the name of the property</param>
		/// <param name="propertyValue">the value to change</param>
		/// <param name="formIsClosed_BeginInvoke">if the form is closed or not (change the Invoke for BeginInvoke)</param>
		/// <param name="controls">the array (params) of controls to change</param>
		public static void SetSeveralControlsPropertyThreadSafe(string propertyName, object propertyValue, bool formIsClosed_BeginInvoke = false, params Control[] controls)
        {
			// Each control is marshalled on its own, and a failure on one does not stop the rest.
			// Unlike the single version, other exception types escape.
			foreach (Control c in controls)
			{
				try
				{
					if (null != c && !c.IsDisposed)
					{
						if (c.InvokeRequired)
						{
							if (!formIsClosed_BeginInvoke)
								c.Invoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { c, propertyName, propertyValue, formIsClosed_BeginInvoke });
							else
								c.BeginInvoke(new SetControlPropertyThreadSafeDelegate(SetControlPropertyThreadSafe), new object[] { c, propertyName, propertyValue, formIsClosed_BeginInvoke });
						}
						else
						{
							c.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, c, new object[] { propertyValue });
						}
					}
				}
				catch (ObjectDisposedException) { }
				catch (NullReferenceException) { }
				catch (System.Reflection.TargetInvocationException) { } // Catch stop/exit Exception
			}
		}

		public static void SetMethodThreadSafe(Form form, ThreadStart method, bool formIsClosed = false)
		{
			try
			{
				// form is not null-checked. A null form throws NullReferenceException, which is
				// swallowed, so method silently never runs.
				if (form.InvokeRequired)
				{
					if (formIsClosed)
						form.BeginInvoke(new SetMethodThreadSafeDelegate(SetMethodThreadSafe), new object[] { form, method, formIsClosed });
					else
						form.Invoke(new SetMethodThreadSafeDelegate(SetMethodThreadSafe), new object[] { form, method, formIsClosed });
				}
				else
				{
					method();
				}
			}
			catch (ObjectDisposedException) { }
			catch (NullReferenceException) { }
			catch (InvalidOperationException) { }
		}

		public static void SetMethodUserControlThreadSafe(UserControl uc, ThreadStart method, bool formIsClosed = false)
		{
			// Exceptions from method itself on the UI thread are not caught here.
			if (uc.InvokeRequired)
			{
				try
				{
					if (formIsClosed)
						uc.BeginInvoke(new SetMethodUserControlThreadSafeDelegate(SetMethodUserControlThreadSafe), new object[] { uc, method, formIsClosed });
					else
						uc.Invoke(new SetMethodUserControlThreadSafeDelegate(SetMethodUserControlThreadSafe), new object[] { uc, method, formIsClosed });
				}
				catch (ObjectDisposedException) { }
				catch (NullReferenceException) { }
			}
			else
			{
				method();
			}
		}

		public static void SetMethodControlThreadSafe(Control control, ThreadStart method, bool formIsClosed = false)
		{
			if (null != control && !control.IsDisposed)
			{
				if (control.InvokeRequired)
				{
					try
					{
						if (formIsClosed)
							control.BeginInvoke(new SetMethodControlThreadSafeDelegate(SetMethodControlThreadSafe), new object[] { control, method, formIsClosed });
						else
							control.Invoke(new SetMethodControlThreadSafeDelegate(SetMethodControlThreadSafe), new object[] { control, method, formIsClosed });
					}
					catch (ObjectDisposedException) { }
					catch (NullReferenceException) { }
				}
				else
				{
					method();
				}
			}
		}

		public static object GetControlPropertyThreadSafe(Control control, string propertyName, bool formIsClosed = false)
		{
			// A fresh object is returned when the BeginInvoke path is taken or the Invoke fails,
			// so callers can't rely on getting the property value.
			object retvalue = new object();

			if (control.InvokeRequired)
			{
				try
				{
					if (!formIsClosed)
						retvalue = control.Invoke(new GetControlPropertyThreadSafeDelegate(GetControlPropertyThreadSafe), new object[] { control, propertyName, formIsClosed });
					else
						control.BeginInvoke(new GetControlPropertyThreadSafeDelegate(GetControlPropertyThreadSafe), new object[] { control, propertyName, formIsClosed });
				}
				catch (ObjectDisposedException) { }
				catch (NullReferenceException) { }
			}
			else
			{
				retvalue = control.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.GetProperty, null, control, new object[] { });
			}

			return retvalue;
		}

		/// <summary>
		/// Safely obtain the Text property value of the given Control.
		/// </summary>
		public static string GetTextValue(Control ctr)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (!ctr.InvokeRequired)
			{
				return ctr.Text;
			}
			else
			{
				// Invoke blocks until the UI thread runs the lambda. The lambda calls this method
				// again, on the UI thread, where it takes the direct branch.
				return (string)ctr.Invoke(new Func<string>(() => GetTextValue(ctr)));
			}
		}

		/// <summary>
		/// Safely obtain the SelectedItem property value of the given Combobox.
		/// </summary>
		public static object GetComboBoxSelectedItem(ComboBox cb)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (!cb.InvokeRequired)
			{
				return cb.SelectedItem;
			}
			else
			{
				return cb.Invoke(new Func<object>(() => GetComboBoxSelectedItem(cb)));
			}
		}

		public static object GetComboBoxSelectedIndex(ComboBox cb)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (!cb.InvokeRequired)
			{
				// The int is boxed as object, so callers must unbox it to int.
				return cb.SelectedIndex;
			}
			else
			{
				return cb.Invoke(new Func<object>(() => GetComboBoxSelectedIndex(cb)));
			}
		}

		/// <summary>
		/// Safely obtain the Checked property value of the given Checkbox.
		/// </summary>
		public static bool GetCheckedValue(CheckBox cb)
		{
			// InvokeRequired required compares the thread ID of the
			// calling thread to the thread ID of the creating thread.
			// If these threads are different, it returns true.
			if (!cb.InvokeRequired)
			{
				return cb.Checked;
			}
			else
			{
				return (bool)cb.Invoke(new Func<bool>(() => GetCheckedValue(cb)));
			}
		}
    }
}
