namespace LorreLix.Forms
{
    partial class LorreLixForm
    {
        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab1 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab2 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab3 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab4 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab5 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab6 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            Infragistics.Win.UltraWinTabControl.UltraTab ultraTab7 = new Infragistics.Win.UltraWinTabControl.UltraTab();
            this.menuStrip = new System.Windows.Forms.MenuStrip();
            this.fileToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.exitToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.settingsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.updateToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.topPanel = new Infragistics.Win.Misc.UltraPanel();
            this.panelConnectButton = new System.Windows.Forms.FlowLayoutPanel();
            this.cbPorts = new System.Windows.Forms.ComboBox();
            this.buttonDetect = new System.Windows.Forms.Button();
            this.buttonDisconnect = new System.Windows.Forms.Button();
            this.lineSaveDevice = new System.Windows.Forms.Panel();
            this.splitContainer1 = new System.Windows.Forms.SplitContainer();
            this.ultraTabControlCenter = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.tabControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabControlSensi = new Infragistics.Win.UltraWinTabControl.UltraTabControl();
            this.ultraTabSharedControlsPage1 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage2 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabSharedControlsPage3 = new Infragistics.Win.UltraWinTabControl.UltraTabSharedControlsPage();
            this.ultraTabPageHome = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageParameters = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageUpdate = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageFunctionalTest = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageControlLog = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageTableSensi = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.ultraTabPageTableSensiLoop = new Infragistics.Win.UltraWinTabControl.UltraTabPageControl();
            this.logTextBox = new System.Windows.Forms.RichTextBox();
            this.picBoxHome = new System.Windows.Forms.PictureBox();
            this.tableLayoutPanelParameters = new System.Windows.Forms.TableLayoutPanel();
            this.gbParameters = new Infragistics.Win.Misc.UltraGroupBox();
            this.gbSensitivityTable = new Infragistics.Win.Misc.UltraGroupBox();
            this.tableLayoutPanelSensi = new System.Windows.Forms.TableLayoutPanel();
            this.tableLayoutPanelSensiLoop = new System.Windows.Forms.TableLayoutPanel();
            this.cbMode = new System.Windows.Forms.ComboBox();
            this.cbGain = new System.Windows.Forms.ComboBox();
            this.CompensationUD = new System.Windows.Forms.NumericUpDown();
            this.buttonReadParameters = new System.Windows.Forms.Button();
            this.buttonWriteParameters = new System.Windows.Forms.Button();
            this.PatchNotesTB = new System.Windows.Forms.TextBox();
            this.UpdateFirmwareBtn = new System.Windows.Forms.Button();
            this.RestoreBinaryBtn = new System.Windows.Forms.Button();
            this.downloadPB = new System.Windows.Forms.ProgressBar();
            this.TestChart = new System.Windows.Forms.DataVisualization.Charting.Chart();
            this.lblSensor = new System.Windows.Forms.Label();
            this.lblSerialId = new System.Windows.Forms.Label();
            this.SerialIdValLbl = new System.Windows.Forms.Label();
            this.lblFirmwareVers = new System.Windows.Forms.Label();
            this.FirmwareValLbl = new System.Windows.Forms.Label();
            this.lblPcbNo = new System.Windows.Forms.Label();
            this.PCBValLbl = new System.Windows.Forms.Label();
            this.lblEqNo = new System.Windows.Forms.Label();
            this.EqNbValLbl = new System.Windows.Forms.Label();
            this.lblSensorType = new System.Windows.Forms.Label();
            this.SensorTypeValLbl = new System.Windows.Forms.Label();
            this.lblSensorComp = new System.Windows.Forms.Label();
            this.CompensationValLbl = new System.Windows.Forms.Label();
            this.lblMixer = new System.Windows.Forms.Label();
            this.MixerValLbl = new System.Windows.Forms.Label();
            this.lblMode = new System.Windows.Forms.Label();
            this.ModeValueLbl = new System.Windows.Forms.Label();
            this.GainLbl = new System.Windows.Forms.Label();
            this.NotVersionnedVersionLabel = new System.Windows.Forms.Label();
            this.tabLblGain = new System.Windows.Forms.Label();
            this.tabLblGain0 = new System.Windows.Forms.Label();
            this.tabLblGain12 = new System.Windows.Forms.Label();
            this.tabLblGain24 = new System.Windows.Forms.Label();
            this.tabLblGain36 = new System.Windows.Forms.Label();
            this.tabLblGain48 = new System.Windows.Forms.Label();
            this.tabLblGain60 = new System.Windows.Forms.Label();
            this.tabLblLinearGain = new System.Windows.Forms.Label();
            this.tabLblLinearGain0 = new System.Windows.Forms.Label();
            this.tabLblLinearGain12 = new System.Windows.Forms.Label();
            this.tabLblLinearGain24 = new System.Windows.Forms.Label();
            this.tabLblLinearGain36 = new System.Windows.Forms.Label();
            this.tabLblLinearGain48 = new System.Windows.Forms.Label();
            this.tabLblLinearGain60 = new System.Windows.Forms.Label();
            this.tabLblSensi = new System.Windows.Forms.Label();
            this.tabLblSensi0 = new System.Windows.Forms.Label();
            this.tabLblSensi12 = new System.Windows.Forms.Label();
            this.tabLblSensi24 = new System.Windows.Forms.Label();
            this.tabLblSensi36 = new System.Windows.Forms.Label();
            this.tabLblSensi48 = new System.Windows.Forms.Label();
            this.tabLblSensi60 = new System.Windows.Forms.Label();
            this.tabLblOffset = new System.Windows.Forms.Label();
            this.tabLblOffset0 = new System.Windows.Forms.Label();
            this.tabLblOffset12 = new System.Windows.Forms.Label();
            this.tabLblOffset24 = new System.Windows.Forms.Label();
            this.tabLblOffset36 = new System.Windows.Forms.Label();
            this.tabLblOffset48 = new System.Windows.Forms.Label();
            this.tabLblOffset60 = new System.Windows.Forms.Label();
            this.tabLblOptiRange = new System.Windows.Forms.Label();
            this.tabLblOptiRange0 = new System.Windows.Forms.Label();
            this.tabLblOptiRange12 = new System.Windows.Forms.Label();
            this.tabLblOptiRange24 = new System.Windows.Forms.Label();
            this.tabLblOptiRange36 = new System.Windows.Forms.Label();
            this.tabLblOptiRange48 = new System.Windows.Forms.Label();
            this.tabLblOptiRange60 = new System.Windows.Forms.Label();
            this.tabLblGainLoop = new System.Windows.Forms.Label();
            this.tabLblGainLoop0 = new System.Windows.Forms.Label();
            this.tabLblGainLoop12 = new System.Windows.Forms.Label();
            this.tabLblGainLoop24 = new System.Windows.Forms.Label();
            this.tabLblGainLoop36 = new System.Windows.Forms.Label();
            this.tabLblGainLoop48 = new System.Windows.Forms.Label();
            this.tabLblGainLoop60 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop0 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop12 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop24 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop36 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop48 = new System.Windows.Forms.Label();
            this.tabLblLinearGainLoop60 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop = new System.Windows.Forms.Label();
            this.tabLblSensiLoop0 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop12 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop24 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop36 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop48 = new System.Windows.Forms.Label();
            this.tabLblSensiLoop60 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop0 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop12 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop24 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop36 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop48 = new System.Windows.Forms.Label();
            this.tabLblOffsetLoop60 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop0 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop12 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop24 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop36 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop48 = new System.Windows.Forms.Label();
            this.tabLblOptiRangeLoop60 = new System.Windows.Forms.Label();
            this.UpdateLabel = new System.Windows.Forms.Label();
            this.SoftwareUpToDateLbl = new System.Windows.Forms.Label();
            this.PatchNotesLbl = new System.Windows.Forms.Label();
            this.downloadLbl = new System.Windows.Forms.Label();
            this.TestGainLbl = new System.Windows.Forms.Label();
            this.DataNotAvailableLbl = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.CompensationUD)).BeginInit();
            this.menuStrip.SuspendLayout();
            this.topPanel.SuspendLayout();
            this.panelConnectButton.SuspendLayout();
            this.splitContainer1.SuspendLayout();
            this.tableLayoutPanelParameters.SuspendLayout();
            this.gbParameters.SuspendLayout();
            this.tableLayoutPanelSensi.SuspendLayout();
            this.tableLayoutPanelSensiLoop.SuspendLayout();
            this.SuspendLayout();
            // 
            // menuStrip
            // 
            this.menuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.fileToolStripMenuItem,
            this.settingsToolStripMenuItem,
            this.aboutToolStripMenuItem});
            this.menuStrip.Location = new System.Drawing.Point(0, 0);
            this.menuStrip.Name = "menuStrip";
            this.menuStrip.Size = new System.Drawing.Size(1000, 24);
            this.menuStrip.TabIndex = 0;
            // 
            // fileToolStripMenuItem
            // 
            this.fileToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.exitToolStripMenuItem});
            this.fileToolStripMenuItem.Name = "fileToolStripMenuItem";
            this.fileToolStripMenuItem.Text = "File";
            // 
            // exitToolStripMenuItem
            // 
            this.exitToolStripMenuItem.Name = "exitToolStripMenuItem";
            this.exitToolStripMenuItem.Text = "Exit";
            this.exitToolStripMenuItem.Click += new System.EventHandler(this.exitToolStripMenuItem_Click);
            // 
            // settingsToolStripMenuItem
            // 
            this.settingsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.updateToolStripMenuItem});
            this.settingsToolStripMenuItem.Name = "settingsToolStripMenuItem";
            this.settingsToolStripMenuItem.Text = "Settings";
            // 
            // updateToolStripMenuItem
            // 
            this.updateToolStripMenuItem.Name = "updateToolStripMenuItem";
            this.updateToolStripMenuItem.Text = "Update";
            this.updateToolStripMenuItem.Click += new System.EventHandler(this.updateToolStripMenuItem_Click);
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // topPanel
            // 
            this.topPanel.ClientArea.Controls.Add(this.panelConnectButton);
            this.topPanel.ClientArea.Controls.Add(this.cbPorts);
            this.topPanel.ClientArea.Controls.Add(this.lblSensor);
            this.topPanel.ClientArea.Controls.Add(this.lineSaveDevice);
            this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
            this.topPanel.Location = new System.Drawing.Point(0, 24);
            this.topPanel.Name = "topPanel";
            this.topPanel.Size = new System.Drawing.Size(1000, 50);
            this.topPanel.TabIndex = 1;
            // 
            // lblSensor
            // 
            this.lblSensor.AutoSize = true;
            this.lblSensor.Location = new System.Drawing.Point(12, 16);
            this.lblSensor.Name = "lblSensor";
            this.lblSensor.Text = "Port COM :";
            // 
            // cbPorts
            // 
            this.cbPorts.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbPorts.FormattingEnabled = true;
            this.cbPorts.Location = new System.Drawing.Point(100, 12);
            this.cbPorts.Name = "cbPorts";
            this.cbPorts.Size = new System.Drawing.Size(160, 24);
            this.cbPorts.TabIndex = 1;
            this.cbPorts.SelectedIndexChanged += new System.EventHandler(this.cbPorts_SelectedIndexChanged);
            // 
            // panelConnectButton
            // 
            this.panelConnectButton.Controls.Add(this.buttonDetect);
            this.panelConnectButton.Controls.Add(this.buttonDisconnect);
            this.panelConnectButton.Location = new System.Drawing.Point(275, 8);
            this.panelConnectButton.Name = "panelConnectButton";
            this.panelConnectButton.Size = new System.Drawing.Size(260, 36);
            this.panelConnectButton.TabIndex = 2;
            // 
            // buttonDetect
            // 
            this.buttonDetect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonDetect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDetect.ForeColor = System.Drawing.Color.White;
            this.buttonDetect.Location = new System.Drawing.Point(3, 3);
            this.buttonDetect.Name = "buttonDetect";
            this.buttonDetect.Size = new System.Drawing.Size(115, 28);
            this.buttonDetect.Text = "Detect";
            this.buttonDetect.UseVisualStyleBackColor = false;
            this.buttonDetect.Click += new System.EventHandler(this.SelectButton_Click);
            // 
            // buttonDisconnect
            // 
            this.buttonDisconnect.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonDisconnect.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonDisconnect.ForeColor = System.Drawing.Color.White;
            this.buttonDisconnect.Location = new System.Drawing.Point(124, 3);
            this.buttonDisconnect.Name = "buttonDisconnect";
            this.buttonDisconnect.Size = new System.Drawing.Size(115, 28);
            this.buttonDisconnect.Text = "Disconnect";
            this.buttonDisconnect.UseVisualStyleBackColor = false;
            this.buttonDisconnect.Visible = false;
            this.buttonDisconnect.Click += new System.EventHandler(this.buttonDisconnect_Click);
            // 
            // lineSaveDevice
            // 
            this.lineSaveDevice.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.lineSaveDevice.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.lineSaveDevice.Location = new System.Drawing.Point(0, 48);
            this.lineSaveDevice.Name = "lineSaveDevice";
            this.lineSaveDevice.Size = new System.Drawing.Size(1000, 2);
            // 
            // splitContainer1
            // 
            this.splitContainer1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer1.Location = new System.Drawing.Point(0, 74);
            this.splitContainer1.Name = "splitContainer1";
            this.splitContainer1.Orientation = System.Windows.Forms.Orientation.Horizontal;
            // 
            // splitContainer1.Panel1
            // 
            this.splitContainer1.Panel1.Controls.Add(this.ultraTabControlCenter);
            // 
            // splitContainer1.Panel2
            // 
            this.splitContainer1.Panel2.Controls.Add(this.tabControlLog);
            this.splitContainer1.Size = new System.Drawing.Size(1000, 646);
            this.splitContainer1.SplitterDistance = 470;
            this.splitContainer1.TabIndex = 2;
            // 
            // ultraTabControlCenter
            // 
            this.ultraTabControlCenter.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlCenter.Name = "ultraTabControlCenter";
            this.ultraTabControlCenter.SharedControlsPage = this.ultraTabSharedControlsPage1;
            ultraTab1.TabPage = this.ultraTabPageHome;
            ultraTab1.Text = "Home";
            ultraTab2.TabPage = this.ultraTabPageParameters;
            ultraTab2.Text = "Parameters";
            ultraTab2.Visible = false;
            ultraTab3.TabPage = this.ultraTabPageUpdate;
            ultraTab3.Text = "Upgrade";
            ultraTab3.Visible = false;
            ultraTab4.TabPage = this.ultraTabPageFunctionalTest;
            ultraTab4.Text = "Functional test";
            ultraTab4.Visible = false;
            this.ultraTabControlCenter.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab1, ultraTab2, ultraTab3, ultraTab4});
            this.ultraTabControlCenter.SelectedTabChanged += new Infragistics.Win.UltraWinTabControl.SelectedTabChangedEventHandler(this.ultraTabControlCenter_SelectedTabChanged);
            // 
            // tabControlLog
            // 
            this.tabControlLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabControlLog.Name = "tabControlLog";
            this.tabControlLog.SharedControlsPage = this.ultraTabSharedControlsPage2;
            ultraTab5.TabPage = this.ultraTabPageControlLog;
            ultraTab5.Text = "Log";
            this.tabControlLog.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab5});
            // 
            // ultraTabControlSensi
            // 
            this.ultraTabControlSensi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ultraTabControlSensi.Name = "ultraTabControlSensi";
            this.ultraTabControlSensi.SharedControlsPage = this.ultraTabSharedControlsPage3;
            ultraTab6.TabPage = this.ultraTabPageTableSensi;
            ultraTab6.Text = "Static mode";
            ultraTab7.TabPage = this.ultraTabPageTableSensiLoop;
            ultraTab7.Text = "Static mode (loop powered)";
            this.ultraTabControlSensi.Tabs.AddRange(new Infragistics.Win.UltraWinTabControl.UltraTab[] {
            ultraTab6, ultraTab7});
            // 
            // ultraTabSharedControlsPage1
            // 
            this.ultraTabSharedControlsPage1.Name = "ultraTabSharedControlsPage1";
            // 
            // ultraTabSharedControlsPage2
            // 
            this.ultraTabSharedControlsPage2.Name = "ultraTabSharedControlsPage2";
            // 
            // ultraTabSharedControlsPage3
            // 
            this.ultraTabSharedControlsPage3.Name = "ultraTabSharedControlsPage3";
            // 
            // ultraTabPageHome
            // 
            this.ultraTabPageHome.Controls.Add(this.picBoxHome);
            this.ultraTabPageHome.Name = "ultraTabPageHome";
            // 
            // picBoxHome
            // 
            this.picBoxHome.Dock = System.Windows.Forms.DockStyle.Fill;
            this.picBoxHome.Image = global::LorreLix.Properties.Resources.LorreLix_HomePage;
            this.picBoxHome.Name = "picBoxHome";
            this.picBoxHome.SizeMode = System.Windows.Forms.PictureBoxSizeMode.CenterImage;
            this.picBoxHome.TabStop = false;
            // 
            // ultraTabPageParameters
            // 
            this.ultraTabPageParameters.Controls.Add(this.tableLayoutPanelParameters);
            this.ultraTabPageParameters.Name = "ultraTabPageParameters";
            // 
            // tableLayoutPanelParameters
            // 
            this.tableLayoutPanelParameters.ColumnCount = 2;
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 510F));
            this.tableLayoutPanelParameters.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanelParameters.Controls.Add(this.gbParameters, 0, 0);
            this.tableLayoutPanelParameters.Controls.Add(this.gbSensitivityTable, 1, 0);
            this.tableLayoutPanelParameters.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelParameters.Name = "tableLayoutPanelParameters";
            this.tableLayoutPanelParameters.RowCount = 1;
            this.tableLayoutPanelParameters.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 250F));
            this.tableLayoutPanelParameters.Visible = false;
            // 
            // lblSerialId
            // 
            this.lblSerialId.AutoSize = true;
            this.lblSerialId.Location = new System.Drawing.Point(15, 22);
            this.lblSerialId.Name = "lblSerialId";
            this.lblSerialId.Text = "Serial ID :";
            // 
            // SerialIdValLbl
            // 
            this.SerialIdValLbl.Location = new System.Drawing.Point(160, 22);
            this.SerialIdValLbl.Name = "SerialIdValLbl";
            this.SerialIdValLbl.Size = new System.Drawing.Size(320, 17);
            this.SerialIdValLbl.Text = "-";
            // 
            // lblFirmwareVers
            // 
            this.lblFirmwareVers.AutoSize = true;
            this.lblFirmwareVers.Location = new System.Drawing.Point(15, 41);
            this.lblFirmwareVers.Name = "lblFirmwareVers";
            this.lblFirmwareVers.Text = "Firmware version :";
            // 
            // FirmwareValLbl
            // 
            this.FirmwareValLbl.Location = new System.Drawing.Point(160, 41);
            this.FirmwareValLbl.Name = "FirmwareValLbl";
            this.FirmwareValLbl.Size = new System.Drawing.Size(320, 17);
            this.FirmwareValLbl.Text = "-";
            // 
            // lblPcbNo
            // 
            this.lblPcbNo.AutoSize = true;
            this.lblPcbNo.Location = new System.Drawing.Point(15, 60);
            this.lblPcbNo.Name = "lblPcbNo";
            this.lblPcbNo.Text = "PCB No :";
            // 
            // PCBValLbl
            // 
            this.PCBValLbl.Location = new System.Drawing.Point(160, 60);
            this.PCBValLbl.Name = "PCBValLbl";
            this.PCBValLbl.Size = new System.Drawing.Size(320, 17);
            this.PCBValLbl.Text = "-";
            // 
            // lblEqNo
            // 
            this.lblEqNo.AutoSize = true;
            this.lblEqNo.Location = new System.Drawing.Point(15, 79);
            this.lblEqNo.Name = "lblEqNo";
            this.lblEqNo.Text = "Equipment No :";
            // 
            // EqNbValLbl
            // 
            this.EqNbValLbl.Location = new System.Drawing.Point(160, 79);
            this.EqNbValLbl.Name = "EqNbValLbl";
            this.EqNbValLbl.Size = new System.Drawing.Size(320, 17);
            this.EqNbValLbl.Text = "-";
            // 
            // lblSensorType
            // 
            this.lblSensorType.AutoSize = true;
            this.lblSensorType.Location = new System.Drawing.Point(15, 98);
            this.lblSensorType.Name = "lblSensorType";
            this.lblSensorType.Text = "Sensor type :";
            // 
            // SensorTypeValLbl
            // 
            this.SensorTypeValLbl.Location = new System.Drawing.Point(160, 98);
            this.SensorTypeValLbl.Name = "SensorTypeValLbl";
            this.SensorTypeValLbl.Size = new System.Drawing.Size(320, 17);
            this.SensorTypeValLbl.Text = "-";
            // 
            // lblSensorComp
            // 
            this.lblSensorComp.AutoSize = true;
            this.lblSensorComp.Location = new System.Drawing.Point(15, 117);
            this.lblSensorComp.Name = "lblSensorComp";
            this.lblSensorComp.Text = "Compensation (dB) :";
            // 
            // CompensationValLbl
            // 
            this.CompensationValLbl.Location = new System.Drawing.Point(160, 117);
            this.CompensationValLbl.Name = "CompensationValLbl";
            this.CompensationValLbl.Size = new System.Drawing.Size(320, 17);
            this.CompensationValLbl.Text = "-";
            // 
            // lblMixer
            // 
            this.lblMixer.AutoSize = true;
            this.lblMixer.Location = new System.Drawing.Point(15, 136);
            this.lblMixer.Name = "lblMixer";
            this.lblMixer.Text = "Mixer (Hz) :";
            // 
            // MixerValLbl
            // 
            this.MixerValLbl.Location = new System.Drawing.Point(160, 136);
            this.MixerValLbl.Name = "MixerValLbl";
            this.MixerValLbl.Size = new System.Drawing.Size(320, 17);
            this.MixerValLbl.Text = "-";
            // 
            // lblMode
            // 
            this.lblMode.AutoSize = true;
            this.lblMode.Location = new System.Drawing.Point(15, 158);
            this.lblMode.Name = "lblMode";
            this.lblMode.Text = "Mode :";
            // 
            // ModeValueLbl
            // 
            this.ModeValueLbl.Location = new System.Drawing.Point(160, 158);
            this.ModeValueLbl.Name = "ModeValueLbl";
            this.ModeValueLbl.Size = new System.Drawing.Size(320, 17);
            this.ModeValueLbl.Visible = false;
            this.ModeValueLbl.Text = "-";
            // 
            // GainLbl
            // 
            this.GainLbl.AutoSize = true;
            this.GainLbl.Location = new System.Drawing.Point(15, 181);
            this.GainLbl.Name = "GainLbl";
            this.GainLbl.Text = "Gain (dB) :";
            // 
            // NotVersionnedVersionLabel
            // 
            this.NotVersionnedVersionLabel.AutoSize = true;
            this.NotVersionnedVersionLabel.Location = new System.Drawing.Point(220, 41);
            this.NotVersionnedVersionLabel.Name = "NotVersionnedVersionLabel";
            this.NotVersionnedVersionLabel.ForeColor = System.Drawing.Color.DarkOrange;
            this.NotVersionnedVersionLabel.Visible = false;
            this.NotVersionnedVersionLabel.Text = "(test version)";
            // 
            // CompensationUD
            // 
            this.CompensationUD.DecimalPlaces = 1;
            this.CompensationUD.Location = new System.Drawing.Point(160, 115);
            this.CompensationUD.Minimum = new decimal(new int[] {
            40,
            0,
            0,
            -2147483648});
            this.CompensationUD.Name = "CompensationUD";
            this.CompensationUD.Size = new System.Drawing.Size(80, 23);
            this.CompensationUD.Visible = false;
            // 
            // cbMode
            // 
            this.cbMode.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbMode.FormattingEnabled = true;
            this.cbMode.Items.AddRange(new object[] {
            "Static",
            "Dynamic"});
            this.cbMode.Location = new System.Drawing.Point(160, 155);
            this.cbMode.Name = "cbMode";
            this.cbMode.Size = new System.Drawing.Size(100, 24);
            this.cbMode.SelectedIndexChanged += new System.EventHandler(this.cbMode_SelectedIndexChanged);
            // 
            // cbGain
            // 
            this.cbGain.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbGain.FormattingEnabled = true;
            this.cbGain.Items.AddRange(new object[] {
            "0",
            "12",
            "24",
            "36",
            "48",
            "60"});
            this.cbGain.Location = new System.Drawing.Point(160, 178);
            this.cbGain.Name = "cbGain";
            this.cbGain.Size = new System.Drawing.Size(80, 24);
            this.cbGain.SelectedIndexChanged += new System.EventHandler(this.cbGain_SelectedIndexChanged);
            // 
            // buttonReadParameters
            // 
            this.buttonReadParameters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonReadParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonReadParameters.ForeColor = System.Drawing.Color.White;
            this.buttonReadParameters.Location = new System.Drawing.Point(250, 199);
            this.buttonReadParameters.Name = "buttonReadParameters";
            this.buttonReadParameters.Size = new System.Drawing.Size(115, 28);
            this.buttonReadParameters.Text = "Read";
            this.buttonReadParameters.UseVisualStyleBackColor = false;
            this.buttonReadParameters.Click += new System.EventHandler(this.buttonReadParameters_Click);
            // 
            // buttonWriteParameters
            // 
            this.buttonWriteParameters.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.buttonWriteParameters.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.buttonWriteParameters.ForeColor = System.Drawing.Color.White;
            this.buttonWriteParameters.Location = new System.Drawing.Point(375, 199);
            this.buttonWriteParameters.Name = "buttonWriteParameters";
            this.buttonWriteParameters.Size = new System.Drawing.Size(115, 28);
            this.buttonWriteParameters.Text = "Write";
            this.buttonWriteParameters.UseVisualStyleBackColor = false;
            this.buttonWriteParameters.Click += new System.EventHandler(this.buttonWriteParameters_Click);
            // 
            // gbParameters
            // 
            this.gbParameters.Controls.Add(this.lblSerialId);
            this.gbParameters.Controls.Add(this.SerialIdValLbl);
            this.gbParameters.Controls.Add(this.lblFirmwareVers);
            this.gbParameters.Controls.Add(this.FirmwareValLbl);
            this.gbParameters.Controls.Add(this.lblPcbNo);
            this.gbParameters.Controls.Add(this.PCBValLbl);
            this.gbParameters.Controls.Add(this.lblEqNo);
            this.gbParameters.Controls.Add(this.EqNbValLbl);
            this.gbParameters.Controls.Add(this.lblSensorType);
            this.gbParameters.Controls.Add(this.SensorTypeValLbl);
            this.gbParameters.Controls.Add(this.lblSensorComp);
            this.gbParameters.Controls.Add(this.CompensationValLbl);
            this.gbParameters.Controls.Add(this.lblMixer);
            this.gbParameters.Controls.Add(this.MixerValLbl);
            this.gbParameters.Controls.Add(this.lblMode);
            this.gbParameters.Controls.Add(this.ModeValueLbl);
            this.gbParameters.Controls.Add(this.GainLbl);
            this.gbParameters.Controls.Add(this.NotVersionnedVersionLabel);
            this.gbParameters.Controls.Add(this.CompensationUD);
            this.gbParameters.Controls.Add(this.cbMode);
            this.gbParameters.Controls.Add(this.cbGain);
            this.gbParameters.Controls.Add(this.buttonReadParameters);
            this.gbParameters.Controls.Add(this.buttonWriteParameters);
            this.gbParameters.Location = new System.Drawing.Point(3, 3);
            this.gbParameters.Name = "gbParameters";
            this.gbParameters.Size = new System.Drawing.Size(500, 240);
            this.gbParameters.Text = "Sensor parameters";
            // 
            // gbSensitivityTable
            // 
            this.gbSensitivityTable.Controls.Add(this.ultraTabControlSensi);
            this.gbSensitivityTable.Dock = System.Windows.Forms.DockStyle.Fill;
            this.gbSensitivityTable.Name = "gbSensitivityTable";
            this.gbSensitivityTable.Text = "Sensitivity table";
            // 
            // ultraTabPageTableSensi
            // 
            this.ultraTabPageTableSensi.Controls.Add(this.tableLayoutPanelSensi);
            this.ultraTabPageTableSensi.Name = "ultraTabPageTableSensi";
            // 
            // ultraTabPageTableSensiLoop
            // 
            this.ultraTabPageTableSensiLoop.Controls.Add(this.tableLayoutPanelSensiLoop);
            this.ultraTabPageTableSensiLoop.Name = "ultraTabPageTableSensiLoop";
            // 
            // tableLayoutPanelSensi
            // 
            this.tableLayoutPanelSensi.ColumnCount = 5;
            this.tableLayoutPanelSensi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensi.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain, 0, 0);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain0, 0, 1);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain12, 0, 2);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain24, 0, 3);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain36, 0, 4);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain48, 0, 5);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblGain60, 0, 6);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain, 1, 0);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain0, 1, 1);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain12, 1, 2);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain24, 1, 3);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain36, 1, 4);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain48, 1, 5);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblLinearGain60, 1, 6);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi, 2, 0);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi0, 2, 1);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi12, 2, 2);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi24, 2, 3);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi36, 2, 4);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi48, 2, 5);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblSensi60, 2, 6);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset, 3, 0);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset0, 3, 1);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset12, 3, 2);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset24, 3, 3);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset36, 3, 4);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset48, 3, 5);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOffset60, 3, 6);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange, 4, 0);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange0, 4, 1);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange12, 4, 2);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange24, 4, 3);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange36, 4, 4);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange48, 4, 5);
            this.tableLayoutPanelSensi.Controls.Add(this.tabLblOptiRange60, 4, 6);
            this.tableLayoutPanelSensi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSensi.Name = "tableLayoutPanelSensi";
            this.tableLayoutPanelSensi.RowCount = 7;
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensi.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            // 
            // tabLblGain
            // 
            this.tabLblGain.Name = "tabLblGain";
            this.tabLblGain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain.Text = "Gain\n(dB)";
            // 
            // tabLblGain0
            // 
            this.tabLblGain0.Name = "tabLblGain0";
            this.tabLblGain0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain0.Text = "0";
            // 
            // tabLblGain12
            // 
            this.tabLblGain12.Name = "tabLblGain12";
            this.tabLblGain12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain12.Text = "12";
            // 
            // tabLblGain24
            // 
            this.tabLblGain24.Name = "tabLblGain24";
            this.tabLblGain24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain24.Text = "24";
            // 
            // tabLblGain36
            // 
            this.tabLblGain36.Name = "tabLblGain36";
            this.tabLblGain36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain36.Text = "36";
            // 
            // tabLblGain48
            // 
            this.tabLblGain48.Name = "tabLblGain48";
            this.tabLblGain48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain48.Text = "48";
            // 
            // tabLblGain60
            // 
            this.tabLblGain60.Name = "tabLblGain60";
            this.tabLblGain60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGain60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGain60.Text = "60";
            // 
            // tabLblLinearGain
            // 
            this.tabLblLinearGain.Name = "tabLblLinearGain";
            this.tabLblLinearGain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblLinearGain.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain.Text = "Linear\ngain";
            // 
            // tabLblLinearGain0
            // 
            this.tabLblLinearGain0.Name = "tabLblLinearGain0";
            this.tabLblLinearGain0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain0.Text = "x1";
            // 
            // tabLblLinearGain12
            // 
            this.tabLblLinearGain12.Name = "tabLblLinearGain12";
            this.tabLblLinearGain12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain12.Text = "x4";
            // 
            // tabLblLinearGain24
            // 
            this.tabLblLinearGain24.Name = "tabLblLinearGain24";
            this.tabLblLinearGain24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain24.Text = "x16";
            // 
            // tabLblLinearGain36
            // 
            this.tabLblLinearGain36.Name = "tabLblLinearGain36";
            this.tabLblLinearGain36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain36.Text = "x63";
            // 
            // tabLblLinearGain48
            // 
            this.tabLblLinearGain48.Name = "tabLblLinearGain48";
            this.tabLblLinearGain48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain48.Text = "x251";
            // 
            // tabLblLinearGain60
            // 
            this.tabLblLinearGain60.Name = "tabLblLinearGain60";
            this.tabLblLinearGain60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGain60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGain60.Text = "x1000";
            // 
            // tabLblSensi
            // 
            this.tabLblSensi.Name = "tabLblSensi";
            this.tabLblSensi.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblSensi.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi.Text = "Sensitivity";
            // 
            // tabLblSensi0
            // 
            this.tabLblSensi0.Name = "tabLblSensi0";
            this.tabLblSensi0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi0.Text = "-";
            // 
            // tabLblSensi12
            // 
            this.tabLblSensi12.Name = "tabLblSensi12";
            this.tabLblSensi12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi12.Text = "-";
            // 
            // tabLblSensi24
            // 
            this.tabLblSensi24.Name = "tabLblSensi24";
            this.tabLblSensi24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi24.Text = "-";
            // 
            // tabLblSensi36
            // 
            this.tabLblSensi36.Name = "tabLblSensi36";
            this.tabLblSensi36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi36.Text = "-";
            // 
            // tabLblSensi48
            // 
            this.tabLblSensi48.Name = "tabLblSensi48";
            this.tabLblSensi48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi48.Text = "-";
            // 
            // tabLblSensi60
            // 
            this.tabLblSensi60.Name = "tabLblSensi60";
            this.tabLblSensi60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensi60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensi60.Text = "-";
            // 
            // tabLblOffset
            // 
            this.tabLblOffset.Name = "tabLblOffset";
            this.tabLblOffset.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblOffset.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset.Text = "Offset";
            // 
            // tabLblOffset0
            // 
            this.tabLblOffset0.Name = "tabLblOffset0";
            this.tabLblOffset0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset0.Text = "-";
            // 
            // tabLblOffset12
            // 
            this.tabLblOffset12.Name = "tabLblOffset12";
            this.tabLblOffset12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset12.Text = "-";
            // 
            // tabLblOffset24
            // 
            this.tabLblOffset24.Name = "tabLblOffset24";
            this.tabLblOffset24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset24.Text = "-";
            // 
            // tabLblOffset36
            // 
            this.tabLblOffset36.Name = "tabLblOffset36";
            this.tabLblOffset36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset36.Text = "-";
            // 
            // tabLblOffset48
            // 
            this.tabLblOffset48.Name = "tabLblOffset48";
            this.tabLblOffset48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset48.Text = "-";
            // 
            // tabLblOffset60
            // 
            this.tabLblOffset60.Name = "tabLblOffset60";
            this.tabLblOffset60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffset60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffset60.Text = "-";
            // 
            // tabLblOptiRange
            // 
            this.tabLblOptiRange.Name = "tabLblOptiRange";
            this.tabLblOptiRange.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblOptiRange.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange.Text = "Optimal range";
            // 
            // tabLblOptiRange0
            // 
            this.tabLblOptiRange0.Name = "tabLblOptiRange0";
            this.tabLblOptiRange0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange0.Text = "-";
            // 
            // tabLblOptiRange12
            // 
            this.tabLblOptiRange12.Name = "tabLblOptiRange12";
            this.tabLblOptiRange12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange12.Text = "-";
            // 
            // tabLblOptiRange24
            // 
            this.tabLblOptiRange24.Name = "tabLblOptiRange24";
            this.tabLblOptiRange24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange24.Text = "-";
            // 
            // tabLblOptiRange36
            // 
            this.tabLblOptiRange36.Name = "tabLblOptiRange36";
            this.tabLblOptiRange36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange36.Text = "-";
            // 
            // tabLblOptiRange48
            // 
            this.tabLblOptiRange48.Name = "tabLblOptiRange48";
            this.tabLblOptiRange48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange48.Text = "-";
            // 
            // tabLblOptiRange60
            // 
            this.tabLblOptiRange60.Name = "tabLblOptiRange60";
            this.tabLblOptiRange60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRange60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRange60.Text = "-";
            // 
            // tableLayoutPanelSensiLoop
            // 
            this.tableLayoutPanelSensiLoop.ColumnCount = 5;
            this.tableLayoutPanelSensiLoop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensiLoop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensiLoop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensiLoop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensiLoop.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 20F));
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop, 0, 0);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop0, 0, 1);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop12, 0, 2);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop24, 0, 3);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop36, 0, 4);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop48, 0, 5);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblGainLoop60, 0, 6);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop, 1, 0);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop0, 1, 1);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop12, 1, 2);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop24, 1, 3);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop36, 1, 4);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop48, 1, 5);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblLinearGainLoop60, 1, 6);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop, 2, 0);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop0, 2, 1);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop12, 2, 2);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop24, 2, 3);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop36, 2, 4);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop48, 2, 5);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblSensiLoop60, 2, 6);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop, 3, 0);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop0, 3, 1);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop12, 3, 2);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop24, 3, 3);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop36, 3, 4);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop48, 3, 5);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOffsetLoop60, 3, 6);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop, 4, 0);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop0, 4, 1);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop12, 4, 2);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop24, 4, 3);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop36, 4, 4);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop48, 4, 5);
            this.tableLayoutPanelSensiLoop.Controls.Add(this.tabLblOptiRangeLoop60, 4, 6);
            this.tableLayoutPanelSensiLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanelSensiLoop.Name = "tableLayoutPanelSensiLoop";
            this.tableLayoutPanelSensiLoop.RowCount = 7;
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 36F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            this.tableLayoutPanelSensiLoop.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 16.66F));
            // 
            // tabLblGainLoop
            // 
            this.tabLblGainLoop.Name = "tabLblGainLoop";
            this.tabLblGainLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblGainLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop.Text = "Gain\n(dB)";
            // 
            // tabLblGainLoop0
            // 
            this.tabLblGainLoop0.Name = "tabLblGainLoop0";
            this.tabLblGainLoop0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop0.Text = "0";
            // 
            // tabLblGainLoop12
            // 
            this.tabLblGainLoop12.Name = "tabLblGainLoop12";
            this.tabLblGainLoop12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop12.Text = "12";
            // 
            // tabLblGainLoop24
            // 
            this.tabLblGainLoop24.Name = "tabLblGainLoop24";
            this.tabLblGainLoop24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop24.Text = "24";
            // 
            // tabLblGainLoop36
            // 
            this.tabLblGainLoop36.Name = "tabLblGainLoop36";
            this.tabLblGainLoop36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop36.Text = "36";
            // 
            // tabLblGainLoop48
            // 
            this.tabLblGainLoop48.Name = "tabLblGainLoop48";
            this.tabLblGainLoop48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop48.Text = "48";
            // 
            // tabLblGainLoop60
            // 
            this.tabLblGainLoop60.Name = "tabLblGainLoop60";
            this.tabLblGainLoop60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblGainLoop60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblGainLoop60.Text = "60";
            // 
            // tabLblLinearGainLoop
            // 
            this.tabLblLinearGainLoop.Name = "tabLblLinearGainLoop";
            this.tabLblLinearGainLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblLinearGainLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop.Text = "Linear\ngain";
            // 
            // tabLblLinearGainLoop0
            // 
            this.tabLblLinearGainLoop0.Name = "tabLblLinearGainLoop0";
            this.tabLblLinearGainLoop0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop0.Text = "x1";
            // 
            // tabLblLinearGainLoop12
            // 
            this.tabLblLinearGainLoop12.Name = "tabLblLinearGainLoop12";
            this.tabLblLinearGainLoop12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop12.Text = "x4";
            // 
            // tabLblLinearGainLoop24
            // 
            this.tabLblLinearGainLoop24.Name = "tabLblLinearGainLoop24";
            this.tabLblLinearGainLoop24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop24.Text = "x16";
            // 
            // tabLblLinearGainLoop36
            // 
            this.tabLblLinearGainLoop36.Name = "tabLblLinearGainLoop36";
            this.tabLblLinearGainLoop36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop36.Text = "x63";
            // 
            // tabLblLinearGainLoop48
            // 
            this.tabLblLinearGainLoop48.Name = "tabLblLinearGainLoop48";
            this.tabLblLinearGainLoop48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop48.Text = "x251";
            // 
            // tabLblLinearGainLoop60
            // 
            this.tabLblLinearGainLoop60.Name = "tabLblLinearGainLoop60";
            this.tabLblLinearGainLoop60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblLinearGainLoop60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblLinearGainLoop60.Text = "x1000";
            // 
            // tabLblSensiLoop
            // 
            this.tabLblSensiLoop.Name = "tabLblSensiLoop";
            this.tabLblSensiLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblSensiLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop.Text = "Sensitivity";
            // 
            // tabLblSensiLoop0
            // 
            this.tabLblSensiLoop0.Name = "tabLblSensiLoop0";
            this.tabLblSensiLoop0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop0.Text = "-";
            // 
            // tabLblSensiLoop12
            // 
            this.tabLblSensiLoop12.Name = "tabLblSensiLoop12";
            this.tabLblSensiLoop12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop12.Text = "-";
            // 
            // tabLblSensiLoop24
            // 
            this.tabLblSensiLoop24.Name = "tabLblSensiLoop24";
            this.tabLblSensiLoop24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop24.Text = "-";
            // 
            // tabLblSensiLoop36
            // 
            this.tabLblSensiLoop36.Name = "tabLblSensiLoop36";
            this.tabLblSensiLoop36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop36.Text = "-";
            // 
            // tabLblSensiLoop48
            // 
            this.tabLblSensiLoop48.Name = "tabLblSensiLoop48";
            this.tabLblSensiLoop48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop48.Text = "-";
            // 
            // tabLblSensiLoop60
            // 
            this.tabLblSensiLoop60.Name = "tabLblSensiLoop60";
            this.tabLblSensiLoop60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblSensiLoop60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblSensiLoop60.Text = "-";
            // 
            // tabLblOffsetLoop
            // 
            this.tabLblOffsetLoop.Name = "tabLblOffsetLoop";
            this.tabLblOffsetLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblOffsetLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop.Text = "Offset";
            // 
            // tabLblOffsetLoop0
            // 
            this.tabLblOffsetLoop0.Name = "tabLblOffsetLoop0";
            this.tabLblOffsetLoop0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop0.Text = "-";
            // 
            // tabLblOffsetLoop12
            // 
            this.tabLblOffsetLoop12.Name = "tabLblOffsetLoop12";
            this.tabLblOffsetLoop12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop12.Text = "-";
            // 
            // tabLblOffsetLoop24
            // 
            this.tabLblOffsetLoop24.Name = "tabLblOffsetLoop24";
            this.tabLblOffsetLoop24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop24.Text = "-";
            // 
            // tabLblOffsetLoop36
            // 
            this.tabLblOffsetLoop36.Name = "tabLblOffsetLoop36";
            this.tabLblOffsetLoop36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop36.Text = "-";
            // 
            // tabLblOffsetLoop48
            // 
            this.tabLblOffsetLoop48.Name = "tabLblOffsetLoop48";
            this.tabLblOffsetLoop48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop48.Text = "-";
            // 
            // tabLblOffsetLoop60
            // 
            this.tabLblOffsetLoop60.Name = "tabLblOffsetLoop60";
            this.tabLblOffsetLoop60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOffsetLoop60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOffsetLoop60.Text = "-";
            // 
            // tabLblOptiRangeLoop
            // 
            this.tabLblOptiRangeLoop.Name = "tabLblOptiRangeLoop";
            this.tabLblOptiRangeLoop.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.tabLblOptiRangeLoop.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop.Text = "Optimal range";
            // 
            // tabLblOptiRangeLoop0
            // 
            this.tabLblOptiRangeLoop0.Name = "tabLblOptiRangeLoop0";
            this.tabLblOptiRangeLoop0.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop0.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop0.Text = "-";
            // 
            // tabLblOptiRangeLoop12
            // 
            this.tabLblOptiRangeLoop12.Name = "tabLblOptiRangeLoop12";
            this.tabLblOptiRangeLoop12.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop12.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop12.Text = "-";
            // 
            // tabLblOptiRangeLoop24
            // 
            this.tabLblOptiRangeLoop24.Name = "tabLblOptiRangeLoop24";
            this.tabLblOptiRangeLoop24.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop24.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop24.Text = "-";
            // 
            // tabLblOptiRangeLoop36
            // 
            this.tabLblOptiRangeLoop36.Name = "tabLblOptiRangeLoop36";
            this.tabLblOptiRangeLoop36.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop36.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop36.Text = "-";
            // 
            // tabLblOptiRangeLoop48
            // 
            this.tabLblOptiRangeLoop48.Name = "tabLblOptiRangeLoop48";
            this.tabLblOptiRangeLoop48.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop48.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop48.Text = "-";
            // 
            // tabLblOptiRangeLoop60
            // 
            this.tabLblOptiRangeLoop60.Name = "tabLblOptiRangeLoop60";
            this.tabLblOptiRangeLoop60.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tabLblOptiRangeLoop60.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            this.tabLblOptiRangeLoop60.Text = "-";
            // 
            // ultraTabPageUpdate
            // 
            this.ultraTabPageUpdate.Controls.Add(this.UpdateLabel);
            this.ultraTabPageUpdate.Controls.Add(this.SoftwareUpToDateLbl);
            this.ultraTabPageUpdate.Controls.Add(this.PatchNotesLbl);
            this.ultraTabPageUpdate.Controls.Add(this.PatchNotesTB);
            this.ultraTabPageUpdate.Controls.Add(this.UpdateFirmwareBtn);
            this.ultraTabPageUpdate.Controls.Add(this.RestoreBinaryBtn);
            this.ultraTabPageUpdate.Controls.Add(this.downloadLbl);
            this.ultraTabPageUpdate.Controls.Add(this.downloadPB);
            this.ultraTabPageUpdate.Name = "ultraTabPageUpdate";
            // 
            // UpdateLabel
            // 
            this.UpdateLabel.Location = new System.Drawing.Point(20, 20);
            this.UpdateLabel.Name = "UpdateLabel";
            this.UpdateLabel.Size = new System.Drawing.Size(700, 20);
            this.UpdateLabel.Text = "-";
            // 
            // SoftwareUpToDateLbl
            // 
            this.SoftwareUpToDateLbl.AutoSize = true;
            this.SoftwareUpToDateLbl.Location = new System.Drawing.Point(20, 20);
            this.SoftwareUpToDateLbl.Name = "SoftwareUpToDateLbl";
            this.SoftwareUpToDateLbl.Visible = false;
            this.SoftwareUpToDateLbl.Text = "The sensor runs the latest firmware.";
            // 
            // PatchNotesLbl
            // 
            this.PatchNotesLbl.AutoSize = true;
            this.PatchNotesLbl.Location = new System.Drawing.Point(20, 55);
            this.PatchNotesLbl.Name = "PatchNotesLbl";
            this.PatchNotesLbl.Visible = false;
            this.PatchNotesLbl.Text = "Patch notes :";
            // 
            // PatchNotesTB
            // 
            this.PatchNotesTB.Location = new System.Drawing.Point(20, 75);
            this.PatchNotesTB.Multiline = true;
            this.PatchNotesTB.Name = "PatchNotesTB";
            this.PatchNotesTB.ReadOnly = true;
            this.PatchNotesTB.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.PatchNotesTB.Size = new System.Drawing.Size(560, 150);
            this.PatchNotesTB.Visible = false;
            // 
            // UpdateFirmwareBtn
            // 
            this.UpdateFirmwareBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.UpdateFirmwareBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.UpdateFirmwareBtn.ForeColor = System.Drawing.Color.White;
            this.UpdateFirmwareBtn.Location = new System.Drawing.Point(20, 240);
            this.UpdateFirmwareBtn.Name = "UpdateFirmwareBtn";
            this.UpdateFirmwareBtn.Size = new System.Drawing.Size(270, 30);
            this.UpdateFirmwareBtn.Text = "Install";
            this.UpdateFirmwareBtn.UseVisualStyleBackColor = false;
            this.UpdateFirmwareBtn.Click += new System.EventHandler(this.buttonUpdate_Click);
            // 
            // RestoreBinaryBtn
            // 
            this.RestoreBinaryBtn.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.RestoreBinaryBtn.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RestoreBinaryBtn.ForeColor = System.Drawing.Color.White;
            this.RestoreBinaryBtn.Location = new System.Drawing.Point(300, 240);
            this.RestoreBinaryBtn.Name = "RestoreBinaryBtn";
            this.RestoreBinaryBtn.Size = new System.Drawing.Size(380, 30);
            this.RestoreBinaryBtn.Text = "Restore";
            this.RestoreBinaryBtn.UseVisualStyleBackColor = false;
            this.RestoreBinaryBtn.Visible = false;
            this.RestoreBinaryBtn.Click += new System.EventHandler(this.RestoreBinaryButton_Click);
            // 
            // downloadLbl
            // 
            this.downloadLbl.AutoSize = true;
            this.downloadLbl.Location = new System.Drawing.Point(20, 285);
            this.downloadLbl.Name = "downloadLbl";
            this.downloadLbl.Visible = false;
            this.downloadLbl.Text = "Firmware upload in progress...";
            // 
            // downloadPB
            // 
            this.downloadPB.Location = new System.Drawing.Point(20, 305);
            this.downloadPB.Name = "downloadPB";
            this.downloadPB.Size = new System.Drawing.Size(560, 20);
            this.downloadPB.Visible = false;
            // 
            // ultraTabPageFunctionalTest
            // 
            this.ultraTabPageFunctionalTest.Controls.Add(this.TestChart);
            this.ultraTabPageFunctionalTest.Controls.Add(this.TestGainLbl);
            this.ultraTabPageFunctionalTest.Controls.Add(this.DataNotAvailableLbl);
            this.ultraTabPageFunctionalTest.Name = "ultraTabPageFunctionalTest";
            // 
            // TestChart
            // 
            this.TestChart.Location = new System.Drawing.Point(50, 30);
            this.TestChart.Name = "TestChart";
            this.TestChart.Size = new System.Drawing.Size(880, 380);
            // 
            // TestGainLbl
            // 
            this.TestGainLbl.AutoSize = true;
            this.TestGainLbl.Location = new System.Drawing.Point(60, 8);
            this.TestGainLbl.Name = "TestGainLbl";
            this.TestGainLbl.Text = "Gain :";
            // 
            // DataNotAvailableLbl
            // 
            this.DataNotAvailableLbl.AutoSize = true;
            this.DataNotAvailableLbl.Location = new System.Drawing.Point(300, 200);
            this.DataNotAvailableLbl.Name = "DataNotAvailableLbl";
            this.DataNotAvailableLbl.Visible = false;
            this.DataNotAvailableLbl.Text = "No functional test data is available for this sensor.";
            // 
            // ultraTabPageControlLog
            // 
            this.ultraTabPageControlLog.Controls.Add(this.logTextBox);
            this.ultraTabPageControlLog.Name = "ultraTabPageControlLog";
            // 
            // logTextBox
            // 
            this.logTextBox.BackColor = System.Drawing.Color.White;
            this.logTextBox.Dock = System.Windows.Forms.DockStyle.Fill;
            this.logTextBox.Name = "logTextBox";
            this.logTextBox.ReadOnly = true;
            // 
            // LorreLixForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(7F, 16F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(1000, 720);
            this.Controls.Add(this.splitContainer1);
            this.Controls.Add(this.topPanel);
            this.Controls.Add(this.menuStrip);
            this.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.Icon = global::LorreLix.Properties.Resources.GARRALIAIcon;
            this.MainMenuStrip = this.menuStrip;
            this.Name = "LorreLixForm";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "LorreLix";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.LorreLixForm_FormClosing);
            this.Load += new System.EventHandler(this.LorreLixForm_Load);
            ((System.ComponentModel.ISupportInitialize)(this.CompensationUD)).EndInit();
            this.tableLayoutPanelSensiLoop.ResumeLayout(false);
            this.tableLayoutPanelSensi.ResumeLayout(false);
            this.gbParameters.ResumeLayout(false);
            this.tableLayoutPanelParameters.ResumeLayout(false);
            this.splitContainer1.ResumeLayout(false);
            this.panelConnectButton.ResumeLayout(false);
            this.topPanel.ResumeLayout(false);
            this.menuStrip.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
    }
}
