/*
 * Drives the main window the way a user would, against simulated sensors. Each test starts a
 * window, chooses a port, clicks buttons and then polls the log, labels, tabs and message boxes
 * until the expected state appears. Control reads go through OnUi and writes through form.Invoke,
 * so both run on the window's thread. Waits use SpinWait.SpinUntil with generous limits because
 * detection, parameter writes and uploads finish in the background. Every test answers boxes with
 * a MessageBoxes instance and closes its windows with UiThread.Close, and Detected is the shared
 * setup that leaves a window connected to a given sensor.
 */
using System;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;
using Infragistics.Win.UltraWinTabControl;
using LorreLix.Forms;
using Xunit;

namespace Tests
{
    /// <summary>
    /// LorreLix's sensor jobs, clicked through the main window against the simulated sensor.
    /// </summary>
    public class SensorJobsTests
    {
        /// <summary>
        /// Reads a named control's Text inside OnUi, so the property is read on the window's
        /// thread. Comboboxes such as cbMode and cbGain are read the same way, giving the text they
        /// display.
        /// </summary>
        private static string Text(Form form, string name)
        {
            return LorreLixApp.OnUi(form, () => LorreLixApp.Find<Control>(form, name).Text);
        }

        private static string Log(Form form)
        {
            // Returns the whole log box text. Tests also pass it as an assertion message, so a
            // failure shows what was logged.
            return Text(form, "logTextBox");
        }

        private static string[] Tabs(Form form)
        {
            UltraTabControl tabs = LorreLixApp.Find<UltraTabControl>(form, "ultraTabControlCenter");
            // Returns the page titles in order, so tests compare whole arrays such as Parameters
            // followed by Functional test.
            return LorreLixApp.OnUi(form, () => tabs.TabPages.Cast<TabPage>().Select(p => p.Text).ToArray());
        }

        private static void Select(Form form, string comboBox, string item)
        {
            ComboBox box = LorreLixApp.Find<ComboBox>(form, comboBox);
            // Setting SelectedItem through Invoke changes the selection on the window's thread, as
            // a user's choice would, so the window reacts to it.
            form.Invoke(new MethodInvoker(() => box.SelectedItem = item));
        }

        private static void SelectTab(Form form, string text)
        {
            UltraTabControl tabs = LorreLixApp.Find<UltraTabControl>(form, "ultraTabControlCenter");
            // Single throws unless exactly one tab has that title, so a tab the window has not
            // shown for this sensor fails the test here.
            form.Invoke(new MethodInvoker(() => tabs.SelectedTab = tabs.Tabs.Single(t => t.Text == text)));
        }

        private static bool WaitForLog(Form form, string text, int milliseconds = 60000)
        {
            // Polls for up to a minute by default and returns false on timeout. The match is a
            // substring match against the whole log.
            return SpinWait.SpinUntil(() => Log(form).Contains(text), milliseconds);
        }

        /// <summary>
        /// Whether the window turned its buttons back on (a click on a disabled button is lost).
        /// </summary>
        private static bool ButtonsEnabled(Form form)
        {
            // Polls buttonDetect's Enabled for up to a minute and returns false if it stays off.
            return SpinWait.SpinUntil(() => LorreLixApp.OnUi(form, () => LorreLixApp.Find<Button>(form, "buttonDetect").Enabled), 60000);
        }

        /// <summary>
        /// A main window (as at start) that has detected the simulated sensor on its port.
        /// </summary>
        private static LorreLixForm Detected(SimulatedSensor sensor)
        {
            // Prepare precedes Start here. The detect test later calls Start alone to check what
            // the first window left behind.
            LorreLixApp.Prepare();
            LorreLixForm form = LorreLixApp.Start();
            Select(form, "cbPorts", sensor.Port);
            LorreLixApp.Click(form, "buttonDetect");
            // The log is passed as the assertion message, so a failed detection shows what was
            // tried.
            Assert.True(WaitForLog(form, "A CONMONSense was found on port " + sensor.Port), Log(form));
            // Callers click right after this returns, so the window is not handed back until
            // detection has released the buttons.
            Assert.True(ButtonsEnabled(form));
            return form;
        }

        [Fact]
        public void Detect_ShowsTheSensorRemembersItsPortAndReportsFailures()
        {
            // One watcher serves all three scenarios and answers every box OK, so its texts
            // accumulate across them.
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The selected port is probed first, before the saved one and the others.
                using (SimulatedSensor saved = new SimulatedSensor("RSV"))
                using (SimulatedSensor sensor = new SimulatedSensor("RSC00x"))
                {
                    // The saved port in Settings.Default is reached by reflection and set to the
                    // other sensor. If the saved port were probed first, the RSV would be found
                    // and the label checks below would fail.
                    object settings = typeof(LorreLixForm).Assembly.GetType("LorreLix.Properties.Settings").GetProperty("Default").GetValue(null);
                    settings.GetType().GetProperty("Input_PortCom").SetValue(settings, saved.Port);
                    LorreLixForm form = Detected(sensor);
                    // These are the values the simulated RSC00x reports. Note that the shown
                    // sensor type is RSC001, not the simulator's kind name.
                    Assert.Equal("1F3C5A770123456789ABCDEF10325476", Text(form, "SerialIdValLbl"));
                    Assert.Equal("9", Text(form, "FirmwareValLbl"));
                    Assert.Equal("5610123", Text(form, "PCBValLbl"));
                    Assert.Equal("4410102", Text(form, "EqNbValLbl"));
                    Assert.Equal("RSC001", Text(form, "SensorTypeValLbl"));
                    Assert.Equal("6", Text(form, "CompensationValLbl"));
                    Assert.Equal("38500", Text(form, "MixerValLbl"));
                    Assert.Equal("Dynamic", Text(form, "cbMode"));
                    Assert.Equal("48", Text(form, "cbGain"));
                    // Only two tabs are expected: an RSC00x gets no Upgrade tab, unlike the RSC10x
                    // in the upgrade test.
                    Assert.Equal(new[] { "Parameters", "Functional test" }, Tabs(form));
                    UiThread.Close(form);

                    // A second window started without Prepare must preselect the detected port, so
                    // detection must have saved that port over the value set above.
                    LorreLixForm next = LorreLixApp.Start();
                    Assert.Equal(sensor.Port, Text(next, "cbPorts"));
                    UiThread.Close(next);
                }

                // A corrupted sensor detected after another one leaves nothing of the earlier one.
                using (SimulatedSensor corrupted = new SimulatedSensor("RSC00x", "--corrupted"))
                {
                    LorreLixForm form;
                    // The using ends after this single statement, so the first sensor is gone
                    // before the corrupted one is probed.
                    using (SimulatedSensor unplugged = new SimulatedSensor("RSV"))
                        form = Detected(unplugged);
                    Select(form, "cbPorts", corrupted.Port);
                    LorreLixApp.Click(form, "buttonDetect");
                    Assert.True(boxes.WaitFor("The sensor on port " + corrupted.Port + " has a corrupted firmware.", 60000));
                    Assert.True(WaitForLog(form, "A corrupted CONMONSense was found on port " + corrupted.Port));
                    Assert.True(ButtonsEnabled(form));
                    // The window goes back to the Home tab alone with the disconnect button
                    // hidden, so no page or control of the first sensor stays reachable.
                    Assert.Equal(new[] { "Home" }, Tabs(form));
                    Assert.False(LorreLixApp.OnUi(form, () => LorreLixApp.Find<Button>(form, "buttonDisconnect").Visible));
                    UiThread.Close(form);
                }

                // All simulated sensors are disposed by now, so no port answers and detection must
                // report that nothing usable was found.
                LorreLixForm none = LorreLixApp.Start();
                LorreLixApp.Click(none, "buttonDetect");
                Assert.True(WaitForLog(none, "No usable CONMONSense was found."));
                UiThread.Close(none);
            }
        }

        [Fact]
        public void Detect_WithoutTheDriver_RunsTheDriverInstall()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            {
                // The marker variable is set after Prepare and before Start, so it is in place for
                // the window started next.
                LorreLixApp.Prepare();
                // A marker the driver setup cannot create: the install fails and the window stays.
                Environment.SetEnvironmentVariable("PORTCOM_DRIVER_MARKER", "/proc/no-such-folder/driver.installed");
                LorreLixForm form = LorreLixApp.Start();
                LorreLixApp.Click(form, "buttonDetect");
                // The announcement is answered OK, which lets the install go ahead and then fail
                // with the second box.
                Assert.True(boxes.WaitFor("The COM port driver will now be installed."));
                Assert.True(boxes.WaitFor("An error has occured while installing the driver: Installation failed"));
                Assert.True(WaitForLog(form, "Installing the COM port driver"));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void ReadAndWriteParameters_ShowWhatTheSensorHoldsAndHighlightTheGain()
        {
            using (MessageBoxes boxes = new MessageBoxes())
            using (SimulatedSensor sensor = new SimulatedSensor("RSC00x"))
            using (SimulatedSensor rsie = new SimulatedSensor("RSIE"))
            {
                LorreLixForm form = Detected(sensor);
                // WriteGain talks to the sensor directly and bypasses the window, so cbGain keeps
                // its old 48 until Read parameters fetches 12 from the sensor.
                form.m_conmonSense.WriteGain(12);
                LorreLixApp.Click(form, "buttonReadParameters");
                Assert.True(SpinWait.SpinUntil(() => Text(form, "cbGain") == "12", 30000));
                Assert.True(ButtonsEnabled(form));

                Select(form, "cbMode", "Static");
                Select(form, "cbGain", "24");
                LorreLixApp.Click(form, "buttonWriteParameters");
                Assert.True(boxes.WaitFor("New parameters successfully registered in the sensor.", 30000));
                // The simulator's registers file shows what arrived: 1 in 0x62 after choosing
                // Static, and 24 in 0x61 for the gain.
                Assert.Equal(1, sensor.Register(0x62));
                Assert.Equal(24, sensor.Register(0x61));
                Assert.Equal("Static", Text(form, "cbMode"));
                Assert.True(WaitForLog(form, "New parameters successfully registered in the sensor"));
                // The sensitivity label of the written gain turns yellow while the label for
                // another gain stays transparent.
                Assert.Equal(System.Drawing.Color.Yellow, LorreLixApp.OnUi(form, () => LorreLixApp.Find<Label>(form, "tabLblSensi24").BackColor));
                Assert.Equal(System.Drawing.Color.Transparent, LorreLixApp.OnUi(form, () => LorreLixApp.Find<Label>(form, "tabLblSensi48").BackColor));

                // A dynamic-only sensor detected after the static one keeps its dynamic mode.
                Assert.True(ButtonsEnabled(form));
                // Disposing here unplugs the first sensor. The using disposes it again at the end,
                // which SimulatedSensor.Dispose handles.
                sensor.Dispose();
                Select(form, "cbPorts", rsie.Port);
                LorreLixApp.Click(form, "buttonDetect");
                Assert.True(WaitForLog(form, "A CONMONSense was found on port " + rsie.Port), Log(form));
                Assert.True(ButtonsEnabled(form));
                // ModeValueLbl shows the RSIE's mode instead of offering a choice. The gain-24
                // label shows the RSIE's dynamic value even though Static was chosen for the
                // previous sensor.
                Assert.Equal("Dynamic", Text(form, "ModeValueLbl"));
                Assert.Equal("0.03328", Text(form, "tabLblSensi24"));
                LorreLixApp.Click(form, "buttonWriteParameters");
                // Texts still holds the first success box, so the wait is for a second one rather
                // than for any match.
                Assert.True(SpinWait.SpinUntil(() => boxes.Texts.Count(t => t.Contains("New parameters successfully registered")) == 2, 30000));
                // The RSIE's write leaves 2 in 0x62, not the 1 left by the static write.
                Assert.Equal(2, rsie.Register(0x62));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void SensitivityTables_ComeFromEachFamilysWorkbook()
        {
            // Each family lists the gain-24 sensitivity expected in dynamic and in static mode,
            // and whether the sensitivity tab control shows two pages.
            foreach (var family in new[] { new { Kind = "RSC00x", Dynamic = "0.03962", Static = "0.02536", Loop = true },
                                           new { Kind = "RSV", Dynamic = "0.02853", Static = "0.01743", Loop = false },
                                           new { Kind = "RSIE", Dynamic = "0.03328", Static = "0.0206", Loop = false } })
            {
                // Each family gets a fresh watcher, sensor and detected window.
                using (new MessageBoxes())
                using (SimulatedSensor sensor = new SimulatedSensor(family.Kind))
                {
                    LorreLixForm form = Detected(sensor);
                    UltraTabControl tables = LorreLixApp.Find<UltraTabControl>(form, "ultraTabControlSensi");
                    Assert.Equal(family.Loop, LorreLixApp.OnUi(form, () => tables.TabPages.Count == 2));
                    Assert.Equal(family.Dynamic, Text(form, "tabLblSensi24"));
                    // RSIE sensors are dynamic only: their mode is shown, not chosen.
                    Assert.Equal(family.Kind == "RSIE", LorreLixApp.OnUi(form, () => LorreLixApp.Find<Label>(form, "ModeValueLbl").Visible));
                    Assert.Equal("Dynamic mode", LorreLixApp.OnUi(form, () => tables.Tabs[0].Text));

                    // Selecting Static in the combobox is enough to switch the table values and
                    // the first tab's title; no write button is clicked.
                    Select(form, "cbMode", "Static");
                    Assert.Equal(family.Static, Text(form, "tabLblSensi24"));
                    Assert.Equal("Static mode", LorreLixApp.OnUi(form, () => tables.Tabs[0].Text));
                    Assert.Equal("Optimal range\n(dBµV RMS)", Text(form, "tabLblOptiRange"));

                    // Choosing gain 36 is expected to grey its offset label.
                    Select(form, "cbGain", "36");
                    Assert.Equal(System.Drawing.Color.LightGray, LorreLixApp.OnUi(form, () => LorreLixApp.Find<Label>(form, "tabLblOffset36").BackColor));
                    UiThread.Close(form);
                }
            }
        }

        [Fact]
        public void Disconnect_EmptiesTheTablesAndReturnsHome()
        {
            using (new MessageBoxes())
            using (SimulatedSensor sensor = new SimulatedSensor("RSV"))
            {
                LorreLixForm form = Detected(sensor);
                // Detection has filled the table, so the dash checked after disconnecting is a
                // real change.
                Assert.NotEqual("-", Text(form, "tabLblSensi24"));
                LorreLixApp.Click(form, "buttonDisconnect");
                Assert.True(WaitForLog(form, "CONMONSense disconnected"));
                Assert.Equal("-", Text(form, "tabLblSensi24"));
                Assert.Equal(new[] { "Home" }, Tabs(form));
                Assert.True(LorreLixApp.OnUi(form, () => LorreLixApp.Find<TabPage>(form, "ultraTabPageHome").Visible));
                Assert.False(LorreLixApp.OnUi(form, () => LorreLixApp.Find<Button>(form, "buttonDisconnect").Visible));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void Upgrade_UploadsTheFirmwareOfAnOlderRSC10x()
        {
            using (new MessageBoxes())
            using (SimulatedSensor unplugged = new SimulatedSensor("RSC10x"))
            {
                // A sensor unplugged during the upload: the failure is logged and the window can be
                // used again.
                LorreLixForm form = Detected(unplugged);
                ProgressBar progress = LorreLixApp.Find<ProgressBar>(form, "downloadPB");
                SelectTab(form, "Upgrade");
                LorreLixApp.Click(form, "UpdateFirmwareBtn");
                // Waiting for the bar to move makes sure the upload is under way before the sensor
                // is unplugged.
                Assert.True(SpinWait.SpinUntil(() => progress.Value > 0, 30000), "no progress");
                unplugged.Dispose();
                Assert.True(WaitForLog(form, "Firmware download failed."), Log(form));
                // After the failure the buttons come back and the progress bar is hidden again.
                Assert.True(ButtonsEnabled(form));
                Assert.False(LorreLixApp.OnUi(form, () => progress.Visible));
                UiThread.Close(form);
            }
            using (new MessageBoxes())
            using (SimulatedSensor sensor = new SimulatedSensor("RSC10x"))
            {
                LorreLixForm form = Detected(sensor);
                // An RSC10x gets the Upgrade tab between Parameters and Functional test.
                Assert.Equal(new[] { "Parameters", "Upgrade", "Functional test" }, Tabs(form));
                Assert.Equal("Do you want to upgrade version 10 to version 12 ?", Text(form, "UpdateLabel"));
                Assert.Contains("Faster start-up of the measurement.", Text(form, "PatchNotesTB"));
                // An RSC10x's parameters are read only.
                Assert.False(LorreLixApp.OnUi(form, () => LorreLixApp.Find<Button>(form, "buttonWriteParameters").Visible));

                ProgressBar progress = LorreLixApp.Find<ProgressBar>(form, "downloadPB");
                SelectTab(form, "Upgrade");
                LorreLixApp.Click(form, "UpdateFirmwareBtn");
                Assert.True(SpinWait.SpinUntil(() => progress.Value > 0, 30000), "no progress");
                Assert.True(WaitForLog(form, "Update finished"), Log(form));
                // The simulator writes the uploaded image as lines that start with an eight-digit
                // hex address: four addresses 0x20 apart from 0, then one at 3FF8, whose data must
                // start with the expected bytes.
                string[] blocks = File.ReadAllLines(sensor.ImageFile);
                Assert.Equal(new[] { "00000000", "00000020", "00000040", "00000060", "00003FF8" }, blocks.Select(b => b.Substring(0, 8)));
                Assert.StartsWith("00003FF8 31343234", blocks[4]);
                // After a finished update the window drops back to Home alone.
                Assert.True(SpinWait.SpinUntil(() => Tabs(form).SequenceEqual(new[] { "Home" }), 10000));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void Restore_RewritesTheBundledFirmwareFile()
        {
            using (new MessageBoxes())
            using (SimulatedSensor sensor = new SimulatedSensor("RSC10x"))
            {
                // Prepare's returned folder holds the bundled firmware hex under its Documents
                // tree. The file's bytes are kept for the comparison at the end.
                string folder = LorreLixApp.Prepare();
                LorreLixForm form = LorreLixApp.Start();
                string hexFile = Path.Combine(folder, "Documents", "GARRALIA", "LorreLix", "Binaries", "Firmware_ER.hex");
                byte[] bundled = File.ReadAllBytes(hexFile);
                // The file is overwritten before detection with a short hex file whose last line
                // marks a test build. As a result, the window offers to install the test .hex and
                // to restore version 12.
                File.WriteAllText(hexFile, ":020000040000FA\r\n:107FF00030340000000000000000000000000000B1\r\n:00000001FF\r\nTest build\r\n");

                Select(form, "cbPorts", sensor.Port);
                LorreLixApp.Click(form, "buttonDetect");
                Assert.True(WaitForLog(form, "A CONMONSense was found on port " + sensor.Port, 60000));
                // The label may be filled after the log line, so it is polled, and its last value
                // becomes the failure message.
                Assert.True(SpinWait.SpinUntil(() => Text(form, "UpdateLabel") == "Do you want to install the test .hex to replace version 10 ?", 60000), Text(form, "UpdateLabel"));
                Assert.Equal("Replace the test .hex file with version 12", Text(form, "RestoreBinaryBtn"));

                SelectTab(form, "Upgrade");
                // Restore writes the bundled file back. That turns the offer into the regular
                // upgrade from 10 to 12 and leaves the file byte for byte as it was.
                LorreLixApp.Click(form, "RestoreBinaryBtn");
                Assert.True(SpinWait.SpinUntil(() => Text(form, "UpdateLabel") == "Do you want to upgrade version 10 to version 12 ?", 10000), Text(form, "UpdateLabel"));
                Assert.Equal(bundled, File.ReadAllBytes(hexFile));
                UiThread.Close(form);
            }
        }

        [Fact]
        public void FunctionalTest_ChartsTheRmsLevelWhileTheTabIsShown()
        {
            using (new MessageBoxes())
            using (SimulatedSensor sensor = new SimulatedSensor("RSC00x"))
            {
                LorreLixForm form = Detected(sensor);
                Series series = LorreLixApp.Find<Chart>(form, "TestChart").Series[0];
                SelectTab(form, "Functional test");
                // While the tab is shown, at least three points must arrive within 10 s, each
                // between 20 and 70.
                Assert.True(SpinWait.SpinUntil(() => LorreLixApp.OnUi(form, () => series.Points.Count) >= 3, 10000));
                Assert.All(LorreLixApp.OnUi(form, () => series.Points.ToArray()), p => Assert.InRange(p.YValue, 20, 70));
                Assert.Equal("Gain : 48 dB", Text(form, "TestGainLbl"));

                SelectTab(form, "Parameters");
                // Leaving the tab must stop the charting: the count taken now must still hold 2.5
                // s later.
                int count = LorreLixApp.OnUi(form, () => series.Points.Count);
                Thread.Sleep(2500);
                Assert.Equal(count, LorreLixApp.OnUi(form, () => series.Points.Count));

                // ChartOneMeasure is called directly on the window's thread with the values 0 to
                // 69, 70 calls in all.
                form.Invoke(new MethodInvoker(() =>
                {
                    for (byte i = 0; i < 70; i++)
                        form.ChartOneMeasure(this, new LorreLix.Communication.ChannelMeasurementEventArgs(i));
                }));
                // Whatever count n the real measurements left, n + 70 points exceeds 59. The test
                // therefore expects the series to be capped at 59 points, with the newest value,
                // 69, last.
                Assert.Equal(59, LorreLixApp.OnUi(form, () => series.Points.Count));
                Assert.Equal(69, LorreLixApp.OnUi(form, () => series.Points.Last().YValue));

                SelectTab(form, "Functional test");
                // Unplugging while the functional test tab is shown must be noticed: the log
                // reports it and the window falls back to Home.
                sensor.Dispose();
                Assert.True(WaitForLog(form, "Sensor was disconnected.", 20000));
                Assert.True(SpinWait.SpinUntil(() => Tabs(form).SequenceEqual(new[] { "Home" }), 10000));
                UiThread.Close(form);
            }
        }
    }
}
