/*
 * Holds the values needed to build the update window so they can be handed to a new thread.
 * StartUiThread serves as that thread's entry point: it creates FormSoftwareUpdate on the thread,
 * runs a message loop until the form closes, then disposes it. Constructing a ThreadForm does no
 * UI work, so it can happen on any thread.
 */
using System;
using System.Windows.Forms;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using Environment = GARRALIA.SharedClasses.Enums.Environment;

namespace SoftwareUpdate
{
    public class ThreadForm
    {
        private string _updateFolder;
        private string _localVersion;
        private string _serverVersion;
        private string _productName;
        private string _author;
        private UpdateRequestResponse _updateResponse;
        private bool _appDebug;

        private SoftwareCode _appSoftwareCode;
        private Environment _appEnvironment;

        public ThreadForm(string UpdateFolder, string ProductName, string Author, string LocalVersion, string ServerVersion, UpdateRequestResponse UpdateResponse,
            bool AppDebug, SoftwareCode AppSoftwareCode, Environment AppEnvironment)
        {
            this._updateFolder = UpdateFolder;
            this._localVersion = LocalVersion;
            this._serverVersion = ServerVersion;
            this._productName = ProductName;
            this._author = Author;
            this._updateResponse = UpdateResponse;
            this._appDebug = AppDebug;
            this._appSoftwareCode = AppSoftwareCode;
            this._appEnvironment = AppEnvironment;

        }

        public void StartUiThread()
        {
            using(FormSoftwareUpdate form = new FormSoftwareUpdate(this._updateFolder, this._productName, this._author, this._localVersion, this._serverVersion, 
                                                                    this._updateResponse, this._appDebug, this._appSoftwareCode, this._appEnvironment))
            {
                // Blocks this thread until the form closes. The form belongs to the thread that
                // created it here.
                Application.Run(form);
            }
        }
    }
}
