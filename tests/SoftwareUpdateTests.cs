/*
 * Exercises the software update window and updater against an UpdateService built from a list of
 * image entries. The window tests first clear FormSoftwareUpdate's static cached response, then
 * click Install and read the outcome from message boxes and from the service's msiexec log.
 * CheckForSoftwareUpdates is run for no update, an optional update and a required update.
 * CreateDeviceUpdateRequest is checked for the images it selects for one device.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using SoftwareUpdate;
using WebserviceInterface;
using Xunit;

namespace Tests
{
    public class SoftwareUpdateTests
    {
        // The test assembly's version 1.0.0.0 is 100000000; these images are above it.
        private const string Setup = "type='PROG' fileName='Setup.msi' filePath='updates' ftpHost='localhost' ftpUserName='anonymous' ftpPassword=''";

        private static void ClickInstall(Form form)
        {
            LorreLixApp.Click(form, "btnInstall");
        }

        /// <summary>
        /// Polls for up to 20 s for a FormSoftwareUpdate that the updater opened itself, and
        /// returns null if none appears.
        /// </summary>
        private static Form OpenUpdateWindow()
        {
            Form form = null;
            SpinWait.SpinUntil(() => (form = Application.OpenForms.Cast<Form>().OfType<FormSoftwareUpdate>().FirstOrDefault()) != null, 20000);
            return form;
        }

        [Fact]
        public void Install_WithNoUpdateListed_SaysSoftwareIsUpToDate()
        {
            // The field is cleared by reflection because the cached response is static and would
            // otherwise carry over from an earlier test.
            typeof(FormSoftwareUpdate).GetField("_updateResponse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // Version 1 is below the test assembly's version, so the listed image is not an
            // update.
            using (UpdateService service = new UpdateService("<image softwareCode='LICENSESERVER' environment='LIVE' version='1' " + Setup + "/>"))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                Form form = UiThread.Run(() => new FormSoftwareUpdate());
                ClickInstall(form);
                Assert.True(boxes.WaitFor("No new updates available. Software is up to date."));
                // No msiexec log means no installer was started.
                Assert.False(File.Exists(service.MsiexecLog));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void Install_DownloadsTheListedSetupAndStartsTheInstaller()
        {
            typeof(FormSoftwareUpdate).GetField("_updateResponse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            using (UpdateService service = new UpdateService("<image softwareCode='LICENSESERVER' environment='LIVE' version='102000000' " + Setup + "/>"))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The service hands out a 300000-byte Setup.msi, and its size is checked after the
                // download.
                service.Serve("Setup.msi", 300000);
                Form form = UiThread.Run(() => new FormSoftwareUpdate());
                ClickInstall(form);

                Assert.True(SpinWait.SpinUntil(() => File.Exists(service.MsiexecLog), 30000), string.Join("|", boxes.Texts));
                // After starting the installer, the window closes or hides itself.
                Assert.True(SpinWait.SpinUntil(() => form.IsDisposed || !form.Visible, 10000));
                // The log holds the installer's arguments: an /i install of the downloaded
                // Setup.msi.
                string package = File.ReadAllText(service.MsiexecLog).Trim();
                Assert.StartsWith("/i ", package);
                Assert.EndsWith("Setup.msi", package);
                // The package may sit anywhere under the service's public Documents tree, but it
                // must be found exactly once and be the full 300000 bytes.
                string downloaded = Path.Combine(service.Folder, "public", "Documents", "GARRALIA");
                Assert.Equal(300000, Directory.GetFiles(downloaded, "Setup.msi", SearchOption.AllDirectories).Select(f => new FileInfo(f).Length).Single());
            }
        }

        [Fact]
        public void Install_WithUnreadableUpdateList_ShowsTheError()
        {
            typeof(FormSoftwareUpdate).GetField("_updateResponse", BindingFlags.NonPublic | BindingFlags.Static).SetValue(null, null);
            // The image list is empty, and updates.xml is then replaced by text that is not XML,
            // so reading the list fails.
            using (UpdateService service = new UpdateService(""))
            using (MessageBoxes boxes = new MessageBoxes())
            {
                File.WriteAllText(Path.Combine(service.Folder, "updates.xml"), "not xml");
                Form form = UiThread.Run(() => new FormSoftwareUpdate());
                ClickInstall(form);
                Assert.True(boxes.WaitFor("The update list could not be read"));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void CheckForSoftwareUpdates_ReportsEachOutcomeAndOpensTheUpdateWindow()
        {
            // null lists no image; "false" and "true" list version 102000000 as an optional or a
            // required update.
            foreach (string required in new[] { null, "false", "true" })
            {
                string images = required == null ? "" : "<image softwareCode='LorreLix' environment='Prod' version='102000000' required='" + required + "' " + Setup + "/>";
                using (UpdateService service = new UpdateService(images))
                using (MessageBoxes boxes = new MessageBoxes())
                {
                    // The updater downloads into a folder under the service's own folder and is
                    // asked about this test assembly's version.
                    SoftwareUpdater updater = new SoftwareUpdater(Path.Combine(service.Folder, "download"), new ExtranetProxy("", "", "LorreLix", false), "", "");
                    UpdateEventArgs checkedArgs = null;
                    updater.OnUpdateChecked += (s, e) => checkedArgs = e;
                    // The last argument marks the call as a startup check, which comes back as
                    // IsStartupCheck.
                    updater.CheckForSoftwareUpdates(SoftwareCode.LorreLix, GARRALIA.SharedClasses.Enums.Environment.Prod, typeof(SoftwareUpdateTests).Assembly, true);

                    if (required == null)
                    {
                        Assert.Equal(SoftwareUpdater.UpdateCheck.NoUpdates, checkedArgs.UpdateCheck);
                        Assert.False(updater.SoftwareUpdateAvailable);
                        // With no update, no window opens, so this pass ends here.
                        continue;
                    }
                    Assert.Equal(required == "true" ? SoftwareUpdater.UpdateCheck.RequiredUpdate : SoftwareUpdater.UpdateCheck.OptionalUpdate, checkedArgs.UpdateCheck);
                    Assert.True(checkedArgs.IsStartupCheck);
                    // Version 102000000 is reported as 1.2.0.0.
                    Assert.Equal("1.2.0.0", checkedArgs.NewVersion);
                    Form window = OpenUpdateWindow();
                    Assert.NotNull(window);
                    // A required update starts downloading as soon as the window is shown. A
                    // finished install ends the process (LorreLix's start test covers it), so no FTP
                    // server answers here and the download's failure is reported.
                    Assert.Equal(required == "true", boxes.WaitFor("ERROR:", required == "true" ? 30000 : 2000));
                    Assert.False(File.Exists(service.MsiexecLog));
                    UiThread.Close(window);
                    // Waiting until no update window is left keeps the next pass's
                    // OpenUpdateWindow from returning this one.
                    Assert.True(SpinWait.SpinUntil(() => !Application.OpenForms.Cast<Form>().OfType<FormSoftwareUpdate>().Any(), 10000));
                }
            }
        }

        [Fact]
        public void CreateDeviceUpdateRequest_ReturnsTheListedImagesOfTheDevice()
        {
            using (new UpdateService(
                "<image softwareCode='DEVICE2XX' environment='Stage' version='30' type='FIRMWARE' fileName='app.bin' filePath='fw' serialId='00AB'/>" +
                "<image softwareCode='DEVICE2XX' environment='Stage' version='31' type='FPGA' fileName='top.bit' filePath='fw'/>" +
                "<image softwareCode='DEVICE2XX' environment='Stage' version='32' type='KERNEL' fileName='uImage' filePath='fw' serialId='99FF'/>" +
                "<image softwareCode='DEVICE2XX' environment='Stage' version='20' type='UBOOT' fileName='u-boot.bin' filePath='fw'/>" +
                "<image softwareCode='DEVICE2XX' environment='Prod' version='33' type='LIB' fileName='lib.so' filePath='fw'/>"))
            {
                ExtranetProxyClient client = new ExtranetProxyClient(new ExtranetProxy("", "", "DEVICE2XX", false), "", "")
                {
                    ApplicationCodeName = SoftwareCode.DEVICE2XX,
                    ApplicationVersion = 25,
                    Environment = GARRALIA.SharedClasses.Enums.Environment.Stage
                };
                // The request is for serial 00AB and issue 9, from a client at version 25 on
                // Stage.
                UpdateRequestResponse response = client.CreateDeviceUpdateRequest(new GARRALIADeviceInfo { p_PcbSerialId = "00AB", p_PcbIssue = 9 });

                // Of the five images only app.bin and top.bit are expected. The others differ from
                // the request by serial id (99FF), by version (20, below 25) or by environment
                // (Prod).
                Assert.Equal(new[] { "app.bin", "top.bit" }, response.updateImages.Select(i => i.fileName));
                // A client built from a user name and password makes its own service proxy.
                ExtranetProxyClient plain = new ExtranetProxyClient("", "")
                {
                    ApplicationCodeName = SoftwareCode.DEVICE2XX,
                    ApplicationVersion = 25,
                    Environment = GARRALIA.SharedClasses.Enums.Environment.Stage
                };
                Assert.Equal(2, plain.CreateDeviceUpdateRequest(new GARRALIADeviceInfo { p_PcbSerialId = "00AB", p_PcbIssue = 9 }).updateImages.Count);
                // top.bit comes back with a target path of its own, and the response carries a
                // friendly message.
                Assert.Equal("/uboot/garralia270mk2.bit.new", response.updateImages[1].fullTargetFilePath);
                Assert.False(string.IsNullOrEmpty(response.friendlyMessage));
            }
        }
    }
}
