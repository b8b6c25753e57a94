/*
 * Reads and writes single-byte registers of a device on a serial link, and builds multi-byte
 * identity, calibration, batch, mixer and compensation values from runs of consecutive registers.
 * Register access goes through ReadData or WriteData. Each of these reopens the port, sends a
 * fixed frame ending in an additive 8-bit checksum, waits, and closes the port again, trying up to
 * three times. The port object is static, so all instances share it and each new instance replaces
 * it. Register access opens whatever name was last set, so OpenPort(string) or PortName must
 * select the port first. InitSensorInfo gathers the identity registers into a fresh SensorInfo,
 * and DetectConmonSense probes a port by reading register 0.
 */
using System;
using System.IO.Ports;
using System.Numerics;
using System.Text;
using System.Threading;
using System.Windows.Forms;

using GARRALIA;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;


namespace LorreLix.Communication
{
    /// <summary>
    /// Logging callback carrying the message, its severity, and flags for bold display and for
    /// showing the time.
    /// </summary>
    public delegate void DelegateDisplayLog(string text, LogLevel logLevel, bool bold = false, bool displayTime = true);

    public class CONMONSenseSensor
    {
        #region Variables

        public enum LockState
        {
            Locked,
            Unlocked,
            Unknown
        }

        private static SerialPort m_SerialPort;


        private SensorInfo m_SensorInfo;

        /// <summary>
        /// Exposed through UnauthorizedAccessComPort; OpenPort(string) sets it true after an
        /// UnauthorizedAccessException, false after a successful open, and leaves it unchanged on
        /// other failures.
        /// </summary>
        private bool unauthorizedAccessComPort;

        public bool UnauthorizedAccessComPort
        {
            get { return unauthorizedAccessComPort; }
        }

        #endregion

        #region Accessors

        public SensorInfo p_SensorInfo
        {
            get { return m_SensorInfo; }
            set { m_SensorInfo = value; }
        }

        #endregion

        #region Constructor and Destructor

        /// <summary>
        /// Serial settings are 9600 baud, 8 data bits, even parity, one stop bit and no handshake.
        /// The 100 ms timeouts make a silent device raise TimeoutException quickly, which the retry
        /// loops catch.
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
            m_SerialPort.ReadTimeout = 100;
            m_SerialPort.WriteTimeout = 100;
        }

        #endregion

        #region Port Management

        public string PortName
        {
            get { return m_SerialPort.PortName; }
            set { m_SerialPort.PortName = value; }
        }

        public int PortBaudRate
        {
            get { return m_SerialPort.BaudRate; }
        }

        public enum PortState
        {
            Closed,
            Opened
        }

        internal PortState p_PortState
        {
            get { return m_PortState; }
        }

        PortState m_PortState;

        internal LockState p_LockState
        {
            get { return m_LockState; }
            set { m_LockState = value; }
        }
        LockState m_LockState;

        /// <summary>
        /// Optional: every call uses ?.Invoke, so leaving it null just turns the messages off.
        /// </summary>
        public DelegateDisplayLog delegateDisplayLog;


        /// <summary>
        /// Detects if CONMONSense is connected to given port
        /// </summary>
        /// <param name="portName"></param>
        /// <returns></returns>
        public bool DetectConmonSense(string portName)
        {
            // Returns true only when the port opens and register 0 reads back as 0xAA. A null name
            // returns false with no log, and exceptions go to the console rather than to the
            // delegate. The register read closes the port again, so it is closed on return.
            bool returnValue = false;

            if (portName != null)
            {
                try
                {
                    delegateDisplayLog?.Invoke("Trying to open " + portName, LogLevel.Trace);

                    if (OpenPort(portName) == 0)
                    {
                        delegateDisplayLog?.Invoke("Port " + portName + " opened", LogLevel.Trace);

                        if (ReadCONMONSense())
                        {
                            delegateDisplayLog?.Invoke("CONMONSense connected on port " + portName, LogLevel.Debug, true);
                            PortName = portName;
                            returnValue = true;
                        }
                    }
                    else
                        delegateDisplayLog?.Invoke("Unable to open port " + portName, LogLevel.Error, true);

                }
                catch (Exception exp)
                {
                    returnValue = false;
                    Console.WriteLine("Exception catch in DetectConmonSense : " + exp.Message);
                }
            }
            return returnValue;
        }
        /// <summary>
        /// Replaces m_SensorInfo with a new object, so a SensorInfo fetched earlier through
        /// p_SensorInfo keeps its old values. It makes 36 register reads (16 serial, 1 issue, 4
        /// equipment, 4 PCB, 3 calibration, 3 batch, 1 type, 4 version), each with at least 125 ms
        /// of sleeps, so it takes over 4.5 s. A failed read yields 0 or 0xFF rather than an
        /// exception.
        /// </summary>
        public void InitSensorInfo()
        {
            //calibration date
            int batchNo = 0, batchMonth = 0, batchYear = 0;
            int calibYear = 0, calibMonth = 0, calibDay = 0;

             m_SensorInfo = new SensorInfo();
            m_SensorInfo.p_PcbSerialId = ReadSerialID();
            m_SensorInfo.p_PcbIssue = Convert.ToInt32(ReadIssue());
            m_SensorInfo.p_EquipmentNr = ReadEqNo();
            m_SensorInfo.p_PcbNr = ReadPcbNo();

            ReadCalibrationDate(ref calibYear, ref calibMonth, ref calibDay);
            // A 255 or a 0 in any field counts as unset, and p_CalibratedOn is then not assigned;
            // otherwise the year byte is an offset from 2000.
            if (calibYear != 255 && calibMonth != 255 && calibDay != 255 && calibYear > 0 && calibMonth > 0 && calibDay > 0)
            {
                calibYear = 2000 + calibYear;
                m_SensorInfo.p_CalibratedOn = new DateTime(calibYear, calibMonth, calibDay);
            }

            ReadBatch(ref batchNo, ref batchMonth, ref batchYear);
            m_SensorInfo.p_BatchNr = batchNo;
            m_SensorInfo.p_BatchMonth = batchMonth;
            m_SensorInfo.p_BatchYear = batchYear;

            // The raw byte is cast straight to SensorType; a value matching no enum member is kept
            // as it is.
            m_SensorInfo.p_SensorType = (SensorType)ReadSensorType();

            //firmware version
            m_SensorInfo.p_FirmwareVersionNo = ReadVersion();
        }

        /// <summary>
        /// Opens port of CONMONSense
        /// </summary>
        /// <returns></returns>
        public int OpenPort(string portName)
        {
            try
            {
                // SerialPort refuses a new PortName while open, so the port is closed first; Close
                // on a closed port does nothing.
                m_SerialPort.Close();
                m_SerialPort.PortName = portName;
                m_SerialPort.Open();
                unauthorizedAccessComPort = false;
                return 0;
            }
            catch (Exception exp)
            {
                // Any failure returns -1 with the exception discarded; only an exception of
                // exactly type UnauthorizedAccessException raises the flag.
                if (exp.GetType() == typeof(UnauthorizedAccessException))
                {
                    unauthorizedAccessComPort = true;
                }
                return -1;
            }
        }

        /// <summary>
        /// Reopens under the current PortName and, unlike the overload, leaves
        /// unauthorizedAccessComPort alone. Register methods ignore its result, so a failed open
        /// surfaces as an exception from the next port call inside their try blocks.
        /// </summary>
        public int OpenPort()
        {
            try
            {
                m_SerialPort.Close();
                m_SerialPort.Open();
                return 0;
            }
            catch (Exception)
            {
                return -1;
            }
        }
        /// <summary>
        /// Closes port of CONMONSense
        /// </summary>
        public void ClosePort()
        {
            // Only needed after OpenPort or the raw methods, because the register methods already
            // close the port after each access.
            if (m_SerialPort.IsOpen)
                m_SerialPort.Close();
        }

        /// <summary>
        /// Sends one request for register 0 with no retry; its checksum is 0xAA + 0x55 = 0xFF.
        /// Returns the sixth reply byte, or 0xFF when anything throws or the reply is short, since
        /// data[5] is preset.
        /// </summary>
        public byte Dummy()
        {
            byte[] data = new byte[6];
            data[5] = 0xff;
            byte chksum = 0;
            try
            {
                OpenPort();
                m_SerialPort.DiscardInBuffer();
                m_SerialPort.DiscardOutBuffer();


                chksum += data[0] = 0xAA;
                chksum += data[1] = 0x00;
                chksum += data[2] = 0x00;
                chksum += data[3] = 0x55;

                data[4] = chksum;

                m_SerialPort.Write(data, 0, 5);
                Thread.Sleep(100);
                m_SerialPort.Read(data, 0, 6);
            }
            catch (Exception)
            {
                data[5] = 0xff;
            }
            finally
            {
                if (m_SerialPort.IsOpen)
                    m_SerialPort.Close();
            }

            return data[5];
        }

        /// <summary>
        /// Reads length consecutive registers with one full ReadData round trip each, so a 4-byte
        /// value costs four requests. The address wraps past 255 through the byte cast, and length
        /// 0 returns an empty array.
        /// </summary>
        private byte[] ReadValue(byte address, byte length)
        {
            byte[] returnValue = new byte[length];
            for (int i = 0; i < length; i++)
            {
                returnValue[i] = ReadData((byte)(address + i));
            }
            return returnValue;
        }

        private void WriteValue(byte address, byte[] data)
        {
            for (int i = 0; i < data.Length; i++)
            {
                WriteData((byte)(16 + i), data[i]);
            }
        }

        /// <summary>
        /// The request frame is AA 00 address 55 checksum, where the checksum is the byte sum
        /// modulo 256. For address 98: 0xAA + 0x62 + 0x55 = 353, which wraps to 97 (0x61). The
        /// sixth reply byte is the value.
        /// </summary>
        public byte ReadData(byte address)
        {
            byte[] data = new byte[6];
            int i = 3;
            // i-- > 0 gives three attempts (i = 3, 2, 1); setting i to 0 on success makes the next
            // test fail and ends the loop.
            while (i-- > 0)
            {
                try
                {
                    byte chksum = 0;
                    OpenPort();
                    Thread.Sleep(25);
                    m_SerialPort.DiscardInBuffer();
                    m_SerialPort.DiscardOutBuffer();
                    m_SerialPort.ReadExisting();


                    chksum += data[0] = 0xAA;
                    chksum += data[1] = 0;

                    chksum += data[2] = address;
                    chksum += data[3] = 0x55;

                    data[4] = chksum;

                    m_SerialPort.Write(data, 0, 5);
                    // Preset after the write, so a reply shorter than six bytes yields 0xFF; if no
                    // attempt reaches this line, the array's initial 0 is returned.
                    data[5] = 0xff;
                    Thread.Sleep(100);
                    // A timeout throws into the empty catch and the loop retries, while the
                    // finally still closes the port.
                    m_SerialPort.Read(data, 0, 6);
                    i = 0;
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (m_SerialPort.IsOpen)
                        m_SerialPort.Close();
                }
            }
            return data[5];
        }

        /// <summary>
        /// Same exchange as the byte overload but without the 25 ms pause after opening. The reply
        /// byte is reinterpreted as signed, so 0xFF, including the failure default, gives -1.
        /// </summary>
        private sbyte ReadData(sbyte address)
        {
            byte[] data = new byte[6];
            int i = 3;
            while (i-- > 0)
            {
                try
                {
                    byte chksum = 0;
                    OpenPort();
                    m_SerialPort.DiscardInBuffer();
                    m_SerialPort.DiscardOutBuffer();
                    m_SerialPort.ReadExisting();


                    chksum += data[0] = 0xAA;
                    chksum += data[1] = 0;

                    chksum += data[2] = (byte)address;
                    chksum += data[3] = 0x55;

                    data[4] = chksum;

                    m_SerialPort.Write(data, 0, 5);
                    data[5] = 0xff;
                    Thread.Sleep(100);
                    m_SerialPort.Read(data, 0, 6);
                    i = 0;
                }
                catch (Exception)
                {
                }
                finally
                {
                    if (m_SerialPort.IsOpen)
                        m_SerialPort.Close();
                }
            }
            return (sbyte)data[5];
        }

        /// <summary>
        /// Reads what is already buffered without opening the port, so the caller must have it
        /// open; returns null when the read throws. ReadExisting decodes with the port's encoding,
        /// so with the default ASCII encoding bytes above 0x7F come back as 0x3F.
        /// </summary>
        public byte[] ReadRaw()
        {
            byte[] b = null;
            try
            {
                string s = m_SerialPort.ReadExisting();
                b = Encoding.ASCII.GetBytes(s);
            }
            catch (Exception)
            {
            }
            finally
            {
            }
            return b;
        }

        /// <summary>
        /// The port must already be open. A single Read may return fewer bytes than requested, and
        /// that case throws InvalidOperationException instead of reading again. A silent port
        /// throws TimeoutException after 100 ms.
        /// </summary>
        public byte[] ReadRaw(int dataBytes)
        {
            byte[] b = new byte[dataBytes];
            int i = 0;
            try
            {
                i = m_SerialPort.Read(b, 0, dataBytes);
            }
            catch (Exception exp)
            {
                throw exp;
            }

            if (i != dataBytes)
            {
                throw new InvalidOperationException("Wrong number read");
            }
            return b;
        }

        /// <summary>
        /// The write frame is AA 00 address AA data checksum: six bytes, with the sum of the first
        /// five modulo 256 last. Address 98 with data 1 gives 170 + 98 + 170 + 1 = 439, sent as 183
        /// (0xB7). No reply is read.
        /// </summary>
        public void WriteData(byte address, byte data)
        {
            int i = 3;
            byte[] r = new byte[6];
            byte chksum = 0;

            chksum += r[0] = 0xAA;
            chksum += r[1] = 0;

            chksum += r[2] = address;
            chksum += r[3] = 0xaa;

            chksum += r[4] = data;
            r[5] = chksum;

            // Three attempts as in ReadData; an attempt counts as done once Write returns, since
            // no acknowledgement is checked.
            while (i-- > 0)
            {
                try
                {
                    OpenPort();
                    m_SerialPort.Write(r, 0, 6);
                    Thread.Sleep(250);
                    i = 0;
                }
                catch (Exception)
                {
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
        /// Signed overload: the value is sent as its two's-complement byte, so -1 goes out as 0xFF;
        /// otherwise identical.
        /// </summary>
        public void WriteData(byte address, sbyte data)
        {
            int i = 3;
            byte[] r = new byte[6];
            byte chksum = 0;

            chksum += r[0] = 0xAA;
            chksum += r[1] = 0;

            chksum += r[2] = address;
            chksum += r[3] = 0xaa;

            chksum += r[4] = (byte)data;
            r[5] = chksum;

            while (i-- > 0)
            {
                try
                {
                    OpenPort();
                    m_SerialPort.Write(r, 0, 6);
                    Thread.Sleep(250);
                    i = 0;
                }
                catch (Exception)
                {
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
        /// Register 98; the byte widens to 0..255, and a failed read gives 0 or 255 as in ReadData.
        /// </summary>
        public int ReadMode()
        {
            return Convert.ToInt16(ReadData((byte)98));
        }


        /// <summary>
        /// Register 97, read the same way as ReadMode.
        /// </summary>
        public int ReadGain()
        {
            return Convert.ToInt16(ReadData((byte)97));
        }


        /// <summary>
        /// Registers 108, 109 and 110 are the low, middle and high bytes of a 24-bit count, and the
        /// result is count × 1e6 / 2^20 / 2. Example: bytes 00 00 10 give 1048576, so the result is
        /// 1e6 / 2 = 500000. WriteMixer applies the inverse.
        /// </summary>
        public double ReadMixer()
        {
            double returnValue;
            double fpga_clk = 1000000.0;//1Mhz
            double fpga_reg_div = 1048576.0;//2^20

            uint mixval;
            mixval = Convert.ToUInt32(ReadData((byte)108));
            mixval = mixval + Convert.ToUInt32(ReadData((byte)109) * 256);
            mixval = mixval + Convert.ToUInt32(ReadData((byte)110) * 65536);

            double mixhex;
            mixhex = fpga_clk * mixval;
            mixhex = mixhex / fpga_reg_div;

            returnValue = mixhex / 2.0;
            return returnValue;
        }


        /// <summary>
        /// Registers 144 to 147 hold a float in BitConverter byte order, returned as 20·log10 of
        /// it: 1.0 reads as 0 and 10.0 as 20. A stored 0 gives negative infinity, and a negative
        /// value gives NaN.
        /// </summary>
        public double ReadSensorComp()
        {
            byte[] Values = new byte[4];
            double Reading;

            Values[0] = ReadData(144);
            Values[1] = ReadData(145);
            Values[2] = ReadData(146);
            Values[3] = ReadData(147);

            Reading = Convert.ToDouble(BitConverter.ToSingle(Values, 0));
            Reading = 20 * Math.Log10(Reading);
            return Reading;
        }


        /// <summary>
        /// Failed reads give 0 or 0xFF, so they report false rather than throwing.
        /// </summary>
        public bool ReadCONMONSense()
        {
            bool returnValue = false;

            byte[] data = ReadValue(0, 1);

            if (data != null && data.Length > 0)
            {
                returnValue = (data[0] == 0xAA);
            }
            return returnValue;
        }

        /// <summary>
        /// Registers 104 to 107 combined in BitConverter byte order, lowest register first.
        /// </summary>
        public int ReadVersion()
        {
            return BitConverter.ToInt32(ReadValue(104, 4), 0);
        }

        /// <summary>
        /// Register 255 becomes the least significant byte and register 240 the most significant.
        /// The seventeenth byte stays 0, so the ID is never negative, and "X33" puts exactly one 0
        /// before its 32 digits.
        /// </summary>
        public string ReadSerialID()
        {
            byte[] bytes = new byte[17];

            for (int i = 0; i < 16; i++)
            {
                bytes[i] = ReadData((byte)(255 - i));
            }

            BigInteger id = new BigInteger(bytes);
            String idHex = id.ToString("X33");
            return idHex.Substring(1);
        }

        /// <summary>
        /// Registers 1 to 4, in the same order WriteEqNo uses.
        /// </summary>
        public int ReadEqNo()
        {
            return BitConverter.ToInt32(ReadValue(1, 4), 0); ;
        }

        /// <summary>
        /// Registers 16 to 19, matching WritePcbNo.
        /// </summary>
        public int ReadPcbNo()
        {
            return BitConverter.ToInt32(ReadValue(16, 4), 0);
        }

        public byte ReadIssue()
        {
            return ReadData((byte)32);
        }

        /// <summary>
        /// Register 48, the counterpart of WriteSensorType.
        /// </summary>
        public byte ReadSensorType()
        {
            return ReadData((byte)48);
        }

        /// <summary>
        /// Registers 64, 65 and 66 hold year, month and day as raw bytes; the year is not offset
        /// here, and InitSensorInfo adds 2000.
        /// </summary>
        public void ReadCalibrationDate(ref int calibYear, ref int calibMonth, ref int calibDay)
        {
            byte[] date = ReadValue(64, 3);
            calibYear = date[0];
            calibMonth = date[1];
            calibDay = date[2];
        }

        /// <summary>
        /// Raw batch registers 80 to 82, in the order number, month, year.
        /// </summary>
        public byte[] ReadBatch()
        {
            return ReadValue(80, 3);
        }

        public void ReadBatch(ref int batchNo, ref int batchMonth, ref int batchYear)
        {
            byte[] batchInfo = ReadValue(80, 3);
            batchNo = batchInfo[0];
            batchMonth = batchInfo[1];
            batchYear = batchInfo[2];
        }

        /// <summary>
        /// Mode 1 reads register 128 + amp and mode 2 reads 112 + amp, so amp 3 gives 131 or 115.
        /// Any other mode returns 0 without touching the port.
        /// </summary>
        public byte ReadComp(int amp, int mode)
        {
            if (mode == 1) return ReadData((byte)(128 + amp));
            else if (mode == 2) return ReadData((byte)(112 + amp));
            else return 0;
        }

        /// <summary>
        /// Mode 2, registers from 112.
        /// </summary>
        public byte ReadDynamicComp(int amp)
        {
            return ReadComp(amp, 2);
        }

        /// <summary>
        /// Mode 1, registers from 128.
        /// </summary>
        public byte ReadStaticComp(int amp)
        {
            return ReadComp(amp, 1);
        }

        /// <summary>
        /// Writes register by register. If a WriteData call throws after its third attempt, the
        /// remaining writes are skipped, and registers already written keep their new values.
        /// </summary>
        public void WritePcbInfo(int pcbNo, int batchNo, int batchMonth, int batchYear)
        {
            WritePcbNo(pcbNo);
            WriteBatch(batchNo, batchMonth, batchYear);
        }

        /// <summary>
        /// Same ordering rule as WritePcbInfo: equipment number, then type, then date.
        /// </summary>
        public void WriteSensorInfo(int eqNo, int sensorType, int calibYear, int calibMonth, int calibDay)
        {
            WriteEqNo(eqNo);
            WriteSensorType(sensorType);
            WriteCalibrationDate(calibYear, calibMonth, calibDay);
        }

        /// <summary>
        /// Uses BitConverter byte order, so ReadEqNo reassembles the same int from registers 1 to
        /// 4.
        /// </summary>
        public void WriteEqNo(int eqNo)
        {
            byte[] bytes = BitConverter.GetBytes(eqNo);
            WriteData(1, bytes[0]);
            WriteData(2, bytes[1]);
            WriteData(3, bytes[2]);
            WriteData(4, bytes[3]);
        }

        public void WritePcbNo(int pcbNo)
        {
            byte[] bytes = BitConverter.GetBytes(pcbNo);
            WriteData(16, bytes[0]);
            WriteData(17, bytes[1]);
            WriteData(18, bytes[2]);
            WriteData(19, bytes[3]);
        }

        /// <summary>
        /// The (byte) cast keeps only the low 8 bits of sensorType.
        /// </summary>
        public void WriteSensorType(int sensorType)
        {
            WriteData(48, (byte)sensorType);
        }

        /// <summary>
        /// Each field is cut to its low 8 bits, so 300 becomes 44. InitSensorInfo adds 2000 to the
        /// stored year, so pass the year as an offset from 2000; a 0 or 255 in any field makes the
        /// date read back as unset.
        /// </summary>
        public void WriteCalibrationDate(int calibYear, int calibMonth, int calibDay)
        {
            WriteData(64, (byte)calibYear);
            WriteData(65, (byte)calibMonth);
            WriteData(66, (byte)calibDay);
        }

        /// <summary>
        /// Registers 80, 81 and 82, read back by ReadBatch in the same order.
        /// </summary>
        public void WriteBatch(int batchNo, int batchMonth, int batchYear)
        {
            WriteData(80, (byte)batchNo);
            WriteData(81, (byte)batchMonth);
            WriteData(82, (byte)batchYear);
        }

        /// <summary>
        /// Writes to a port the caller has already opened, then waits 500 ms; any exception,
        /// including one from a closed port, is swallowed.
        /// </summary>
        public void WriteRaw(byte[] data)
        {
            try
            {
                m_SerialPort.Write(data, 0, data.Length);
                Thread.Sleep(500);
            }
            catch (Exception)
            {
            }
            finally
            {
            }
        }

        /// <summary>
        /// Inverse of ReadMixer: count = round(mixer × 2 × 2^20 / 1e6), so 500000 gives 1048576,
        /// sent as 0, 0 and 16 to registers 108 to 110. A negative count, or one at or above 2^24
        /// (mixer about 8,000,000 or more), makes Convert throw OverflowException. In the high
        /// case, registers 108 and 109 are already written.
        /// </summary>
        public void WriteMixer(double mixer)
        {
            double fpga_clk = 1000000; //1Mhz
            double fpga_reg_div = 1048576; //2^20

            double mixval = mixer * 2;
            uint writeval = Convert.ToUInt32(Math.Round(mixval * fpga_reg_div / fpga_clk));

            WriteData(108, Convert.ToByte(writeval % 256));
            WriteData(109, Convert.ToByte((writeval % 65536) / 256));
            WriteData(110, Convert.ToByte((writeval) / 65536));
        }

        /// <summary>
        /// Inverse of ReadSensorComp: the dB value becomes the float 10^(comp/20), so 20 gives 10.0
        /// and 0 gives 1.0, stored in registers 144 to 147 in BitConverter byte order.
        /// </summary>
        public void WriteSensorComp(double comp)
        {
            comp = (float)Math.Pow(10, (comp / 20));

            byte[] bytes = BitConverter.GetBytes((float)comp);

            WriteData(144, bytes[0]);
            WriteData(145, bytes[1]);
            WriteData(146, bytes[2]);
            WriteData(147, bytes[3]);
        }

        /// <summary>
        /// Modes other than 1 and 2 write nothing; amp is added to the base register and wraps past
        /// 255 through the byte cast.
        /// </summary>
        public void WriteComp(int amp, int mode, byte comp)
        {
            if (mode == 1) WriteData((byte)(128 + amp), comp);
            if (mode == 2) WriteData((byte)(112 + amp), comp);
        }

        /// <summary>
        /// Signed variant: negative values go out as two's-complement bytes, so -1 comes back from
        /// ReadComp as 255.
        /// </summary>
        public void WriteComp(int amp, int mode, sbyte comp)
        {
            if (mode == 1) WriteData((byte)(128 + amp), comp);
            if (mode == 2) WriteData((byte)(112 + amp), comp);
        }

        public void WriteDynamicComp(int amp, byte comp)
        {
            WriteComp(amp, 2, comp);
        }

        public void WriteStaticComp(int amp, byte comp)
        {
            WriteComp(amp, 1, comp);
        }

        /// <summary>
        /// resets comp gains of the mode to their default values
        /// </summary>
        /// <param name="mode"></param>
        public void ResetComp(int mode)
        {
            // Amp 0 gets 4 and amps 1 to 3 get 0, which is registers 128 to 131 for mode 1 or 112
            // to 115 for mode 2. The sbyte casts select the signed write overloads, and other
            // modes write nothing.
            if (mode == 1)
            {
                WriteStaticComp(0, (sbyte)4);
                WriteStaticComp(1, (sbyte)0);
                WriteStaticComp(2, (sbyte)0);
                WriteStaticComp(3, (sbyte)0);
            }

            if (mode == 2)
            {
                WriteDynamicComp(0, (sbyte)4);
                WriteDynamicComp(1, (sbyte)0);
                WriteDynamicComp(2, (sbyte)0);
                WriteDynamicComp(3, (sbyte)0);
            }
        }

        public void WriteDynamicComp(int amp, sbyte comp)
        {
            WriteComp(amp, 2, comp);
        }

        public void WriteStaticComp(int amp, sbyte comp)
        {
            WriteComp(amp, 1, comp);
        }

        /// <summary>
        /// Register 97; only the low 8 bits of gain are sent.
        /// </summary>
        public void WriteGain(int gain)
        {
            WriteData(97, (byte)gain);
        }

        /// <summary>
        /// Register 98, written the same way as WriteGain.
        /// </summary>
        public void WriteMode(int mode)
        {
            WriteData(98, (byte)mode);
        }

        #endregion
    }
}
