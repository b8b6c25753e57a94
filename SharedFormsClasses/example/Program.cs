/*
 * Builds one window, wires its controls to the FormsMethods and SafeThread helpers, then runs the
 * message loop. The command-line date feeds the calibration check in the Load handler, the admin
 * check box drives the group box's enabled state, and a background loop refreshes the clock label.
 * Every control is created and added before Application.Run, because the Load handler uses them.
 */
using System;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using SharedFormsClasses.Controls;

namespace SharedFormsClasses.Example
{
    /// <summary>
    /// A small window: a combo box of coloured items, a group box whose controls follow the admin
    /// check box, the calibration due date given on the command line (yyyy-MM-dd) and a clock
    /// label kept up to date by a worker thread.
    /// </summary>
    static class Program
    {
        [STAThread]
        static void Main(string[] args)
        {
            // With no argument the due date is DateTime.MinValue; a malformed argument makes
            // DateTime.Parse throw before any window is shown.
            DateTime dueDate = args.Length > 0 ? DateTime.Parse(args[0]) : DateTime.MinValue;

            Form form = new Form { Text = "SharedFormsClasses example", ClientSize = new Size(360, 230) };
            CustomComboBox comboBox = new CustomComboBox { Location = new Point(10, 10), Width = 200 };
            foreach (Color color in new[] { Color.Red, Color.Green, Color.Blue })
            {
                // Each item carries a 16x16 bitmap filled with its colour, so "Red" is listed
                // beside a red square.
                Bitmap image = new Bitmap(16, 16);
                using (Graphics gfx = Graphics.FromImage(image))
                    gfx.Clear(color);
                comboBox.Items.Add(new DropDownItem(color.Name, image));
            }
            // Set after the items exist, so the box opens on the first colour instead of empty.
            comboBox.SelectedIndex = 0;

            CheckBox adminCheckBox = new CheckBox { Text = "Admin", Location = new Point(220, 10) };
            GroupBox groupBox = new GroupBox { Text = "Settings", Location = new Point(10, 45), Size = new Size(340, 80) };
            groupBox.Controls.Add(new TextBox { Name = "tbName", Text = "Sensor", Location = new Point(10, 20) });
            groupBox.Controls.Add(new Button { Name = "btnSave", Text = "Save", Location = new Point(130, 18) });
            groupBox.Controls.Add(new ComboBox { Name = "cbUnit", Location = new Point(10, 48) });
            // Checked is read when the event fires, so ticking Admin enables the group's controls
            // and unticking disables them.
            adminCheckBox.CheckedChanged += (s, e) => FormsMethods.SetGroupBoxControlEnability(groupBox.Controls, adminCheckBox.Checked);

            TextBox dueDateTextBox = new TextBox { Location = new Point(10, 135), Width = 100, ReadOnly = true };
            Label validLabel = new Label { Location = new Point(120, 138), AutoSize = true };
            Label clockLabel = new Label { Location = new Point(10, 170), AutoSize = true };
            form.Controls.AddRange(new Control[] { comboBox, adminCheckBox, groupBox, dueDateTextBox, validLabel, clockLabel });

            form.Load += (s, e) =>
            {
                // The group starts disabled to match the unticked Admin box.
                FormsMethods.SetGroupBoxControlEnability(groupBox.Controls, false);
                // The helper gets the read-only text box along with the date, and its boolean
                // result picks the label text.
                bool valid = FormsMethods.CheckCalibrationDate(dueDate, dueDateTextBox);
                validLabel.Text = valid ? "Calibration valid" : "Calibration overdue";
                // The loop never ends and wakes every 500 ms; the label is set through
                // SetControlPropertyThreadSafe because this code runs off the UI thread.
                SafeThread.StartThread(() =>
                {
                    while (true)
                    {
                        SafeThread.SetControlPropertyThreadSafe(clockLabel, "Text", "Worker time: " + DateTime.Now.ToString("HH:mm:ss"));
                        Thread.Sleep(500);
                    }
                }, true, "Clock");
            };

            Application.Run(form);
        }
    }
}
