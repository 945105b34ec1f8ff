using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService
{
	public class XmsiGetDeviceInfo : ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.IGetDeviceInfo, ch.AlraBex.Lantaria.Xnp.DeviceDriver.IGetDeviceInfo
	{
		private static XmsiGetDeviceInfo _instance;

		public static XmsiGetDeviceInfo Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new XmsiGetDeviceInfo();
				}
				return _instance;
			}
		}

		private XmsiGetDeviceInfo()
		{
		}

		public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
		{
			compatibilityResult = ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.GetDeviceInfo.Execute(tcpSocket, DeviceCompatibility.MIN_COMPATIBLE_VERSION_NUMBER, DeviceCompatibility.MAX_COMPATIBLE_VERSION_NUMBER);
		}

		public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult, uint minCompatibleVersion)
		{
			compatibilityResult = ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.GetDeviceInfo.Execute(tcpSocket, minCompatibleVersion, DeviceCompatibility.MAX_COMPATIBLE_VERSION_NUMBER);
		}

		public void GetDeviceInformation(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
		{
			Execute(tcpSocket, out compatibilityResult);
		}

		public void GetDeviceInformation(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult, uint minCompatibleVersion)
		{
			Execute(tcpSocket, out compatibilityResult, minCompatibleVersion);
		}
	}
}
