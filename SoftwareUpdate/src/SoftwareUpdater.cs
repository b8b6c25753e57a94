/*
 * Asks the extranet web service whether a newer build of a given assembly exists and records the
 * outcome. It then raises OnUpdateChecked and, when an update is offered, opens the update window
 * on its own UI thread. CheckForSoftwareUpdates must run before ShowUpdater or the
 * assembly-attribute properties, because it sets the assembly, code name, environment and version
 * fields that they read. The local version is sent packed by General. Only the first returned
 * update image decides whether the update is optional or required. ThreadForm receives these
 * values and runs FormSoftwareUpdate independently of the caller.
 */
using System;
using System.Reflection;
using System.Threading;
using GARRALIA.SharedClasses;
using WebserviceInterface;
using SoftwareUpdate.Helpers;
using System.IO;
using SingletonLogger.Logger;
using SoftwareUpdate.Properties;
using GARRALIA.SharedClasses.Enums;
using Environment = GARRALIA.SharedClasses.Enums.Environment;

namespace SoftwareUpdate
{
    public class SoftwareUpdater
    {
        #region Events

        /// <summary>
        /// Outcome of a check, delivered to subscribers through UpdateEventArgs.
        /// </summary>
        public enum UpdateCheck
        {
            NoUpdates,
            OptionalUpdate,
            RequiredUpdate
        }

        /// <summary>
        /// Raised synchronously on the thread that called CheckForSoftwareUpdates, at most once per
        /// check.
        /// </summary>
        public event OnUpdateCheckedEventHandler OnUpdateChecked;

        protected virtual void UpdateChecked(UpdateEventArgs e)
        {
            if (OnUpdateChecked != null)
                OnUpdateChecked(this, e);
        }

        #endregion

        private delegate void ShowUpdaterDelegate(UpdateCheck updateCheck, UpdateRequestResponse updateResponse);

        private ExtranetProxyClient _extranet;
        private Boolean _softwareUpdateAvailable;
        private Boolean _softwareUpdateRequired;
        private String _updateFolder;
        private String _localVersion;
        private Int32 _ilocalVersion;
        private String _serverVersion;
        private Assembly _assembly;
        private bool _appDebug;

        private SoftwareCode _applicationCodeName;
        private Environment _environment;

        public Boolean SoftwareUpdateAvailable
        {
            get { return _softwareUpdateAvailable; }
        }

        public Boolean SoftwareUpdateRequired
        {
            get { return _softwareUpdateRequired; }
        }

        private SoftwareCode ApplicationCodeName
        {
            get { return _applicationCodeName; }
        }

        private Environment Environment
        {
            get { return _environment; }
        }

        private SoftwareUpdater()
        {
            _updateFolder = String.Empty;
            _extranet = new ExtranetProxyClient(null, null);
        }

        public SoftwareUpdater(String UpdateFolder)
        {
            _updateFolder = UpdateFolder;
            _extranet = new ExtranetProxyClient(null, null);
        }

        /// <summary>
        /// Passes the proxy and credentials on to the client, whereas the other constructors pass
        /// nulls.
        /// </summary>
        public SoftwareUpdater(String UpdateFolder, ExtranetProxy Extranet, String username, String password)
        {
            _updateFolder = UpdateFolder;
            _extranet = new ExtranetProxyClient(Extranet, username, password);
        }

        #region Assembly Attribute Accessors

        private String AssemblyProduct
        {
            get
            {
                // Reads from _assembly, which only CheckForSoftwareUpdates sets. Returns an empty
                // string when the attribute is absent.
                Object[] attributes = _assembly.GetCustomAttributes(typeof(AssemblyProductAttribute), false);
                if (attributes.Length == 0)
                    return "";

                return ((AssemblyProductAttribute) attributes[0]).Product;
            }
        }

        private String AssemblyCompany
        {
            get
            {
                Object[] attributes = _assembly.GetCustomAttributes(typeof(AssemblyCompanyAttribute), false);
                if (attributes.Length == 0)
                    return "";

                return ((AssemblyCompanyAttribute) attributes[0]).Company;
            }
        }

        private Version AssemblyVersion
        {
            get { return _assembly.GetName().Version; }
        }

        #endregion

        #region Updater Functions

        /// <summary>
        /// Runs synchronously and blocks on the web service call. Any exception ends the check with
        /// a logged error, no event and no window.
        /// </summary>
        public void CheckForSoftwareUpdates(SoftwareCode ApplicationCodeName, Environment Environment, Assembly Assembly, Boolean _isStartupCheck, Int64 licSerialNo = 0, Int64 LicNo = 0)
        {
            // The try also covers the OnUpdateChecked handlers, so an exception thrown by a
            // subscriber is caught and logged here as a failed check.
            try
            {
                _assembly = Assembly;

                _applicationCodeName = ApplicationCodeName;

                _localVersion = AssemblyVersion.ToString();

                _ilocalVersion = General.GetAppVersion(AssemblyVersion);

                _environment = Environment;

                long licNp = licSerialNo;
                long licno = LicNo;

                //  Ask (using SOAP) the extranet for a software update...
                UpdateRequestResponse response = _extranet.CreateSoftwareUpdateRequest(
                    _applicationCodeName, _ilocalVersion, false, 
                    _environment, licNp, licno);

                Log.Instance.LogMsg(response.friendlyMessage);

                if (response.updateImages.Count == 0)
                {
                    Log.Instance.LogMsg("No software update available.");

                    _softwareUpdateAvailable = false;
                    _softwareUpdateRequired = false;

                    // Blocks the calling thread for one second before the NoUpdates event is
                    // raised.
                    Thread.Sleep(1000);

                    UpdateChecked(new UpdateEventArgs(UpdateCheck.NoUpdates, _isStartupCheck));
                }
                else
                {
                    // Any images after the first are ignored.
                    UpdateImage image = response.updateImages[0];

                    _softwareUpdateAvailable = true;
                    _softwareUpdateRequired = image.updateRequired;

                    String filename = Path.Combine(_updateFolder, image.fileName);

                    // The local version is rebuilt from the packed integer so that it goes through
                    // the same formatting routine as the server version.
                    _localVersion = General.VersionToString(_ilocalVersion);

                    _serverVersion = General.VersionToString(image.version);

                    // The event is raised first. The update window then opens for both required
                    // and optional updates.
                    if(_softwareUpdateRequired)              
                    {
                        // The log shows the raw packed integer rather than the dotted string.
                        Log.Instance.LogMsg("A REQUIRED software update (version " + image.version + ") is available.", Log.Level.WARN);

                        UpdateChecked(new UpdateEventArgs(UpdateCheck.RequiredUpdate, _isStartupCheck, _serverVersion, response));
                    }
                    else
                    {
                        Log.Instance.LogMsg("An OPTIONAL software update (version " + image.version + ") is available.", Log.Level.WARN);

                        UpdateChecked(new UpdateEventArgs(UpdateCheck.OptionalUpdate, _isStartupCheck, _serverVersion, response));
                    }
                    
                    //  Show the updater...
                    ShowUpdater(response);

                }
            }
            catch (Exception ex)
            {
                Log.Instance.LogMsg("The software update check failed: " + ex.Message, Log.Level.ERROR);
            }
        }

        #endregion

        /// <summary>
        /// Opens the window without a service response.
        /// </summary>
        private void ShowUpdater()
        {
            ShowUpdater(null);
        }

        private void ShowUpdater(UpdateRequestResponse _updateResponse)
        {
            // AssemblyProduct and AssemblyCompany read _assembly, so this needs a prior call to
            // CheckForSoftwareUpdates.
            ThreadForm updateForm = new ThreadForm(_updateFolder, AssemblyProduct, AssemblyCompany, _localVersion, _serverVersion, _updateResponse, _appDebug, this.ApplicationCodeName, this.Environment);

            ThreadStart threadStarter = new ThreadStart(updateForm.StartUiThread);
            // Returns immediately without waiting for the window. A new Thread is a foreground
            // thread by default, so it keeps the process alive while the form is open.
            new Thread(threadStarter) { Name = "UI Thread" }.Start();
        }
    }

}
