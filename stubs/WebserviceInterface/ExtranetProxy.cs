// Stand-in for the update web service client (WebserviceInterface), whose service cannot be had
// here: it answers update requests from a local update list, an XML file named by the
// EXTRANET_UPDATE_LIST environment variable:
//   <updates>
//     <image softwareCode="LorreLix" environment="Prod" version="100020000" required="false"
//            type="PROG" fileName="LorreLixSetup.msi" filePath="updates"
//            ftpHost="localhost" ftpUserName="anonymous" ftpPassword="" serialId="" />
//   </updates>
// serialId, when given, limits an image to the device of that serial id.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using GARRALIA.SharedClasses;
using GARRALIA.SharedClasses.Enums;

namespace WebserviceInterface
{
    public class ExtranetResponse
    {
        public enum Status
        {
            OK,
            ERROR
        }

        public Status status { get; set; }
        public string message { get; set; }
        public List<object> objects { get; } = new List<object>();
    }

    public class ExtranetProxy
    {
        public ExtranetProxy(string userName, string password, string applicationName, bool debug)
        {
        }

        /// <summary>
        /// The service's address, from EXTRANET_BASE_URL.
        /// </summary>
        public string GetBaseUrl()
        {
            return System.Environment.GetEnvironmentVariable("EXTRANET_BASE_URL") ?? "http://localhost/extranet/";
        }

        /// <summary>
        /// The listed images for the requested software code and environment (and device) whose
        /// version is above the requested one.
        /// </summary>
        public ExtranetResponse CreateUpdateRequest(UpdateRequest request)
        {
            ExtranetResponse response = new ExtranetResponse();
            HardwareUpdateRequest hardware = request as HardwareUpdateRequest;
            SoftwareInfo software = hardware != null ? hardware.updatingSoftwareInfo : request.requestingSoftwareInfo;
            try
            {
                XDocument list = XDocument.Load(System.Environment.GetEnvironmentVariable("EXTRANET_UPDATE_LIST") ?? "updates.xml");
                UpdateRequestResponse update = new UpdateRequestResponse { statusCode = "OK", isValid = true };
                foreach (XElement item in list.Root.Elements("image"))
                {
                    string serialId = (string)item.Attribute("serialId");
                    if ((string)item.Attribute("softwareCode") != software.softwareCode.ToString()
                        || (string)item.Attribute("environment") != request.environment.ToString()
                        || (int)item.Attribute("version") <= software.versionNo
                        || (!string.IsNullOrEmpty(serialId) && (hardware == null || hardware.deviceInfo?.p_PcbSerialId != serialId)))
                        continue;

                    update.updateImages.Add(new UpdateImage(request, (UpdateImageType)Enum.Parse(typeof(UpdateImageType), (string)item.Attribute("type") ?? "PROG"),
                        (int)item.Attribute("version"), (string)item.Attribute("fileName"), (string)item.Attribute("filePath"))
                    {
                        id = update.updateImages.Count + 1,
                        updateRequired = (bool?)item.Attribute("required") ?? false,
                        ftpHost = (string)item.Attribute("ftpHost"),
                        ftpUserName = (string)item.Attribute("ftpUserName"),
                        ftpPassword = (string)item.Attribute("ftpPassword")
                    });
                }
                update.friendlyMessage = update.updateImages.Count == 0
                    ? "No new updates available."
                    : update.updateImages.Count + " update(s) available: " + string.Join(", ", update.updateImages.Select(i => i.fileName));
                response.status = ExtranetResponse.Status.OK;
                response.objects.Add(update);
            }
            catch (Exception ex)
            {
                response.status = ExtranetResponse.Status.ERROR;
                response.message = "The update list could not be read: " + ex.Message;
            }
            return response;
        }
    }
}
