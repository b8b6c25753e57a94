using Infragistics.Win;
using Infragistics.Win.UltraWinEditors;
using Infragistics.Win.UltraWinGrid;
using Infragistics.Win.UltraWinTabControl;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Helpers;

namespace SharedFormsClasses.Controls
{
    #region [ Safe Thread ]

    /// <summary>
    /// Process management with safe thread, avoiding communication errors.
    /// </summary>
    public static partial class SafeThread
    {
        #region [ Thread Management ]

        /// <summary>
        /// Invokes the specified control method.
        /// </summary>
        /// <param name="ctr">Control that willl invoke the method.</param>
        /// <param name="method">Method to be invoked.</param>
        public static void InvokeMethod(this Control ctr, ThreadStart method)
        {
            // Every helper here uses the same pattern. If the caller is already on the thread that
            // owns the handle, the work runs directly. Otherwise it is marshalled through Invoke,
            // which re-enters the same helper on the UI thread, where InvokeRequired is false.
            // Only the four caught exception types are swallowed. So a call that cannot reach a
            // closed, disposed or handle-less control simply does nothing.
            try
            {
                // InvokeRequired is false when neither the control nor any parent has a handle
                // yet, so in that case the method runs on the calling thread.
                if (!(ctr.InvokeRequired))
                    method();
                else
                {
                    // Invoke blocks this thread until the UI thread has run the method. Calling it
                    // from a thread the UI thread is waiting on, for example through Join, leaves
                    // both threads waiting. An exception thrown by the method is rethrown here,
                    // and any type other than the four below reaches the caller.
                    ctr.Invoke(new MethodInvoker(() => InvokeMethod(ctr, method)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Invokes the specified form method.
        /// </summary>
        /// <param name="form">Form that willl invoke the method.</param>
        /// <param name="method">Method to be invoked.</param>
        /// <param name="formIsClosed">If closed, uses BeginInvoke instead of Invoke.</param>
        public static void InvokeMethod(this Form form, ThreadStart method, bool formIsClosed = false)
        {
            // Same pattern as the Control overload, plus a choice of how to post to a form that is
            // closing.
            try
            {
                if (!(form.InvokeRequired))
                {
                    method();
                }
                else
                {
                    // BeginInvoke only queues the call and returns at once, so the worker never
                    // waits on a form that may stop processing its queue. The method may then run
                    // after this call has returned, and its exceptions are not seen by this
                    // caller.
                    if (formIsClosed)
                        form.BeginInvoke(new MethodInvoker(() => InvokeMethod(form, method, formIsClosed)));
                    else
                        form.Invoke(new MethodInvoker(() => InvokeMethod(form, method, formIsClosed)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Control declaration - SetVisibility method
        /// </summary>
        /// <param name="ctr">control object</param>
        /// <param name="status">status true or false</param>
        public static void SetVisibility(this Control ctr, bool status)
        {
            // Goes through reflection, so an exception from the Visible setter is swallowed like
            // every other in SetProperty.
            SetProperty(ctr, PropertiesNames.VISIBLE, status);
        }

        /// <summary>
        /// Defines the visibility of the drop down button.
        /// </summary>
        /// <param name="tsddb">Drop down button to be modified</param>
        /// <param name="status">Visibility Control</param>
        public static void SetVisibility(this ToolStripDropDownButton tsddb, bool status)
        {
            try
            {
                // A ToolStripItem is not a Control and has no Invoke, so the owning strip from
                // GetCurrentParent is used for marshalling. An item not placed on a strip gives a
                // null parent; the resulting NullReferenceException is caught and the change is
                // dropped.
                if (!(tsddb.GetCurrentParent().InvokeRequired))
                    tsddb.Visible = status;
                else
                {
                    // Re-enters this overload on the UI thread, where the parent check passes and
                    // Visible is set directly.
                    tsddb.GetCurrentParent().Invoke(new MethodInvoker(() => SetVisibility(tsddb, status)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Control that changes the property Enabled based on thread in execution
        /// </summary>
        /// <param name="ctr"></param>
        /// <param name="status"></param>
        public static void SetEnability(this Control ctr, bool status)
        {
            // Through Enabled, disabling a container also disables the controls inside it.
            SetProperty(ctr, PropertiesNames.ENABLED, status);
        }

        /// <summary>
        /// Defines the Enabled property of the drop down button.
        /// </summary>
        /// <param name="tsddb">Drop down button to be modified</param>
        /// <param name="status">Control status</param>
        public static void SetEnability(this ToolStripDropDownButton tsddb, bool status)
        {
            try
            {
                // Same parent lookup as the drop down SetVisibility, but here the lambda sets
                // Enabled directly instead of re-entering the method.
                if (!(tsddb.GetCurrentParent().InvokeRequired))
                    tsddb.Enabled = status;
                else
                    tsddb.GetCurrentParent().Invoke(new MethodInvoker(() => tsddb.Enabled = status));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Defines the text in a thread-safe manner.
        /// </summary>
        /// <param name="ctr">Control that will invoke the method.</param>
        /// <param name="text">Text to be added.</param>
        public static void SetText(this Control ctr, string text)
        {
            // A null control is accepted and ignored, because SetProperty checks for null before
            // touching it.
            SetProperty(ctr, PropertiesNames.TEXT, text);
        }

        /// <summary>
        /// Control that changes the property Image based on thread in execution
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="image">Image to be defined.</param>
        public static void SetImage(this Control ctr, Image image)
        {
            SetProperty(ctr, PropertiesNames.IMAGE, image);
        }

        /// <summary>
        /// Defines the forecolor based on the property Forecolor.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="color">Color to be defined.</param>
        public static void SetForeColor(this Control ctr, Color color)
        {
            SetProperty(ctr, PropertiesNames.FORECOLOR, color);
        }


        /// <summary>
        /// Sets the color.
        /// </summary>
        /// <param name="ctr">The control.</param>
        /// <param name="color">The color.</param>
        public static void SetBackColor(this Control ctr, Color color)
        {
            SetProperty(ctr, PropertiesNames.BACKCOLOR, color);
        }

        /// <summary>
        /// Sets the control value to read only.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="value">Boolean value to define if it will be read only.</param>
        public static void SetReadOnly(this Control ctr, bool value)
        {
            // ReadOnly exists only on some controls, such as text boxes. On a control without it,
            // the reflection lookup throws an exception that none of the SetProperty clauses
            // catches.
            SetProperty(ctr, PropertiesNames.READONLY, value);
        }

        /// <summary>
        /// Control declaration - SetCheckedValue() method
        /// </summary>
        /// <param name="cb">CheckBox control</param>
        /// <param name="value">Boolean value to define if it will be checked.</param>
        public static void SetCheckedValue(this CheckBox cb, bool value)
        {
            SetProperty(cb, PropertiesNames.CHECKED, value);
        }

        /// <summary>
        /// Control declaration - SetCheckedValue() method.
        /// </summary>
        /// <param name="rb">RadioButton control.</param>
        /// <param name="value">Boolean value to define if it will be checked.</param>
        public static void SetCheckedValue(this RadioButton rb, bool value)
        {
            SetProperty(rb, PropertiesNames.CHECKED, value);
        }

        /// <summary>
        /// Sets the control font.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="font">Font value to define the text appearance.</param>
        public static void SetFont(this Control ctr, Font font)
        {
            SetProperty(ctr, PropertiesNames.FONT, font);
        }

        /// <summary>
        /// Sets the form cursor.
        /// </summary>
        /// <param name="form">Form that will be modified.</param>
        /// <param name="cursor">Cursor value to define the form cursor appearance.</param>
        public static void SetCursor(this Form form, Cursor cursor)
        {
            SetProperty(form, PropertiesNames.CURSOR, cursor);
        }

        /// <summary>
        /// Updates the selected tab to the specified value.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Property value to be updated.</param>
        public static void SetSelectedTab(this Control ctr, object propertyValue)
        {
            SetProperty(ctr, PropertiesNames.SELECTEDTAB, propertyValue);
        }

        /// <summary>
        /// Sets the tag of the control.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Tag value to be updated.</param>
        public static void SetTag(this Control ctr, object propertyValue)
        {
            // Any object, including null, is accepted as a tag.
            SetProperty(ctr, PropertiesNames.TAG, propertyValue);
        }

        /// <summary>
        /// Sets the height of the control.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Height value to be updated.</param>
        public static void SetHeight(this Control ctr, object propertyValue)
        {
            // The value is typed as object, so nothing checks it at compile time. It must be
            // assignable to Height, which is an int on Control.
            SetProperty(ctr, PropertiesNames.HEIGHT, propertyValue);
        }

        /// <summary>
        /// Sets the border style.
        /// </summary>                
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Border style value to be updated.</param>
        public static void SetBorderStyle(this Control ctr, object propertyValue)
        {
            SetProperty(ctr, PropertiesNames.BORDERSTYLE, propertyValue);
        }

        /// <summary>
        /// Sets the control width.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Width value to be updated.</param>
        public static void SetWidth(this Control ctr, object propertyValue)
        {
            SetProperty(ctr, PropertiesNames.WIDTH, propertyValue);
        }

        /// <summary>
        /// Sets the scroll bars behavior.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Scroll bars value to be updated.</param>
        public static void SetScrollBars(this Control ctr, object propertyValue)
        {
            SetProperty(ctr, PropertiesNames.SCROLLBARS, propertyValue);
        }

        /// <summary>
        /// Sets the size of the control.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Size value to be updated.</param>
        public static void SetSize(this Control ctr, object propertyValue)
        {
            // The value must be a Size here, just as SetLocation needs a Point and SetWidth an
            // int.
            SetProperty(ctr, PropertiesNames.SIZE, propertyValue);
        }

        /// <summary>
        /// Sets the control focus.
        /// </summary>
        /// <param name="ctr">Control that will receive the focus.</param>
        /// <returns>True if the focus was set.</returns>
        public static bool  SetFocus(this Control ctr)
        {
            try
            {
                if (!(ctr.InvokeRequired))
                  return  ctr.Focus();
                else
                {
                    // Invoke returns the result boxed as object, hence the cast back to bool.
                    return (bool)ctr.Invoke(new Func<bool>(() => ctr.Focus()));                                                                                                                            
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // Reached only after a swallowed exception. False then also matches what Focus returns
            // when the control cannot take focus, so the two cases look alike.
            return false;
        }

        /// <summary>
        /// Sets the control position.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyValue">Position value to be updated.</param>
        public static void SetLocation(this Control ctr, object propertyValue)
        {
            SetProperty(ctr, PropertiesNames.LOCATION, propertyValue);
        }


        /// <summary>
        /// Gets the control text.
        /// </summary>
        /// <param name="ctr">Control whose text will be returned.</param>
        /// <returns>String referring to the control text property.</returns>
        public static string GetText(this Control ctr)
        {
            try
            {
                if (!(ctr.InvokeRequired))
                    return ctr.Text;
                else
                {
                    return (string)ctr.Invoke(new Func<string>(() => GetText(ctr)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read returns an empty string, which callers cannot tell apart from a
            // control whose text really is empty.
            return string.Empty;
        }

        /// <summary>
        /// Gets if the control is enable.
        /// </summary>
        /// <param name="ctr">Control whose chances of being enabled will be verified.</param>
        /// <returns>Control is enabled.</returns>
        public static bool GetEnability(this Control ctr)
        {
            try
            {
                if (!(ctr.InvokeRequired))
                    return ctr.Enabled;
                else
                {
                    return (bool)ctr.Invoke(new Func<bool>(() => GetEnability(ctr)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read reports the control as disabled.
            return false;
        }

        /// <summary>
        /// Gets if the control is visible.
        /// </summary>
        /// <param name="ctr">Control whose visibility property will be verified.</param>
        /// <returns>Control is visible.</returns>
        public static bool GetVisibility(this Control ctr)
        {
            try
            {
                if (!(ctr.InvokeRequired))
                    return ctr.Visible;
                else
                {
                    return (bool)ctr.Invoke(new Func<bool>(() => GetVisibility(ctr)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read reports the control as hidden.
            return false;
        }

        /// <summary>
        /// Gets the control tag.
        /// </summary>
        /// <param name="ctr">Control whose tag will be returned.</param>
        /// <returns>Control tag object.</returns>
        public static object GetTag(this Control ctr)
        {
            try
            {
                if (!(ctr.InvokeRequired))
                    return ctr.Tag;
                else
                {
                    // Tag is already an object, so the Invoke result needs no cast.
                    return ctr.Invoke(new Func<object>(() => GetTag(ctr)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            return null;
        }


        /// <summary>
        /// Generic method to use the properties of any control.
        /// </summary>
        /// <param name="ctr">Control that will be modified.</param>
        /// <param name="propertyName">Property name to be updated.</param>
        /// <param name="propertyValue">New value of the property that will be modified.</param>
        public static void SetProperty(this Control ctr, string propertyName, object propertyValue)
        {
            // A null control is skipped here; most other helpers rely on the
            // NullReferenceException clause instead.
            if (ctr != null)
            {
                try
                {
                    // InvokeMember finds the property by its exact, case-sensitive name on the
                    // runtime type of the control. The value must be assignable to that property's
                    // type. A name the type lacks throws an exception none of these clauses
                    // catches. An exception thrown inside the setter arrives wrapped in
                    // TargetInvocationException and is swallowed, so rejected values leave the
                    // property unchanged without any sign to the caller.
                    if (!(ctr.InvokeRequired))
                        ctr.GetType().InvokeMember(propertyName, System.Reflection.BindingFlags.SetProperty, null, ctr, new object[] { propertyValue });
                    else
                        ctr.Invoke(new MethodInvoker(() => SetProperty(ctr, propertyName, propertyValue)));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Gets the value of the CheckBox
        /// </summary>
        /// <param name="cb">CheckBox Control</param>
        /// <returns>Value in Bool</returns>
        public static bool GetChecked(this CheckBox cb)
        {
            try
            {
                if (!(cb.InvokeRequired))
                    return cb.Checked;
                else
                {
                    return (bool)cb.Invoke(new Func<bool>(() => GetChecked(cb)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read reports the box as unchecked.
            return false;
        }

        /// <summary>
        /// Gets the value of the RadioButton.
        /// </summary>
        /// <param name="rb">RadioButton Control.</param>
        /// <returns>Boolean value.</returns>
        public static bool GetChecked(this RadioButton rb)
        {
            try
            {
                if (!(rb.InvokeRequired))
                    return rb.Checked;
                else
                {
                    return (bool)rb.Invoke(new Func<bool>(() => rb.Checked));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read reports the button as unchecked.
            return false;
        }

        /// <summary>
        /// Gets the current value of the Numeric Up Down Control.
        /// </summary>
        /// <param name="numUpDo">NumericUpDown-type control whose value will be returned.</param>
        /// <returns>Current numeric control value.</returns>
        public static decimal GetValue(this NumericUpDown numUpDo)
        {
            try
            {
                if (!(numUpDo.InvokeRequired))
                    return numUpDo.Value;
                else
                {
                    return (decimal)numUpDo.Invoke(new Func<decimal>(() => GetValue(numUpDo)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A failed read gives zero, which may lie outside the control's Minimum to Maximum
            // range.
            return decimal.Zero;
        }

        /// <summary>
        /// Gets if the item is checked.
        /// </summary>
        /// <param name="tsmi"> Tools trip menu item that will be checked.</param>
        /// <returns>Item is checked.</returns>
        public static bool GetChecked(this ToolStripMenuItem tsmi)
        {
            try
            {
                // Marshals through the owning strip, as the drop down button helpers do. An item
                // with no current parent ends in the caught NullReferenceException and reads as
                // unchecked.
                if (!(tsmi.GetCurrentParent().InvokeRequired))
                    return tsmi.Checked;
                else
                    return (bool)tsmi.GetCurrentParent().Invoke(new Func<bool>(() => GetChecked(tsmi)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            return false;
        }

        /// <summary>
        /// Sets the selected item checked.
        /// </summary>
        /// <param name="tsmi">Item that will be checked.</param>
        /// <param name="value">Boolean value to define if it will be checked.</param>
        public static void SetCheckedValue(this ToolStripMenuItem tsmi, bool value)
        {
            try
            {
                // With no current parent the change is dropped through the caught
                // NullReferenceException.
                if (!(tsmi.GetCurrentParent().InvokeRequired))
                    tsmi.Checked = value;
                else
                    tsmi.GetCurrentParent().Invoke(new MethodInvoker(() => SetCheckedValue(tsmi, value)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Sets the visibility of the menu item.
        /// </summary>
        /// <param name="tsmi">Item whose visibility will be changed.</param>
        /// <param name="status">Visibility status of the item.</param>
        public static void SetVisibility(this ToolStripMenuItem tsmi, bool status)
        {
            try
            {
                if (!(tsmi.GetCurrentParent().InvokeRequired))
                    tsmi.Visible = status;
                else
                {
                    tsmi.GetCurrentParent().Invoke(new MethodInvoker(() => SetVisibility(tsmi, status)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Adds the text of the specified object as a drop down item of the menu item.
        /// </summary>
        /// <param name="tsmi">Item whose object will be added.</param>
        /// <param name="item">Object that will be written.</param>
        public static void AddItem(this ToolStripMenuItem tsmi, object item)
        {
            try
            {
                if (!(tsmi.GetCurrentParent().InvokeRequired))
                {
                    // Each call adds a new entry made from the object's text, so repeated calls
                    // give duplicate entries. A null item fails on ToString and nothing is added.
                    tsmi.DropDownItems.Add(item.ToString());
                }
                else
                    tsmi.GetCurrentParent().Invoke(new MethodInvoker(() => tsmi.DropDownItems.Add(item.ToString())));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Defines the item to be added to the ComboBox control.
        /// </summary>
        /// <param name="cb">Control that will be modified.</param>
        /// <param name="propertyValue">Item to be added.</param>
        public static void AddItem(this ComboBox cb, object propertyValue)
        {
            try
            {
                // The object itself is stored, and adding the same object twice gives two entries.
                if (!(cb.InvokeRequired))
                    cb.Items.Add(propertyValue);
                else
                    cb.Invoke(new MethodInvoker(() => AddItem(cb, propertyValue)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Clears the items list.
        /// </summary>
        /// <param name="cb">Control that will be Cleared</param>
        public static void ClearItems(this ComboBox cb)
        {
            try
            {
                if (!(cb.InvokeRequired))
                    cb.Items.Clear();
                else
                    cb.Invoke(new MethodInvoker(() => ClearItems(cb)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Gets the items object collection.
        /// </summary>
        /// <param name="cb">ComboBox Control</param>
        /// <returns>String Object Collection</returns>
        public static ComboBox.ObjectCollection GetItems(this ComboBox cb)
        {
            try
            {
                // The control's live Items collection is returned, not a snapshot. Reading or
                // changing it later from a worker thread touches the control outside this
                // marshalling.
                if (!(cb.InvokeRequired))
                    return cb.Items;
                else
                {
                    return (ComboBox.ObjectCollection)cb.Invoke(new Func<ComboBox.ObjectCollection>(() => GetItems(cb)));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // On failure an empty collection is returned, owned by a new ComboBox created here, so
            // callers can enumerate the result without a null check.
            return new ComboBox.ObjectCollection(new ComboBox());
        }

        /// <summary>
        /// Changes the selected item in the ComboBox based on an object.
        /// </summary>
        /// <param name="cb">Control that will be modified.</param>
        /// <param name="propertyValue">Item that will be selected.</param>
        public static void SetSelectedItem(this ComboBox cb, object propertyValue)
        {
            SetProperty(cb, PropertiesNames.SELECTEDITEM, propertyValue);
        }

        /// <summary>
        /// Changes the index of the selected item in the ComboBox based on an integer.
        /// </summary>
        /// <param name="cb">Control that will be modified.</param>
        /// <param name="selectedIndex">Number of selected item that will be selected.</param>
        public static void SetSelectedIndex(this ComboBox cb, int selectedIndex)
        {
            // An index of -1 clears the selection. Other values outside the item list are rejected
            // by the setter and swallowed through reflection.
            SetProperty(cb, PropertiesNames.SELECTEDINDEX, selectedIndex);
        }

        /// <summary>
        /// Gets the item at the specified index of the ComboBox.
        /// </summary>
        /// <param name="cb">Control whose item will be returned.</param>
        /// <param name="index">Index of the item.</param>
        /// <returns>Item or object of the ComboBox.</returns>
        public static object GetItemFromIndex(this ComboBox cb, int index)
        {
            try
            {
                // An index outside the item list throws an exception none of these clauses
                // catches, so it reaches the caller.
                if (!(cb.InvokeRequired))
                    return cb.Items[index];
                else
                    return cb.Invoke(new Func<object>(() => GetItemFromIndex(cb, index)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // On failure a new plain object is returned. It is not null and equals no item in the
            // list.
            return new object();
        }

        /// <summary>
        /// Gets the value of Item Selected in the Combobox.
        /// </summary>
        /// <param name="cb">Control whose item selected will be returned.</param>
        /// <returns>Object selected in the ComboBox.</returns>
        public static object GetSelectedItem(this ComboBox cb)
        {
            try
            {
                if (!(cb.InvokeRequired))
                    return cb.SelectedItem;
                else
                    return cb.Invoke(new Func<object>(() => GetSelectedItem(cb)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // A combo box with nothing selected returns null, while a failed read returns a fresh
            // object, so the two outcomes differ.
            return new object();
        }

        /// <summary>
        /// Gets the index of Item Selected in the Combobox.
        /// </summary>
        /// <param name="cb">Control whose item selected will be returned.</param>
        /// <returns>Index of the item selected in the ComboBox.</returns>        
        public static int GetSelectedIndex(this ComboBox cb)
        {
            try
            {
                // -1 is also what SelectedIndex reports when nothing is selected, so a failed read
                // looks the same as no selection.
                if (!(cb.InvokeRequired))
                    return cb.SelectedIndex;
                else
                    return (int)cb.Invoke(new Func<object>(() => GetSelectedIndex(cb)));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            return -1;
        }

        /// <summary>
        /// Control declaration - SetValueNumericUpDown() method
        /// </summary>
        /// <param name="numField">NumericUpDown control</param>
        /// <param name="value">numeric value to be defined</param>
        public static void SetValue(this NumericUpDown numField, decimal value)
        {
            if (numField != null)
            {
                try
                {
                    // Unlike the ProgressBar overload, Value is set directly here, not through
                    // reflection. A value outside Minimum to Maximum therefore throws
                    // ArgumentOutOfRangeException, which is not among the caught types and reaches
                    // the caller. With Minimum 0 and Maximum 100, SetValue(150m) throws here,
                    // while the ProgressBar SetValue(150) is silently ignored.
                    if (!(numField.InvokeRequired))
                        numField.Value = value;
                    else
                        numField.Invoke(new MethodInvoker(() => SetValue(numField, value)));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Sets the fore color of a cell of the grid.
        /// </summary>
        /// <param name="grid">UltraGrid control</param>
        /// <param name="rowIndex">row number in the collection</param>
        /// <param name="colIndex">column number of the cell</param>
        /// <param name="color">color to be defined</param>
        public static void SetCellForeColor(this UltraGrid grid, int rowIndex, int colIndex, Color color)
        {
            try
            {
                if (!(grid.InvokeRequired))
                    grid.Rows[rowIndex].Cells[colIndex].Appearance.ForeColor = color;
                else
                    grid.Invoke(new MethodInvoker(() => grid.Rows[rowIndex].Cells[colIndex].Appearance.ForeColor = color));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Sets the enabled status of the tab page control.
        /// </summary>
        /// <param name="pageControl">Control whose status will be changed.</param>
        /// <param name="enableValue">Status to enable/disable the control.</param>
        public static void SetTabEnability(this UltraTabPageControl pageControl, bool enableValue)
        {
            try
            {
                // The page control runs on the same UI thread as its tab, so marshalling through
                // the page control is enough to change the tab.
                if (!(pageControl.InvokeRequired))
                    pageControl.Tab.Enabled = enableValue;
                else
                    pageControl.Invoke(new MethodInvoker(() => pageControl.Tab.Enabled = enableValue));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Sets the visibility of the control tab page.
        /// </summary>
        /// <param name="pageControl">Control whose tab will be modified.</param>
        /// <param name="visibleValue">Visibility of the control.</param>
        public static void SetTabVisibility(this UltraTabPageControl pageControl, bool visibleValue)
        {
            try
            {
                if (!(pageControl.InvokeRequired))
                    pageControl.Tab.Visible = visibleValue;
                else
                    pageControl.Invoke(new MethodInvoker(() => pageControl.Tab.Visible = visibleValue));
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }
        }

        /// <summary>
        /// Method for Setting a new date in the Ultra Date Editor Control.
        /// </summary>
        /// <param name="ultraDateEditor">Control to define the new date.</param>
        /// <param name="propertyValue">Property value to be established.</param>
        public static void SetDateTime(this UltraDateTimeEditor ultraDateEditor, object propertyValue)
        {
            SetProperty(ultraDateEditor, PropertiesNames.DATETIME, propertyValue);
        }

        /// <summary>
        /// Sets the current value of the control progress bar.
        /// </summary>
        /// <param name="progressBar">Control whose value will be updated.</param>
        /// <param name="value">New value of the progress bar.</param>
        public static void SetValue(this System.Windows.Forms.ProgressBar progressBar, int value)
        {
            // Passed through SetProperty, so an out-of-range value is swallowed. With Minimum 0
            // and Maximum 100, SetValue(150) leaves the bar unchanged and reports nothing.
            SetProperty(progressBar, PropertiesNames.VALUE, value);
        }

        /// <summary>
        /// Sets the maximum value of the progress bar control.
        /// </summary>
        /// <param name="progressBar">Control whose value will be updated.</param>
        /// <param name="maxValue">New maximum value of the control.</param>
        public static void SetMaximumValue(this System.Windows.Forms.ProgressBar progressBar, int maxValue)
        {
            // Raise the maximum before the value that depends on it. To show 150 of 200 on a bar
            // whose Maximum is 100, call SetMaximumValue(200) first; calling SetValue(150) first
            // is silently dropped.
            SetProperty(progressBar, PropertiesNames.MAXIMUM, maxValue);
        }

        /// <summary>
        /// Sets the minimum value of the progress bar control.
        /// </summary>
        /// <param name="progressBar">Control whose value will be updated.</param>
        /// <param name="minValue">New control minimum value.</param>
        public static void SetMinimumValue(this System.Windows.Forms.ProgressBar progressBar, int minValue)
        {
            // A negative minimum is rejected by the setter and swallowed through reflection.
            SetProperty(progressBar, PropertiesNames.MINIMUM, minValue);
        }

        /// <summary>
        /// Sets the mask of the maskedTextBox control.
        /// </summary>
        /// <param name="maskedTextBox">Control whose mask will be updated.</param>
        /// <param name="propertyValue">New control mask.</param>
        public static void SetMask(this System.Windows.Forms.MaskedTextBox maskedTextBox, object propertyValue)
        {
            SetProperty(maskedTextBox, PropertiesNames.MASK, propertyValue);
        }

        /// <summary>
        /// Sets the fore color of a cell of the grid view.
        /// </summary>
        /// <param name="gridView">DataGridView control</param>
        /// <param name="rowIndex">row number in the collection</param>
        /// <param name="colIndex">column number of the cell</param>
        /// <param name="color">color to be defined</param>
        public static void SetCellForeColor(this DataGridView gridView, int rowIndex, int colIndex, Color color)
        {
            if (gridView != null)
            {
                try
                {
                    // Indices outside the grid's rows or the row's cells throw
                    // ArgumentOutOfRangeException, which none of these clauses catches.
                    if (!(gridView.InvokeRequired))
                        gridView.Rows[rowIndex].Cells[colIndex].Style.ForeColor = color;
                    else
                        gridView.Invoke(new MethodInvoker(() => gridView.SetCellForeColor( rowIndex, colIndex, color)));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// AddDataSource() method present in DataGridView
        /// </summary>
        /// <param name="gridView">DataGridView control</param>
        /// <param name="dataSource">Data source to be defined</param>
        public static void AddDataSource(this DataGridView gridView, object dataSource)
        {
            if (gridView != null)
            {
                try
                {
                    // Assigning null unbinds the grid from its previous source.
                    if (!gridView.InvokeRequired)
                        gridView.DataSource = dataSource;
                    else
                        gridView.Invoke(new MethodInvoker(() => gridView.DataSource = dataSource));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Control declaration - InsertColumnGridView() method
        /// </summary>
        /// <param name="gridView">DataGridView control</param>
        /// <param name="columnIndex">column number for insert</param>
        /// <param name="gridViewColumn">variable of the DataGridViewColumn type used for changes to the function</param>
        public static void InsertColumn(this DataGridView gridView, int columnIndex, DataGridViewColumn gridViewColumn)
        {
            if (gridView != null)
            {
                try
                {
                    // Inserting a column that already belongs to a grid raises
                    // InvalidOperationException, which is swallowed, so the call then does
                    // nothing.
                    if (!gridView.InvokeRequired)
                        gridView.Columns.Insert(columnIndex, gridViewColumn);
                    else
                        gridView.Invoke(new MethodInvoker(() => gridView.Columns.Insert(columnIndex, gridViewColumn)));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Control declaration - RemoveColumnGridView() method
        /// </summary>
        /// <param name="gridView">DataGridView control</param>
        /// <param name="gridViewColumn">column to remove</param>
        public static void RemoveColumn(this System.Windows.Forms.DataGridView gridView, DataGridViewColumn gridViewColumn)
        {
            if (gridView != null)
            {
                try
                {
                    if (!gridView.InvokeRequired)
                        gridView.Columns.Remove(gridViewColumn);
                    else
                        gridView.Invoke(new MethodInvoker(() => gridView.Columns.Remove(gridViewColumn)));
                }
                catch (ObjectDisposedException)
                { }
                catch (NullReferenceException)
                { }
                catch (System.Reflection.TargetInvocationException)
                { }
                catch (InvalidOperationException)
                { }
            }
        }

        /// <summary>
        /// Shows a modal message box.
        /// </summary>
        /// <param name="ownerForm">Form that owns the message box.</param>
        /// <param name="text">Text that will be shown in the message box.</param>
        /// <param name="caption">Caption of the message box.</param>
        /// <param name="mBoxBtn">Buttons that will be shown in the message box.</param>
        /// <param name="mBoxIcon">Icon that will be shown in the message box.</param>
        /// <param name="defaultBtn">Default button for the message box.</param>
        /// <returns>The Dialog Result returned from the message box.</returns>
        public static DialogResult ShowModalMessageBox(this Form ownerForm, string text, string caption, MessageBoxButtons mBoxBtn = MessageBoxButtons.OK, MessageBoxIcon mBoxIcon = MessageBoxIcon.Asterisk, MessageBoxDefaultButton defaultBtn = MessageBoxDefaultButton.Button1)
        {
            try
            {
                // MessageBox.Show with an owner blocks until the user closes the box and keeps it
                // in front of that form. From a worker, Invoke keeps the worker waiting for the
                // same time, so the result returned is the user's choice.
                if (!ownerForm.InvokeRequired)
                    return MessageBox.Show(ownerForm, text, caption, mBoxBtn, mBoxIcon, defaultBtn);
                else
                {
                    return (DialogResult)ownerForm.Invoke(new Func<DialogResult>(() => { return MessageBox.Show(ownerForm, text, caption, mBoxBtn, mBoxIcon, defaultBtn); }));
                }
            }
            catch (ObjectDisposedException)
            { }
            catch (NullReferenceException)
            { }
            catch (System.Reflection.TargetInvocationException)
            { }
            catch (InvalidOperationException)
            { }

            // Cancel on failure cannot be told apart from the user pressing Cancel.
            return DialogResult.Cancel;
        }



        #region [ Start/Abort/Kill Threads ]

        /// <summary>
        /// Invokes the specified thread.
        /// </summary>
        /// <param name="method">Thread to be started.</param>
        /// <param name="threadIsBackground">Verifies if the thread will be in background.</param>
        /// <param name="listThreads">List of threads that will be appended to the newly created thread.</param>
        /// <param name="threadName">Name of the thread created.</param>
        /// <returns>The new thread just created.</returns>
        public static Thread StartThread(ThreadStart method, bool threadIsBackground, ref List<Thread> listThreads, string threadName = null)
        {
            Thread thread = new Thread(method);
            thread.IsBackground = threadIsBackground;
            thread.Name = threadName;
            // The thread is started before it is added to the list, so it may already be running,
            // or even finished, when it appears there.
            thread.Start();

            // With a null list the thread still runs but is not tracked.
            if (listThreads != null)
            {
                // List<Thread> has no locking of its own. Callers that start and stop threads from
                // more than one thread must hold their own lock around the list.
                listThreads.Add(thread);
            }


            return thread;
        }

        /// <summary>
        /// Starts the parameterized thread.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="listThreads">The list threads.</param>
        /// <param name="threadName">Name of the thread.</param>
        /// <returns>The new thread created.</returns>
        public static Thread StartParameterizedThread(ParameterizedThreadStart method, object parameters, ref List<Thread> listThreads, string threadName = null)
        {
            Thread thread = new Thread(method);
            // Always background, so these threads never keep the process alive and are ended when
            // the last foreground thread exits.
            thread.IsBackground = true;
            thread.Name = threadName;
            thread.Start(parameters);

            if (listThreads != null)
            {
                listThreads.Add(thread);
            }


            return thread;
        }

        /// <summary>
        /// Starts the parameterized thread.
        /// </summary>
        /// <param name="method">The method.</param>
        /// <param name="parameters">The parameters.</param>
        /// <param name="threadName">Name of the thread.</param>
        /// <returns>The new thread created.</returns>
        public static Thread StartParameterizedThread(ParameterizedThreadStart method, object parameters, string threadName = null)
        {
            Thread thread = new Thread(method);
            // Also always background, with the same effect on process exit.
            thread.IsBackground = true;
            thread.Name = threadName;
            thread.Start(parameters);

            return thread;
        }

        /// <summary>
        /// Aborts the thread and, if requested, removes it from the list.
        /// </summary>
        /// <param name="thread">Thread that will be aborted.</param>
        /// <param name="listThreads">List of threads where the specified thread will be removed.</param>
        /// <param name="removeThread">Defines if the thread will be removed from the list.</param>
        /// <returns>True in case of success and False in case of failure.</returns>
        public static bool AbortThread(Thread thread, ref List<Thread> listThreads, bool removeThread = true)
        {
            bool result = false;

            try
            {
                if (thread != null && thread.IsAlive)
                {
                    // Abort raises a ThreadAbortException in the target and returns without
                    // waiting. The target may still be running its finally blocks, and report
                    // IsAlive, after this method returns.
                    thread.Abort();

                    if (removeThread)
                    {
                        RemoveThread(thread, ref listThreads);
                    }
                }

            }
            catch (ThreadAbortException)
            {
                // Catches an abort of the calling thread itself, which happens when a thread
                // aborts itself. ResetAbort cancels it so the caller keeps running and the list is
                // still updated.
                Thread.ResetAbort();
            }
            finally
            {
                // A thread started without a name has a null Name, which also passes this check,
                // leaving nothing after the colon.
                if (thread != null && thread.Name != string.Empty)
                    Console.WriteLine("Thread Aborted  : " + thread.Name);

                if (removeThread)
                {
                    // Runs in finally, so the thread leaves the list whether or not it was alive,
                    // and a thread that had already finished is removed too. When the branch above
                    // already removed it, this call finds nothing.
                    RemoveThread(thread, ref listThreads);
                }

                // Set in finally, so whenever the method returns, the result is true.
                result = true;
            }


            return result;
        }

        /// <summary>
        /// Aborts the thread.
        /// </summary>
        /// <param name="thread">The thread.</param>
        /// <returns>True in case of success and False in case of failure.</returns>
        public static bool AbortThread(Thread thread, bool removeThread = true)
        {
            bool result = false;

            try
            {
                if (thread != null && thread.IsAlive)
                {
                    thread.Abort();
                }

            }
            catch (ThreadAbortException)
            {
                // Cancels an abort of the calling thread, as in the overload with the list.
                Thread.ResetAbort();
            }
            finally
            {                
                if (thread != null && thread.Name != string.Empty)
                    Console.WriteLine("Thread Aborted  : " + thread.Name);

                // Set in finally, so whenever the method returns, the result is true.
                result = true;
            }

            
            return result;
         }

        /// <summary>
        /// Removes the thread from the threads manager list.
        /// </summary>
        /// <param name="thread">Thread that will be removed.</param>
        /// <param name="listThreads">List of threads where the specified thread will be removed.</param>
        public static void RemoveThread(Thread thread, ref List<Thread> listThreads)
        {
            // A null thread, a null list or a thread not in the list leaves the list unchanged.
            // Remove deletes only the first occurrence, so a thread added twice keeps one entry.
            if (thread != null && listThreads != null && listThreads.Count > 0 && listThreads.Contains(thread))
            {
                listThreads.Remove(thread);
            }
        }

        /// <summary>
        /// Kills the threads.
        /// </summary>
        /// <param name="listThread">The list thread.</param>
        public static void KillThread(List<Thread> listThread)
        {
            // A null list throws here and is swallowed by the catch-all. Any other failure is
            // swallowed the same way and ends the loop early.
            try
            {
                // Walks backwards because each AbortThread call removes listThread[i], and only
                // entries above i shift. With three threads, i goes 2, 1, 0 and each index still
                // points at an unvisited thread; a forward loop would skip every second one.
                for (int i = listThread.Count - 1; i >= 0; i--)
                {
                    AbortThread(listThread[i],ref listThread);
                }
            }
            catch (Exception)
            {
            }
        }
        

        /// <summary>
        /// Starts the thread, but starting without a thread list.
        /// </summary>
        /// <param name="method">Method that will act as a thread.</param>
        /// <param name="threadIsBackground">Verifies if the thread will be in background.</param>
        /// <param name="threadName">Name of the thread created.</param>
        /// <returns>The new thread in execution.</returns>
        public static Thread StartThread(ThreadStart method, bool threadIsBackground, string threadName = null)
        {
            Thread thread = new Thread(method);
            thread.IsBackground = threadIsBackground;
            thread.Name = threadName;
            // The thread is not tracked anywhere, so the caller must keep the returned reference
            // to abort it later.
            thread.Start();

            return thread;
        }

        #endregion // Start/Abort/Kill Threads


        #endregion // Thread Management

        #region Delegates

        /// <summary>
        /// Delegate for setting a property.
        /// </summary>
        /// <param name="control">Control to be updated.</param>
        /// <param name="propertyName">Property name.</param>
        /// <param name="propertyValue">Property value.</param>
        private delegate void SetControlPropertyThreadSafeDelegate(Control control, string propertyName, object propertyValue, bool formIsClosed);

        /// <summary>
        /// Delegate for getting a property.
        /// </summary>
        /// <param name="control">Control whose property will be returned.</param>
        /// <param name="propertyName">Property name.</param>
        private delegate object GetControlPropertyThreadSafeDelegate(Control control, string propertyName, bool formIsClosed);

        /// <summary>
        /// Delegate for invoking a Form method.
        /// </summary>
        /// <param name="form">Form that will invoke the method.</param>
        private delegate void SetMethodThreadSafeDelegate(Form form, ThreadStart method, bool formIsClosed);

        /// <summary>
        /// Delegate for invoking a Control method.
        /// </summary>
        /// <param name="control">Control that will invoke the method.</param>
        private delegate void SetMethodControlThreadSafeDelegate(Control control, ThreadStart method, bool formIsClosed);

        /// <summary>
        /// Delegate for invoke user controls method
        /// </summary>
        /// <param name="userControl"></param>
        /// <param name="method"></param>
        private delegate void SetMethodUserControlThreadSafeDelegate(UserControl userControl, ThreadStart method, bool formIsClosed);

        #endregion // Delegates

    }
    #endregion // Safe Thread
}
