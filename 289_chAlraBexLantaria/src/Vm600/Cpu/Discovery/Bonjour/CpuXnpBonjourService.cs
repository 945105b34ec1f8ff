/*
 * Base for the CPU Bonjour services. It builds a CpuNetworkNodeIdentifier from the serial number
 * and passes it, with the subclass's service name, to BonjourService. The format and the pattern
 * correspond, so a name made by CreateServiceName, such as "VM CPUM [42]" for serial "42", matches
 * REGEX_SERVICE_NAME.
 */
using System.Collections.Generic;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery.Bonjour
{
	public abstract class CpuXnpBonjourService : BonjourService
	{
		#region Constants

		private const string SERVICE_NAME_FORMAT = @"VM CPUM [{0}]";

		internal const string REGEX_SERVICE_NAME = @"^VM CPUM \[(.+)\]$";

		#endregion

		#region Constructor

		protected  CpuXnpBonjourService(string serviceName, string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
			:base (new CpuNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
		{
		}

		#endregion

		#region Static methods

		public static string CreateServiceName(CpuNetworkNodeIdentifier identifier)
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
