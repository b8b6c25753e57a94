using System;
using System.IO;
using System.Linq;
using System.Reflection;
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

        /// <summary>
        /// The form's control or menu item of that name, also on a tab that is hidden.
        /// </summary>
        public static T Find<T>(Form form, string name) where T : class
        {
            return (T)form.GetType().GetField(name, BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.Public).GetValue(form);
        }

        /// <summary>
        /// Clicks a button or a menu item without waiting for what it opens.
        /// </summary>
        public static void Click(Form form, string name)
        {
            form.BeginInvoke(new MethodInvoker(() =>
            {
                if (Find<object>(form, name) is ToolStripMenuItem item)
                {
                    (item.OwnerItem as ToolStripDropDownItem)?.ShowDropDown();
                    item.PerformClick();
                }
                else
                    Find<Button>(form, name).PerformClick();
            }));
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
