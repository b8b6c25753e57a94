namespace GARRALIA.SharedClasses.Enums
{
    /// <summary>
    /// Codes of the applications and devices known to the update service.
    /// </summary>
    public enum SoftwareCode
    {
        None,
        DEVICE2XX,
        LICENSESERVER,
        LorreLix
    }

    /// <summary>
    /// Environment of the update service an application asks.
    /// </summary>
    public enum Environment
    {
        LIVE,
        Stage,
        Prod
    }

    /// <summary>
    /// Device types, given by the service as numeric codes.
    /// </summary>
    public enum DeviceType
    {
    }

    /// <summary>
    /// Lifetime warranty states, given by the service as numeric codes.
    /// </summary>
    public enum LifetimeWarrantyStatus
    {
    }

    public enum UpdateImageType
    {
        FIRMWARE,
        FPGA,
        KERNEL,
        PROG,
        WEBSERVICE,
        UBOOT,
        LIB,
        TAR,
        DB,
        SDTUP
    }

    public enum SensorType
    {
        Unknown,
        RSC001,
        RSC002,
        RSC003,
        RSC004,
        RSC005,
        RSC006,
        RSC101,
        RSC102,
        RSC103,
        RSV001,
        RSV002,
        RSV003,
        RSIE001,
        RSIE002,
        RSIE003
    }

    public enum LogLevel
    {
        Trace,
        Debug,
        Info,
        Warning,
        Error,
        Critical,
        Pending,
        OkAndBackToLine
    }
}
