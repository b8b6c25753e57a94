/*
 * Holds the two event payloads of the updater: a log message with its level, and a
 * downloaded/total byte pair for download progress.
 */
using System;
using SingletonLogger.Logger;

namespace SoftwareUpdate
{
	/// <summary>
	/// Immutable message and level pair raised by ExtranetProxyClient.LogMessage; it does not
	/// derive from EventArgs.
	/// </summary>
	public class LogEventArgs
	{
		private string _message;
		private Log.Level _level;

		public string Message
		{
			get { return _message; }
		}
		public Log.Level Level
		{
			get { return _level; }
		}

		public LogEventArgs(string Message, Log.Level Level)
		{
			_message = Message;
			_level = Level;
		}
	}

	public class DownloadProgressChangedArgs : EventArgs
	{
		private long _BytesDownload;
		private long _TotalBytes;

		/// <summary>
		/// Stores the byte counts exactly as given; no check ties BytesDownload to the total.
		/// </summary>
		public DownloadProgressChangedArgs(long BytesDownload, long TotleBytes)
		{
			_BytesDownload = BytesDownload;
			_TotalBytes = TotleBytes;
		}

		public long BytesDownloaded
		{
			get { return _BytesDownload; }
		}

		public long TotleBytes
		{
			get { return _TotalBytes; }
		}
	}
}
