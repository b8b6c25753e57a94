// Stand-in for a CONMONSense sensor (a device): a simulated sensor on a pseudo-terminal, listed as
// a serial port through a /dev/ttyUSB<n> link to the pty's slave, which it keeps open itself so that
// the program can close and reopen the port between frames. It answers the register frames
// (read AA 00 addr 55 sum: six bytes, the value last; write AA 00 addr AA data sum: stored) and the
// bootloader commands, keeping the uploaded blocks in the file named by --image.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Runtime.InteropServices;
using System.Text;

namespace SensorSimulator
{
    static class Program
    {
        [DllImport("libc", SetLastError = true)] static extern int posix_openpt(int flags);
        [DllImport("libc", SetLastError = true)] static extern int grantpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern int unlockpt(int fd);
        [DllImport("libc", SetLastError = true)] static extern IntPtr ptsname(int fd);
        [DllImport("libc", SetLastError = true)] static extern int open(string path, int flags);
        [DllImport("libc", SetLastError = true)] static extern IntPtr read(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern IntPtr write(int fd, byte[] buffer, IntPtr count);
        [DllImport("libc", SetLastError = true)] static extern int tcgetattr(int fd, byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int tcsetattr(int fd, int actions, byte[] termios);
        [DllImport("libc")] static extern void cfmakeraw(byte[] termios);
        [DllImport("libc", SetLastError = true)] static extern int symlink(string target, string link);

        private const int O_RDWR = 2, O_NOCTTY = 0x100;

        private static readonly byte[] Registers = new byte[256];
        private static readonly SortedDictionary<int, byte[]> Blocks = new SortedDictionary<int, byte[]>();
        private static readonly DateTime Started = DateTime.Now;
        private static string registersFile, imageFile;

        /// <summary>
        /// SensorSimulator --kind RSC00x|RSV|RSIE|RSC10x [--link /dev/ttyUSB0] [--corrupted]
        ///                 [--set 0x61=24]... [--registers FILE] [--image FILE]
        /// </summary>
        static int Main(string[] args)
        {
            string kind = Option(args, "--kind") ?? "RSC00x";
            string link = Option(args, "--link") ?? FreeLink();
            registersFile = Option(args, "--registers");
            imageFile = Option(args, "--image");

            Preset(kind);
            if (args.Contains("--corrupted"))
                Registers[0x00] = 0x00;
            for (int i = 0; i < args.Length - 1; i++)
                if (args[i] == "--set")
                    Set(args[i + 1]);
            if (registersFile != null && File.Exists(registersFile))
                foreach (string line in File.ReadAllLines(registersFile).Where(l => l.Contains("=")))
                    Set(line);
            SaveRegisters();

            int master = posix_openpt(O_RDWR | O_NOCTTY);
            if (master < 0 || grantpt(master) != 0 || unlockpt(master) != 0)
                return Fail("cannot open a pseudo-terminal");
            string slave = Marshal.PtrToStringAnsi(ptsname(master));
            int slaveFd = open(slave, O_RDWR | O_NOCTTY);
            byte[] termios = new byte[256];
            tcgetattr(slaveFd, termios);
            cfmakeraw(termios);
            tcsetattr(slaveFd, 0, termios);

            File.Delete(link);
            if (symlink(slave, link) != 0)
                return Fail("cannot link " + link + " to " + slave);
            AppDomain.CurrentDomain.ProcessExit += (s, e) => File.Delete(link);
            Console.CancelKeyPress += (s, e) => File.Delete(link);
            Console.WriteLine("Simulated {0} sensor on {1} ({2})", kind, link, slave);

            List<byte> frame = new List<byte>();
            byte[] one = new byte[1];
            while ((long)read(master, one, (IntPtr)1) == 1)
            {
                frame.Add(one[0]);
                byte[] answer = Answer(frame);
                if (answer != null)
                    write(master, answer, (IntPtr)answer.Length);
            }
            return 0;
        }

        /// <summary>
        /// The answer to a whole frame (and the frame cleared), or null while it is incomplete.
        /// Bytes that start no frame are dropped.
        /// </summary>
        private static byte[] Answer(List<byte> frame)
        {
            byte[] answer = null;
            if (frame[0] == 0xAA)
            {
                if (frame.Count < 5 || (frame[3] == 0xAA && frame.Count < 6))
                    return null;
                int length = frame[3] == 0xAA ? 6 : 5;
                byte sum = (byte)frame.Take(length - 1).Sum(b => b);
                if (frame[1] == 0 && frame[length - 1] == sum && frame[3] == 0x55)
                    answer = frame.Take(5).Concat(new[] { Read(frame[2]) }).ToArray();
                else if (frame[1] == 0 && frame[length - 1] == sum && frame[3] == 0xAA)
                {
                    Registers[frame[2]] = frame[4];
                    SaveRegisters();
                }
                frame.RemoveRange(0, length);
                return answer;
            }
            if (frame[0] == 0x55)
            {
                if (frame.Count < 2 || frame.Count < (frame[1] == 0x02 ? 74 : 10))
                    return null;
                byte[] command = frame.ToArray();
                frame.Clear();
                switch (command[1])
                {
                    case 0x00: // enter bootloader
                        return Padded(Encoding.ASCII.GetBytes("CONMONSense bootloader ready"), 36);
                    case 0x03: // erase flash
                        Blocks.Clear();
                        SaveImage();
                        return Padded(command.Concat(Encoding.ASCII.GetBytes("ERASED")), 21);
                    case 0x02: // one block: 4-byte word address, 64 data bytes
                        Blocks[BitConverter.ToInt32(command, 6)] = command.Skip(10).ToArray();
                        SaveImage();
                        return Padded(command.Concat(Encoding.ASCII.GetBytes("WRITTEN")), 85);
                    case 0x08: // checksum of the uploaded image
                        return Padded(command.Concat(BitConverter.GetBytes(Blocks.Values.SelectMany(b => b).Sum(b => (int)b))), 21);
                    default: // reset
                        return Padded(command.Concat(Encoding.ASCII.GetBytes("RESET")), 21);
                }
            }
            frame.RemoveAt(0);
            return null;
        }

        /// <summary>
        /// Register 0x6F is the RMS level, which rises and falls over a 20 s period.
        /// </summary>
        private static byte Read(byte address)
        {
            if (address == 0x6F)
                return (byte)(45 + 25 * Math.Sin((DateTime.Now - Started).TotalSeconds * Math.PI / 10));
            return Registers[address];
        }

        private static byte[] Padded(IEnumerable<byte> bytes, int length)
        {
            return bytes.Concat(Enumerable.Repeat((byte)0, length)).Take(length).ToArray();
        }

        /// <summary>
        /// Registers in the sensor's own layout for one kind of sensor.
        /// </summary>
        private static void Preset(string kind)
        {
            int pcbNo, equipmentNo, firmware;
            switch (kind)
            {
                case "RSV": pcbNo = 5690112; equipmentNo = 4410207; firmware = 7; break;
                case "RSIE": pcbNo = 5820031; equipmentNo = 4410315; firmware = 5; break;
                case "RSC10x": pcbNo = 5730044; equipmentNo = 5731208; firmware = 10; break;
                default: pcbNo = 5610123; equipmentNo = 4410102; firmware = 9; break;
            }
            Registers[0x00] = 0xAA;
            Put(0x01, BitConverter.GetBytes(equipmentNo));
            Put(0x10, BitConverter.GetBytes(pcbNo));
            Registers[0x20] = 4;                               // PCB issue
            Registers[0x30] = 1;                               // sensor type
            Put(0x40, new byte[] { 24, 5, 20 });               // calibrated on 2024-05-20
            Put(0x50, new byte[] { 17, 5, 24 });               // batch 17, May 2024
            Registers[0x61] = 48;                              // gain
            Registers[0x62] = 2;                               // mode: dynamic
            Put(0x68, BitConverter.GetBytes(firmware));
            Put(0x6C, new byte[] { 0x64, 0x3B, 0x01 });        // mixer 38500 Hz
            Put(0x90, BitConverter.GetBytes(2.0f));            // compensation 6 dB
            Put(0xF0, new byte[] { 0x1F, 0x3C, 0x5A, 0x77, 0x01, 0x23, 0x45, 0x67, 0x89, 0xAB, 0xCD, 0xEF, 0x10, 0x32, 0x54, 0x76 });
        }

        private static void Put(int address, byte[] bytes)
        {
            Array.Copy(bytes, 0, Registers, address, bytes.Length);
        }

        private static void Set(string assignment)
        {
            string[] parts = assignment.Split('=');
            Registers[Number(parts[0])] = (byte)Number(parts[1]);
        }

        private static int Number(string text)
        {
            text = text.Trim();
            return text.StartsWith("0x") ? int.Parse(text.Substring(2), NumberStyles.HexNumber) : int.Parse(text);
        }

        private static void SaveRegisters()
        {
            if (registersFile != null)
                File.WriteAllLines(registersFile, Registers.Select((value, address) => string.Format("0x{0:X2}={1}", address, value)));
        }

        /// <summary>
        /// One line per uploaded block: its word address, then its 64 bytes in hex.
        /// </summary>
        private static void SaveImage()
        {
            if (imageFile != null)
                File.WriteAllLines(imageFile, Blocks.Select(b => string.Format("{0:X8} {1}", b.Key, BitConverter.ToString(b.Value).Replace("-", ""))));
        }

        private static string Option(string[] args, string name)
        {
            int index = Array.IndexOf(args, name);
            return index >= 0 && index + 1 < args.Length ? args[index + 1] : null;
        }

        private static string FreeLink()
        {
            int n = 0;
            while (File.Exists("/dev/ttyUSB" + n) || Directory.GetFiles("/dev", "ttyUSB" + n).Length > 0)
                n++;
            return "/dev/ttyUSB" + n;
        }

        private static int Fail(string message)
        {
            Console.Error.WriteLine("SensorSimulator: " + message + " (" + Marshal.GetLastWin32Error() + ")");
            return 1;
        }
    }
}
