using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Ports;
using System.Text;
using System.Threading;
using LorreLix.Communication;
using LorreLix.Firmware;
using LorreLix.Properties;
using SoftwareUpdate;

namespace LorreLix.Firmware
{
    /// <summary>
    /// Exception for RS485 time outs (no answer from the sensor)
    /// </summary>
    public class RS485_TimeOutException : Exception
    {
        public RS485_TimeOutException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Exception for RS485 bad answers from the sensor
    /// </summary>
    public class RS485_BadAnswerException : Exception
    {
        public RS485_BadAnswerException(string message)
            : base(message)
        {
        }
    }

    /// <summary>
    /// Keeps the embedded firmware image and its copy on disk, reads the version and patch notes
    /// from both, and uploads the image through the sensor's bootloader over the form's shared
    /// sensor connection.
    /// </summary>
    public class FirmwareManagement
    {
        private Forms.LorreLixForm MainForm;
        private string BinariesDirPath;
        public string BINARIES_DIR_PATH
        {
            get { return BinariesDirPath; }
        }
        public SoftwareUpdateStruct SW_structs = new SoftwareUpdateStruct();
        /// <summary>
        /// Progress starts at 20 of 455 steps; see ProgressBarIncreaseValue.
        /// </summary>
        private int progressCount = 20;
        private float nextTarget = 0;

        public FirmwareManagement(Forms.LorreLixForm mainForm)
        {
            MainForm = mainForm;
            CreateFirmwareFileTree();
        }

        public void CreateFirmwareFileTree()
        {
            // Files live under %PUBLIC%\Documents\GARRALIA\<AppName>\Binaries\. CreateDirectory
            // does nothing if the folder already exists.
            BinariesDirPath = Environment.ExpandEnvironmentVariables("%PUBLIC%") + @"\Documents\GARRALIA\" + Settings.Default.AppName + @"\Binaries\";
            Directory.CreateDirectory(BinariesDirPath);


            SW_structs.HexFilePath = BinariesDirPath + "Firmware_ER.hex";
            SW_structs.memByteArray = Resources.Firmware_ER;

            for (int i = 0; i < 2; ++i)
            {
                //  Ensure that ER_CFT_SW binary file is in user installation folder
                if (!File.Exists(SW_structs.HexFilePath))
                {
                    File.WriteAllBytes(SW_structs.HexFilePath, SW_structs.memByteArray);
                }
                // FileVersion and PatchNotes come from the file on disk, MemVersion from the
                // embedded image. An existing file is never overwritten here, so the two versions
                // can differ.
                UpdateSWStruct(ref SW_structs);
            }
        }

        public void RegenerateHexFileFromResources(SWtypeEnum sw_type)
        {
            // Any known type rewrites the disk file with the same embedded image, replacing
            // whatever was there.
            if (sw_type == SWtypeEnum.Unknown)
            {
                Console.WriteLine("File type unknown, we shouldn't be there");
            }
            else File.WriteAllBytes(SW_structs.HexFilePath, SW_structs.memByteArray);
        }


        /// <summary>
        /// Updates the software update structure with up to date data
        /// </summary>
        /// <param name="sw_up_struct">The software to be updated</param>
        public void UpdateFileData(ref SoftwareUpdateStruct sw_up_struct)
        {
            // Unlike UpdateSWStruct, this leaves MemVersion as it is.
            byte[] fileBytes = File.ReadAllBytes(sw_up_struct.HexFilePath);
            sw_up_struct.FileVersion = GetVersionFromByteArray(fileBytes);
            sw_up_struct.PatchNotes = GetPatchNotesFromByteArray(fileBytes);
        }

        /// <summary>
        /// Updates the software update structure with up to date data
        /// </summary>
        /// <param name="sw_up_struct">The software to be updated</param>
        public void UpdateSWStruct(ref SoftwareUpdateStruct sw_up_struct)
        {
            byte[] fileBytes = File.ReadAllBytes(sw_up_struct.HexFilePath);

            sw_up_struct.PatchNotes = GetPatchNotesFromByteArray(fileBytes);
            sw_up_struct.FileVersion = GetVersionFromByteArray(fileBytes);
            sw_up_struct.MemVersion = GetVersionFromByteArray(sw_up_struct.memByteArray);
        }

        /// <summary>
        /// Gets the version from a byte array of .hex file
        /// </summary>
        /// <param name="byteArr"> The byte array to search in </param>
        /// <returns>The version number included in the byte array</returns>
        private int GetVersionFromByteArray(byte[] byteArr)
        {
            // The version sits 11 bytes after the last occurrence of this pattern, as 32 hex
            // characters.
            byte[] pattern = new byte[] { 0x0D, 0x0A, 0x3A, 0x31, 0x30, 0x37, 0x46, 0x46 };

            // Define first mem block
            int firstMemBlockPos = PositionOfPatternInArrayBackwards(pattern, byteArr);
            // The MSB and LSB of the version.  Yes, MSB is before LSB here.
            int MSB_pos = firstMemBlockPos + 11; // Yes that's a magic number!
            byte[] dataArray = new byte[16];
            // Each pair of hex characters becomes one byte, so 32 characters give 16 bytes.
            for (int i = 0; i < 32; i += 2)
            {
                string bt = ((char)byteArr[MSB_pos + i]).ToString() + ((char)byteArr[MSB_pos + i + 1]).ToString();
                dataArray[i / 2] = byte.Parse(bt, System.Globalization.NumberStyles.HexNumber);
            }

            // Convertit le résultat en un nombre
            int j = 0;
            // The text is made of the bytes at even indexes before the first zero byte, looking at
            // no more than eight. For example, 31 41 32 42 00 gives j = 4 and the text "12".
            while (dataArray[j] != 0 && j < 8)
                j++;
            string buffer = "";
            for (int i = 0; i < j; i += 2)
            {
                buffer += ((char)dataArray[i]).ToString();
            }
            try
            {
                // A text that doesn't parse as an integer, including an empty one, gives version
                // 1.
                return Int32.Parse(buffer);
            }
            catch
            {
                return 1;
            }
        }
        /// <summary>
        /// Gets the patch note text from the end of a file byte array
        /// </summary>
        /// <param name="byteArr">The byte array of the file to check</param>
        /// <returns>The patch notes extracted from the bytes array. The previous patch note is removed.</returns>
        private string GetPatchNotesFromByteArray(byte[] byteArr)
        {
            byte[] recordStartPattern = new byte[] { 0x0D, 0x0A, 0x3A }; // 0D 0A 0x3A 
            // Patch notes follow the first CR LF found after the last match of recordStartPattern.
            int lastRecordPos = PositionOfPatternInArrayBackwards(recordStartPattern, byteArr);
            byte[] newLinePattern = new byte[] { 13, 10 }; // 0D 0A
            int newLinePos = PositionOfPatternInArrayForwards(newLinePattern, byteArr, lastRecordPos + 2);

            // If no CR LF is found, if a zero byte comes first, or if nothing follows, the result
            // is an empty text.
            if (newLinePos < 0 || newLinePos + 2 >= byteArr.Length) return "";
            else
            {
                // The text starts two bytes after the CR LF and drops the last byte of the file.
                // With 100 bytes and CR LF at 80, bytes 82 to 98 are decoded (17 bytes).
                return Encoding.UTF8.GetString(byteArr, newLinePos + 2, byteArr.Length - newLinePos - 3);
            }
        }

        /// <summary>
        /// Find the position of a byte pattern in a byte array. The array is searched from start forwards.
        /// </summary>
        /// <param name="pattern">The byte pattern to search for.</param>
        /// <param name="inByteArray">The array to search in.</param>
        /// <returns>The index on the byte pattern, (integer value between 0 and byteArr.Length) if the pattern is in the array, -1 if not found.</returns>
        private int PositionOfPatternInArrayForwards(byte[] pattern, byte[] inByteArray, int startPos)
        {
            for (int i = startPos; i < inByteArray.Length; i++)
            {
                int j;
                for (j = 0; j < pattern.Length; j++)
                {
                    // A zero byte inside the compared range ends the whole search with -1, even
                    // when a match would follow later.
                    if (inByteArray[i + j] == 0) return -1;
                    if (inByteArray[i + j] != pattern[j])
                    {
                        break;
                    }
                }
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }


        /// <summary>
        /// Find the position of a byte pattern in a byte array. The array is searched from end backwards.
        /// </summary>
        /// <param name="pattern">The byte pattern to search for.</param>
        /// <param name="inByteArray">The array to search in.</param>
        /// <returns>The index on the byte pattern, (integer value between 0 and byteArr.Length) if the pattern is in the array, -1 if not found.</returns>
        private int PositionOfPatternInArrayBackwards(byte[] pattern, byte[] inByteArray)
        {
            // The search starts at the last index where the whole pattern fits, so the last
            // occurrence is the one returned.
            for (int i = inByteArray.Length - pattern.Length; i > 0; i--)
            {
                int j;
                for (j = 0; j < pattern.Length; j++)
                {
                    if (inByteArray[i + j] != pattern[j])
                    {
                        break;
                    }
                }
                if (j == pattern.Length)
                    return i;
            }
            return -1;
        }

        /// <summary>
        /// These are fixed bootloader commands, sent as they are. The arrays are shared with
        /// DetectConMonSense, so they must not be modified.
        /// </summary>
        public static byte[] ENTER_BOOTLOADER_MSG = { 0x55, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00, 0x00 };
        public static byte[] ERASE_FLASH_MSG = { 0x55, 0x03, 0xC0, 0x01, 0x55, 0xAA, 0x00, 0x08, 0x00, 0x00 };
        public static byte[] FORCE_RESET_MSG = { 0x55, 0x09, 0x00, 0x00, 0x55, 0xAA, 0x00, 0x00, 0x00, 0x00 };
        public static byte[] CHECKSUM_MSG = { 0x55, 0x08, 0x00, 0x70, 0x00, 0x00, 0x00, 0x08, 0x00, 0x00 };
        /// <summary>
        /// Each upload block is these 6 bytes, then a 4-byte little-endian word address, then 64
        /// data bytes: 74 bytes in all.
        /// </summary>
        public static byte[] UPLOAD_HEADER = { 0x55, 0x02, 0x40, 0x00, 0x55, 0xAA };

        /// <summary>  
        /// Uploads the contents of a .HEX file to the sensor through its bootloader.
        /// </summary>  
        /// <param name="swStruct">The software structure holding the path of the .HEX file to upload.</param>
        public void UpdateSensorFirmware(SoftwareUpdateStruct swStruct)
        {
            byte[] upl;
            byte[] out_bytes = new byte[0];
            // i counts the data bytes in the current block, from 0 to 64. start_block is true
            // until the first block fills up.
            bool start_block = true;
            List<byte> b_arr = new List<byte>();


            int i = 0;
            String hexLine;

            int addr = 0;
            int addr_prev = 0;
            int num_bytes = 0;

            int base_addr = 0;

            // Create an instance of StreamReader to read from a file.
            // The using statement also closes the StreamReader.
            using (StreamReader sr = new StreamReader(new FileStream(swStruct.HexFilePath, FileMode.Open, FileAccess.Read, FileShare.Read)))
            {
                Thread.Sleep(250);

                // ENTER BOOTLOADER
                upl = ENTER_BOOTLOADER_MSG;
                // The port stays open for the whole upload, since ReadRaw needs it open.
                MainForm.m_conmonSense.PortName = MainForm.m_selectedPortCom;
                MainForm.m_conmonSense.OpenPort();
                MainForm.m_conmonSense.WriteRaw(upl);

                // WriteRaw swallows errors, so a failed write shows up as a timeout on the
                // following read. Only the answer length is checked, never its bytes.
                try
                {
                    upl = MainForm.m_conmonSense.ReadRaw(36);
                }
                catch
                {
                    throw (new RS485_TimeOutException("Timeout on enter bootloader"));
                }

                // ERASE MEMORY FLASH
                Console.WriteLine("Erase flash");
                upl = ERASE_FLASH_MSG;
                MainForm.m_conmonSense.WriteRaw(upl);
                // Erasing counts as 13 progress steps.
                for (int count = 0; count < 13; count++)
                    ProgressBarIncreaseValue();

                Thread.Sleep(4000); // La mémoire peut prendre du temps à s'effacer...

                // The wait also lets the full 21-byte answer arrive, because ReadRaw fails unless
                // a single Read returns every byte.
                try
                {
                    upl = MainForm.m_conmonSense.ReadRaw(21);
                }
                catch
                {
                    throw (new RS485_TimeOutException("Timeout on erase flash"));
                }

                i = 0;
                while ((hexLine = sr.ReadLine()) != null)
                {
                    if (hexLine[0] != ':') // not a valid string: jump to next one
                    {
                        continue;
                    }
                    if (i == 0)
                    {
                        // A new block starts with the header; the address of its first record is
                        // appended below.
                        upl = UPLOAD_HEADER;
                        b_arr = new List<byte>();
                        b_arr.AddRange(upl);
                    }

                    hexLine = hexLine.Remove(0, 1);
                    num_bytes = Convert.ToInt32(hexLine.Remove(2, hexLine.Length - 2), 16);
                    hexLine = hexLine.Remove(0, 2);
                    addr = Convert.ToInt32(hexLine.Remove(4, hexLine.Length - 4), 16);
                    addr += base_addr;
                    // The address becomes a word address, with the latest type-4 base added first.
                    // For offset 0x0010 under base 0x10000, (0x10010) / 2 = 0x8008.
                    addr /= 2;
                    hexLine = hexLine.Remove(0, 4);
                    int type = Convert.ToInt32(hexLine.Remove(2, hexLine.Length - 2), 16);
                    hexLine = hexLine.Remove(0, 2);
                    // What remains is the data field; the trailing checksum pair is removed
                    // without being checked.
                    hexLine = hexLine.Remove(hexLine.Length - 2, 2);

                    if (i == 0)
                    {
                        addr_prev = addr;
                        b_arr.Add(Convert.ToByte(addr & 0xFF));
                        b_arr.Add(Convert.ToByte((addr & 0xFF00) >> 8));
                        b_arr.Add(Convert.ToByte((addr & 0xFF0000) >> 0x10));
                        b_arr.Add(Convert.ToByte((addr & 0xFF000000) >> 0x18));

                        Console.WriteLine("address 0x" + addr.ToString("X"));
                    }
                    else if (addr - addr_prev != 8)
                    {
                        if (i > 0)
                        {
                            // Unused space is filled with the pair FF 3F until the block holds 64
                            // bytes.
                            while (i < 64)
                            {
                                b_arr.Add(0xFF);
                                b_arr.Add(0x3F);
                                i += 2;
                            }
                            i = 0;
                            upl = b_arr.ToArray();

                            ProgressBarIncreaseValue();
                            MainForm.m_conmonSense.WriteRaw(upl);

                            // A block closed by an address gap is sent at once, even if it is the
                            // first one. Only a block that fills up is held back as the first.
                            // Each block is answered with 85 bytes.
                            try
                            {
                                upl = MainForm.m_conmonSense.ReadRaw(85);
                            }
                            catch
                            {
                                throw (new RS485_TimeOutException("Timeout on write data block"));
                            }

                            upl = UPLOAD_HEADER;
                            b_arr = new List<byte>();
                            b_arr.AddRange(upl);
                            Console.WriteLine("address 0x" + addr.ToString("X"));
                            b_arr.Add(Convert.ToByte(addr & 0xFF));
                            b_arr.Add(Convert.ToByte((addr & 0xFF00) >> 8));
                            b_arr.Add(Convert.ToByte((addr & 0xFF0000) >> 0x10));
                            b_arr.Add(Convert.ToByte((addr & 0xFF000000) >> 0x18));
                        }
                    }
                    addr_prev = addr;
                    if (type == 4) // extended address
                    {
                        // The extended address gives the upper 16 bits: data 0001 becomes base
                        // 0x10000 before halving.
                        base_addr = Convert.ToInt32(hexLine.Remove(4, hexLine.Length - 4), 16);
                        base_addr <<= 16;
                        num_bytes = 0;

                        // A partly filled block is padded to 64 bytes so that the check below
                        // sends it.
                        if (i > 0)
                            while (i < 64)
                            {
                                b_arr.Add(0xFF);
                                b_arr.Add(0x3F);
                                i += 2;
                            }
                    }
                    else if (type == 1) // end of file
                    {
                        num_bytes = 0;
                        if (i > 0)
                        {
                            while (i < 64)
                            {
                                b_arr.Add(0xFF);
                                b_arr.Add(0x3F);
                                i += 2;
                            }
                        }
                        break;
                    }
                    else if (type == 0) // data record
                    {
                        if (num_bytes == 16) // full-sized line
                        {
                            while (num_bytes > 0)
                            {
                                b_arr.Add(Convert.ToByte(hexLine.Remove(2, hexLine.Length - 2), 16));
                                hexLine = hexLine.Remove(0, 2);
                                num_bytes--;
                                i++;
                            }
                        }
                        else // small line
                        {
                            while (num_bytes > 0)
                            {
                                b_arr.Add(Convert.ToByte(hexLine.Remove(2, hexLine.Length - 2), 16));
                                hexLine = hexLine.Remove(0, 2);
                                num_bytes--;
                                i++;
                            }
                            // A short line closes the block: its bytes are added and the rest is
                            // padded to 64 bytes.
                            while (i < 64)
                            {
                                b_arr.Add(0xFF);
                                b_arr.Add(0x3F);
                                i += 2;
                            }
                        }
                    }

                    // A full block is sent here, except the first one to fill up, which is held in
                    // out_bytes.
                    if (i == 64)
                    {
                        i = 0;
                        // end of writing binary block
                        upl = b_arr.ToArray();

                        if (start_block)
                        {
                            start_block = false;
                            out_bytes = upl; // the first block is written after all the others
                        }
                        else
                        {
                            ProgressBarIncreaseValue();
                            MainForm.m_conmonSense.WriteRaw(upl);

                            try
                            {
                                upl = MainForm.m_conmonSense.ReadRaw(85);
                            }
                            catch
                            {
                                throw (new RS485_TimeOutException("Timeout on write data block 2"));
                            }
                        }
                    }
                    else if (i > 64)
                    {
                        Console.WriteLine("ERROR i > 64");
                        Thread.Sleep(250);
                        i = 0;
                    }	// end of a complete line

                }	// end of reading current line
                Console.WriteLine("Write first block");
                MainForm.m_conmonSense.WriteRaw(out_bytes);

                try
                {
                    upl = MainForm.m_conmonSense.ReadRaw(85);
                }
                catch
                {
                    throw (new RS485_TimeOutException("Timeout on write first block command"));
                }

                Console.WriteLine("Checksum ");
                upl = CHECKSUM_MSG;
                MainForm.m_conmonSense.WriteRaw(upl);
                // The wait lets the checksum answer arrive in full before the single read.
                Thread.Sleep(4000);

                try
                {
                    upl = MainForm.m_conmonSense.ReadRaw(21);
                }
                catch
                {
                    throw (new RS485_TimeOutException("Timeout on checksum command"));
                }

                Console.WriteLine("Reset");
                upl = FORCE_RESET_MSG;
                MainForm.m_conmonSense.WriteRaw(upl);

                try
                {
                    upl = MainForm.m_conmonSense.ReadRaw(21);
                }
                catch
                {
                    throw (new RS485_TimeOutException("Timeout on reset command"));
                }
            } // end of file reading

            // Ne pas oublier de fermer le port COM !
            MainForm.m_conmonSense.ClosePort();
            MainForm.WriteOnLog("Update finished", SingletonLogger.Logger.TextBoxLogger.GetLogColor(GARRALIA.SharedClasses.Enums.LogLevel.Info), true);
        }


        /// <summary>
        /// Each call adds one to the count. The bar is redrawn only when count/455 reaches
        /// nextTarget, which then rises by 0.03. Starting from 20, the first call shows 21/455 ≈
        /// 0.046 (4 %). Once nextTarget catches up, the bar moves about every 14 calls (0.03 × 455
        /// ≈ 13.7). restart returns to the start state first.
        /// </summary>
        private void ProgressBarIncreaseValue(bool restart = false)
        {
            if (restart)
            {
                progressCount = 20;
                nextTarget = 0;
            }
            ++progressCount;

            float count = progressCount / 455f;
            if (count >= nextTarget)
            {
                nextTarget += 0.03f;
                MainForm.setProgressBarValue((int)(count * 100));
                // Refresh repaints the form immediately instead of waiting for the message loop.
                MainForm.Show();
                MainForm.Refresh();
            }
        }
    }
}
