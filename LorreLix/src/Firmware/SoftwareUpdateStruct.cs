/*
 * Groups one firmware image's embedded bytes, file path, file and embedded versions, and patch
 * notes.
 */
namespace LorreLix.Firmware
{
    public struct SoftwareUpdateStruct
    {
        public byte[] memByteArray;
        public string HexFilePath;
        public int FileVersion;
        public int MemVersion;
        public string PatchNotes;
    }
}
