namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Record of one CONMONSense sensor, filled from its registers.
    /// </summary>
    public class SensorInfo : EquipmentInfo
    {
        public int p_EquipmentNr { get; set; }
        public int p_PcbNr { get; set; }
        public Enums.SensorType p_SensorType { get; set; }
    }
}
