/*
 * Treats the sensor as a small byte-addressed memory reached over a serial line at 9600 baud, 8
 * data bits and even parity. ReadData and WriteData each reopen the port, send one checksummed
 * frame for a single address, wait 250 ms and close the port again, trying up to three times.
 * Multi-byte fields are built from consecutive addresses in little-endian order, and
 * InitSensorInfo gathers them into a fresh SensorInfo. WriteRaw and ReadRaw instead exchange
 * bootloader messages on a port the caller has opened, and they leave it open. The port is a
 * static field, so every instance shares it.
 */
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using System;
using System.IO.Ports;
using System.Numerics;
using System.Windows.Forms;
using System.Threading;
using LorreLix.Firmware;

namespace LorreLix.Communication
{
    public class CONMONSenseSensor
    {
        #region enums
        public enum LockState
        {
            Locked,		// Got the right value of address 105
            Unlocked,	// Got the right value of address 111
            Unknown		// All other cases, wrong computer or wrong capability
        }

        public enum ConmonsenseTypeEnum
        {
            Other,
            RSC10x
        }

        public enum PortState
        {
            Closed,
            Opened
        }
        #endregion

        #region variables
        /// <summary>
        /// Static, so each new instance's constructor replaces the port and its settings for every
        /// other instance too.
        /// </summary>
        private static SerialPort m_SerialPort;
        /// <summary>
        /// Only p_LockState reads or writes this, and no method in this class sets it.
        /// </summary>
        private LockState m_LockState;

        /// <summary>
        /// data of the sensor plugged
        /// <remarks>'p' prefix stands for 'Property'</remarks>
        /// </summary>
        public SensorInfo m_SensorInfo;

        public DelegateDisplayLog delegateDisplayLog;

        //we use this variable to use the actual opened port. So we can reopen it after an unauthorized access exception
        private bool unauthorizedAccessComPort = false;
        #endregion

        #region properties
        /// <summary>
        /// Set when OpenPort(string) fails with UnauthorizedAccessException and cleared by its next
        /// success; OpenPort() leaves it untouched.
        /// </summary>
        public bool UnauthorizedAccessComPort => unauthorizedAccessComPort;

        /// <summary>
        /// Same object as the public m_SensorInfo field, which InitSensorInfo replaces with a new
        /// instance.
        /// </summary>
        public SensorInfo p_SensorInfo
        {
            get
            {
                return m_SensorInfo;
            }
            set
            {
                m_SensorInfo = value;
            }
        }
        #endregion

        /// <summary>
        /// Only the line settings are fixed here; the port name comes later from PortName or
        /// OpenPort(string). The 400 ms timeouts bound each Read and Write call.
        /// </summary>
        public CONMONSenseSensor()
        {
            m_SensorInfo = new SensorInfo();

            m_SerialPort = new SerialPort();

            m_SerialPort.BaudRate = 9600;
            m_SerialPort.Parity = Parity.Even;
            m_SerialPort.DataBits = 8;
            m_SerialPort.StopBits = StopBits.One;
            m_SerialPort.Handshake = Handshake.None;
            m_SerialPort.ReadTimeout = 400;
            m_SerialPort.WriteTimeout = 400;
        }

        public string PortName
        {
            get
            {
                return m_SerialPort.PortName;
            }
            set
            {
                m_SerialPort.PortName = value;
            }
        }
        public int PortBaudRate
        {
            get
            {
                return m_SerialPort.BaudRate;
            }
        }

        internal LockState p_LockState
        {
            get { return m_LockState; }
            set { m_LockState = value; }
        }

        /// <summary>
        /// Returns true when the port opens and both bootloader exchanges bring back their full 26
        /// and 21 bytes in time. Any exception, including a short reply from ReadRaw, closes the
        /// port and gives false. WriteRaw swallows its own errors, so a failed send shows up only
        /// as a missing reply.
        /// </summary>
        public bool DetectConMonSense(string portName)
        {
            // OpenPort returns -1 on any failure, and also sets UnauthorizedAccessComPort when
            // access is denied.
            if (OpenPort(portName) == -1)
            {
                return false;
            }
            else
            {
                try
                {
                    WriteRaw(FirmwareManagement.ENTER_BOOTLOADER_MSG); // Put the bootloader into listening
                    byte[] rcvdArray = ReadRaw(26);                     // 26 letters long answer
                    WriteRaw(FirmwareManagement.FORCE_RESET_MSG);      // Reset the uC
                    rcvdArray = ReadRaw(21);                     // 21 letters long answer
                    Thread.Sleep(1200);
                }
                catch (Exception)
                {
                    ClosePort();
                    return false;
                }

                ClosePort();
                return true;  // on peut avoir un exception if incorrect response, we dont check here !
            }
        }

        /// <summary>Check if the firmware is present in the user's sensor by asking the EEPROM.</summary>
        /// <param name="portName">The name of the port to check (ex. COM1)</param>
        public bool IsFirmwarePresentInSensor(string portName)
        {
            // Reads register 0x00 on the given port: 0xAA means present, and any exception gives
            // false.
            try
            {
                PortName = portName;
                // read address 0x00 content
                return ReadCONMONSense();
            }
            catch (Exception)
            {
                return false;
            }
        }

        /// <summary>
        /// Every field costs separate one-byte requests: 16 for the serial ID, 4 each for equipment
        /// number, PCB number and version, 3 each for calibration date and batch, and 1 each for
        /// issue and type. That makes 36 requests, each with a 250 ms wait, so the call takes at
        /// least 9 seconds. A failed read yields ReadData's fallback byte rather than an exception.
        /// </summary>
        public void InitSensorInfo()
        {
            int calibYear = 0, calibMonth = 0, calibDay = 0;
            int batchNo = 0, batchMonth = 0, batchYear = 0;

            // In case of set parameters in a sensor, reinit the class 
            m_SensorInfo = new SensorInfo();

            m_SensorInfo.p_PcbSerialId = ReadSerialID();
            m_SensorInfo.p_PcbIssue = Convert.ToInt32(ReadIssue());
            m_SensorInfo.p_EquipmentNr = ReadEqNo();
            m_SensorInfo.p_PcbNr = ReadPcbNo();

            ReadCalibrationDate(ref calibYear, ref calibMonth, ref calibDay);
            // If any part is 0 or 255, p_CalibratedOn keeps whatever new SensorInfo() set. Other
            // out-of-range values, such as month 13, reach the DateTime constructor, which throws
            // ArgumentOutOfRangeException.
            if (calibYear != 255 && calibMonth != 255 && calibDay != 255 && calibYear > 0 && calibMonth > 0 && calibDay > 0)
            {
                // The stored year byte counts years from 2000.
                calibYear = 2000 + calibYear;
                m_SensorInfo.p_CalibratedOn = new DateTime(calibYear, calibMonth, calibDay);
            }

            ReadBatch(ref batchNo, ref batchMonth, ref batchYear);
            m_SensorInfo.p_BatchNr = batchNo;
            m_SensorInfo.p_BatchMonth = batchMonth;
            m_SensorInfo.p_BatchYear = batchYear;

            // The byte is cast unchecked, so a value with no named SensorType member is kept as a
            // plain number.
            m_SensorInfo.p_SensorType = (SensorType)ReadSensorType();
            m_SensorInfo.p_FirmwareVersionNo = ReadVersion();
        }

        /// <summary>Get the conmonsense type of the actual sensor</summary>
        /// <returns>CS type</returns>
        public ConmonsenseTypeEnum GetCSSensorSWType()
        {
            // The equipment number is compared as decimal text. For example, 5741234 gives RSC10x,
            // and any negative number, which starts with "-", gives Other.
            string equipmentNr = ReadEqNo().ToString();
            if (equipmentNr.StartsWith("573") ||
                equipmentNr.StartsWith("574") ||
                equipmentNr.StartsWith("575"))
                return ConmonsenseTypeEnum.RSC10x;
            else
                return ConmonsenseTypeEnum.Other;
        }

        /// <summary>
        /// Open a port with the specified name and configure it.
        /// </summary>
        /// <param name="portName">The port name to open (ex : COM1)</param>
        /// <returns></returns>
        public int OpenPort(string portName)
        {
            try
            {
                // Closing first lets a port that is already open take a new name, because
                // SerialPort refuses a PortName change while the port is open.
                m_SerialPort.Close();
                m_SerialPort.PortName = portName;
                m_SerialPort.Open();
                unauthorizedAccessComPort = false;
                return 0;
            }
            catch (Exception e)
            {
                // The type is compared exactly, so only UnauthorizedAccessException itself raises
                // the flag; every other failure just returns -1.
                if (e.GetType() == typeof(UnauthorizedAccessException))
                {
                    unauthorizedAccessComPort = true;
                }

                return -1;
            }
        }
        /// <summary>
        /// Open a non-closed port.
        /// </summary>
        /// <returns>-1 if the port couldn't be open, 0 else.</returns>
        public int OpenPort()
        {
            // Reopens the port under the current PortName. ReadData and WriteData call this before
            // every request and close the port afterwards. Errors are printed and turned into -1.
            try
            {
                m_SerialPort.Close();
                m_SerialPort.Open();
                return 0;
            }
            catch (Exception e)
            {
                Console.WriteLine(e.ToString());
                return -1;
            }
        }
        /// <summary>
        /// Close the currently openened port if there is one.
        /// </summary>
        public void ClosePort()
        {
            if (m_SerialPort.IsOpen)
                m_SerialPort.Close();
        }

        /// <summary>
        /// Issues one ReadData per byte, from address upward. The byte cast wraps past 0xFF, so
        /// address 0xFE with length 4 reads 0xFE, 0xFF, 0x00 and 0x01.
        /// </summary>
        private byte[] ReadValue(byte address, byte length)
        {
            byte[] receiveBuffer = new byte[length];
            for (int i = 0; i < length; i++)
            {
                receiveBuffer[i] = ReadData((byte)(address + i));
            }
            return receiveBuffer;
        }

        /// <summary>
        /// The request frame is 0xAA, 0x00, address, 0x55, followed by a checksum that is their sum
        /// modulo 256. For address 0x20 the sum 0x11F gives checksum 0x1F. The six-byte reply is
        /// read back into the same buffer, and its last byte is the register value.
        /// </summary>
        public byte ReadData(byte address)
        {
            byte[] buffer = new byte[6];
            int i = 3; // try 3 times reading in case of failure
            while (i-- > 0)
            {

                try
                {
                    byte checksum = 0;
                    OpenPort();
                    // Dropping stale bytes keeps a late reply from an earlier exchange from being
                    // read as this one's answer.
                    m_SerialPort.DiscardInBuffer();
                    m_SerialPort.DiscardOutBuffer();
                    m_SerialPort.ReadExisting();

                    checksum += buffer[0] = 0xAA;
                    checksum += buffer[1] = 0;
                    checksum += buffer[2] = address;
                    checksum += buffer[3] = 0x55;
                    buffer[4] = checksum;
                    m_SerialPort.Write(buffer, 0, 5);
                    buffer[5] = 0xff;	// dummy value to confirm that the value is read in buffer
                    Thread.Sleep(250);	// need to add this sleep time, else the data command doesnt work
                    m_SerialPort.Read(buffer, 0, 6);
                    // Setting the counter to 0 ends the loop after the first attempt that
                    // completes without an exception.
                    i = 0;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                }
                finally
                {
                    if (m_SerialPort.IsOpen)
                        m_SerialPort.Close();
                }
            }
            // If no attempt completes, this is 0xFF when some attempt got past writing its
            // request, and 0 otherwise.
            return buffer[5];
        }

        /// <summary>
        /// Needs a port the caller has already opened. A single Read call returns whatever has
        /// arrived, so a reply shorter than dataBytes throws InvalidOperationException. No data
        /// within the 400 ms timeout throws the port's TimeoutException.
        /// </summary>
        public byte[] ReadRaw(int dataBytes)
        {
            byte[] buffer = new byte[dataBytes];
            int i = 0;
            try
            {
                i = m_SerialPort.Read(buffer, 0, dataBytes);
            }
            catch (Exception e)
            {
                throw (e);
            }

            if (i != dataBytes)
            {
                throw (new InvalidOperationException("Wrong number read"));
            }
            return buffer;
        }

        /// <summary>
        /// The frame is 0xAA, 0x00, address, 0xAA and data, followed by the modulo-256 sum of those
        /// five. For address 0x30 and data 2 the sum is 390, which gives checksum 0x86. No reply is
        /// read.
        /// </summary>
        public void WriteData(byte address, byte data)
        {
            int i = 3; // try 3 times writing in case of failure
            byte[] buffer = new byte[6];

            byte checksum = 0;

            checksum += buffer[0] = 0xAA;
            checksum += buffer[1] = 0;
            checksum += buffer[2] = address;
            checksum += buffer[3] = 0xAA;
            checksum += buffer[4] = data;
            buffer[5] = checksum;


            while (i-- > 0)
            {

                try
                {
                    // OpenPort() reports its own failure only as -1, so a port that would not open
                    // surfaces here as the exception from Write.
                    OpenPort();
                    m_SerialPort.Write(buffer, 0, 6);
                    Thread.Sleep(250);	// need to add this sleep time, else the data command doesnt work
                    i = 0;
                }
                catch (Exception e)
                {
                    Console.WriteLine(e.ToString());
                    // The last attempt's failure reaches the caller.
                    if (i == 0)
                        throw;
                }
                finally
                {
                    if (m_SerialPort.IsOpen)
                        m_SerialPort.Close();
                }
            }
        }

        /// <summary>
        /// The port must already be open; this method neither opens nor closes it. Write errors are
        /// discarded, and the fixed 250 ms wait runs only after a successful write.
        /// </summary>
        public void WriteRaw(byte[] data)
        {
            try
            {
                m_SerialPort.Write(data, 0, data.Length);
                Thread.Sleep(250);
            }
            catch (Exception)
            {
            }
        }

        public int ReadMode()
        {
            // The register byte is widened, so results range from 0 to 255.
            return Convert.ToInt16(ReadData(0x62));
        }
        public int ReadGain()
        {
            return Convert.ToInt16(ReadData(0x61));
        }
        public byte ReadRMS()
        {
            return ReadData(0x6F);
        }

        /// <summary>
        /// Three registers form a 24-bit factor, with 0x6C lowest and 0x6E highest. The frequency
        /// is factor times 1000000 divided by 2^20, then halved, so factor 0x100000 reads as
        /// 500000.
        /// </summary>
        public double ReadMixer()
        {
            const double baseFreq = 1000000d;
            const double factorDivisor = 1048576; // 0x100000
            uint factor = Convert.ToUInt32(ReadData(0x6C));
            factor += Convert.ToUInt32(ReadData(0x6D) * 256);
            factor += Convert.ToUInt32(ReadData(0x6E) * 65536);

            double fFreq = (baseFreq * factor) / factorDivisor;
            return fFreq / 2;
        }
        /// <summary>
        /// Four registers hold a single-precision float in little-endian order, and the method
        /// returns 20 times its log10. A stored 10.0 gives 20, a stored 0 gives negative infinity,
        /// and a negative value gives NaN.
        /// </summary>
        public double ReadSensorComp()
        {
            byte[] comp = new byte[4];
            comp[0] = ReadData(0x90);
            comp[1] = ReadData(0x91);
            comp[2] = ReadData(0x92);
            comp[3] = ReadData(0x93);
            return 20 * Math.Log10(Convert.ToDouble(System.BitConverter.ToSingle(comp, 0)));
        }

        public bool ReadCONMONSense()
        {
            // Failed reads fall back to 0xFF or 0, so they give false here.
            return ReadData(0x00) == 0xAA;
        }
        public int ReadVersion()
        {
            return BitConverter.ToInt32(ReadValue(0x68, 4), 0);
        }

        public string ReadSerialID()
        {
            byte[] id = new byte[17];

            // Register 0xFF becomes the least significant byte of the ID, and so on down to 0xF0.
            // The seventeenth byte stays 0, so the ID is never negative, and "X33" puts exactly
            // one 0 before its 32 digits.
            for (int i = 0; i < 16; i++)
            {
                id[i] = ReadData((byte)(0xFF - i));
            }
            BigInteger bid = new BigInteger(id);
            return bid.ToString("X33").Substring(1);
        }

        public int ReadEqNo()
        {
            // Reads addresses 0x01 to 0x04, lowest byte first, the same layout WriteEqNo writes.
            return BitConverter.ToInt32(ReadValue(0x01, 4), 0);
        }

        /// <summary>
        /// Reads addresses 0x10 to 0x13, the same layout WritePcbNo writes.
        /// </summary>
        public int ReadPcbNo()
        {
            return BitConverter.ToInt32(ReadValue(0x10, 4), 0);
        }

        public byte ReadIssue()
        {
            return ReadData(0x20);
        }

        public byte ReadSensorType()
        {
            return ReadData(0x30);
        }

        public void ReadCalibrationDate(ref int calibYear, ref int calibMonth, ref int calibDay)
        {
            byte[] calibDate = ReadValue(0x40, 3);
            calibYear = calibDate[0];
            calibMonth = calibDate[1];
            calibDay = calibDate[2];
        }

        public void ReadBatch(ref int batchNo, ref int batchMonth, ref int batchYear)
        {
            byte[] batch = ReadValue(0x50, 3);
            batchNo = batch[0];
            batchMonth = batch[1];
            batchYear = batch[2];
        }

        /// <summary>
        /// Mode 1 reads from 0x80 + amp and mode 2 from 0x70 + amp. Any other mode returns 0
        /// without touching the port. The byte cast wraps sums that fall out of range.
        /// </summary>
        public byte ReadComp(int amp, int mode)
        {
            if (mode == 1) return ReadData((byte)(0x80 + amp));
            if (mode == 2) return ReadData((byte)(0x70 + amp));
            else return 0x00;
        }

        /// <summary>
        /// Each byte is a separate WriteData call, so an exception partway through leaves the
        /// earlier bytes already written.
        /// </summary>
        public void WriteEqNo(int eqNo)
        {
            byte[] eqNoArr = BitConverter.GetBytes(eqNo);

            WriteData(0x01, eqNoArr[0]);
            WriteData(0x02, eqNoArr[1]);
            WriteData(0x03, eqNoArr[2]);
            WriteData(0x04, eqNoArr[3]);
        }

        public void WritePcbNo(int pcbNo)
        {
            byte[] pcbNoArr = BitConverter.GetBytes(pcbNo);

            WriteData(0x10, pcbNoArr[0]);
            WriteData(0x11, pcbNoArr[1]);
            WriteData(0x12, pcbNoArr[2]);
            WriteData(0x13, pcbNoArr[3]);
        }

        public void WriteSensorType(int sensorType)
        {
            WriteData(0x30, (byte)sensorType);
        }

        /// <summary>
        /// Each value keeps only its low 8 bits, so a year passed as 300 stores 44. InitSensorInfo
        /// adds 2000 to the stored year when reading it back.
        /// </summary>
        public void WriteCalibrationDate(int calibYear, int calibMonth, int calibDay)
        {
            WriteData(0x40, (byte)calibYear);
            WriteData(0x41, (byte)calibMonth);
            WriteData(0x42, (byte)calibDay);
        }
        public void WriteBatch(int batchNo, int batchMonth, int batchYear)
        {
            WriteData(0x50, (byte)batchNo);
            WriteData(0x51, (byte)batchMonth);
            WriteData(0x52, (byte)batchYear);
        }

        /// <summary>
        /// Works as the inverse of ReadMixer. An input of 500000 doubles to 1000000, and
        /// multiplying by 2^20/1000000 gives factor 0x100000, written as 0x00, 0x00, 0x10. A
        /// negative input makes Convert.ToUInt32 throw. From about 8000000 upward, the top byte
        /// exceeds 255 and Convert.ToByte throws after the two lower bytes are already written.
        /// </summary>
        public void WriteMixer(double mixer)
        {
            const double baseFreq = 1000000d;
            const double factorDivisor = 1048576; // 0x100000
            double fMixer = mixer * 2;
            uint factor = Convert.ToUInt32(Math.Round((fMixer * factorDivisor) / baseFreq, 0));
            WriteData(0x6C, Convert.ToByte(factor % (256)));
            WriteData(0x6D, Convert.ToByte((factor % (65536)) / 256));
            WriteData(0x6E, Convert.ToByte((factor) / 65536));
        }
        /// <summary>
        /// Converts decibels back to a linear float, so 20 becomes 10.0, and stores its four
        /// little-endian bytes at 0x90 to 0x93.
        /// </summary>
        public void WriteSensorComp(double comp)
        {
            comp = (float)Math.Pow(10, comp / 20);
            byte[] calib_comp = BitConverter.GetBytes((Single)comp);

            WriteData(0x90, calib_comp[0]);
            WriteData(0x91, calib_comp[1]);
            WriteData(0x92, calib_comp[2]);
            WriteData(0x93, calib_comp[3]);
        }

        public void WriteGain(int gain)
        {
            WriteData(0x61, (byte)gain);
        }

        public void WriteMode(int mode)
        {
            WriteData(0x62, (byte)mode);
        }
    }
}
