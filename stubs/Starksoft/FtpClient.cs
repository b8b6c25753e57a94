// Stand-in for the Starksoft FTP client (not served by any registry): the members FtpConnection
// calls, handing each transfer to the served FluentFTP client.
using System;
using System.IO;
using FluentFTP;

namespace Starksoft.Net.Ftp
{
    public enum TransferType
    {
        Binary,
        Ascii
    }

    public enum TransferMode
    {
        Active,
        Passive
    }

    public class TransferProgressEventArgs : EventArgs
    {
        public TransferProgressEventArgs(int bytesTransferred)
        {
            BytesTransferred = bytesTransferred;
        }

        /// <summary>
        /// Bytes read by this step of the transfer.
        /// </summary>
        public int BytesTransferred { get; }
    }

    public class TransferCompleteEventArgs : EventArgs
    {
    }

    public class FtpClient
    {
        private FluentFTP.FtpClient client;

        public string Host { get; set; }
        public int Port { get; set; } = 21;
        /// <summary>
        /// FileTransferType is never read in this stub, so every transfer goes as binary, whereas
        /// the real client makes an ASCII transfer when Ascii is set.
        /// </summary>
        public TransferType FileTransferType { get; set; } = TransferType.Binary;
        public TransferMode DataTransferMode { get; set; } = TransferMode.Passive;
        public int TcpTimeout { get; set; } = 30000;

        public bool IsConnected
        {
            get { return client != null && client.IsConnected; }
        }

        public event EventHandler<TransferProgressEventArgs> TransferProgress;
        public event EventHandler<TransferCompleteEventArgs> TransferComplete;

        public void Open(string user, string password)
        {
            client = new FluentFTP.FtpClient(Host, string.IsNullOrEmpty(user) ? "anonymous" : user, password ?? string.Empty, Port);
            client.Config.DataConnectionType = DataTransferMode == TransferMode.Passive ? FtpDataConnectionType.PASV : FtpDataConnectionType.PORT;
            client.Config.ConnectTimeout = client.Config.ReadTimeout = client.Config.DataConnectionConnectTimeout = client.Config.DataConnectionReadTimeout = TcpTimeout;
            client.Connect();
        }

        public void ChangeDirectory(string path)
        {
            client.SetWorkingDirectory(path);
        }

        public long GetFileSize(string path)
        {
            return client.GetFileSize(path);
        }

        /// <summary>
        /// Copies the remote file into the stream, reporting each step, and reports the end of
        /// the transfer before it returns.
        /// </summary>
        public void GetFile(string remotePath, Stream outStream, bool restart)
        {
            long reported = 0;
            client.DownloadStream(outStream, remotePath, restart ? outStream.Length : 0, progress =>
            {
                int step = (int)(progress.TransferredBytes - reported);
                reported = progress.TransferredBytes;
                if (step > 0)
                    TransferProgress?.Invoke(this, new TransferProgressEventArgs(step));
            });
            outStream.Flush();
            TransferComplete?.Invoke(this, new TransferCompleteEventArgs());
        }

        public void Close()
        {
            client?.Disconnect();
        }

        public void Abort()
        {
            client?.Dispose();
        }
    }
}
