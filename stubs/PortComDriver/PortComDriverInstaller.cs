// Stand-in for the COM port driver installer, part of the machine's host side: the driver counts
// as installed while its marker file exists (PORTCOM_DRIVER_MARKER, by default
// $PUBLIC/Documents/GARRALIA/PortComDriver.installed), and its setup process creates the marker.
using System.Collections;
using System.Configuration.Install;
using System.Diagnostics;
using System.IO;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIAPortComDriverInstallation
{
    public delegate void DelegateDisplayMessageBox(string text, string caption);

    public delegate void DelegateDisplayLog(string text, LogLevel logLevel, bool bold = false, bool displayTime = true);

    public class DriverSetup
    {
        public Process p_DriverInstallProcess { get; set; }
    }

    public class PortComDriverInstaller : Installer
    {
        public DelegateDisplayMessageBox delegateDisplayMessageBox;
        public DelegateDisplayLog delegateDisplayLog;

        public DriverSetup p_DriverSetup { get; private set; }

        private static string MarkerPath
        {
            get
            {
                return System.Environment.GetEnvironmentVariable("PORTCOM_DRIVER_MARKER")
                       ?? Path.Combine(System.Environment.GetEnvironmentVariable("PUBLIC") ?? ".", "Documents", "GARRALIA", "PortComDriver.installed");
            }
        }

        public bool IsPortComDriverInstalled()
        {
            return File.Exists(MarkerPath);
        }

        /// <summary>
        /// Starts the driver setup; the caller waits for p_DriverSetup.p_DriverInstallProcess.
        /// </summary>
        public override void Install(IDictionary stateSaver)
        {
            delegateDisplayLog?.Invoke("Installing the COM port driver...", LogLevel.Pending);
            delegateDisplayMessageBox?.Invoke("The COM port driver will now be installed.", "Driver installation");
            ProcessStartInfo setup = new ProcessStartInfo("/bin/sh", "-c 'mkdir -p \"$(dirname \"$0\")\" && touch \"$0\"' \"" + MarkerPath + "\"")
            {
                UseShellExecute = false
            };
            p_DriverSetup = new DriverSetup { p_DriverInstallProcess = Process.Start(setup) };
        }
    }
}
