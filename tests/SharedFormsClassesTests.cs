/*
 * Checks the shared WinForms helpers. These are the SafeThread calls that read, write and run code
 * on a control's thread from a worker and keep worker threads in a list; the FormsMethods helpers
 * for admin-dependent enabling, calibration dates, splitter distances, device messages and message
 * boxes; and the owner-drawn CustomComboBox. The cross-thread test builds its form through
 * UiThread.Run so the test thread is a worker, and it answers boxes with MessageBoxes. The other
 * tests use controls that are never shown.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Runtime.InteropServices;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Controls;
using SharedFormsClasses.Helpers;
using Xunit;

namespace Tests
{
    public class SharedFormsClassesTests
    {
        [Fact]
        public void SafeThread_SetsGetsAndRunsOnTheUiThreadFromAWorker()
        {
            // These are filled inside the lambda, which UiThread.Run executes on the form's
            // thread.
            Label label = null;
            ComboBox comboBox = null;
            Form form = UiThread.Run(() =>
            {
                Form f = new Form();
                label = new Label();
                comboBox = new ComboBox();
                comboBox.Items.AddRange(new object[] { "a", "b" });
                f.Controls.AddRange(new Control[] { label, comboBox });
                return f;
            });
            try
            {
                // Confirms that the test thread really is a worker, so each SafeThread call below
                // must cross threads.
                Assert.True(label.InvokeRequired);
                SafeThread.SetText(label, "from worker");
                SafeThread.SetControlPropertyThreadSafe(label, PropertiesNames.ENABLED_PROPERTY_NAME, false);
                SafeThread.SetSelectedIndex(comboBox, 1);

                Assert.Equal("from worker", SafeThread.GetTextValue(label));
                Assert.Equal("from worker", SafeThread.GetText(label));
                Assert.False((bool)SafeThread.GetControlPropertyThreadSafe(label, PropertiesNames.ENABLED));
                Assert.Equal(1, (int)SafeThread.GetComboBoxSelectedIndex(comboBox));

                bool ranOnUiThread = false;
                // The assertion right after the call expects SetMethodThreadSafe to have run the
                // action on the form's thread before returning.
                SafeThread.SetMethodThreadSafe(form, () => ranOnUiThread = !form.InvokeRequired);
                Assert.True(ranOnUiThread);

                // A worker's confirmation box has the default button asked for.
                using (new MessageBoxes(text => DialogResult.None))
                    Assert.Equal(DialogResult.No, form.ShowModalMessageBox("Delete?", "Confirm", MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button2));
            }
            finally
            {
                UiThread.Close(form);
            }
        }

        [Fact]
        public void SafeThread_StartsAbortsRemovesAndKillsListedThreads()
        {
            // The list is passed by ref to every call: each start adds its thread, and the abort,
            // remove and kill calls take threads out.
            List<Thread> threads = new List<Thread>();
            Thread first = SafeThread.StartThread(() => Thread.Sleep(Timeout.Infinite), true, ref threads, "first");
            SafeThread.StartThread(() => Thread.Sleep(Timeout.Infinite), true, ref threads, "second");
            SafeThread.StartParameterizedThread(o => Thread.Sleep(Timeout.Infinite), null, ref threads, "third");
            Assert.Equal(3, threads.Count);

            Assert.True(SafeThread.AbortThread(first, ref threads));
            // The aborted thread ends within 5 s and is dropped from the list, leaving two.
            Assert.True(first.Join(5000));
            Assert.Equal(2, threads.Count);

            // This thread is listed like the others. RemoveThread takes it out again, so the count
            // is back to two.
            Thread finished = SafeThread.StartThread(() => { }, true, ref threads);
            finished.Join();
            SafeThread.RemoveThread(finished, ref threads);
            Assert.Equal(2, threads.Count);

            // The list is copied first because KillThread empties it, and the copy is needed to
            // check that both remaining threads end.
            List<Thread> left = new List<Thread>(threads);
            SafeThread.KillThread(threads);
            Assert.Empty(threads);
            Assert.All(left, t => Assert.True(t.Join(5000)));
        }

        [Fact]
        public void SetGroupBoxControlEnability_FollowsTheAdminFlagAndKeepsReadOnlyBoxes()
        {
            GroupBox groupBox = new GroupBox();
            Button button = new Button();
            TextBox editable = new TextBox();
            TextBox readOnly = new TextBox { ReadOnly = true };
            ComboBox comboBox = new ComboBox();
            groupBox.Controls.AddRange(new Control[] { button, editable, readOnly, comboBox });

            // Passing false is the non-admin pass: buttons hide, editable boxes turn read-only
            // with the Control background, and comboboxes are disabled.
            FormsMethods.SetGroupBoxControlEnability(groupBox.Controls, false);
            Assert.False(button.Visible);
            Assert.True(editable.ReadOnly);
            Assert.Equal(SystemColors.Control, editable.BackColor);
            Assert.False(comboBox.Enabled);

            // A box made read-only by a non-admin pass stays read-only: only editable boxes toggle.
            FormsMethods.SetGroupBoxControlEnability(groupBox.Controls, true);
            Assert.True(comboBox.Enabled);
            Assert.True(editable.ReadOnly);
            Assert.True(readOnly.ReadOnly);
            Assert.Equal(SystemColors.Control, readOnly.BackColor);

            // A box never touched by a non-admin pass becomes writable with the Window background
            // on an admin pass.
            TextBox fresh = new TextBox();
            groupBox.Controls.Add(fresh);
            FormsMethods.SetGroupBoxControlEnability(groupBox.Controls, true);
            Assert.False(fresh.ReadOnly);
            Assert.Equal(SystemColors.Window, fresh.BackColor);
        }

        [Fact]
        public void CheckCalibrationDate_ShowsTheDueDateAndItsValidity()
        {
            TextBox box = new TextBox();
            // A due date tomorrow is valid, so the box shows it as yyyy-MM-dd in green.
            Assert.True(FormsMethods.CheckCalibrationDate(DateTime.Now.AddDays(1), box));
            Assert.Equal(DateTime.Now.AddDays(1).ToString("yyyy-MM-dd"), box.Text);
            Assert.Equal(Color.Green, box.ForeColor);

            // MinValue counts as no date: the box shows question marks in red and the call returns
            // false.
            Assert.False(FormsMethods.CheckCalibrationDate(DateTime.MinValue, box));
            Assert.Equal("????-??-??", box.Text);
            Assert.Equal(Color.Red, box.ForeColor);
        }

        [Fact]
        public void SplitterDistanceDeviceEventAndClosedFormMessageBoxes()
        {
            // With 0 and 100 the distance becomes 66, while a nonzero 250 is kept.
            Assert.Equal(66, FormsMethods.GetSplitterDistance(0, 100));
            Assert.Equal(250, FormsMethods.GetSplitterDistance(250, 100));

            // An 8-byte buffer serves as the message's LParam. Only the int at offset 4 is set,
            // first to 3 and then to 2.
            IntPtr data = Marshal.AllocHGlobal(8);
            try
            {
                Marshal.WriteInt32(data, 4, 3);
                // Only wParam 0x8000 with 3 at offset 4 is expected to count. Another wParam, or 2
                // at offset 4, is not.
                Assert.True(FormsMethods.CheckDeviceEvent(Message.Create(IntPtr.Zero, 0x219, (IntPtr)0x8000, data)));
                Assert.False(FormsMethods.CheckDeviceEvent(Message.Create(IntPtr.Zero, 0x219, (IntPtr)0x0007, data)));
                Marshal.WriteInt32(data, 4, 2);
                Assert.False(FormsMethods.CheckDeviceEvent(Message.Create(IntPtr.Zero, 0x219, (IntPtr)0x8004, data)));
            }
            finally
            {
                Marshal.FreeHGlobal(data);
            }

            // Passing true makes ShowMessageBox return Cancel without showing the box. No
            // MessageBoxes watcher is running here, so a shown box would block the test.
            Assert.Equal(DialogResult.Cancel, FormsMethods.ShowMessageBox("not shown", "caption", MessageBoxButtons.YesNo, true));
        }

        /// <summary>
        /// Exposes the protected OnDrawItem so the test can draw an item onto its own bitmap.
        /// </summary>
        private class DrawnComboBox : CustomComboBox
        {
            public void Draw(DrawItemEventArgs e)
            {
                OnDrawItem(e);
            }
        }

        [Fact]
        public void CustomComboBox_DrawsEachItemImageBeforeItsText()
        {
            Bitmap image = new Bitmap(16, 16);
            using (Graphics gfx = Graphics.FromImage(image))
                gfx.Clear(Color.Red);
            DrawnComboBox comboBox = new DrawnComboBox();
            comboBox.Items.Add(new DropDownItem("Red", image));
            Assert.Equal("Red", comboBox.Items[0].ToString());

            using (Bitmap row = new Bitmap(120, 20))
            using (Graphics gfx = Graphics.FromImage(row))
            {
                gfx.Clear(Color.White);
                // Draws item 0 into a white 120x20 row. The red image is expected at (8, 8) and
                // silver at the row's left edge, x = 0.
                comboBox.Draw(new DrawItemEventArgs(gfx, comboBox.Font, new Rectangle(0, 0, 120, 20), 0, DrawItemState.None, Color.Black, Color.White));
                Assert.Equal(Color.Red.ToArgb(), row.GetPixel(8, 8).ToArgb());
                Assert.Equal(Color.Silver.ToArgb(), row.GetPixel(0, 8).ToArgb());
            }
        }
    }
}
