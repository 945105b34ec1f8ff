/*
 * Publishes a list of supported firmware version strings, which the static constructor creates
 * once with a single localized resource entry.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetFirmwareVersion
{
	public static class SupportedVersionFirmwareProvider
	{
		public static readonly List<string> SUPPORTED_VERSIONS;

		static SupportedVersionFirmwareProvider()
		{
			SUPPORTED_VERSIONS = new List<string>()
			{
				Resources.SupportedVersionWhenMonitoringIsBooted
			};
		}
	}
}
