using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// The update stand-ins of the README for one test: an update list, an FTP server on port 21
    /// serving a setup file, and the record of the msiexec stand-in (which the test command puts
    /// on PATH).
    /// </summary>
    public sealed class UpdateService : IDisposable
    {
        private Process ftpServer;

        public UpdateService(string images)
        {
            Folder = Path.Combine(Path.GetTempPath(), "update-" + Guid.NewGuid().ToString("N"));
            Directory.CreateDirectory(Path.Combine(Folder, "ftp", "updates"));
            Directory.CreateDirectory(Path.Combine(Folder, "public"));
            File.WriteAllText(Path.Combine(Folder, "updates.xml"), "<updates>" + images + "</updates>");
            Environment.SetEnvironmentVariable("EXTRANET_UPDATE_LIST", Path.Combine(Folder, "updates.xml"));
            Environment.SetEnvironmentVariable("MSIEXEC_LOG", MsiexecLog);
            Environment.SetEnvironmentVariable("PUBLIC", Path.Combine(Folder, "public"));
        }

        public string Folder { get; }

        public string MsiexecLog
        {
            get { return Path.Combine(Folder, "msiexec.log"); }
        }

        /// <summary>
        /// Serves a setup file of the given size in the updates folder over FTP.
        /// </summary>
        public void Serve(string fileName, int size)
        {
            File.WriteAllBytes(Path.Combine(Folder, "ftp", "updates", fileName), new byte[size]);
            ftpServer = Process.Start(new ProcessStartInfo("/usr/bin/python3", "-m pyftpdlib -p 21 -d " + Path.Combine(Folder, "ftp"))
            {
                UseShellExecute = false,
                RedirectStandardError = true
            });
            ftpServer.ErrorDataReceived += (s, e) => { };
            ftpServer.BeginErrorReadLine();
            SpinWait.SpinUntil(() =>
            {
                try
                {
                    using (new TcpClient("localhost", 21))
                        return true;
                }
                catch (SocketException)
                {
                    return false;
                }
            }, 10000);
        }

        public void Dispose()
        {
            if (ftpServer != null && !ftpServer.HasExited)
            {
                ftpServer.Kill();
                ftpServer.WaitForExit();
            }
        }
    }
}
