/*
 * Starts one simulator process under mono for a single test. Each instance gets its own link path,
 * a registers file and an image file. The constructor waits for the simulator's first output line
 * and then checks that the link exists. Register reads the registers file, and Dispose stops the
 * process and removes the link.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;

namespace Tests
{
    /// <summary>
    /// The README's simulated sensor for one test, on a /dev/ttyUSB link of its own, with its
    /// registers and uploaded image readable from files.
    /// </summary>
    public sealed class SimulatedSensor : IDisposable
    {
        /// <summary>
        /// The simulator's executable is found relative to the test assembly's folder.
        /// </summary>
        private static readonly string Simulator = Path.GetFullPath(Path.Combine(Path.GetDirectoryName(typeof(SimulatedSensor).Assembly.Location),
            "../../../../stubs/SensorSimulator/bin/Debug/net48/SensorSimulator.exe"));
        private static int nextPort = 40;
        private readonly Process process;

        public SimulatedSensor(string kind, string options = "")
        {
            // Interlocked keeps ports unique across tests running in parallel; the first port
            // handed out is /dev/ttyUSB41.
            Port = "/dev/ttyUSB" + Interlocked.Increment(ref nextPort);
            RegistersFile = Path.GetTempFileName();
            ImageFile = Path.GetTempFileName();
            // Only the file name is kept: the registers file is removed, so it exists only once
            // the simulator writes it, while the image file stays as an empty file.
            File.Delete(RegistersFile);
            process = Process.Start(new ProcessStartInfo("mono",
                $"\"{Simulator}\" --kind {kind} --link {Port} --registers {RegistersFile} --image {ImageFile} {options}")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true,
                RedirectStandardError = true
            });
            // Blocks until the simulator prints its first line, which is taken as the sign that it
            // is ready.
            process.StandardOutput.ReadLine();
            if (!File.Exists(Port))
                throw new InvalidOperationException("the simulated sensor did not start: " + process.StandardError.ReadToEnd());
        }

        public string Port { get; }
        public string RegistersFile { get; }
        public string ImageFile { get; }

        public byte Register(int address)
        {
            // Each line reads as a hex address, an equals sign and a decimal value. Single throws
            // if the address is absent or listed twice.
            return File.ReadAllLines(RegistersFile).Select(l => l.Split('=')).Where(p => Convert.ToInt32(p[0], 16) == address)
                .Select(p => byte.Parse(p[1])).Single();
        }

        public void Dispose()
        {
            // A second call finds the process already exited and skips Kill, and File.Delete does
            // nothing for a link already removed.
            if (!process.HasExited)
                process.Kill();
            process.WaitForExit();
            File.Delete(Port);
        }
    }
}
