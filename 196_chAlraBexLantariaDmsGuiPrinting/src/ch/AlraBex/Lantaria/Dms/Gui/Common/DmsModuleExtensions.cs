using ch.AlraBex.Lantaria.Configuration.Dms;

namespace ch.AlraBex.Lantaria.Dms.Gui.Common
{
	internal static class DmsModuleExtensions
	{
		internal static string GetSerialNumber(this DmsModule module)
		{
			return module.SerialNumber ?? string.Empty;
		}

		internal static string GetConnectionMode(this DmsModule module)
		{
			return module.ConnectionMode.ToLocalizedString();
		}

		internal static string GetIpAdress(this DmsModule module)
		{
			return module.HostNameOrAddress ?? string.Empty;
		}
	}
}
