using System;

namespace GARRALIA.SharedClasses
{
    /// <summary>
    /// Record of one piece of equipment: identity, batch, order and calibration data.
    /// </summary>
    public class EquipmentInfo
    {
        public int p_ExtranetEquipmentId { get; set; }
        public int p_ExtranetAssignedCompanyId { get; set; }
        public string p_PcbSerialId { get; set; }
        public int p_PcbIssue { get; set; }
        public int p_BatchYear { get; set; }
        public int p_BatchMonth { get; set; }
        public int p_BatchNr { get; set; }
        public string p_EquipmentComment { get; set; }
        public string p_PoNo { get; set; }
        public Enums.LifetimeWarrantyStatus p_LifeTimeWarrantyStatus { get; set; }
        public int p_GARRALIAPoNo { get; set; }
        public bool p_Demo { get; set; }
        public int p_FirmwareVersionNo { get; set; }
        public DateTime p_CalibratedOn { get; set; }
        public DateTime p_CalibrationDueDate { get; set; }
    }
}
