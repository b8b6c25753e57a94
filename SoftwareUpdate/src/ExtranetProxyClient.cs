/*
 * Wraps an ExtranetProxy to send software or device update requests and to unwrap the server's
 * reply. The credentials are fixed at construction. The application code, version and environment
 * live in fields that CreateSoftwareUpdateRequest overwrites from its arguments and that
 * CreateDeviceUpdateRequest only reads, so a device request sent after a software request reuses
 * those values. Both methods fill a request, send it through the Extranet property, throw the
 * server message on any non-OK status and otherwise return the first response object. Log lines go
 * out through the LogMessage event.
 */
using System;
using GARRALIA.SharedClasses;
using WebserviceInterface;
using GARRALIA.SharedClasses.Enums;
using System.Security.Cryptography;
using SingletonLogger.Logger;

namespace SoftwareUpdate
{
	public class ExtranetProxyClient
	{
		private ExtranetProxy m_Extranet;
		private string m_UserName = null;
		private string m_Password = null;
		/// <summary>
		/// These defaults (version -1, SoftwareCode.None, LIVE) are sent unchanged by
		/// CreateDeviceUpdateRequest if no property setter or software request has changed them
		/// first.
		/// </summary>
		private int _applicationVersion = -1;
		private SoftwareCode _applicationCodeName = SoftwareCode.None;
		private GARRALIA.SharedClasses.Enums.Environment _environment = GARRALIA.SharedClasses.Enums.Environment.LIVE;

		public event OnLogMessageEventHandler LogMessage;
		/// <summary>
		/// Raises LogMessage only when it has subscribers, so logging with no listener does
		/// nothing.
		/// </summary>
		protected virtual void OnLogMessage(LogEventArgs e)
		{
			if (LogMessage != null)
				LogMessage(this, e);
		}

		public ExtranetProxyClient(string _UserName, string _Password)
		{
			// No proxy exists yet; the request methods build one when they run.
			m_Extranet = null;
			m_UserName = _UserName;
			m_Password = _Password;
		}

		public ExtranetProxyClient(ExtranetProxy Extranet, string Username, string Password)
		{
			m_Extranet = Extranet;
			m_UserName = Username;
			m_Password = Password;
		}

		public int ApplicationVersion
		{
			get { return _applicationVersion; }
			set { _applicationVersion = value; }
		}

        public SoftwareCode ApplicationCodeName
        {
            get { return _applicationCodeName; }
            set { _applicationCodeName = value; }
        }

        public GARRALIA.SharedClasses.Enums.Environment Environment
        {
            get { return _environment; }
            set { _environment = value; }
        }

        public UpdateRequestResponse CreateSoftwareUpdateRequest(SoftwareCode ApplicationCodeName, int ApplicationVersion, bool App_debug, GARRALIA.SharedClasses.Enums.Environment Environment, long LicenseSerialNo, long LicenseNo)
		{
			_applicationCodeName = ApplicationCodeName;
			_applicationVersion = ApplicationVersion;
			_environment = Environment;
			// A fresh proxy is built on every call, replacing any proxy given to the constructor.
			// Debug mode is on when App_debug is true or a debugger is attached.
			m_Extranet = new ExtranetProxy(m_UserName, m_Password, _applicationCodeName.ToString(), App_debug || System.Diagnostics.Debugger.IsAttached);

			SoftwareUpdateRequest request = new SoftwareUpdateRequest();
			OnLogMessage(new LogEventArgs("Current software version: " + _applicationVersion.ToString(), Log.Level.DEBUG));
			request.environment = _environment;
			request.requestingSoftwareInfo.softwareCode = _applicationCodeName;
			request.requestingSoftwareInfo.versionNo = _applicationVersion;
			request.requestingSoftwareInfo.serialNo = LicenseSerialNo;
			request.requestingSoftwareInfo.licenseNo = LicenseNo;

			ExtranetResponse response = Extranet.CreateUpdateRequest(request);

			if (response.status != ExtranetResponse.Status.OK)
			{
				throw new Exception(response.message);
			}

			// On OK, the first entry of objects is taken as the reply. An empty collection, or a
			// first entry of another type, makes this line throw instead.
			return (UpdateRequestResponse)response.objects[0];
		}

		public UpdateRequestResponse CreateDeviceUpdateRequest(GARRALIADeviceInfo _deviceInfo)
		{
			HardwareUpdateRequest request = new HardwareUpdateRequest();
			// Reuses the proxy from the constructor or from an earlier call, and builds one only
			// when none exists; here debug mode follows the debugger alone.
			if (m_Extranet == null)
				m_Extranet = new ExtranetProxy(m_UserName, m_Password, _applicationCodeName.ToString(), System.Diagnostics.Debugger.IsAttached);

            OnLogMessage(new LogEventArgs("Current software version: " + _applicationVersion.ToString(), Log.Level.DEBUG));
			request.environment = _environment;
			request.requestingSoftwareInfo.softwareCode = _applicationCodeName;
			request.requestingSoftwareInfo.versionNo = _applicationVersion;
			// Device requests carry no license data: the serial and license numbers are always 0.
			request.requestingSoftwareInfo.serialNo = 0;
			request.requestingSoftwareInfo.licenseNo = 0;
			request.updatingSoftwareInfo.softwareCode = _applicationCodeName;
			request.updatingSoftwareInfo.versionNo = _applicationVersion;
			request.deviceInfo = _deviceInfo;


			ExtranetResponse response = Extranet.CreateUpdateRequest(request);

			if (response.status != ExtranetResponse.Status.OK)
			{
				throw new Exception(response.message);
			}

			return (UpdateRequestResponse)response.objects[0];
		}

		private ExtranetProxy Extranet
		{
			get { return m_Extranet; }
		}
	}
}
