using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Dms;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public abstract partial class DmsModule
	{
		public PackageIdentifier PackageIdentifier => DmsGlobalProvider.PackageId;

		public IEnumerable<DmsRelay> Relays => this.FindAll(n => n is DmsRelay, true, false).Cast<DmsRelay>();

		public IEnumerable<DmsLogicalFunction> LogicalFunctions => this.FindAll(n => n is DmsLogicalFunction, true, false).Cast<DmsLogicalFunction>();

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
