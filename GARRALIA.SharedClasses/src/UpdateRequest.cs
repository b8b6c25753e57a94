namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// What an application asks of the update service: its environment and the software asking.
    /// </summary>
    public class UpdateRequest
    {
        public Enums.Environment environment { get; set; }
        public SoftwareInfo requestingSoftwareInfo { get; set; } = new SoftwareInfo();
    }

    /// <summary>
    /// Update request for the requesting software itself.
    /// </summary>
    public class SoftwareUpdateRequest : UpdateRequest
    {
    }

    /// <summary>
    /// Update request for a device and the software it runs.
    /// </summary>
    public class HardwareUpdateRequest : UpdateRequest
    {
        public GARRALIADeviceInfo deviceInfo { get; set; }
        public SoftwareInfo updatingSoftwareInfo { get; set; } = new SoftwareInfo();
    }

    /// <summary>
    /// A software's code, version and licence.
    /// </summary>
    public class SoftwareInfo
    {
        public Enums.SoftwareCode softwareCode { get; set; }
        public int versionNo { get; set; }
        public long serialNo { get; set; }
        public long licenseNo { get; set; }
    }
}
