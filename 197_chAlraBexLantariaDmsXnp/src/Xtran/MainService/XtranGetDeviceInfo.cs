using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService
{
	public class XtranGetDeviceInfo : ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.IGetDeviceInfo, ch.AlraBex.Lantaria.Xnp.DeviceDriver.IGetDeviceInfo
	{
		private static XtranGetDeviceInfo _instance;

		public static XtranGetDeviceInfo Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new XtranGetDeviceInfo();
				}
				return _instance;
			}
		}

		private XtranGetDeviceInfo()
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
