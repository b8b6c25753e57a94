/*
 * Fills a device record, an EquipmentInfo subtype, from an extranet XML response.
 * LoadFromExtranetXml finds the third_party_device element and reads its attributes and its
 * device_type and last_calibration children. It writes them into the fields here and into
 * inherited properties. The software code is never read from XML, so it keeps the constructor's
 * DEVICE2XX default unless a caller assigns it. Bad input has no error return: missing elements or
 * malformed values throw.
 */
using System;
using System.Xml;

namespace GARRALIA.SharedClasses
{
    public class ThirdPartyDeviceInfo : EquipmentInfo
	{
        private string m_ThirdPartyEquipmentNr;
        private Enums.DeviceType m_ThirdPartyDeviceType;
        private Enums.SoftwareCode m_SoftwareCode;

        public ThirdPartyDeviceInfo()
        {
            // Default software code; LoadFromExtranetXml never touches it, so the value survives
            // every load.
            this.m_SoftwareCode = Enums.SoftwareCode.DEVICE2XX;
        }

        //member properties:
        public string p_ThirdPartyEquipmentNr
        {
            get { return this.m_ThirdPartyEquipmentNr; }
            set { this.m_ThirdPartyEquipmentNr = value; }
        }
        public Enums.DeviceType p_ThirdPartyDeviceType
        {
            get { return this.m_ThirdPartyDeviceType; }
            set { this.m_ThirdPartyDeviceType = value; }
        }
        public Enums.SoftwareCode p_SoftwareCode
        {
            get { return this.m_SoftwareCode; }
            set { this.m_SoftwareCode = value; }
        }

        /// <summary>
        /// Returns true whenever it completes. A missing element or required attribute throws
        /// NullReferenceException, a non-numeric or empty integer throws FormatException, and an
        /// unknown enum name throws ArgumentException, so callers learn of bad input only through
        /// exceptions.
        /// </summary>
        public bool LoadFromExtranetXml(XmlDocument _xml)
        {
            //load xml
            XmlNode node = _xml.SelectSingleNode("/response/output/data/third_party_device");
            XmlNode deviceTypeNode = node.SelectSingleNode("device_type");
            XmlNode calibrationNode = node.SelectSingleNode("last_calibration");
            // equipment_no, id, assigned_company_id, serial_id, issue, batch_year, batch_month,
            // batch_no, comment, po_no and lifetime_warranty_status are all required; only
            // garralia_po_id, demo, firmware_version_no and last_calibration are optional.
            this.m_ThirdPartyEquipmentNr = node.Attributes.GetNamedItem("equipment_no").Value;
            this.p_ExtranetEquipmentId = Convert.ToInt32(node.Attributes.GetNamedItem("id").Value);
            this.p_ExtranetAssignedCompanyId = Convert.ToInt32(node.Attributes.GetNamedItem("assigned_company_id").Value);
            this.p_PcbSerialId = node.Attributes.GetNamedItem("serial_id").Value;
            // Enum.Parse is case-sensitive here, so the code attribute must match a DeviceType
            // member name exactly or be a numeric string.
            this.p_ThirdPartyDeviceType = (Enums.DeviceType)Enum.Parse(typeof(Enums.DeviceType), deviceTypeNode.Attributes.GetNamedItem("code").Value);
            this.p_PcbIssue = Convert.ToInt32(node.Attributes.GetNamedItem("issue").Value);
            this.p_BatchYear = Convert.ToInt32(node.Attributes.GetNamedItem("batch_year").Value);
            this.p_BatchMonth = Convert.ToInt32(node.Attributes.GetNamedItem("batch_month").Value);
            this.p_BatchNr = Convert.ToInt32(node.Attributes.GetNamedItem("batch_no").Value);
            this.p_EquipmentComment = node.Attributes.GetNamedItem("comment").Value;
            this.p_PoNo = node.Attributes.GetNamedItem("po_no").Value;
            XmlNode lifetime_warranty_status = node.Attributes.GetNamedItem("lifetime_warranty_status");
            this.p_LifeTimeWarrantyStatus = (Enums.LifetimeWarrantyStatus)Enum.Parse(typeof(Enums.LifetimeWarrantyStatus), lifetime_warranty_status.Value);
            // An absent or empty garralia_po_id leaves the previous value in place, so reusing an
            // instance can carry a stale PO id.
            if (node.Attributes.GetNamedItem("garralia_po_id") != null && node.Attributes.GetNamedItem("garralia_po_id").Value != String.Empty)
            {
                this.p_GARRALIAPoNo = Convert.ToInt32(node.Attributes.GetNamedItem("garralia_po_id").Value);
            }

			// Unlike the other optional attributes, demo is reset on every load: only the exact
			// string "1" gives true, so "true", "yes" or a missing attribute all give false.
			if (node.Attributes.GetNamedItem("demo") != null && node.Attributes.GetNamedItem("demo").Value == "1")
			{
				this.p_Demo = true;
			}
			else
			{
				this.p_Demo = false;
			}

            // As with garralia_po_id, an absent or empty firmware_version_no keeps whatever value
            // the instance already had.
            if (node.Attributes.GetNamedItem("firmware_version_no") != null && node.Attributes.GetNamedItem("firmware_version_no").Value != String.Empty)
                this.p_FirmwareVersionNo = Convert.ToInt32(node.Attributes.GetNamedItem("firmware_version_no").Value);

            // Each calibration date needs the last_calibration element and is checked on its own,
            // so a response with only calibration_start updates CalibratedOn and leaves
            // CalibrationDueDate as it was. Convert.ToDateTime parses with the current culture, so
            // the same text can give different dates under other regional settings.
            if (calibrationNode != null && calibrationNode.Attributes.GetNamedItem("calibration_start") != null &&
                calibrationNode.Attributes.GetNamedItem("calibration_start").Value != String.Empty)
            {
                this.p_CalibratedOn = Convert.ToDateTime(calibrationNode.Attributes.GetNamedItem("calibration_start").Value);
            }

            if (calibrationNode != null && calibrationNode.Attributes.GetNamedItem("calibration_end") != null &&
                calibrationNode.Attributes.GetNamedItem("calibration_end").Value != String.Empty)
            {
                this.p_CalibrationDueDate = Convert.ToDateTime(calibrationNode.Attributes.GetNamedItem("calibration_end").Value);
            }

            return true;
        }
        
	}
}
