using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Telvodex.Discovery.Bonjour
{
	/// <summary>
	/// Base for all CPU services; the node identifier is built from the serial number, so services
	/// of one card share an identity.
	/// </summary>
	public abstract class TelvodexCardXnpBonjourService : BonjourService
	{
		#region Constants

		private const string SERVICE_NAME_FORMAT = @"TELVODEX [{0}]";

		/// <summary>
		/// Must stay in step with SERVICE_NAME_FORMAT so names built here are recognized again by
		/// the factories.
		/// </summary>
		internal const string REGEX_SERVICE_NAME = @"^TELVODEX \[(.+)\]$";

		#endregion

		#region Constructor

		protected  TelvodexCardXnpBonjourService(string serviceName, string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
			:base (new TelvodexCardNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}

		#endregion

		#region Static methods

		/// <summary>
		/// Serial "1234" gives "TELVODEX [1234]".
		/// </summary>
		public static string CreateServiceName(TelvodexCardNetworkNodeIdentifier identifier)
		{
			return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
		}

		public static string CreateServiceName(string serviceIdentifier)
		{
			return string.Format(SERVICE_NAME_FORMAT, serviceIdentifier);
		}

		#endregion
	}
}
