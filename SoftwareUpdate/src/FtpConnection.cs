/*
 * Downloads one file over FTP with the Starksoft FtpClient and reports progress through two
 * caller-supplied delegates. SetupFTPParameters must run before DownloadFile, because it sets the
 * host, port 21, binary type and passive mode on the shared client and stores the credentials that
 * Open uses. While GetFile runs, the client raises TransferProgress, which turns running byte
 * counts into a percentage, and TransferComplete, which sets the flag DownloadFile waits on. After
 * that wait, the local length is compared with the remote size to set p_Success. Abort and the p_
 * properties act on the same client and flags.
 */
using System;
using System.Timers;
using System.IO;
using System.Security.Permissions;
using System.Security.Principal;
using Starksoft.Net.Ftp;

namespace SoftwareUpdate
{
	internal class FtpConnection
	{
		public DelegateUpdateProgressBar m_DelegateUpdateProgressBar;
		public DelegateSetupProgressBar m_DelegateSetupProgressBar;
		private FtpClient ftp;
		private bool chkRestart;
		private const int BUFFERSIZE = 32768;
		private bool m_Aborted;
		private bool m_Success;
		private string m_server;
		private string m_username;
		private string m_passwd;
		private string m_remoteFile;
		private string m_localFile;
		/// <summary>
		/// A double, so the progress division gives a fraction rather than an integer quotient.
		/// </summary>
		private double m_filesize;
		/// <summary>
		/// Written by the TransferComplete handler and polled by DownloadFile.
		/// </summary>
		private bool m_complete = false;
		private int m_BytesTransferred;

		/// <summary>
		/// One client per instance, reused for every download; DownloadFile closes its connection
		/// each time.
		/// </summary>
		public FtpConnection(DelegateUpdateProgressBar upb, DelegateSetupProgressBar spb)
		{
			ftp = new FtpClient();
			this.m_DelegateUpdateProgressBar = upb;
			this.m_DelegateSetupProgressBar = spb;
		}

		// Stores the FTP connection parameters and applies them to the client
		public void SetupFTPParameters(string server, string username, string password)
		{
            m_server = server;
            m_username = username;
            m_passwd = password;

            // setProperties reads the fields assigned just above, so the assignments must come
            // first.
            this.setProperties();
		}

		/// <summary>
		/// 	Connects to the FTP server, changes to the given path and transfers the
		/// remote file to the local drive, reporting progress.
		/// </summary>
		public void DownloadFile(string path, string localfile, string remotefile)
		{
            // Reset per call, so p_Success reports only the current download.
            m_filesize = 0;
            FileStream OutStream = null;
            m_Success = false;

            this.m_remoteFile = remotefile;
            this.m_localFile = localfile;

            // The setup delegate is called once per download, before connecting; the update
            // delegate later receives values from 0 to 100.
            this.m_DelegateSetupProgressBar.Invoke(0, 100, 0);

            SingletonLogger.Logger.Log.Instance.LogMsg("Connecting to " + ftp.Host, SingletonLogger.Logger.Log.Level.DEBUG);

            try
            {
			// Connect to the FTP server
			ftp.Open(this.m_username, this.m_passwd);

                // Switch to appropriate file
                try
                {
                    // The path is wrapped in slashes, so "updates" becomes "/updates/"; the
                    // rethrown error is prefixed again with "ERROR:" by the outer catch.
                    ftp.ChangeDirectory("/" + path + "/");
                }
                catch (System.Exception e)
                {
                    throw new Exception("Error Changing Directory Transfer: An error has occured: " + e.Message);
                }


                SingletonLogger.Logger.Log.Instance.LogMsg("Changed directory.", SingletonLogger.Logger.Log.Level.DEBUG);


                // Get the size of the file on the server
                try
                {
                    // The remote size is needed for both the progress percentage and the final
                    // length check.
                    this.m_filesize = ftp.GetFileSize(this.m_remoteFile);
                }
                catch (System.Exception e)
                {
                    throw new Exception("Error Initializing Transfer: An error has occured: " + e.Message);
                }


                SingletonLogger.Logger.Log.Instance.LogMsg("Got remote filesize.", SingletonLogger.Logger.Log.Level.DEBUG);

                // Open the local file for writing (or appending if restart is a go)
                if (this.chkRestart)
                {
                    // In append mode, a local file at least as long as the remote one throws at
                    // once; the stream is still closed in finally.
                    OutStream = new FileStream(this.m_localFile, FileMode.Append, FileAccess.Write);

                    SingletonLogger.Logger.Log.Instance.LogMsg("restart, opened local filestream.", SingletonLogger.Logger.Log.Level.DEBUG);
                    if (OutStream.Length >= this.m_filesize)
                    {
                        SingletonLogger.Logger.Log.Instance.LogMsg(this.m_localFile + " is larger than the file on the server. No data was transferred...", SingletonLogger.Logger.Log.Level.ERROR);
                        throw new Exception("Locale file is larger than the file on the server. No data was transferred.");
                    }
                    else
                        SingletonLogger.Logger.Log.Instance.LogMsg("Restarting at " + OutStream.Length.ToString() + "...", SingletonLogger.Logger.Log.Level.WARN);
                }
                else
                {
                    // Create truncates any existing local file before writing.
                    OutStream = new FileStream(this.m_localFile, FileMode.Create, FileAccess.Write);
                    SingletonLogger.Logger.Log.Instance.LogMsg("Opened local filestream.", SingletonLogger.Logger.Log.Level.DEBUG);
                }


                SingletonLogger.Logger.Log.Instance.LogMsg("Sending GET command.", SingletonLogger.Logger.Log.Level.DEBUG);

                // Initiate the download and display the result
                ftp.TransferProgress += new EventHandler<TransferProgressEventArgs>(this.ftp_TransferProgress);
                // The handlers are subscribed per call and removed in finally, so the reused
                // client does not pile up handlers across downloads.
                ftp.TransferComplete += new EventHandler<TransferCompleteEventArgs>(this.ftp_TransferComplete);

                this.m_complete = false;

                SingletonLogger.Logger.Log.Instance.LogMsg("Downloading file " + this.m_remoteFile + "...", SingletonLogger.Logger.Log.Level.DEBUG);


                this.m_BytesTransferred = 0;
                // Cleared right before GetFile, so a flag left by an earlier download cannot end
                // the wait early.
                this.m_complete = false;

                // Writes into OutStream; the next line spins until ftp_TransferComplete sets
                // m_complete.
                ftp.GetFile(this.m_remoteFile, OutStream, false);

                while (this.m_complete == false) ; // Wait until complete

                this.m_Aborted = false;
                // Success requires an exact length match; otherwise the method still returns
                // normally, with p_Success false.
                if (OutStream.Length == this.m_filesize)
                {
                    SingletonLogger.Logger.Log.Instance.LogMsg(this.m_remoteFile + " downloaded successfully.", SingletonLogger.Logger.Log.Level.DEBUG);

                    this.m_Success = true;
                }

                return;
            }
            catch (Exception e)
            {
                SingletonLogger.Logger.Log.Instance.LogMsg("ERROR:" + e.Message, SingletonLogger.Logger.Log.Level.ERROR);
                // Only the message is carried on; the original exception object is not attached.
                throw new Exception("ERROR:" + e.Message);
            }
            finally
            {
                //	Release ressources
                ftp.TransferProgress -= new EventHandler<TransferProgressEventArgs>(this.ftp_TransferProgress);
                ftp.TransferComplete -= new EventHandler<TransferCompleteEventArgs>(this.ftp_TransferComplete);
                // OutStream is null when the failure happened before the local file was opened.
                if (OutStream != null)
                    OutStream.Close(); // Close stream

                // Give ressources back to system or next read will fail
                try
                {
                    // Close errors are only logged, so they never replace an exception already
                    // propagating from the try block.
                    if (ftp.IsConnected)
                        ftp.Close();
                }
                catch (System.Exception err)
                {
                    SingletonLogger.Logger.Log.Instance.LogMsg("Could not succesfully close the FTP connection: " + err.Message, SingletonLogger.Logger.Log.Level.ERROR);
                }
            }
        }

        private void ftp_TransferProgress(object sender, TransferProgressEventArgs e)
        {
            // Each event's count is added to a total that is reset per download.
            this.m_BytesTransferred = this.m_BytesTransferred + e.BytesTransferred;

            // With a 2000-byte file and 500 bytes so far, the result is (500 / 2000) * 100 = 25;
            // values above 100 are clamped.
            int progress = (int)((this.m_BytesTransferred / this.m_filesize) * 100);
            if (progress > 100) progress = 100;

            SingletonLogger.Logger.Log.Instance.LogMsg(progress.ToString() + "% of " + this.m_remoteFile + " downloaded.", SingletonLogger.Logger.Log.Level.DEBUG);

            // update progress bar
            this.m_DelegateUpdateProgressBar.Invoke(progress);
        }

        private void ftp_TransferComplete(object sender, TransferCompleteEventArgs e)
        {
            this.m_complete = true;
        }

        private void setProperties()
        {
            // Setup FTP parameters: Port, Server, transfer type and mode
            ftp.Port = 21;
            ftp.Host = this.m_server;
            ftp.FileTransferType = TransferType.Binary;
            ftp.DataTransferMode = TransferMode.Passive;
        }

        /// <summary>
        /// The flag stays set until DownloadFile resets it after its wait loop ends.
        /// </summary>
        public void Abort()
        {
            this.m_Aborted = true;
            ftp.Abort();
        }
        public bool p_Abort
        {
            get
            {
                return this.m_Aborted;
            }
        }
        public bool p_Connected
        {
            get
            {
                return ftp.IsConnected;
            }
        }
        public bool p_Success
        {
            get
            {
                return this.m_Success;
            }
        }
        /// <summary>
        /// Passes straight through to the client's TCP timeout.
        /// </summary>
        public int p_Timeout
        {
            get
            {
                return ftp.TcpTimeout;
            }
            set
            {
                ftp.TcpTimeout = value;
            }
        }
        public override string ToString()
        {
            return "Host " + ftp.Host;
        }
	}
}
