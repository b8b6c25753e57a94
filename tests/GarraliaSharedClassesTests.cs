/*
 * Checks GARRALIA.SharedClasses types directly, with no device or network. ThirdPartyDeviceInfo is
 * made to parse an extranet XML reply, and UpdateImage derives names, paths and descriptions from
 * its image type and from the board issue of the request it was built from. Reply wraps the given
 * attributes and child elements in the response, output, data and third_party_device nesting that
 * LoadFromExtranetXml reads. Required holds the attributes shared by every case.
 */
using System;
using System.Xml;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;
using Xunit;

namespace Tests
{
    public class GarraliaSharedClassesTests
    {
        private static XmlDocument Reply(string deviceAttributes, string children)
        {
            XmlDocument xml = new XmlDocument();
            xml.LoadXml("<response><output><data><third_party_device " + deviceAttributes + ">" + children +
                        "</third_party_device></data></output></response>");
            return xml;
        }

        /// <summary>
        /// Values are in single quotes so the whole reply fits in a C# string literal; numeric
        /// attributes such as id are parsed, as the FormatException case below shows.
        /// </summary>
        private const string Required = "equipment_no='EQ-1' id='31' assigned_company_id='7' serial_id='00AB' issue='4' " +
                                        "batch_year='2023' batch_month='6' batch_no='12' comment='c' po_no='PO-9' lifetime_warranty_status='1'";

        [Fact]
        public void LoadFromExtranetXml_ReadsTheDeviceRecord()
        {
            ThirdPartyDeviceInfo info = new ThirdPartyDeviceInfo();
            // garralia_po_id, demo and firmware_version_no are added only in this case, and
            // demo='1' must give true.
            Assert.True(info.LoadFromExtranetXml(Reply(Required + " garralia_po_id='55' demo='1' firmware_version_no='210'",
                "<device_type code='2'/><last_calibration calibration_start='2024-05-20' calibration_end='2026-05-20'/>")));

            Assert.Equal("EQ-1", info.p_ThirdPartyEquipmentNr);
            Assert.Equal(31, info.p_ExtranetEquipmentId);
            Assert.Equal(7, info.p_ExtranetAssignedCompanyId);
            Assert.Equal("00AB", info.p_PcbSerialId);
            Assert.Equal(4, info.p_PcbIssue);
            Assert.Equal(2023, info.p_BatchYear);
            Assert.Equal(6, info.p_BatchMonth);
            Assert.Equal(12, info.p_BatchNr);
            Assert.Equal("PO-9", info.p_PoNo);
            Assert.Equal(2, (int)info.p_ThirdPartyDeviceType);
            Assert.Equal(1, (int)info.p_LifeTimeWarrantyStatus);
            Assert.Equal(55, info.p_GARRALIAPoNo);
            Assert.True(info.p_Demo);
            Assert.Equal(210, info.p_FirmwareVersionNo);
            // Both dates come from the last_calibration child: its start gives p_CalibratedOn and
            // its end gives p_CalibrationDueDate.
            Assert.Equal(new DateTime(2024, 5, 20), info.p_CalibratedOn);
            Assert.Equal(new DateTime(2026, 5, 20), info.p_CalibrationDueDate);
            // No attribute of the reply names a software code, so DEVICE2XX is derived by
            // LoadFromExtranetXml from the other fields.
            Assert.Equal(SoftwareCode.DEVICE2XX, info.p_SoftwareCode);
        }

        [Fact]
        public void LoadFromExtranetXml_OptionalFieldsKeepTheirValuesAndRequiredOnesThrow()
        {
            // Preset values show that optional attributes missing from the reply leave their
            // fields untouched rather than resetting them.
            ThirdPartyDeviceInfo info = new ThirdPartyDeviceInfo { p_GARRALIAPoNo = 9, p_FirmwareVersionNo = 3 };
            info.LoadFromExtranetXml(Reply(Required + " demo='true'", "<device_type code='1'/>"));
            Assert.Equal(9, info.p_GARRALIAPoNo);
            Assert.Equal(3, info.p_FirmwareVersionNo);
            // demo='true' still gives false, while demo='1' gave true above.
            Assert.False(info.p_Demo);
            // With no last_calibration child the date stays DateTime.MinValue.
            Assert.Equal(DateTime.MinValue, info.p_CalibratedOn);

            // Without a device_type child the load throws NullReferenceException rather than
            // returning false.
            Assert.Throws<NullReferenceException>(() => new ThirdPartyDeviceInfo().LoadFromExtranetXml(Reply(Required, "")));
            // A non-numeric id surfaces as FormatException, so a required number has no fallback
            // value.
            Assert.Throws<FormatException>(() => new ThirdPartyDeviceInfo().LoadFromExtranetXml(
                Reply(Required.Replace("id='31'", "id='x'"), "<device_type code='1'/>")));
        }

        [Fact]
        public void UpdateImage_NamesAndPathsFollowTheImageTypeAndBoardIssue()
        {
            // The request's deviceInfo is kept by reference: changing p_PcbIssue after
            // construction changes the names read later, so they are worked out each time they are
            // read.
            HardwareUpdateRequest request = new HardwareUpdateRequest { deviceInfo = new GARRALIADeviceInfo { p_PcbIssue = 8 } };
            // The FPGA target ignores the given file name top.bit; with issue 8 it is
            // garralia270.bit under /uboot, and the temp name adds .update.
            UpdateImage fpga = new UpdateImage(request, UpdateImageType.FPGA, 3, "top.bit", "images");
            Assert.Equal("/uboot/garralia270.bit", fpga.fullTargetFilePath);
            Assert.Equal("garralia270.bit.update", fpga.tempFileName);
            request.deviceInfo.p_PcbIssue = 9;
            // Issue 9 switches to the mk2 name with a .new suffix, and the temp name follows it.
            Assert.Equal("garralia270mk2.bit.new", fpga.targetFileName);
            Assert.Equal("garralia270mk2.bit.new.update", fpga.tempFileName);

            // A PROG image drops only its last extension, so tool.v2.bin becomes tool.v2 under
            // /sbin; its temp name has no .update, and a name with no extension stays as it is.
            UpdateImage prog = new UpdateImage(request, UpdateImageType.PROG, 1, "tool.v2.bin", "images");
            Assert.Equal("/sbin/tool.v2", prog.fullTargetFilePath);
            Assert.Equal("tool.v2", prog.tempFileName);
            Assert.Equal("tool", new UpdateImage(request, UpdateImageType.PROG, 1, "tool", "images").targetFileName);

            UpdateImage uboot = new UpdateImage(request, UpdateImageType.UBOOT, 1, "u.bin", "images");
            // imageDescription is the display name, a space, then the file name.
            Assert.Equal("boot loader", uboot.imageTypeDisplayName);
            Assert.Equal("boot loader u.bin", uboot.imageDescription);
            Assert.Equal("kernel", new UpdateImage(request, UpdateImageType.KERNEL, 1, "k", "images").imageTypeDisplayName);

            UpdateImage db = new UpdateImage(request, UpdateImageType.DB, 1, "data.db", "images");
            // DB images go under /home with their name unchanged.
            Assert.Equal("/home/data.db", db.fullTargetFilePath);
            // Assert.Throws matches the exact type, so an undefined image type must raise the base
            // Exception itself, not a subclass.
            Assert.Throws<Exception>(() => new UpdateImage(request, (UpdateImageType)99, 1, "x", "images").targetFilePath);
        }
    }
}
