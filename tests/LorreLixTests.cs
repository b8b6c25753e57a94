/*
 * Drives the LorreLix application through its real windows. Each test calls LorreLixApp.Prepare,
 * which returns a folder whose updates.xml the update check reads and which, given an image
 * element, makes that update available. The test then starts the main form and acts on it through
 * named controls, menu clicks and captured message boxes. Control state is read with
 * LorreLixApp.OnUi on the window's own thread. Every test closes the windows it opened, so the
 * next one starts without them.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using Infragistics.Win.UltraWinTabControl;
using LorreLix.Forms;
using SoftwareUpdate;
using Xunit;

namespace Tests
{
    public class LorreLixTests
    {
        // LorreLix checks the version of the entry assembly, here the test host's (below 20.0.0.0).
        private const string Update = "<image softwareCode='LorreLix' environment='Prod' version='2000000000' required='false' type='PROG' fileName='Setup.msi' filePath='updates' ftpHost='localhost'/>";

        [Fact]
        public void Start_OpensOneMainWindowOnItsHomeTab()
        {
            LorreLixApp.Prepare();
            // Main is private and static in LorreLix.Program, so it is found by reflection and run
            // on an STA thread of its own, as a Windows Forms message loop needs.
            MethodInfo main = typeof(LorreLixForm).Assembly.GetType("LorreLix.Program").GetMethod("Main", BindingFlags.NonPublic | BindingFlags.Static);
            Thread first = new Thread(() => main.Invoke(null, null));
            first.SetApartmentState(ApartmentState.STA);
            first.Start();
            LorreLixForm form = LorreLixApp.WaitForForm<LorreLixForm>();
            Assert.NotNull(form);

            // The count is taken before the second start, so windows left by other tests do not
            // change the comparison below.
            int windows = Application.OpenForms.Cast<Form>().OfType<LorreLixForm>().Count();
            // Message boxes are captured before the second start, so the warning is caught while
            // it is shown; that Main must then end within ten seconds without adding a window.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Thread second = new Thread(() => main.Invoke(null, null));
                second.SetApartmentState(ApartmentState.STA);
                second.Start();
                Assert.True(boxes.WaitFor("is already running !"));
                Assert.True(second.Join(10000));
            }
            Assert.Equal(windows, Application.OpenForms.Cast<Form>().OfType<LorreLixForm>().Count());

            UltraTabControl tabs = LorreLixApp.Find<UltraTabControl>(form, "ultraTabControlCenter");
            // Controls belong to the form's thread, so their properties are read through OnUi and
            // not from the test thread.
            Assert.Equal("Home", LorreLixApp.OnUi(form, () => tabs.SelectedTab.Text));
            Assert.Equal(new[] { "Home" }, LorreLixApp.OnUi(form, () => tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray()));
            ComboBox ports = LorreLixApp.Find<ComboBox>(form, "cbPorts");
            // The port list must equal the system's port names with duplicates removed, in the
            // default string order.
            Assert.Equal(System.IO.Ports.SerialPort.GetPortNames().Distinct().OrderBy(p => p), LorreLixApp.OnUi(form, () => ports.Items.Cast<string>().ToArray()));

            UiThread.Close(form);
            // Closing the form must end the first Main within ten seconds.
            Assert.True(first.Join(10000));
        }

        [Fact]
        public void Load_CreatesTheFoldersChecksForUpdatesAndTheDriver()
        {
            string folder = LorreLixApp.Prepare(Update);
            using (MessageBoxes boxes = new MessageBoxes())
            {
                LorreLixForm form = LorreLixApp.Start();
                // The Update folder is named after the entry assembly, here the test host, while
                // the spreadsheet goes under a LorreLix folder, so the two paths differ.
                string app = Assembly.GetEntryAssembly().GetName().Name;
                Assert.True(Directory.Exists(Path.Combine(folder, "Documents", "GARRALIA", app, "Update")));
                Assert.True(File.Exists(Path.Combine(folder, "Documents", "GARRALIA", "LorreLix", "RSV001 - RSV002 - RSV003.xlsx")));

                // Prepare was given an image with a higher version, so loading opens the update
                // window by itself, with no menu click.
                FormSoftwareUpdate window = LorreLixApp.WaitForForm<FormSoftwareUpdate>();
                Assert.NotNull(window);
                UiThread.Close(window);
                // No message box may appear during the load.
                Assert.Empty(boxes.Texts);
                // portComDriver is private, so it is read by reflection; it must be true once the
                // load has checked for the driver.
                Assert.True((bool)typeof(LorreLixForm).GetField("portComDriver", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(form));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void UpdateMenu_SaysUpToDateOrOpensTheUpdateWindow()
        {
            // Prepare without an image makes no update available, so the first click must report
            // being up to date.
            string folder = LorreLixApp.Prepare();
            using (MessageBoxes boxes = new MessageBoxes())
            {
                LorreLixForm form = LorreLixApp.Start();
                Assert.Empty(boxes.Texts);
                LorreLixApp.Click(form, "updateToolStripMenuItem");
                Assert.True(boxes.WaitFor("No new updates available. Software is up to date."));

                // Writing updates.xml between the clicks makes the second check find the update,
                // so each click reads the file again.
                File.WriteAllText(Path.Combine(folder, "updates.xml"), "<updates>" + Update + "</updates>");
                LorreLixApp.Click(form, "updateToolStripMenuItem");
                FormSoftwareUpdate window = LorreLixApp.WaitForForm<FormSoftwareUpdate>();
                Assert.NotNull(window);
                Assert.Equal("20.0.0.0", LorreLixApp.OnUi(window, () => LorreLixApp.Find<Label>(window, "lblServerVersion").Text));
                UiThread.Close(window);
                UiThread.Close(form);
            }
        }

        [Fact]
        public void AboutAndExitMenus_OpenTheDialogAndCloseTheWindow()
        {
            LorreLixApp.Prepare();
            LorreLixForm form = LorreLixApp.Start();
            LorreLixApp.Click(form, "aboutToolStripMenuItem");
            AboutForm about = LorreLixApp.WaitForForm<AboutForm>();
            Assert.NotNull(about);
            // The About dialog must show the product name LorreLix even though the entry assembly
            // is the test host.
            Assert.Equal("LorreLix", LorreLixApp.OnUi(about, () => LorreLixApp.Find<Label>(about, "lblProduct").Text));
            LorreLixApp.Click(about, "buttonOk");
            // The click may act on another thread, so the dialog's closing is awaited by polling
            // IsDisposed for up to ten seconds.
            Assert.True(SpinWait.SpinUntil(() => about.IsDisposed, 10000));

            LorreLixApp.Click(form, "exitToolStripMenuItem");
            // Exit must dispose the main form itself, not just hide it.
            Assert.True(SpinWait.SpinUntil(() => form.IsDisposed, 10000));
        }
    }
}
