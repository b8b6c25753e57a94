/*
 * Shows the installed and available versions, downloads the first offered setup image over FTP
 * into the update folder, then starts it with msiexec and exits the program. The update reply
 * either comes from the caller or is fetched through ExtranetProxyClient when none with images is
 * held. When any image is marked updateRequired, the form hides its close button and starts the
 * update by itself once shown; otherwise the Install button starts it. Progress reaches the bar
 * through callbacks handed to FtpConnection, and every failure ends in the single catch, which
 * re-enables Install.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using Starksoft.Net.Ftp;
using System.IO;
using System.Reflection;
using System.Security.Principal;
using System.Security.Permissions;
using System.ComponentModel;
using System.Diagnostics;
using WebserviceInterface;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using System.Linq;
using SoftwareUpdate.Helpers;
using System.Net.NetworkInformation;
using SingletonLogger.Logger;

namespace SoftwareUpdate
{
	public class FormSoftwareUpdate : Form
	{
		private ExtranetProxyClient _extranet;
		/// <summary>
		/// These fields are static and so shared by every instance. The parameterless constructor
		/// does not clear _updateResponse, so a reply left by an earlier form is reused by
		/// LaunchUpdate when it still lists images.
		/// </summary>
		private static UpdateRequestResponse _updateResponse = null;
		private static string _updateImageFolder = null;
		private static string _updateImageFile = null;
		private static string _productName = null;
		private static string _author = null;
		private static string _localVersion = null;
		private static string _serverVersion = null;
		private FtpConnection _ftp = null;
		/// <summary>
		/// Set only by the full constructor. It is read by CreateParams and by the Shown handler,
		/// so it must be set before the window handle is created.
		/// </summary>
		private bool _updateRequired = false;
		private GARRALIA.SharedClasses.Enums.Environment _appEnvironment = GARRALIA.SharedClasses.Enums.Environment.LIVE;
		private SoftwareCode _appSoftwareCode = SoftwareCode.LICENSESERVER;
		private bool _appDebug = false;

		/// <summary>
		/// Added to the window class style when an update is mandatory.
		/// </summary>
		private const int CP_NOCLOSE_BUTTON = 0x200;

		private System.ComponentModel.IContainer components = null;
		private Button btnInstall;
		private Label lblLocalVersion;
		private Label lblAuthor;
		private Label lblProductName;
		private Label lblStatus;
		private ProgressBar progressBar;
		private Label label4;
		private Label label3;
		private Label label2;
		private Label label1;
		private GroupBox groupBox1;
		private Label lblServerVersion;
		private Label lblMandatory;

        public FormSoftwareUpdate()
        {
            InitializeComponent();
            lblMandatory.Visible = false;
            _updateImageFolder = General.GetSaveStorageFolder();
            // Null credentials are passed to the client; this form does not take any.
            _extranet = new ExtranetProxyClient(null, null);
        }

        public FormSoftwareUpdate(string UpdateFolder, string ProductName, string Author, string LocalVersion, string ServerVersion, UpdateRequestResponse updateResponse, bool AppDebug, SoftwareCode AppSoftwareCode, GARRALIA.SharedClasses.Enums.Environment AppEnvironment)
        {
            InitializeComponent();
            lblMandatory.Visible = false;
            _updateResponse = updateResponse;
            // True when any offered image is flagged updateRequired. A null updateResponse throws
            // here.
            _updateRequired = _updateResponse.updateImages.Any(i => i.updateRequired == true);
            _updateImageFolder = UpdateFolder;
            _productName = ProductName;
            _author = Author;
            _localVersion = LocalVersion;
            _serverVersion = ServerVersion;
            _appSoftwareCode = AppSoftwareCode;
            _appEnvironment = AppEnvironment;
            _appDebug = AppDebug;

            lblProductName.Text = _productName;
            lblAuthor.Text = _author;
            lblLocalVersion.Text = _localVersion;
            lblServerVersion.Text = _serverVersion;

            _extranet = new ExtranetProxyClient(null, null);
            
        }

        private void FormSoftwareUpdate_Shown(Object sender, EventArgs e)
        {
            // Makes sure the form is showed in his entirety
            Application.DoEvents();

            // Launch update process 
            if (_updateRequired)
            {
                lblMandatory.Visible = true;
                this.Refresh();

                LaunchUpdate();
            }
        }

        protected override CreateParams CreateParams
        {
            get
            {
                // Windows reads this when the handle is created, so changing _updateRequired
                // afterwards leaves the close button as it is.
                CreateParams param = base.CreateParams;
                if (_updateRequired)
                {
                    param.ClassStyle = param.ClassStyle | CP_NOCLOSE_BUTTON;
                }

                return param;
            }
        }

        private void ResetForm()
        {
            lblStatus.Text = "Done.";
            btnInstall.Enabled = true;
        }

        public void UpdateProgressBar(int value)
        {
            // FTP callbacks may come from another thread. Invoke waits while the UI thread runs
            // this same method, which then takes the else branch.
            if (this.progressBar.InvokeRequired)
            {
                var d = new UpdateProgressBarCallback(UpdateProgressBar);
                this.progressBar.Invoke(d, new object[] { value });
            }
            else
            {
                progressBar.Value = value;
            }
        }

        /// <summary>
        /// Has no InvokeRequired check, so it must be called on the UI thread. The value must lie
        /// between min and max, or ProgressBar throws.
        /// </summary>
        public void SetupProgressBar(int min, int max, int value)
        {
            progressBar.Maximum = max;
            progressBar.Minimum = min;
            progressBar.Value = value;
        }

        private void btnInstall_Click(object sender, EventArgs e)
        {
            LaunchUpdate();
        }

        /// <summary>
        /// Runs on the UI thread and blocks it through the whole download. Every exception,
        /// including the ones thrown inside the method, reaches the catch below.
        /// </summary>
        public void LaunchUpdate() 
        {
            try
            {
                btnInstall.Enabled = false;
                lblStatus.Text = "Trying to access update server.";
                lblStatus.Refresh();
                SingletonLogger.Logger.Log.Instance.LogMsg(lblStatus.Text, SingletonLogger.Logger.Log.Level.DEBUG);

                if (_updateResponse == null || (_updateResponse.updateImages.Count == 0) )
                {
                    // Version comes from the executing assembly; serial and license numbers are
                    // sent as 0.
                    _updateResponse = _extranet.CreateSoftwareUpdateRequest(_appSoftwareCode, General.GetAppVersion(Assembly.GetExecutingAssembly().GetName().Version), _appDebug, _appEnvironment, 0, 0);
                }
                // An empty or null friendly message ends the run here, whatever updateImages
                // holds.
                if (_updateResponse.friendlyMessage != null && _updateResponse.friendlyMessage != string.Empty)
                {
                    lblStatus.Text = _updateResponse.friendlyMessage;
                }
                else
                {
                    // Update not available reset form
                    ResetForm();
                    return;
                }

                if (_updateResponse.updateImages.Count == 0)
                {
                    // No updates available
                    UpdateProgressBar(100);
                    lblStatus.Text = _productName + " is up to date.";
                    lblStatus.Refresh();
                    MessageBox.Show("No new updates available. Software is up to date.");
                }
                else
                {
                    // Make sure DIR exists
                    if (!Directory.Exists(_updateImageFolder))
                    {
                        Directory.CreateDirectory(_updateImageFolder);
                    }

                    // With the checks below this allows three download attempts (j = 0, 1, 2). If
                    // all three fail, the pass with j = 3 throws and the catch reports the error.
                    int maxNumberRetries = 3;

                    lblStatus.Text = "Downloading files...";
                    lblStatus.Refresh();

                    // Only the first image is downloaded and installed, even when several are
                    // listed.
                    var update = _updateResponse.updateImages[0];
                    if (update.fileName != null)
                    {
                        // The setup is kept inside the update folder and passed to msiexec as one
                        // quoted argument, so a name with folder parts or a quote is refused.
                        if (update.fileName.IndexOfAny(new[] { '\\', '/', '"' }) >= 0 || update.fileName.IndexOfAny(Path.GetInvalidFileNameChars()) >= 0)
                        {
                            throw new Exception("Invalid setup file name: " + update.fileName);
                        }

                        // Joined with a backslash, for example folder C:\Upd and name app.msi give
                        // C:\Upd\app.msi.
                        _updateImageFile = string.Format("{0}\\{1}", _updateImageFolder, update.fileName);

                        if (File.Exists(_updateImageFile))
                        {
                            // An old copy is removed so a leftover file cannot be taken as a fresh
                            // download by the File.Exists check below.
                            File.Delete(_updateImageFile);
                        }

                        _ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                        _ftp.SetupFTPParameters(update.ftpHost, update.ftpUserName, update.ftpPassword);

                        // download the setup, retrying on failure
                        for (int j = 0; j <= maxNumberRetries; j++)
                        {
                            SingletonLogger.Logger.Log.Instance.LogMsg("Downloading setup.", SingletonLogger.Logger.Log.Level.DEBUG);
                            
                            if (j == maxNumberRetries)
                            {
                                throw new Exception("Error during the update process.");
                            }
                            if (j > 0)
                            {
                                lblStatus.Text = string.Format("Downloading setup (retry {0}).", j);
                                lblStatus.Refresh();
                                // Each retry uses a new connection, so no state from the failed
                                // attempt is carried over.
                                _ftp = new FtpConnection(UpdateProgressBar, SetupProgressBar);
                                _ftp.SetupFTPParameters(update.ftpHost, update.ftpUserName, update.ftpPassword);
                            }

                            _ftp.DownloadFile(update.filePath, _updateImageFile, update.fileName);
                            if (_ftp.p_Success)
                            {
                                SingletonLogger.Logger.Log.Instance.LogMsg(string.Format("file {0} path {1} downloaded.", update.fileName, update.filePath), SingletonLogger.Logger.Log.Level.DEBUG);
                                break;
                            }
                            else if (_ftp.p_Abort)
                            {
                                // An abort ends the run without closing the form.
                                MessageBox.Show("Download has been aborted.", "Downloading setup.", MessageBoxButtons.OK, MessageBoxIcon.Error);
                                return;
                            }
                            else if(j == maxNumberRetries)
                            {
                                MessageBox.Show("Could not download the setup from the FTP server, aborting update process.");
                                return;
                            }
                        }
                    }

                    lblStatus.Text = "Download complete.";
                    lblStatus.Refresh();
                    SingletonLogger.Logger.Log.Instance.LogMsg("Download complete.", SingletonLogger.Logger.Log.Level.DEBUG);

                    // Run msi file
                    if (update.fileName != null)
                    {
                        if (File.Exists(_updateImageFile))
                        {
                            var installerProcess = new Process
                            {
                                StartInfo =
                                {
                                    FileName = "msiexec.exe",
                                    Arguments = "/i \"" + _updateImageFile + "\""
                                }
                            };

                            // Start does not wait for msiexec; the updater exits right away so the
                            // installer can replace its files.
                            installerProcess.Start();

                            if (Application.MessageLoop)
                            {
                                // WinForms app: pending messages first, as Mono drops the exit in a later DoEvents
                                Application.DoEvents();
                                Application.Exit();
                            }
                            else
                            {
                                // Console app
                                SecurityPermission perm = new SecurityPermission(SecurityPermissionFlag.UnmanagedCode);
                                // Throws SecurityException when unmanaged-code permission is
                                // missing, and the catch below handles it like any other failure.
                                perm.Demand();

                                // Exit code 1 is returned to the parent process.
                                System.Environment.Exit(1);
                            }
                            return;
                        }
                        else
                        {
                            MessageBox.Show("Setup file doesn't exist.");
                        }
                    }

                }

                // Reached when the software is up to date, when no file name was given, or when
                // the setup file is missing; the form then closes.
                btnInstall.Enabled = true;
                this.Close();
            }

            catch (Exception ex)
            {
                lblStatus.Text = "Error during the update process.";
                btnInstall.Enabled = true;
                SingletonLogger.Logger.Log.Instance.LogMsg("Error during the update process: " + ex.Message, SingletonLogger.Logger.Log.Level.DEBUG);
                // Every failure is shown under this connection-problem title, whatever its actual
                // cause.
                MessageBox.Show(ex.Message, "Internet connection problem", MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Designer-built layout. The Shown and Click handlers wired here are the form's only entry
        /// points into LaunchUpdate.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FormSoftwareUpdate));
            this.btnInstall = new System.Windows.Forms.Button();
            this.lblLocalVersion = new System.Windows.Forms.Label();
            this.lblAuthor = new System.Windows.Forms.Label();
            this.lblProductName = new System.Windows.Forms.Label();
            this.lblStatus = new System.Windows.Forms.Label();
            this.progressBar = new System.Windows.Forms.ProgressBar();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.groupBox1 = new System.Windows.Forms.GroupBox();
            this.lblMandatory = new System.Windows.Forms.Label();
            this.lblServerVersion = new System.Windows.Forms.Label();
            this.groupBox1.SuspendLayout();
            this.SuspendLayout();
            // 
            // btnInstall
            // 
            this.btnInstall.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.btnInstall.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(99)))), ((int)(((byte)(176)))));
            this.btnInstall.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnInstall.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.btnInstall.Font = new System.Drawing.Font("Century Gothic", 9.75F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.btnInstall.ForeColor = System.Drawing.Color.White;
            this.btnInstall.Location = new System.Drawing.Point(12, 222);
            this.btnInstall.Name = "btnInstall";
            this.btnInstall.Size = new System.Drawing.Size(310, 31);
            this.btnInstall.TabIndex = 3;
            this.btnInstall.Text = "Install";
            this.btnInstall.UseVisualStyleBackColor = false;
            this.btnInstall.Click += new System.EventHandler(this.btnInstall_Click);
            // 
            // lblLocalVersion
            // 
            this.lblLocalVersion.AutoSize = true;
            this.lblLocalVersion.Location = new System.Drawing.Point(123, 76);
            this.lblLocalVersion.Name = "lblLocalVersion";
            this.lblLocalVersion.Size = new System.Drawing.Size(45, 17);
            this.lblLocalVersion.TabIndex = 9;
            this.lblLocalVersion.Text = "0.0.1.0";
            // 
            // lblAuthor
            // 
            this.lblAuthor.AutoSize = true;
            this.lblAuthor.Location = new System.Drawing.Point(123, 51);
            this.lblAuthor.Name = "lblAuthor";
            this.lblAuthor.Size = new System.Drawing.Size(108, 17);
            this.lblAuthor.TabIndex = 8;
            this.lblAuthor.Text = "GARRALIA International";
            // 
            // lblProductName
            // 
            this.lblProductName.AutoSize = true;
            this.lblProductName.Location = new System.Drawing.Point(123, 27);
            this.lblProductName.Name = "lblProductName";
            this.lblProductName.Size = new System.Drawing.Size(134, 17);
            this.lblProductName.TabIndex = 7;
            this.lblProductName.Text = "GARRALIA Software Update";
            // 
            // lblStatus
            // 
            this.lblStatus.Location = new System.Drawing.Point(7, 151);
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(297, 18);
            this.lblStatus.TabIndex = 6;
            // 
            // progressBar
            // 
            this.progressBar.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.progressBar.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(229)))), ((int)(((byte)(119)))), ((int)(((byte)(38)))));
            this.progressBar.Location = new System.Drawing.Point(6, 172);
            this.progressBar.Name = "progressBar";
            this.progressBar.Size = new System.Drawing.Size(298, 18);
            this.progressBar.TabIndex = 4;
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Location = new System.Drawing.Point(7, 101);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(115, 17);
            this.label4.TabIndex = 3;
            this.label4.Text = "Available version:";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Location = new System.Drawing.Point(6, 76);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(107, 17);
            this.label3.TabIndex = 2;
            this.label3.Text = "Installed version:";
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(6, 51);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(51, 17);
            this.label2.TabIndex = 1;
            this.label2.Text = "Author:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(6, 27);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(95, 17);
            this.label1.TabIndex = 0;
            this.label1.Text = "Product name:";
            // 
            // groupBox1
            // 
            this.groupBox1.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.groupBox1.Controls.Add(this.lblMandatory);
            this.groupBox1.Controls.Add(this.lblServerVersion);
            this.groupBox1.Controls.Add(this.lblLocalVersion);
            this.groupBox1.Controls.Add(this.lblAuthor);
            this.groupBox1.Controls.Add(this.lblProductName);
            this.groupBox1.Controls.Add(this.lblStatus);
            this.groupBox1.Controls.Add(this.progressBar);
            this.groupBox1.Controls.Add(this.label4);
            this.groupBox1.Controls.Add(this.label3);
            this.groupBox1.Controls.Add(this.label2);
            this.groupBox1.Controls.Add(this.label1);
            this.groupBox1.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.groupBox1.Location = new System.Drawing.Point(12, 12);
            this.groupBox1.Name = "groupBox1";
            this.groupBox1.Size = new System.Drawing.Size(310, 200);
            this.groupBox1.TabIndex = 2;
            this.groupBox1.TabStop = false;
            this.groupBox1.Text = "New version available:";
            // 
            // lblMandatory
            // 
            this.lblMandatory.AutoSize = true;
            this.lblMandatory.Font = new System.Drawing.Font("Century Gothic", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblMandatory.ForeColor = System.Drawing.Color.DarkOrange;
            this.lblMandatory.Location = new System.Drawing.Point(10, 128);
            this.lblMandatory.Name = "lblMandatory";
            this.lblMandatory.Size = new System.Drawing.Size(214, 16);
            this.lblMandatory.TabIndex = 11;
            this.lblMandatory.Text = "Mandatory update. Installing it now!";
            // 
            // lblServerVersion
            // 
            this.lblServerVersion.AutoSize = true;
            this.lblServerVersion.Location = new System.Drawing.Point(123, 101);
            this.lblServerVersion.Name = "lblServerVersion";
            this.lblServerVersion.Size = new System.Drawing.Size(45, 17);
            this.lblServerVersion.TabIndex = 10;
            this.lblServerVersion.Text = "0.0.2.0";
            // 
            // FormSoftwareUpdate
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(334, 261);
            this.Controls.Add(this.btnInstall);
            this.Controls.Add(this.groupBox1);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "FormSoftwareUpdate";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Check for updates";
            this.Shown += new System.EventHandler(this.FormSoftwareUpdate_Shown);
            this.groupBox1.ResumeLayout(false);
            this.groupBox1.PerformLayout();
            this.ResumeLayout(false);
        }

        /// <summary>
        /// Lets UpdateProgressBar re-enter itself through Control.Invoke.
        /// </summary>
        private delegate void UpdateProgressBarCallback(int value);
	}
}
