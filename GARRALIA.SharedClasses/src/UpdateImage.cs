/*
 * Describes one file in a device update and maps its image type to the name and directory it gets
 * on the device. fullTargetFilePath joins targetFilePath and targetFileName. tempFileName gives a
 * second name, for most listed types the target name with .update appended. For FPGA images the
 * name depends on the PCB issue of the device in the owning request, which must then be a
 * HardwareUpdateRequest. Version, source location, the update flag and FTP details are plain
 * properties filled and read by other code.
 */
using System;
using System.IO;

namespace GARRALIA.SharedClasses
{
	/// <summary>
	/// Descreibes image to be included in update
	/// </summary>
	public class UpdateImage
	{
		private int m_id;
		private Enums.UpdateImageType m_imageType;
		private int m_version;
		private string m_fileName;
		private string m_filePath;
		private bool m_updateRequired;
		private string m_ftpHost;	
		private string m_ftpUserName;
		private string m_ftpPassword;
		private UpdateRequest m_updateRequest;

		/// <summary>
		/// Leaves type, version and file details at their defaults, so they must be set through the
		/// properties before the name and path properties are read.
		/// </summary>
		public UpdateImage(UpdateRequest _updateRequest)
		{
			m_updateRequest = _updateRequest;
		}
		
		public UpdateImage(UpdateRequest _updateRequest, Enums.UpdateImageType _imageType, int _version, string _fileName, string _filePath)
		{
			m_updateRequest = _updateRequest;
			m_imageType = _imageType;
			m_version = _version;
			m_fileName = _fileName;
			m_filePath = _filePath;
		}

		public string targetFileName
		{
			get
			{
				switch(m_imageType)	
				{
					case Enums.UpdateImageType.FIRMWARE:
						return "garralia270app";
					// Issue 9 and above pick the MK2 bit file: issue 9 gives
					// garralia270mk2.bit.new and issue 8 gives garralia270.bit. The cast throws
					// InvalidCastException when the owning request is another UpdateRequest type,
					// and a null request throws NullReferenceException.
					case Enums.UpdateImageType.FPGA:

						//Specific FPGA bit file required for MK2 boards
                        if (((HardwareUpdateRequest)m_updateRequest).deviceInfo.p_PcbIssue >= 9)
						{
							return "garralia270mk2.bit.new";
						}
						else
						{							
							return "garralia270.bit";
						}
					case Enums.UpdateImageType.KERNEL:
						return "uImage"; //NOTE: We don't differentiate zImage or uImage here!
					case Enums.UpdateImageType.PROG:
						// Drops everything from the last dot on: tool.sh becomes tool, app.tar.gz
						// becomes app.tar, and a name with no dot is returned unchanged.
						int pos = m_fileName.LastIndexOf('.');
						if (pos >= 0)
						{
							return m_fileName.Remove(pos);
						}
						else
						{
							return m_fileName;
						}
					case Enums.UpdateImageType.WEBSERVICE:
						return "webservice";
					case Enums.UpdateImageType.UBOOT:
						return "u-boot.bin.new";
					// Types without a case here, such as LIB, TAR, DB and SDTUP, keep their source
					// file name.
					default:
						return m_fileName;
				}
			}
		}
		
		public string tempFileName
		{
			get
			{
				switch(m_imageType)
				{
					case Enums.UpdateImageType.FIRMWARE:
						return "garralia270app.update";
					case Enums.UpdateImageType.FPGA:
						//Specific FPGA bit file required for MK2 boards
                        if (((HardwareUpdateRequest)m_updateRequest).deviceInfo.p_PcbIssue >= 9)
						{
							return "garralia270mk2.bit.new.update";
						}
						else
						{
							return "garralia270.bit.update";
						}
					case Enums.UpdateImageType.KERNEL:
						return "uImage.update";
					case Enums.UpdateImageType.WEBSERVICE:
						return "webservice.update";
					case Enums.UpdateImageType.UBOOT:
						return "u-boot.bin.new.update";
					default:
						// PROG and every type without a case here reuse targetFileName, so for
						// them the temporary and target names are the same.
						return this.targetFileName;
				}
			}
		}

		public string targetFilePath
		{
			get
			{
				switch(m_imageType)
				{
					case Enums.UpdateImageType.FIRMWARE:
					case Enums.UpdateImageType.PROG:
						return "/sbin/";
					case Enums.UpdateImageType.KERNEL:
					case Enums.UpdateImageType.FPGA:
					case Enums.UpdateImageType.UBOOT:
                        return "/uboot/";
					case Enums.UpdateImageType.LIB:
						return "/lib/";
					case Enums.UpdateImageType.WEBSERVICE:
					case Enums.UpdateImageType.TAR:
					case Enums.UpdateImageType.DB:
					case Enums.UpdateImageType.SDTUP:
						return "/home/";
					default:
						// Any type not listed makes both this property and fullTargetFilePath
						// throw, even though targetFileName has a default.
						throw new Exception("Unhandled image type (" + m_imageType.ToString() + ") in targetFilePath!");
				}
			}
		}

		public int id
		{
			get {return m_id;}
			set {m_id = value;}
		}
		
		public Enums.UpdateImageType imageType
		{
			get {return m_imageType;}
			set {m_imageType = value;}	
		}
		
		public string imageTypeDisplayName
		{
			get
			{
				// UBOOT is shown as boot loader; every other type shows its enum name in lower
				// case, so FPGA gives fpga.
				if (m_imageType == Enums.UpdateImageType.UBOOT)
					return "boot loader";
				else
					return m_imageType.ToString().ToLower();
			}
		}

		public string imageDescription
		{
			get
			{
				return this.imageTypeDisplayName + " " + m_fileName;
			}
		}
		
		public int version
		{
			get {return m_version;}
			set {m_version = value;}
		}
		
		public string fileName
		{
			get {return m_fileName;}
			set {m_fileName=value;}
		}

		public string filePath
		{
			get {return m_filePath;}
			set {m_filePath= value;}
		}
		
		public bool updateRequired
		{
			get {return m_updateRequired;}
			set {m_updateRequired = value;}	
		}

		public string ftpHost
		{
			get {return m_ftpHost;}
			set {m_ftpHost = value;}
		}

		public string ftpUserName
		{
			get {return m_ftpUserName;}
			set {m_ftpUserName = value;}
		}
		
		public string ftpPassword
		{
			get {return m_ftpPassword;}
			set {m_ftpPassword = value;}
		}

        public string fullTargetFilePath
        {
            get
            {
                // The directories end in a slash and the names are relative, so the parts simply
                // join: an FPGA image on issue 9 gives /uboot/garralia270mk2.bit.new.
                return Path.Combine(this.targetFilePath, this.targetFileName);
            }
        }

        public UpdateRequest updateRequest
        {
            get { return m_updateRequest; }
            set { m_updateRequest = value; }
        }

	}
}
