using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract partial class DmsModule
	{
		public PackageIdentifier PackageIdentifier => DmsGlobalProvider.PackageId;

		public bool CanBeConnected()
		{
			return IsActive;
		}

		public IEnumerable<string> GetUsedHostOrIpAddresses()
		{
			if (ConnectionMode != ConnectionMode.HostNameOrIpAddress || string.IsNullOrEmpty(HostNameOrAddress))
			{
				return Enumerable.Empty<string>();
			}
			return new[] { HostNameOrAddress };
		}
	}
}
