/*
 * Maps a PCB number prefix to a sensor type and family, then uses that to drive the form: which
 * tabs, buttons and table labels are shown, which sensitivity workbook applies, and what the
 * firmware update tab offers. InitXlsxFiles rewrites the three embedded workbooks into the
 * repository folder, and DetermineSensorType picks one of those paths. GetDataFromXlsxFile then
 * reads the first sheet into four label-name-to-text dictionaries. SetSensitivityTableValues,
 * rerun on every mode change, pushes the pair for the current mode into the table. Shared fields
 * (sensorType, m_SensorFamily, m_isRSx00xSensor, m_sensorIsConnected, m_xlsxFilePath) carry state
 * between detection, SetTabStatus and the disconnect routine, which resets most of them.
 */
#region Using directives

using System;
using System.Collections.Generic;
using System.Configuration.Install;
using System.Data;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using System.Windows.Forms.DataVisualization.Charting;

using ExcelDataReader;

using Infragistics.Win.UltraWinTabControl;

using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

using LorreLix.Communication;
using LorreLix.Firmware;
using LorreLix.Properties;

using GARRALIAPortComDriverInstallation;

using SharedFormsClasses.Controls;

using SingletonLogger;
using Logger = SingletonLogger.Logger;

#endregion


namespace LorreLix.Forms
{
    public partial class LorreLixForm : Form
    {
        #region Methods
        /// <summary>
        /// Returns the sensor type name for a PCB number and, as a side effect, sets sensorType,
        /// the family, the software type, the dynamic-only flag, the table headings and the
        /// workbook path. For example, "5701234" starts with "570", so it gives RSV002: RSV family,
        /// Dynamic_SW, loop tab hidden, path ending "RSV001 - RSV002 - RSV003.xlsx", and the result
        /// "RSV002".
        /// </summary>
        private string DetermineSensorType(string pcbNo)
        {
            // Inputs shorter than two characters return an empty string and leave every field
            // untouched. A longer input that matches no prefix gives Unknown and returns
            // "Unknown".
            if (pcbNo.Length >= 2)
            {
                // The prefixes are distinct three-character strings, so at most one branch can
                // match and the order of the tests does not change the result.
                if (pcbNo.StartsWith("561"))
                    sensorType = SensorType.RSC001;

                else if (pcbNo.StartsWith("565"))
                    sensorType = SensorType.RSC002;

                else if (pcbNo.StartsWith("566"))
                    sensorType = SensorType.RSC003;

                else if (pcbNo.StartsWith("569"))
                    sensorType = SensorType.RSV001;

                else if (pcbNo.StartsWith("570"))
                    sensorType = SensorType.RSV002;

                else if (pcbNo.StartsWith("571"))
                    sensorType = SensorType.RSV003;

                else if (pcbNo.StartsWith("564"))
                    sensorType = SensorType.RSC004;

                else if (pcbNo.StartsWith("567"))
                    sensorType = SensorType.RSC005;

                else if (pcbNo.StartsWith("568"))
                    sensorType = SensorType.RSC006;

                else if (pcbNo.StartsWith("573"))
                    sensorType = SensorType.RSC101;

                else if (pcbNo.StartsWith("574"))
                    sensorType = SensorType.RSC102;

                else if (pcbNo.StartsWith("575"))
                    sensorType = SensorType.RSC103;

                else if (pcbNo.StartsWith("582"))
                    sensorType = SensorType.RSIE001;

                else if (pcbNo.StartsWith("583"))
                    sensorType = SensorType.RSIE002;

                else if (pcbNo.StartsWith("584"))
                    sensorType = SensorType.RSIE003;

                else
                    sensorType = SensorType.Unknown;

                // Each family sets the same four fields, so the later code in SetTabStatus and the
                // update tab only looks at these fields, never at the raw type.
                switch (sensorType)
                {
                    case SensorType.RSC001:
                    case SensorType.RSC002:
                    case SensorType.RSC003:
                        m_SensorFamily = sensorFamilyEnum.RSC00xSensor;
                        m_sw_type = SWtypeEnum.Dynamic_SW;
                        m_isRSx00xSensor = true;
                        m_onlyDynamicMode = false;

                        // Set the tab label to fit RSC00x Sensors
                        SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, true);
                        SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/mA)");
                        // The loop heading is copied from the main heading, so the main label must
                        // be set first.
                        SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);

                        // This file name must match one written by InitXlsxFiles, or
                        // GetDataFromXlsxFile finds no file and returns false.
                        m_xlsxFilePath = m_xlsxRepositoryPath + "\\RSC001 - RSC002 - RSC003.xlsx";

                        break;

                    case SensorType.RSV001:
                    case SensorType.RSV002:
                    case SensorType.RSV003:
                        m_SensorFamily = sensorFamilyEnum.RSVSensor;
                        m_sw_type = SWtypeEnum.Dynamic_SW;
                        m_isRSx00xSensor = true;
                        m_onlyDynamicMode = false;

                        // Set the tab label to fit RSV Sensors
                        SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/V)");
                        SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);
                        SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, false);

                        m_xlsxFilePath = m_xlsxRepositoryPath + "\\RSV001 - RSV002 - RSV003.xlsx";

                        break;

                    case SensorType.RSC101:
                    case SensorType.RSC102:
                    case SensorType.RSC103:
                        m_SensorFamily = sensorFamilyEnum.RSC10xSensor;
                        // RSC10x is the only family given ER_SW and an empty workbook path.
                        // SetTabStatus uses this family to show the firmware update tab, and it
                        // hides the write button and sensitivity table because m_isRSx00xSensor is
                        // false.
                        m_sw_type = SWtypeEnum.ER_SW;
                        m_isRSx00xSensor = false;
                        m_onlyDynamicMode = false;
                        // An empty path makes File.Exists fail in GetDataFromXlsxFile, so no table
                        // is loaded for this family.
                        m_xlsxFilePath = string.Empty;

                        break;

                    case SensorType.RSIE001:
                    case SensorType.RSIE002:
                    case SensorType.RSIE003:
                        m_SensorFamily = sensorFamilyEnum.RSIESensor;
                        m_sw_type = SWtypeEnum.Dynamic_SW;
                        m_isRSx00xSensor = true;
                        // RSIE is the only family that sets m_onlyDynamicMode to true.
                        m_onlyDynamicMode = true;

                        // Set the tab label to fit RSIE Sensors
                        SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/V)");
                        SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);
                        SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, false);

                        m_xlsxFilePath = m_xlsxRepositoryPath + "\\RSIE001 - RSIE002 - RSIE003.xlsx";

                        break;

                    case SensorType.Unknown:
                    default:
                        m_SensorFamily = sensorFamilyEnum.Unknown;
                        m_sw_type = SWtypeEnum.Unknown;
                        m_isRSx00xSensor = false;
                        m_onlyDynamicMode = false;
                        m_xlsxFilePath = string.Empty;

                        break;
                }

                return sensorType.ToString();
            }
            else
                return string.Empty;
        }

        /// <summary>
        /// Reapplies only the table headings and loop tab visibility for the current sensorType,
        /// without touching the family, software type or workbook path that DetermineSensorType
        /// also sets. RSC10x and Unknown leave the labels as they are.
        /// </summary>
        private void SetTableProperties()
        {
            switch (sensorType)
            {
                case SensorType.RSC001:
                case SensorType.RSC002:
                case SensorType.RSC003:

                    // Set the tab label to fit RSC00x Sensors
                    SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, true);
                    SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/mA)");
                    SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);

                    break;

                case SensorType.RSV001:
                case SensorType.RSV002:
                case SensorType.RSV003:

                    // Set the tab label to fit RSV Sensors
                    SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/V)");
                    SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);
                    SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, false);

                    break;

                case SensorType.RSC101:
                case SensorType.RSC102:
                case SensorType.RSC103:

                    break;

                case SensorType.RSIE001:
                case SensorType.RSIE002:
                case SensorType.RSIE003:

                    // Set the tab label to fit RSIE Sensors
                    SafeThread.SetText(tabLblSensi, "Sensitivity\n(V/V)");
                    SafeThread.SetText(tabLblSensiLoop, tabLblSensi.Text);
                    SafeThread.SetTabVisibility(ultraTabPageTableSensiLoop, false);

                    break;

                case SensorType.Unknown:

                    break;
            }
        }

        /// <summary>
        /// Looks up a label by exact control name, first in the main sensitivity table and then in
        /// the loop table. Only direct children are searched. lbl is changed only when the method
        /// returns true.
        /// </summary>
        private bool GetLabelSensitivityTable(string lblName, ref Label lbl)
        {
            Control[] lookUp = tableLayoutPanelSensi.Controls.Find(lblName, false);
            if (lookUp != null && lookUp.Length > 0 && lookUp[0] is Label)
            {
                lbl = lookUp[0] as Label;
                return true;
            }

            else
            {
                lookUp = tableLayoutPanelSensiLoop.Controls.Find(lblName, false);
                if (lookUp != null && lookUp.Length > 0 && lookUp[0] is Label)
                {
                    lbl = lookUp[0] as Label;
                    return true;
                }

                else
                {
                    return false;
                }
            }
        }

        /// <summary>
        /// Writes each dictionary value into the label whose name equals its key. Keys that match
        /// no label are skipped, and a null dictionary does nothing. This lets
        /// SetSensitivityTableValues pass dictionaries that were never loaded.
        /// </summary>
        private void DisplaySensitivityTable(Dictionary<string, string> dictionarySensiValues)
        {
            if (dictionarySensiValues != null)
            {
                // refLbl is only a holder for the ref argument; on each hit it is replaced by the
                // found label.
                Label refLbl = new Label();

                foreach (KeyValuePair<string, string> item in dictionarySensiValues)
                {
                    if (GetLabelSensitivityTable(item.Key, ref refLbl))
                    {
                        SafeThread.SetText(refLbl, item.Value);
                    }
                }
            }
        }

        /// <summary>
        /// Empties the workbook repository folder and writes the three embedded workbooks back, so
        /// the files on disk always come from the current resources. It must run before
        /// GetDataFromXlsxFile reads any of them.
        /// </summary>
        private void InitXlsxFiles()
        {
            if (!Directory.Exists(m_xlsxRepositoryPath))
                Directory.CreateDirectory(m_xlsxRepositoryPath);

            IEnumerable<string> files = Directory.EnumerateFiles(m_xlsxRepositoryPath);
            if (files != null && files.Count() > 0)
            {
                foreach (string item in files)
                {
                    if (File.Exists(item))
                    {
                        try
                        {
                            // A file that cannot be deleted is left in place and the error is
                            // swallowed. The WriteAllBytes calls below then overwrite the three
                            // known names anyway.
                            File.Delete(item);
                        }
                        catch (Exception)
                        {

                        }
                    }
                }
            }

            File.WriteAllBytes(m_xlsxRepositoryPath + "\\RSC001 - RSC002 - RSC003.xlsx", Properties.Resources.RSC001___RSC002___RSC003);
            File.WriteAllBytes(m_xlsxRepositoryPath + "\\RSV001 - RSV002 - RSV003.xlsx", Properties.Resources.RSV001___RSV002___RSV003);
            File.WriteAllBytes(m_xlsxRepositoryPath + "\\RSIE001 - RSIE002 - RSIE003.xlsx", Properties.Resources.RSIE001___RSIE002___RSIE003);
        }

        /// <summary>
        /// Loads the workbook chosen by DetermineSensorType into the four mode dictionaries. It
        /// returns false only when the file is missing, for example when the path is empty for
        /// RSC10x or Unknown sensors. An existing file with an empty first sheet still returns true
        /// and keeps the previous dictionaries.
        /// </summary>
        private bool GetDataFromXlsxFile()
        {
            if (File.Exists(m_xlsxFilePath))
            {
                FileStream fileXlsx = File.Open(m_xlsxFilePath, FileMode.Open, FileAccess.Read);

                ExcelReaderConfiguration excelConfig = new ExcelReaderConfiguration();
                excelConfig.Password = "XLSX_PASSWORD_PLACEHOLDER";
                IExcelDataReader excelReader = ExcelReaderFactory.CreateOpenXmlReader(fileXlsx, excelConfig);
                // AsDataSet turns each worksheet into a DataTable, but only the first table is
                // read below.
                DataSet sheetXlsx = excelReader.AsDataSet();
                if (sheetXlsx.Tables != null && sheetXlsx.Tables.Count > 0 && sheetXlsx.Tables[0].Rows.Count > 0)
                {
                    // The dictionaries are rebuilt from scratch on each load, so values from a
                    // previously connected sensor do not mix with the new ones.
                    sensiTabStaticModeSensor = new Dictionary<string, string>();
                    sensiTabStaticLoopModeSensor = new Dictionary<string, string>();
                    sensiTabDynamicModeSensor = new Dictionary<string, string>();
                    sensiTabDynamicLoopModeSensor = new Dictionary<string, string>();

                    foreach (DataRow row in sheetXlsx.Tables[0].Rows)
                    {
                        // Rows whose first column is not one of the four mode tags, such as header
                        // rows, fall through the switch and are ignored.
                        if (row.ItemArray.Count() > 3)
                        {
                            switch (row.ItemArray[0].ToString())
                            {
                                case "STATIC":

                                    // Each key is a header label's name followed by column 1 of
                                    // the row, which forms the name of the cell label in that row
                                    // of the table. Columns 2, 3 and 4 hold the sensitivity,
                                    // offset and optimal range text. Dictionary.Add throws if two
                                    // rows of the same mode share the same column 1 value.
                                    sensiTabStaticModeSensor.Add(tabLblSensi.Name + row.ItemArray[1].ToString(), row.ItemArray[2].ToString());
                                    sensiTabStaticModeSensor.Add(tabLblOffset.Name + row.ItemArray[1].ToString(), row.ItemArray[3].ToString());
                                    sensiTabStaticModeSensor.Add(tabLblOptiRange.Name + row.ItemArray[1].ToString(), row.ItemArray[4].ToString());

                                    break;

                                case "STATICLOOP":

                                    // The loop modes build their keys from the loop header names,
                                    // so GetLabelSensitivityTable finds them in the loop table.
                                    sensiTabStaticLoopModeSensor.Add(tabLblSensiLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[2].ToString());
                                    sensiTabStaticLoopModeSensor.Add(tabLblOffsetLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[3].ToString());
                                    sensiTabStaticLoopModeSensor.Add(tabLblOptiRangeLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[4].ToString());

                                    break;

                                case "DYNAMIC":
                                    sensiTabDynamicModeSensor.Add(tabLblSensi.Name + row.ItemArray[1].ToString(), row.ItemArray[2].ToString());
                                    sensiTabDynamicModeSensor.Add(tabLblOffset.Name + row.ItemArray[1].ToString(), row.ItemArray[3].ToString());
                                    sensiTabDynamicModeSensor.Add(tabLblOptiRange.Name + row.ItemArray[1].ToString(), row.ItemArray[4].ToString());
                                    break;

                                case "DYNAMICLOOP":
                                    sensiTabDynamicLoopModeSensor.Add(tabLblSensiLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[2].ToString());
                                    sensiTabDynamicLoopModeSensor.Add(tabLblOffsetLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[3].ToString());
                                    sensiTabDynamicLoopModeSensor.Add(tabLblOptiRangeLoop.Name + row.ItemArray[1].ToString(), row.ItemArray[4].ToString());

                                    break;
                            }
                        }
                    }
                }

                // The stream is closed only after the whole sheet has been copied into the
                // dictionaries.
                fileXlsx.Close();
                return true;
            }
            else
                return false;
        }

        /// <summary>
        /// Index 0 of cbMode means static mode and any other index means dynamic. The choice
        /// changes the headings, the tab titles and which dictionary pair is shown.
        /// </summary>
        private void SetSensitivityTableValues()
        {
            bool isStaticMode = cbMode.SelectedIndex == 0;

            if (m_SensorFamily == sensorFamilyEnum.RSC00xSensor)
            {
                // Only RSC00x changes the offset heading with the mode. RSV and RSIE always show
                // "Offset/Vbias (V)", and RSC10x or Unknown keep the previous text.
                tabLblOffset.Text = isStaticMode ? "Offset\n(mA)" : "Offset/Abias\n(mA)";
                tabLblOffsetLoop.Text = tabLblOffset.Text;
            }
            else if (m_SensorFamily == sensorFamilyEnum.RSVSensor)
            {
                tabLblOffset.Text = "Offset/Vbias\n(V)";
                tabLblOffsetLoop.Text = tabLblOffset.Text;
            }
            else if (m_SensorFamily == sensorFamilyEnum.RSIESensor)
            {
                tabLblOffset.Text = "Offset/Vbias\n(V)";
                tabLblOffsetLoop.Text = tabLblOffset.Text;
            }

            tabLblOptiRange.Text = isStaticMode ? "Optimal range\n(dBµV RMS)" : "Optimal range\n(mV)";
            tabLblOptiRangeLoop.Text = tabLblOptiRange.Text;

            ultraTabPageTableSensi.Tab.Text = isStaticMode ? "Static mode" : "Dynamic mode";
            // The loop tab title is built from the main tab title, for example "Dynamic mode (loop
            // powered)".
            ultraTabPageTableSensiLoop.Tab.Text = ultraTabPageTableSensi.Tab.Text + " (loop powered)";

            // RSC10x and Unknown have no workbook, so the table values are left as they are.
            if (m_SensorFamily != sensorFamilyEnum.Unknown && m_SensorFamily != sensorFamilyEnum.RSC10xSensor)
            {
                DisplaySensitivityTable(isStaticMode ? sensiTabStaticModeSensor : sensiTabDynamicModeSensor);
                // Both tables are filled in turn. Each dictionary's keys only match labels in its
                // own table.
                DisplaySensitivityTable(isStaticMode ? sensiTabStaticLoopModeSensor : sensiTabDynamicLoopModeSensor);
            }
        }

        /// <summary>
        /// This public overload always prints the timestamp and forces a repaint, so the text
        /// appears at once even during long work on the UI thread.
        /// </summary>
        public void WriteOnLog(string text, Color color , bool bold = false)
        {
            Logger.TextBoxLogger.AppendText(logTextBox, text, color, bold, true);
            Refresh();
        }

        /// <summary>
        /// Takes its colour from the log level and, unlike the public overload, does not call
        /// Refresh.
        /// </summary>
        private void WriteOnLog(string text, LogLevel logLevel, bool bold = false, bool displayDateTime = true)
        {
            Logger.TextBoxLogger.AppendText(logTextBox, text, Logger.TextBoxLogger.GetLogColor(logLevel), bold, displayDateTime);
        }

        private void DisplayDriverMessageBox(string text, string caption)
        {
            MessageBox.Show(text, caption, MessageBoxButtons.OK, MessageBoxIcon.Information);
        }
        #endregion

        #region GUI Methods
        /// <summary>
        /// Home is shown only while disconnected; Parameters and Functional test only while
        /// connected. Update is shown only when connected to an RSC10x sensor.
        /// </summary>
        private void SetTabStatus()
        {
            SafeThread.SetTabVisibility(ultraTabPageHome, !m_sensorIsConnected);
            SafeThread.SetTabVisibility(ultraTabPageParameters, m_sensorIsConnected);
            SafeThread.SetTabVisibility(ultraTabPageUpdate, m_sensorIsConnected && m_SensorFamily == sensorFamilyEnum.RSC10xSensor);
            SafeThread.SetTabVisibility(ultraTabPageFunctionalTest, m_sensorIsConnected);

            // The functional test gain labels appear only for a family other than RSIE and Unknown
            // whose PCB issue is 3 or higher. Otherwise the "not available" label is brought on
            // top. This reads the current m_conmonSense sensor info, so that info must be filled
            // in before the call.
            if (m_SensorFamily != sensorFamilyEnum.RSIESensor && m_SensorFamily != sensorFamilyEnum.Unknown && m_conmonSense.p_SensorInfo.p_PcbIssue >= 3)
            {
                DataNotAvailableLbl.Visible = false;
                TestGainLbl.Visible = true;
                YAxisVerticalLbl.Visible = true;
            }
            else
            {
                YAxisVerticalLbl.Visible = false;
                TestGainLbl.Visible = false;
                DataNotAvailableLbl.BringToFront();
                DataNotAvailableLbl.Visible = true;
            }

            SafeThread.SetVisibility(tableLayoutPanelParameters, m_sensorIsConnected);
            // Selecting the tab makes the visible page match the connection state at once.
            ultraTabControlCenter.SelectedTab = m_sensorIsConnected ? ultraTabPageParameters.Tab : ultraTabPageHome.Tab;

            // Families with m_isRSx00xSensor set get the write button, the sensitivity table and a
            // fixed read-button position. The others move the read button into the write button's
            // place and hide both the write button and the table.
            SafeThread.SetLocation(buttonReadParameters, m_isRSx00xSensor ? new Point(250, 199) : buttonWriteParameters.Location);
            SafeThread.SetVisibility(buttonWriteParameters, m_isRSx00xSensor);
            SafeThread.SetVisibility(gbSensitivityTable, m_isRSx00xSensor);
            tableLayoutPanelParameters.AutoScroll = m_isRSx00xSensor;
        }

        /// <summary>
        /// Invoke runs the cursor change on the form's UI thread and waits for it, so the cursor
        /// and buttons are updated together.
        /// </summary>
        public void EnableButtonAndCursor(bool status)
        {
            EnableButtons(status);

            this.Invoke(new MethodInvoker(() =>
            {
                this.Cursor = status ? Cursors.Default : Cursors.WaitCursor;
            }));
        }

        private void EnableButtons(bool status)
        {
            SafeThread.SetEnability(buttonDetect, status);
            SafeThread.SetEnability(buttonReadParameters, status);
            SafeThread.SetEnability(buttonDisconnect, status);
            SafeThread.SetEnability(RestoreBinaryBtn, status);
            SafeThread.SetEnability(UpdateFirmwareBtn, status);
        }

        /// <summary>
        /// Resets the form to its disconnected state. Buttons stay disabled for the whole reset and
        /// are enabled again at the end.
        /// </summary>
        public void DisconnectCONMONSense()
        {
            EnableButtonAndCursor(false);
            SafeThread.SetVisibility(buttonDisconnect, false);

            ResetColorsTabLabelSensitivity();
            // resetDico is written through DisplaySensitivityTable like a loaded table, so its
            // keys must be the cell label names.
            DisplaySensitivityTable(resetDico);

            m_sensorIsConnected = false;
            // The mode goes back to index 1 (dynamic) and the gain to index 4.
            SafeThread.SetSelectedIndex(cbMode, 1);
            SafeThread.SetSelectedIndex(cbGain, 4);
            m_onlyDynamicMode = false;
            // SetTabStatus runs while m_SensorFamily and the old sensor info are still in place,
            // because the sensor info is replaced only on the next line and the family is not
            // reset here.
            SetTabStatus();
            m_conmonSense.p_SensorInfo = new SensorInfo();

            sensorType = SensorType.Unknown;
            m_xlsxFilePath = string.Empty;

            // Clears every text box directly inside the parameters group, except one whose name
            // equals MixerValLbl's name.
            foreach (Control item in gbParameters.Controls)
            {
                if (item is TextBox)
                    if (item.Name != MixerValLbl.Name)
                        SafeThread.SetText(item, string.Empty);
            }

            EnableButtonAndCursor(true);
        }
        /// <summary>
        /// Sets up the update tab by comparing the firmware file's version with the sensor's. A
        /// file version of 0 offers the test image plus a button to restore the in-memory version.
        /// A higher file version offers an upgrade: with file 5 and sensor 3 it asks "upgrade
        /// version 3 to version 5" and the button reads "Install the version 5". Any other case
        /// reports the software as up to date.
        /// </summary>
        private void UpdateUpgradeTab()
        {
            SoftwareUpToDateLbl.Visible = false;

            UpdateLabel.Visible = true;

            PatchNotesLbl.Visible = false;
            PatchNotesTB.Visible = false;

            if (FirmwareMgt.SW_structs.FileVersion == 0)
            {
                UpdateLabel.Text = string.Format("Do you want to install the test .hex to replace version {0} ?", m_conmonSense.m_SensorInfo.p_FirmwareVersionNo.ToString());

                ShowPatchNotes(m_sw_type);

                UpdateFirmwareBtn.Visible = true;
                UpdateFirmwareBtn.Text = "Install the test version";
                RestoreBinaryBtn.Visible = true;
                RestoreBinaryBtn.Text = string.Format("Replace the test .hex file with version {0}", FirmwareMgt.SW_structs.MemVersion);
            }
            else if (FirmwareMgt.SW_structs.FileVersion > m_conmonSense.m_SensorInfo.p_FirmwareVersionNo)
            {
                // A sensor version of 0 gets the wording for replacing a test version instead of
                // an upgrade.
                if (m_conmonSense.m_SensorInfo.p_FirmwareVersionNo == 0)
                {
                    UpdateLabel.Text = string.Format("Do you want to replace test version with version {0} ?", FirmwareMgt.SW_structs.FileVersion);
                }
                else
                {
                    UpdateLabel.Text = string.Format("Do you want to upgrade version {0} to version {1} ?", m_conmonSense.m_SensorInfo.p_FirmwareVersionNo.ToString(), FirmwareMgt.SW_structs.FileVersion);
                }

                ShowPatchNotes(m_sw_type);
                RestoreBinaryBtn.Visible = false;
                UpdateFirmwareBtn.Visible = true;
                UpdateFirmwareBtn.Text = string.Format("Install the version {0}", FirmwareMgt.SW_structs.FileVersion);
            }
            else
            {
                UpdateLabel.Visible = false;

                SoftwareUpToDateLbl.Visible = true;
                PatchNotesLbl.Visible = PatchNotesTB.Visible = false;
                UpdateFirmwareBtn.Visible = false;
                RestoreBinaryBtn.Visible = false;
            }

            // Focus moves to the install button even when it is hidden in the up-to-date case.
            UpdateFirmwareBtn.Select();
            Refresh();
        }

        /// <summary>
        /// Rebuilds the functional test chart with one column series. ElementPosition values are
        /// percentages of the chart, so the area fills the full width and 95% of the height.
        /// </summary>
        private void InitFunctionalTestTab()
        {
            TestChart.Series.Clear();
            TestChart.Legends.Clear();

            // Create a new chart area
            ChartArea CA = TestChart.ChartAreas.Add("Test");

            CA.Position = new ElementPosition(0, 0, 100, 95);
            CA.InnerPlotPosition = new ElementPosition(5, 5, 90, 90);
            CA.BackColor = Color.Transparent;
            CA.BorderColor = Color.Transparent;

            // Set X axis
            CA.AxisX.MajorGrid.Enabled = true;
            // The X axis is fixed at 0 to 60 and each label gets a " s" suffix. The Y axis tops
            // out at 100 and starts at zero.
            CA.AxisX.LabelStyle.Format = "{0} s";
            CA.AxisX.LabelStyle.Font = StandardFont;
            CA.AxisX.LabelStyle.Enabled = true;
            CA.AxisX.IsStartedFromZero = false;
            CA.AxisX.Minimum = 0;
            CA.AxisX.Maximum = 60;

            // Set Y axis
            CA.AxisY.Maximum = 100;
            CA.AxisY.MajorGrid.Enabled = true;
            CA.AxisY.IsStartedFromZero = true;
            CA.AxisY.LabelStyle.Font = StandardFont;
            CA.BackColor = Color.Transparent;
            CA.BorderColor = Color.Transparent;

            // Create a new series
            measureSeries = new Series("");
            measureSeries.Label = "";
            measureSeries.IsValueShownAsLabel = false;
            measureSeries.ChartType = SeriesChartType.Column;
            measureSeries.ChartArea = CA.Name;
            TestChart.Series.Add(measureSeries);
            AddYaxisLabel();
        }

        /// <summary>
        /// Builds a fresh rotated label and replaces the YAxisVerticalLbl field with it. The -90
        /// degree angle makes the text read bottom to top beside the Y axis. Each call adds another
        /// control to the functional test page.
        /// </summary>
        private void AddYaxisLabel()
        {
            // Add Y axis label
            YAxisVerticalLbl = new RotatedLabel();
            YAxisVerticalLbl.TextAlign = ContentAlignment.MiddleCenter;
            YAxisVerticalLbl.BackColor = Color.Transparent;
            YAxisVerticalLbl.RotatedText = "Ultrasound level (dBµV RMS)";
            YAxisVerticalLbl.RotateAngle = -90;
            YAxisVerticalLbl.Name = "YAxisLbl";
            YAxisVerticalLbl.Size = new Size(30, 250);
            YAxisVerticalLbl.Location = new Point(15, 120);
            YAxisVerticalLbl.Visible = true;
            ultraTabPageFunctionalTest.Controls.Add(YAxisVerticalLbl);
            YAxisVerticalLbl.BringToFront();

        }
        /// <summary>
        /// The notes box and its caption are shown only when the firmware file carries patch notes.
        /// </summary>
        private void ShowPatchNotes(SWtypeEnum software_type)
        {
            if (FirmwareMgt.SW_structs.PatchNotes == "")
            {
                PatchNotesLbl.Visible = PatchNotesTB.Visible = false;
            }
            else
            {
                PatchNotesLbl.Visible = PatchNotesTB.Visible = true;
                PatchNotesTB.Text = FirmwareMgt.SW_structs.PatchNotes;
                // Select(0, 0) puts the caret at the start with nothing highlighted, so the notes
                // open scrolled to the top.
                PatchNotesTB.Select(0, 0);
            }
        }
        /// <summary>
        /// driverOninstallation stops the install from starting twice, for example on a second
        /// click while the first is still running.
        /// </summary>
        private void InstallPortComDriver()
        {
            if (!driverOninstallation)
            {
                driverOninstallation = true;
                try
                {
                    EnableButtonAndCursor(false);

                    // An empty state dictionary is passed to Installer.Install.
                    portComDriverInstaller.Install(new Dictionary<object, object>());

                    if (portComDriverInstaller.p_DriverSetup != null)
                        portComDriverInstaller.p_DriverSetup.p_DriverInstallProcess.WaitForExit();

                    if (portComDriverInstaller.IsPortComDriverInstalled())
                    {
                        portComDriver = true;

                        Thread.Sleep(1000);

                        MessageBox.Show("Driver successfully installed.\nThe application will restart.", "Driver installation", MessageBoxButtons.OK, MessageBoxIcon.Information);

                        // Application.Restart starts a new instance, and Environment.Exit then
                        // ends this process so the new instance runs with the driver loaded.
                        Application.Restart();
                        System.Environment.Exit(0);
                    }
                    else
                        throw new Exception("Installation failed");
                }
                catch (Exception e)
                {
                    MessageBox.Show("An error has occured while installing the driver: " + e.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
                finally
                {
                    // The buttons are always enabled again and the guard is cleared, whether the
                    // install failed or threw.
                    EnableButtonAndCursor(true);
                    driverOninstallation = false;
                }
            }
        }
        #endregion

        #region Events handlers
        /// <summary>
        /// Detection runs only when the driver is present and no install is running. Otherwise the
        /// click starts the driver install, which does nothing if one is already running.
        /// </summary>
        private void SelectButton_Click(object sender, EventArgs e)
        {
            if (portComDriver && !driverOninstallation)
                DetectCONMONSense();
            else
                InstallPortComDriver();
        }

        private void buttonReadParameters_Click(object sender, EventArgs e)
        {
            // Buttons are disabled before the read starts so the user cannot start a second
            // operation meanwhile.
            EnableButtonAndCursor(false);
            gbParameters.Focus();
            ReadCONMONSenseParameters();
        }

        private void buttonWriteParameters_Click(object sender, EventArgs e)
        {
            EnableButtonAndCursor(false);
            gbParameters.Focus();
            WriteCONMONSenseParameters();
        }

        /// <summary>
        /// Changing the mode refreshes the headings and swaps which dictionaries are shown in both
        /// tables.
        /// </summary>
        private void cbMode_SelectedIndexChanged(object sender, EventArgs e)
        {
            SetSensitivityTableValues();
        }

        private void cbGain_SelectedIndexChanged(object sender, EventArgs e)
        {
            // The gain combo's text is passed to SetBackColorTabLabelSensitivity together with
            // light grey.
            SetBackColorTabLabelSensitivity(cbGain.Text, Color.LightGray);
        }
        #endregion

        private void buttonDisconnect_Click(object sender, EventArgs e)
        {
            DisconnectCONMONSense();
            WriteOnLog("CONMONSense disconnected", Logger.TextBoxLogger.GetLogColor(LogLevel.Debug), true);
        }


        private void cbPorts_SelectedIndexChanged(object sender, EventArgs e)
        {
            // Stores the chosen port as text for later connection attempts.
            m_selectedPortCom = cbPorts.SelectedItem.ToString();
        }

        private void LorreLixForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            // The sensor is disconnected and the form reset before it closes.
            DisconnectCONMONSense();
        }

        private void updateToolStripMenuItem_Click(object sender, EventArgs e)
        {
            EnableButtonAndCursor(false);
            UpdateSoftware(false);
        }

        private void aboutToolStripMenuItem_Click(object sender, EventArgs e)
        {
            AboutForm aboutForm = new AboutForm();

            if (aboutForm.ShowDialog(this) == DialogResult.OK)
            {

            }

            // A form shown with ShowDialog is not disposed when it closes, so it is disposed here.
            aboutForm.Dispose();
        }

        private void exitToolStripMenuItem_Click(object sender, EventArgs e)
        {
            DisconnectCONMONSense();
            // Close raises FormClosing, whose handler disconnects again, so the disconnect
            // sequence runs twice on this path.
            Close();
        }
    }
}
