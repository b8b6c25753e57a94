using System;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace GARRALIA.SharedClasses.Example
{
    /// <summary>
    /// Loads a device record from an update service reply and prints it, then the target paths of
    /// one update image of each type for that device.
    /// </summary>
    static class Program
    {
        static void Main(string[] args)
        {
            XmlDocument xml = new XmlDocument();
            xml.Load(args.Length > 0 ? args[0] : "device.xml");

            ThirdPartyDeviceInfo device = new ThirdPartyDeviceInfo();
            device.LoadFromExtranetXml(xml);
            Console.WriteLine("Equipment {0} (id {1}, company {2}), serial {3}, issue {4}, type {5}",
                device.p_ThirdPartyEquipmentNr, device.p_ExtranetEquipmentId, device.p_ExtranetAssignedCompanyId,
                device.p_PcbSerialId, device.p_PcbIssue, device.p_ThirdPartyDeviceType);
            Console.WriteLine("Batch {0}/{1}-{2}, PO {3}, demo {4}, firmware {5}, calibrated {6:yyyy-MM-dd}, due {7:yyyy-MM-dd}",
                device.p_BatchNr, device.p_BatchMonth, device.p_BatchYear, device.p_PoNo, device.p_Demo,
                device.p_FirmwareVersionNo, device.p_CalibratedOn, device.p_CalibrationDueDate);

            HardwareUpdateRequest request = new HardwareUpdateRequest();
            request.deviceInfo = new GARRALIADeviceInfo { p_PcbIssue = device.p_PcbIssue };
            foreach (UpdateImageType type in new[] { UpdateImageType.FIRMWARE, UpdateImageType.FPGA, UpdateImageType.KERNEL, UpdateImageType.PROG, UpdateImageType.UBOOT })
            {
                UpdateImage image = new UpdateImage(request, type, 1, "update.bin", "images");
                Console.WriteLine("{0}: {1} (uploaded as {2})", image.imageDescription, image.fullTargetFilePath, image.tempFileName);
            }
        }
    }
}
