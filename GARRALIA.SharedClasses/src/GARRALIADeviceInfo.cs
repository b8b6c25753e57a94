namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Record of a GARRALIA device asking for its updates.
    /// </summary>
    public class GARRALIADeviceInfo : EquipmentInfo
    {
    }
}
