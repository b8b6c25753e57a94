using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using LorreLix.Forms;

namespace Tests
{
    /// <summary>
    /// LorreLix's main window on a UI thread of its own, with its controls found by name and
    /// clicked as a user clicks them.
    /// </summary>
    public static class LorreLixApp
    {
        /// <summary>
        /// A fresh public folder, the given update list and an installed COM port driver.
        /// </summary>
        public static string Prepare(string updateImages = "")
        {
            string folder = Path.Combine(Path.GetTempPath(), "lorrelix-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(folder);
            File.WriteAllText(Path.Combine(folder, "updates.xml"), "<updates>" + updateImages + "</updates>");
            File.WriteAllText(Path.Combine(folder, "driver.installed"), "");
            Environment.SetEnvironmentVariable("PUBLIC", folder);
            Environment.SetEnvironmentVariable("EXTRANET_UPDATE_LIST", Path.Combine(folder, "updates.xml"));
            Environment.SetEnvironmentVariable("PORTCOM_DRIVER_MARKER", Path.Combine(folder, "driver.installed"));
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", Path.Combine(folder, "msiexec.log"));
            return folder;
        }

        public static LorreLixForm Start()
        {
            return UiThread.Run(() => new LorreLixForm());
        }

        public static T Find<T>(Form form, string name) where T : Control
        {
            return (T)form.Controls.Find(name, true).Single();
        }

        /// <summary>
        /// Clicks a button or a menu item without waiting for what it opens.
        /// </summary>
        public static void Click(Form form, string name)
        {
            form.BeginInvoke(new MethodInvoker(() =>
            {
                Control[] controls = form.Controls.Find(name, true);
                if (controls.Length > 0)
                    ((Button)controls[0]).PerformClick();
                else
                {
                    ToolStripItem item = MenuItems(form.MainMenuStrip.Items).Single(i => i.Name == name);
                    (item.OwnerItem as ToolStripDropDownItem)?.ShowDropDown();
                    item.PerformClick();
                }
            }));
        }

        private static IEnumerable<ToolStripItem> MenuItems(ToolStripItemCollection items)
        {
            return items.Cast<ToolStripItem>().SelectMany(i => new[] { i }.Concat(i is ToolStripDropDownItem d ? MenuItems(d.DropDownItems) : Enumerable.Empty<ToolStripItem>()));
        }

        public static T WaitForForm<T>(int milliseconds = 20000) where T : Form
        {
            T found = null;
            SpinWait.SpinUntil(() => (found = Application.OpenForms.Cast<Form>().OfType<T>().FirstOrDefault(f => f.Visible)) != null, milliseconds);
            return found;
        }

        public static TResult OnUi<TResult>(Control control, Func<TResult> read)
        {
            return (TResult)control.Invoke(read);
        }
    }
}
