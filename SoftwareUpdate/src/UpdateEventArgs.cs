/*
 * Carries the result of one update check to OnUpdateChecked subscribers as read-only values fixed
 * at construction.
 */
using GARRALIA.SharedClasses;

namespace SoftwareUpdate
{
    public class UpdateEventArgs
    {
        #region Private Fields
        private SoftwareUpdater.UpdateCheck _updateCheck;
        /// <summary>
        /// Passed straight through from the caller of CheckForSoftwareUpdates.
        /// </summary>
        private bool _isStartupCheck;
        private string _newVersion;
        private UpdateRequestResponse _response;
        #endregion

        #region Public Properties

        public SoftwareUpdater.UpdateCheck UpdateCheck
        {
            get { return this._updateCheck; }
        }

        public bool IsStartupCheck
        {
            get { return this._isStartupCheck; }
        }

        public string NewVersion
        {
            get { return this._newVersion; }
        }

        /// <summary>
        /// The full service reply for an offered update; null unless the four-argument constructor
        /// was used.
        /// </summary>
        public UpdateRequestResponse Response
        {
            get { return this._response; }
        }

        #endregion

        /// <summary>
        /// Leaves NewVersion and Response null.
        /// </summary>
        public UpdateEventArgs(SoftwareUpdater.UpdateCheck UpdateCheck, bool IsStartupCheck)
        {
            this._updateCheck = UpdateCheck;
            this._isStartupCheck = IsStartupCheck;
        }

        /// <summary>
        /// Leaves Response null.
        /// </summary>
        public UpdateEventArgs(SoftwareUpdater.UpdateCheck UpdateCheck, bool IsStartupCheck, string NewVersion)
        {
            this._updateCheck = UpdateCheck;
            this._isStartupCheck = IsStartupCheck;
            this._newVersion = NewVersion;
        }

        public UpdateEventArgs(SoftwareUpdater.UpdateCheck UpdateCheck, bool IsStartupCheck, string NewVersion, UpdateRequestResponse Response)
        {
            this._updateCheck = UpdateCheck;
            this._isStartupCheck = IsStartupCheck;
            this._newVersion = NewVersion;
            this._response = Response;
        }
    }
}
