/*
 * Implements the main window of a Windows Forms tool that finds a sensor on a serial port, reads
 * its identity and settings, and writes back a mode and gain chosen by the user. The constructor
 * sets up the data folders, the COM driver installer, the update client and the sensor object. The
 * Load handler then checks for updates and records whether the virtual COM driver is installed.
 * DetectCONMONSense tries each serial port in turn, keeps the first one where a sensor with
 * firmware answers, and fills the window through DisplaySensorInfo. The read and write methods
 * reuse that connected sensor, and calls that can arrive off the UI thread are marshalled back to
 * it with BeginInvoke.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO.Ports;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using GARRALIAPortComDriverInstallation;
using SharedFormsClasses;
using SharedFormsClasses.Controls;
using LorreLix.Communication;
using LorreLix.Firmware;
using LorreLix.Properties;
using GARRALIA.SharedClasses;
using SoftwareUpdate;
using WebserviceInterface;
using SingletonLogger;
using System.Data;
using ExcelDataReader;
using GARRALIA.SharedClasses.Enums;
using GARRALIA.SharedClasses.Helpers;
using System.Windows.Forms.DataVisualization.Charting;
using Microsoft.Win32;
using Infragistics.Win.Misc;
using Infragistics.Win;
using Infragistics.Win.UltraWinTabControl;
using TextBoxLogger = SingletonLogger.Logger.TextBoxLogger;

namespace LorreLix.Forms
{
    public partial class LorreLixForm : Form
    {
        #region --- Private members ---

        // Update.
        private SoftwareUpdater m_softwareUpdater;
        /// <summary>
        /// Update-service client built with empty credentials in the constructor; its base URL
        /// decides m_environment.
        /// </summary>
        private ExtranetProxy m_extranet;

        // Driver.
        private PortComDriverInstaller portComDriverInstaller;

        // CONMONSense sensor.
        public CONMONSenseSensor m_conmonSense;
        /// <summary>
        /// Set in the Load handler from the driver installer; DetectCONMONSense only scans ports
        /// when it is true and otherwise offers the installation.
        /// </summary>
        private bool portComDriver;
        private bool driverOninstallation;

        // Reset tables
        private Dictionary<string, string> resetDico;

        // Detection tables
        private Dictionary<string, string> sensiTabStaticModeSensor;
        private Dictionary<string, string> sensiTabDynamicModeSensor;
        private Dictionary<string, string> sensiTabStaticLoopModeSensor;
        private Dictionary<string, string> sensiTabDynamicLoopModeSensor;

        // Test & Properties
        private bool m_sensorIsConnected;
        /// <summary>
        /// The user's port choice; DetectCONMONSense saves it before rebuilding cbPorts, tries it
        /// first, and reselects it when detection fails.
        /// </summary>
        public string m_selectedPortCom;
        private bool m_isRSx00xSensor; // RS100x or RS200x sensor (new generation based on firmware)
        /// <summary>
        /// Read together with m_isRSx00xSensor: in that case DisplaySensorInfo shows a fixed
        /// Dynamic mode but keeps the gain selectable, and WriteCONMONSenseParameters writes the
        /// gain without writing the mode.
        /// </summary>
        private bool m_onlyDynamicMode; // Corresponds to fixed gain sensors in dynamic mode ON, static mode off
        private sensorFamilyEnum m_SensorFamily; // RS100x or RS200x family
        private SWtypeEnum m_sw_type; // Type of sofware used in the tool (Firmware, Bootloader)

        //LorreLix DataBase path
        private GARRALIA.SharedClasses.Enums.SensorType sensorType;
        private string m_appName;
        private string m_publicRootFolder;

        private string m_xlsxRepositoryPath;
        private string m_xlsxFilePath;
        /// <summary>
        /// Stage or Prod, chosen once in the constructor and passed to every update check.
        /// </summary>
        private GARRALIA.SharedClasses.Enums.Environment m_environment;
        private FirmwareManagement FirmwareMgt;
        private FunctionalTest FuncTest;
        private Series measureSeries;
        private RotatedLabel YAxisVerticalLbl;

        #endregion  /// ---- private members ---

        #region --- Controls ---

        private System.Windows.Forms.SplitContainer splitContainer1;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl tabControlLog;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage2;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageControlLog;
        private System.Windows.Forms.RichTextBox logTextBox;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlCenter;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage1;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageParameters;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageUpdate;
        private System.Windows.Forms.Label lblSensor;
        private System.Windows.Forms.ComboBox cbPorts;
        private System.Windows.Forms.Button buttonDetect;
        private System.Windows.Forms.Button UpdateFirmwareBtn;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelParameters;
        private System.Windows.Forms.Label lblSensorType;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSensi;
        private System.Windows.Forms.Label tabLblGain;
        private System.Windows.Forms.Label tabLblLinearGain;
        private System.Windows.Forms.Label tabLblSensi;
        private System.Windows.Forms.Label tabLblOffset;
        private System.Windows.Forms.Label tabLblOptiRange;
        /// <summary>
        /// The table labels are named with a gain suffix, so they are found by concatenating a
        /// column label's name with the gain text.
        /// </summary>
        private System.Windows.Forms.Label tabLblGain0;
        private System.Windows.Forms.Label tabLblLinearGain0;
        private System.Windows.Forms.Label tabLblSensi0;
        private System.Windows.Forms.Label tabLblOffset0;
        private System.Windows.Forms.Label tabLblOptiRange0;
        private System.Windows.Forms.Label tabLblGain12;
        private System.Windows.Forms.Label tabLblLinearGain12;
        private System.Windows.Forms.Label tabLblSensi12;
        private System.Windows.Forms.Label tabLblOffset12;
        private System.Windows.Forms.Label tabLblOptiRange12;
        private System.Windows.Forms.Label tabLblGain24;
        private System.Windows.Forms.Label tabLblLinearGain24;
        private System.Windows.Forms.Label tabLblSensi24;
        private System.Windows.Forms.Label tabLblOffset24;
        private System.Windows.Forms.Label tabLblOptiRange24;
        private System.Windows.Forms.Label tabLblGain36;
        private System.Windows.Forms.Label tabLblLinearGain36;
        private System.Windows.Forms.Label tabLblSensi36;
        private System.Windows.Forms.Label tabLblOffset36;
        private System.Windows.Forms.Label tabLblOptiRange36;
        private System.Windows.Forms.Label tabLblGain48;
        private System.Windows.Forms.Label tabLblLinearGain48;
        private System.Windows.Forms.Label tabLblSensi48;
        private System.Windows.Forms.Label tabLblOffset48;
        private System.Windows.Forms.Label tabLblOptiRange48;
        private System.Windows.Forms.Label tabLblOptiRange60;
        private System.Windows.Forms.Label tabLblOffset60;
        private System.Windows.Forms.Label tabLblSensi60;
        private System.Windows.Forms.Label tabLblLinearGain60;
        private System.Windows.Forms.Label tabLblGain60;
        private System.Windows.Forms.Button buttonWriteParameters;
        private System.Windows.Forms.Button buttonReadParameters;
        private System.Windows.Forms.Label lblSerialId;
        private System.Windows.Forms.Label lblFirmwareVers;
        private System.Windows.Forms.Label lblSensorComp;
        private System.Windows.Forms.Label lblMixer;
        private System.Windows.Forms.Label GainLbl;
        private System.Windows.Forms.Label lblMode;
        private System.Windows.Forms.ComboBox cbMode;
        private System.Windows.Forms.ComboBox cbGain;
        private Infragistics.Win.Misc.UltraGroupBox gbSensitivityTable;
        private Infragistics.Win.Misc.UltraGroupBox gbParameters;
        private System.Windows.Forms.Label lblPcbNo;
        private Infragistics.Win.UltraWinTabControl.UltraTabControl ultraTabControlSensi;
        private Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage ultraTabSharedControlsPage3;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageTableSensi;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageTableSensiLoop;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageFunctionalTest;
        private System.Windows.Forms.TableLayoutPanel tableLayoutPanelSensiLoop;
        private System.Windows.Forms.Label tabLblGainLoop;
        private System.Windows.Forms.Label tabLblLinearGainLoop;
        private System.Windows.Forms.Label tabLblSensiLoop;
        private System.Windows.Forms.Label tabLblOffsetLoop;
        private System.Windows.Forms.Label tabLblOptiRangeLoop;
        /// <summary>
        /// Loop-table counterparts of the labels above; every highlight or reset applied to one
        /// table is also applied to this one.
        /// </summary>
        private System.Windows.Forms.Label tabLblGainLoop0;
        private System.Windows.Forms.Label tabLblLinearGainLoop0;
        private System.Windows.Forms.Label tabLblSensiLoop0;
        private System.Windows.Forms.Label tabLblOffsetLoop0;
        private System.Windows.Forms.Label tabLblOptiRangeLoop0;
        private System.Windows.Forms.Label tabLblGainLoop12;
        private System.Windows.Forms.Label tabLblLinearGainLoop12;
        private System.Windows.Forms.Label tabLblSensiLoop12;
        private System.Windows.Forms.Label tabLblOffsetLoop12;
        private System.Windows.Forms.Label tabLblOptiRangeLoop12;
        private System.Windows.Forms.Label tabLblGainLoop24;
        private System.Windows.Forms.Label tabLblLinearGainLoop24;
        private System.Windows.Forms.Label tabLblSensiLoop24;
        private System.Windows.Forms.Label tabLblOffsetLoop24;
        private System.Windows.Forms.Label tabLblOptiRangeLoop24;
        private System.Windows.Forms.Label tabLblGainLoop36;
        private System.Windows.Forms.Label tabLblLinearGainLoop36;
        private System.Windows.Forms.Label tabLblSensiLoop36;
        private System.Windows.Forms.Label tabLblOffsetLoop36;
        private System.Windows.Forms.Label tabLblOptiRangeLoop36;
        private System.Windows.Forms.Label tabLblGainLoop48;
        private System.Windows.Forms.Label tabLblLinearGainLoop48;
        private System.Windows.Forms.Label tabLblSensiLoop48;
        private System.Windows.Forms.Label tabLblOffsetLoop48;
        private System.Windows.Forms.Label tabLblOptiRangeLoop48;
        private System.Windows.Forms.Label tabLblOptiRangeLoop60;
        private System.Windows.Forms.Label tabLblOffsetLoop60;
        private System.Windows.Forms.Label tabLblSensiLoop60;
        private System.Windows.Forms.Label tabLblLinearGainLoop60;
        private System.Windows.Forms.Label tabLblGainLoop60;
        private System.Windows.Forms.Label lblEqNo;
        private System.Windows.Forms.Button buttonDisconnect;
        private System.Windows.Forms.Panel lineSaveDevice;
        private System.Windows.Forms.FlowLayoutPanel panelConnectButton;
        private Infragistics.Win.UltraWinTabControl.UltraTabPageControl ultraTabPageHome;
        private System.Windows.Forms.PictureBox picBoxHome;
        private Infragistics.Win.Misc.UltraPanel topPanel;
        private System.Windows.Forms.MenuStrip menuStrip;
        private System.Windows.Forms.ToolStripMenuItem settingsToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem updateToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem fileToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem exitToolStripMenuItem;
        private System.Windows.Forms.Label UpdateLabel;
        private System.Windows.Forms.Label NotVersionnedVersionLabel;
        private System.Windows.Forms.Button RestoreBinaryBtn;
        private System.Windows.Forms.Label ModeValueLbl;
        private System.Windows.Forms.TextBox PatchNotesTB;
        private System.Windows.Forms.Label PatchNotesLbl;
        /// <summary>
        /// Kept hidden by DisplaySensorInfo, which shows the read-only CompensationValLbl in its
        /// place.
        /// </summary>
        private System.Windows.Forms.NumericUpDown CompensationUD;
        private System.Windows.Forms.Label CompensationValLbl;
        private System.Windows.Forms.Label SensorTypeValLbl;
        private System.Windows.Forms.Label EqNbValLbl;
        private System.Windows.Forms.Label PCBValLbl;
        private System.Windows.Forms.Label SerialIdValLbl;
        private System.Windows.Forms.Label MixerValLbl;
        private System.Windows.Forms.Label FirmwareValLbl;
        private System.Windows.Forms.DataVisualization.Charting.Chart TestChart;
        private System.Windows.Forms.Label SoftwareUpToDateLbl;
        private System.Windows.Forms.Label TestGainLbl;
        private System.Windows.Forms.Label DataNotAvailableLbl;
        private System.Windows.Forms.ProgressBar downloadPB;
        private System.Windows.Forms.Label downloadLbl;
        private System.ComponentModel.IContainer components = null;

        #endregion

        // Standard format text 
        private Font StandardFont = new Font("Century Gothic", 9.75f, FontStyle.Regular, GraphicsUnit.Point, 0);

        #region --- Constructor ---

        /// <summary>
        /// The order of the steps matters: the controls must exist before the reset table is built
        /// from cbGain.Items and before the combo boxes are preset.
        /// </summary>
        public LorreLixForm()
        {
            // This call is required by the Windows Form Designer.
            InitializeComponent();

            // Every workbook path is built under the all-users public Documents folder, so all
            // accounts on the machine share the same data.
            m_publicRootFolder = General.GetAllUsersPublicFolder() + "\\Documents\\GARRALIA";
            m_xlsxRepositoryPath = m_publicRootFolder + "\\LorreLix";

            // Runs after m_xlsxRepositoryPath is set, because that path is assigned on the line
            // just before it.
            InitXlsxFiles();

            // Instanciate driver.
            portComDriverInstaller = new PortComDriverInstaller();

            // Connect driver event.
            portComDriverInstaller.delegateDisplayMessageBox += DisplayDriverMessageBox;
            // The installer reports through these delegates, so its messages appear in the form's
            // log and message boxes.
            portComDriverInstaller.delegateDisplayLog += WriteOnLog;

            // Instanciate update library.
            m_appName = System.Reflection.Assembly.GetEntryAssembly().GetName().Name;
            // Both credential arguments are empty strings; only the application name from settings
            // identifies the caller.
            m_extranet = new ExtranetProxy(string.Empty, string.Empty, Settings.Default.AppName, true);
            // If the service's base URL contains "extranet-test", updates come from the Stage
            // environment; any other URL means Prod.
            m_environment = m_extranet.GetBaseUrl().Contains("extranet-test") ? GARRALIA.SharedClasses.Enums.Environment.Stage : GARRALIA.SharedClasses.Enums.Environment.Prod;
            // Updates are downloaded into a per-application folder named after the entry assembly.
            m_softwareUpdater = new SoftwareUpdater(General.GetUpdateFolder(m_appName), m_extranet, string.Empty, string.Empty);

            // Instanciate sensor.
            m_conmonSense = new CONMONSenseSensor();
            // Sensor log messages go to the same WriteOnLog sink as the driver's messages.
            m_conmonSense.delegateDisplayLog += WriteOnLog;

            // Needs cbGain.Items, which InitializeComponent has already filled.
            InitResetDico();

            m_onlyDynamicMode = false;
            cbMode.SelectedIndex = 1; // Dynamic
            cbGain.SelectedIndex = 4; // default x1

            // The mixer label is overwritten with the value read from the sensor once one is
            // displayed.
            MixerValLbl.Text = "38500"; // default mixer value

            // Init ComboBox with available port com.
            cbPorts.DataSource = SerialPort.GetPortNames().Distinct().OrderBy(x => x).ToList();
            // Duplicate port names are removed and the list is sorted, then the port saved from
            // the last successful detection is preset.
            cbPorts.Text = Settings.Default.Input_PortCom;
            // Both helpers receive the form itself, so they work on its controls and state.
            FirmwareMgt = new FirmwareManagement(this);
            FuncTest = new FunctionalTest(this);
            InitFunctionalTestTab();
        }
        #endregion

        #region --- Form management ---

        /// <summary>
        /// Runs once when the window first loads, after the constructor has finished.
        /// </summary>
        private void LorreLixForm_Load(object sender, EventArgs e)
        {
            // The message below blames folder rights, but it is shown for any exception in this
            // block, including one raised by the update check.
            try
            {

                // Creates the save folder and the update folder that the updater built in the
                // constructor writes to.
                General.CreateSaveStorageFolder(m_appName);
                General.CreateUpdateFolder(m_appName);

                // Check for software updates.
                if (SharedMethods.TestNetworkConnection())
                    UpdateSoftware(true);
            }
            catch (Exception ex)
            {
                // The error is only reported and loading continues, so the driver check below
                // still runs.
                MessageBox.Show("Error occured while creating the LorreLix user directory. " +
                                "Please ensure you have sufficient privileges on this computer." + System.Environment.NewLine + System.Environment.NewLine +
                                "Exception details: " + ex.Message, "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
            }
            // Check if COM port virtual driver is installed.
            portComDriver = portComDriverInstaller.IsPortComDriverInstalled();
        }

        // Check for updates.
        private void UpdateSoftware(bool isStartupCheck)
        {
            // Removing the handler before adding it means repeated calls, such as a startup check
            // followed by a manual one, keep a single subscription; removing a handler that was
            // never added does nothing.
            m_softwareUpdater.OnUpdateChecked -= SoftwareUpdater_OnUpdateChecked;
            m_softwareUpdater.OnUpdateChecked += SoftwareUpdater_OnUpdateChecked;

            // isStartupCheck travels back in UpdateEventArgs so the handler can tell a silent
            // startup check from one the user asked for.
            m_softwareUpdater.CheckForSoftwareUpdates(SoftwareCode.LorreLix, m_environment, System.Reflection.Assembly.GetEntryAssembly(), isStartupCheck, 0L, 0L);
            // Re-enables the buttons and cursor once the check call returns, whatever the result.
            EnableButtonAndCursor(true);
        }

        /// <summary>
        /// Only a manual check with no update found gets a message box here; a startup check with
        /// no update stays silent.
        /// </summary>
        private void SoftwareUpdater_OnUpdateChecked(object sender, UpdateEventArgs e)
        {
            if (!e.IsStartupCheck && e.UpdateCheck == SoftwareUpdater.UpdateCheck.NoUpdates)
            {
                // End test : No software updates available
                MessageBox.Show("No new updates available. Software is up to date.", "Check for updates");
            }
        }

        /// <summary>
        /// Inits the reset dico.
        /// </summary>
        private void InitResetDico()
        {
            // Builds six entries per gain item, for the sensitivity, offset and optimal-range
            // columns of both the static and the loop tables, each set to "-". For example, three
            // gain items give 18 keys. Two items with the same text would make Dictionary.Add
            // throw ArgumentException.
            resetDico = new Dictionary<string, string>();
            foreach (var gain in cbGain.Items)
            {
                resetDico.Add(tabLblSensi.Name + gain, "-");
                resetDico.Add(tabLblSensiLoop.Name + gain, "-");

                resetDico.Add(tabLblOffset.Name + gain, "-");
                resetDico.Add(tabLblOffsetLoop.Name + gain, "-");

                resetDico.Add(tabLblOptiRange.Name + gain, "-");
                resetDico.Add(tabLblOptiRangeLoop.Name + gain, "-");
            }
        }

        /// <summary>
        /// DetectCONMONSense according to selected port COM in list box.
        /// </summary>
        private void DetectCONMONSense()
        {
            // The port saved by the last successful detection, read before anything here can
            // change it.
            string currentPort = Settings.Default.Input_PortCom;
            m_sensorIsConnected = false;
            // Blocks the buttons and cursor while detection runs; the method re-enables them at
            // its end.
            EnableButtonAndCursor(false);
            // The firmware file data is refreshed before detection starts.
            FirmwareMgt.UpdateFileData(ref FirmwareMgt.SW_structs);

            // Stop any ongoing measure
            FuncTest.StopMeasure();

            // The port list is rebuilt on every detection because ports can appear or disappear
            // while the tool runs. Rebuilding it changes the selection, so the user's is kept.
            string selectedPort = m_selectedPortCom;
            cbPorts.DataSource = SerialPort.GetPortNames().Distinct().OrderBy(x => x).ToList();
            cbPorts.Text = Settings.Default.Input_PortCom;
            m_selectedPortCom = selectedPort;

            if (portComDriver)
            {

                // With no serial ports at all, no port is tried, m_sensorIsConnected stays false
                // and the failure branch below runs.
                if (cbPorts.Items.Count > 0)
                {
                    // The scan order is the selected port, then the saved port if it still exists
                    // and differs, then every remaining port once. For example, with ports COM1,
                    // COM3 and COM5, selected COM5 and saved COM3, the order is COM5, COM3, COM1.
                    List<string> portsToCheck = new List<string>();

                    // Always try to detect on selected port first (if device is still connected)
                    portsToCheck.Add(m_selectedPortCom);

                    // Also try saved port if different
                    if (cbPorts.Items.Contains(currentPort) && currentPort != m_selectedPortCom)
                    {
                        portsToCheck.Add(currentPort);
                    }

                    // And finally other ports if needed
                    foreach (string port in cbPorts.Items)
                    {
                        // Contains keeps the ports already queued from being tried twice.
                        if (!portsToCheck.Contains(port))
                        {
                            portsToCheck.Add(port);
                        }
                    }

                    // Stops at the first port where a sensor answers: it breaks when firmware is
                    // present and returns at once when it is not.
                    foreach (var port in portsToCheck)
                    {

                        if (m_conmonSense.DetectConMonSense(port))
                        {
                            // A sensor that answers but has no firmware is reported, disconnected,
                            // and ends the whole detection without trying the other ports.
                            if (m_conmonSense.IsFirmwarePresentInSensor(m_conmonSense.PortName) == false)
                            {
                                WriteOnLog("A corrupted CONMONSense was found on port " + port + ". ", TextBoxLogger.GetLogColor(LogLevel.Error), true);
                                MessageBox.Show("The sensor on port " + m_conmonSense.PortName + " has a corrupted firmware.\n\rPlease retry and contact GARRALIA if the problem persists.", "Firmware error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                DisconnectCONMONSense();
                                return;
                            }
                            else
                            {
                                cbPorts.SetSelectedItem(currentPort);
                                m_sensorIsConnected = true;

                                // The port where the sensor answered becomes the sensor's port,
                                // and the code after the loop selects it in cbPorts.
                                m_conmonSense.PortName = port;
                                WriteOnLog("A CONMONSense was found on port " + port, TextBoxLogger.GetLogColor(LogLevel.OkAndBackToLine), true);
                                break;
                            }
                        }
                        else
                        { // No CONMONSense found
                            // Each port that does not answer gets its own warning line, so the log
                            // shows every port that was tried.
                            WriteOnLog("No CONMONSense was found on port " + port, TextBoxLogger.GetLogColor(LogLevel.Warning), true);
                        }
                    }
                }
                // The type is determined from the PCB number before DisplaySensorInfo, which reads
                // sensorType, m_isRSx00xSensor and m_onlyDynamicMode.
                if (m_sensorIsConnected == true)
                {
                    WriteOnLog("Reading data from the CONMONSense", TextBoxLogger.GetLogColor(LogLevel.Pending), false);

                    // Create a Sensor object and init sensor info.
                    m_conmonSense.InitSensorInfo();
                    DetermineSensorType(m_conmonSense.m_SensorInfo.p_PcbNr.ToString());

                    UpdateUpgradeTab();

                    DisplaySensorInfo();
                    buttonDisconnect.SetVisibility(true);
                    cbPorts.SetSelectedItem(m_conmonSense.PortName);
                    SetTabStatus();

                    // The port is saved to settings only after a successful detection; the next
                    // detection reads it back as the saved port.
                    Settings.Default.Input_PortCom = m_conmonSense.PortName;
                    Settings.Default.Save();
                }
                else
                {
                    // Disconnects first so that no stale sensor data stays on screen, then
                    // restores the user's port if it is still in the list.
                    DisconnectCONMONSense();
                    WriteOnLog("No usable CONMONSense was found.", TextBoxLogger.GetLogColor(LogLevel.Error), true);

                    // Restore selected port if it was different before detection
                    if (m_selectedPortCom != null && cbPorts.FindString(m_selectedPortCom) != -1)
                    {
                        cbPorts.SetSelectedItem(m_selectedPortCom);
                    }
                }
            }
            else
            { //Offer to install port com driver.
                // Without the virtual COM driver no port is scanned; the user is only offered the
                // installation.
                InstallPortComDriver();
            }
            // Re-enables the UI on both the found and not-found paths.
            EnableButtonAndCursor(true);
        }

        /// <summary>
        /// Read CONMONSense parameters.
        /// </summary>
        private void ReadCONMONSenseParameters()
        {
            // Needs a sensor object with sensor info, which exists only after a detection;
            // otherwise only the UI is re-enabled.
            if (m_conmonSense != null && m_conmonSense.p_SensorInfo != null)
            {
                WriteOnLog("Reading data from the CONMONSense", TextBoxLogger.GetLogColor(LogLevel.Pending), false);
                // A failed read is treated as a lost connection: the sensor is disconnected and
                // the user must detect again.
                if (m_conmonSense.ReadCONMONSense())
                {
                    DisplaySensorInfo();
                }
                else
                {
                    DisconnectCONMONSense();
                    WriteOnLog("Unable to contact CONMONSense, please run a detection again", TextBoxLogger.GetLogColor(LogLevel.Error), false);
                    MessageBox.Show("Unable to contact CONMONSense, please run a detection again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            EnableButtonAndCursor(true);
        }

        /// <summary>
        /// Writes the mode and gain chosen in the combo boxes, then reads the values back from the
        /// sensor and highlights the matching table row.
        /// </summary>
        private void WriteCONMONSenseParameters()
        {
            if (m_conmonSense != null && m_conmonSense.p_SensorInfo != null)
            {
                // Opening the port and closing it again right away only checks that the port still
                // exists; -1 sends the code to the disconnect branch.
                if (m_conmonSense.OpenPort() != -1) //verify that portcom is still active
                {
                    m_conmonSense.ClosePort();
                    try
                    {
                        WriteOnLog("Start writing data in the CONMONSense", TextBoxLogger.GetLogColor(LogLevel.Pending), false);

                        // Mode combo indexes start at 0 while the sensor's mode values start at 1,
                        // so index 1 (Dynamic) is written as 2.
                        if (m_isRSx00xSensor)
                        {
                            m_conmonSense.WriteMode(cbMode.GetSelectedIndex() + 1);
                        }


                        // The stored gain is the combo index times 12; for example index 4 is
                        // written as 48, and DisplaySensorInfo divides by 12 to get index 4 back.
                        if (m_isRSx00xSensor || m_onlyDynamicMode)
                        {
                            m_conmonSense.WriteGain(cbGain.GetSelectedIndex() * 12);
                        }

                        // Waits half a second before DisplaySensorInfo reads the values back from
                        // the sensor.
                        Thread.Sleep(500);
                        DisplaySensorInfo();

                        // Uses the gain's display text, so the highlighted row is the one whose
                        // label names end with that text.
                        ShowUserOptimalSensitivity(cbGain.GetText());


                    }
                    catch (Exception ex)
                    {
                        // A write exception is only logged with its full stack trace; the sensor
                        // stays connected and no message box appears.
                        WriteOnLog(ex.ToString(), TextBoxLogger.GetLogColor(LogLevel.Error), true);
                    }
                }
                else
                {
                    DisconnectCONMONSense();
                    WriteOnLog("Unable to contact CONMONSense, please run a detection again", TextBoxLogger.GetLogColor(LogLevel.Error), false);
                    MessageBox.Show("Unable to contact CONMONSense, please run a detection again", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
                }
            }
            EnableButtonAndCursor(true);
        }

        /// <summary>
        /// Resets the back color of the sensitivity table labels.
        /// </summary>
        private void ResetColorsTabLabelSensitivity()
        {
            // Each child of the two tables is cast to Label, so every control placed in them must
            // be a Label.
            foreach (Label lbl in tableLayoutPanelSensi.Controls)
            {
                lbl.BackColor = Color.Transparent;
            }

            foreach (Label lbl in tableLayoutPanelSensiLoop.Controls)
            {
                lbl.BackColor = Color.Transparent;
            }
        }

        private void SetBackColorTabLabelSensitivity(string gain, Color backColor)
        {
            // Called from a thread that does not own the control, the method posts itself to the
            // UI thread with BeginInvoke and returns before the colours change.
            if (ultraTabControlSensi.InvokeRequired == false)
            {
                // Clearing every label first leaves only one highlighted row across both tables.
                ResetColorsTabLabelSensitivity();

                Label lbl = new Label();

                // Colours up to ten labels, the five columns in the static and loop tables;
                // GetLabelSensitivityTable reports false for a name it cannot find, and that label
                // is skipped.
                if (GetLabelSensitivityTable(tabLblGain.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblGainLoop.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblLinearGain.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblLinearGainLoop.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblSensi.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblSensiLoop.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblOffset.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblOffsetLoop.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblOptiRange.Name + gain, ref lbl))
                    lbl.BackColor = backColor;

                if (GetLabelSensitivityTable(tabLblOptiRangeLoop.Name + gain, ref lbl))
                    lbl.BackColor = backColor;
            }
            else
            {
                this.ultraTabControlSensi.BeginInvoke((MethodInvoker)(() => { SetBackColorTabLabelSensitivity(gain, backColor); }));
            }
        }

        /// <summary>
        /// Displays the selected sensitivity row for the given sensor.
        /// </summary>
        private void ShowUserOptimalSensitivity(string gain)
        {
            // Marshals through gbSensitivityTable when called off the UI thread, so the highlight
            // and the message box always run on the UI thread.
            if (this.InvokeRequired == false)
            {
                // Yellow marks the row matching the gain just written.
                SetBackColorTabLabelSensitivity(gain, Color.Yellow);

                MessageBox.Show("New parameters successfully registered in the sensor.\nPlease, do not forget to consider these settings in your PLC to rescale\nthe signal in accordance with sensitivity.");

                WriteOnLog("New parameters successfully registered in the sensor", TextBoxLogger.GetLogColor(LogLevel.Pending), false);
                WriteOnLog("Please, do not forget to consider these settings in your PLC to rescale the signal in accordance with sensitivity.", TextBoxLogger.GetLogColor(LogLevel.Info), false);
            }
            else
            {
                this.gbSensitivityTable.BeginInvoke((MethodInvoker)(() => { ShowUserOptimalSensitivity(gain); }));
            }
        }

        /// <summary>
        /// Displays ConMon sense sensor information.
        /// </summary>
        private void DisplaySensorInfo()
        {
            // Does nothing until a detection has filled the sensor info.
            if (m_conmonSense != null && m_conmonSense.p_SensorInfo != null)
            {
                // Block area.
                SerialIdValLbl.Text = m_conmonSense.p_SensorInfo.p_PcbSerialId;
                FirmwareValLbl.Text = m_conmonSense.p_SensorInfo.p_FirmwareVersionNo.ToString();
                // A firmware version of 0 shows the not-versioned warning label; any other value
                // hides it.
                NotVersionnedVersionLabel.Visible = (m_conmonSense.p_SensorInfo.p_FirmwareVersionNo == 0);
                // A PCB or equipment number of 0 is shown as "Not registered" instead of the
                // digit.
                PCBValLbl.Text = m_conmonSense.p_SensorInfo.p_PcbNr == 0 ? "Not registered" : m_conmonSense.p_SensorInfo.p_PcbNr.ToString();
                EqNbValLbl.Text = m_conmonSense.p_SensorInfo.p_EquipmentNr == 0 ? "Not registered" : m_conmonSense.p_SensorInfo.p_EquipmentNr.ToString();
                SensorTypeValLbl.Text = sensorType.ToString();

                // Table properties are set before the mode and gain controls below are changed.
                SetTableProperties();
                CompensationUD.Visible = false;
                CompensationValLbl.Visible = true;

                // The "0" format string shows the compensation as a whole number with no decimals.
                CompensationValLbl.Text = m_conmonSense.ReadSensorComp().ToString("0");

                // Sensors that are not RSx00x are shown as Static with no mode or gain choice, and
                // WriteCONMONSenseParameters writes neither value for them.
                if (!m_isRSx00xSensor)
                {
                    ModeValueLbl.Text = "Static";
                    cbGain.Visible = GainLbl.Visible = false;
                    cbMode.Visible = false;
                    ModeValueLbl.Visible = true;
                }
                else
                {
                    if (m_onlyDynamicMode == true)
                    {
                        ModeValueLbl.Text = "Dynamic";
                        cbMode.SelectedIndex = 1;
                        cbMode.Visible = false;
                        ModeValueLbl.Visible = true;
                        GainLbl.Visible = cbGain.Visible = true;
                        // Integer division maps the raw gain to a combo index; for example 48 / 12
                        // gives 4, and a value such as 50 also gives 4.
                        cbGain.SelectedIndex = m_conmonSense.ReadGain() / 12;
                    }
                    else
                    {
                        cbMode.Visible = true;
                        ModeValueLbl.Visible = false;
                        // The sensor's 1-based mode is turned into the 0-based combo index, so
                        // mode 2 selects index 1.
                        cbMode.SelectedIndex = m_conmonSense.ReadMode() - 1;
                        GainLbl.Visible = cbGain.Visible = true;
                        cbGain.SelectedIndex = m_conmonSense.ReadGain() / 12;
                    }
                }

                MixerValLbl.Text = m_conmonSense.ReadMixer().ToString("0");

                // The workbook data is loaded each time the info is displayed, before the
                // sensitivity table is filled from it.
                GetDataFromXlsxFile();
                SetSensitivityTableValues();
            }
        }
        #endregion
    }
}
