/*
 * Declares the delegate signatures for update-check results, log messages, progress-bar setup and
 * updates, and plain text messages used around the updater.
 */
using GARRALIA.SharedClasses;

namespace SoftwareUpdate
{
    public delegate void CheckUpdateStatus(SoftwareUpdater.UpdateCheck updateCheck);
    public delegate void OnLogMessageEventHandler(object sender,LogEventArgs e);
    public delegate void DelegateUpdateProgressBar( int value);
    public delegate void DelegateSetupProgressBar( int min, int max, int value);
    public delegate void DelegateMessage( string message);
    /// <summary>
    /// Signature of SoftwareUpdater.OnUpdateChecked; the updater passes itself as sender.
    /// </summary>
    public delegate void OnUpdateCheckedEventHandler(object sender, UpdateEventArgs e);

}
