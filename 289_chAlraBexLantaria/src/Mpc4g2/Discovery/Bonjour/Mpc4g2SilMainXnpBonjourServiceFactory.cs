using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	/// <summary>
	/// Implementation of a factory that can build up a <see cref="SilMainXnpBonjourService"/>
	/// </summary>
	internal class Mpc4g2SilMainXnpBonjourServiceFactory : BonjourServiceFactory
	{
		/// <summary>
		/// Gets the factory instance
		/// </summary>
		public static Mpc4g2SilMainXnpBonjourServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2SilMainXnpBonjourServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the Bonjour service type for which this factory is supported
		/// </summary>
		public override string ServiceType => Ontology.SilMainXnpServiceTypeUuid.ToString();

		/// <summary>
		/// Default constructor is private. The class provides a singleton instance.
		/// </summary>
		private Mpc4g2SilMainXnpBonjourServiceFactory()
		{
		}

		/// <summary>
		/// Returns whether this factory is able to create a service such as given. If this is the case the new object
		/// is returned as well.
		/// </summary>
		/// <param name="serviceName">The service name to match with this factory.</param>
		/// <param name="endPoints">The endpoints to use for constructing the service.</param>
		/// <param name="hostName"> The name of the host.</param>
		/// <param name="parameters">The parameters to use for constructing the service.</param>
		/// <param name="interfaceIndex">The interface index on which the service could be created.</param>
		/// <param name="networkService">The created service when matching, otherwise null.</param>
		/// <returns><b>True</b>when the service name parameters are fit for the factory and possible to create.</returns>
		public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
		{
			// Regex throws ArgumentNullException for a null service name.
			if (Regex.IsMatch(serviceName, REGEX_SERIAL_MATCH))
			{
				Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
				if (match.Success)
				{
					// The brackets are removed from the whole match. "Node [7F3]" matches "[7F3]"
					// of length 5, and Substring(1, 3) gives "7F3". Greedy ".+" reaches the last
					// ']', so "[a] [b]" gives "a] [b".
					string serialNumber = match.Value.Substring(1, match.Value.Length - 2);
					networkService = new SilMainXnpBonjourService(Domain, serialNumber, endPoints, parameters);
					return true;
				}
			}
			// Out parameters must be assigned before returning; null signals that the name did not
			// fit.
			networkService = null;
			return false;
		}

		/// <summary>
		/// At least one character is needed between the brackets, so "[]" does not match and no
		/// empty serial is produced.
		/// </summary>
		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
		private static Mpc4g2SilMainXnpBonjourServiceFactory _instance = null;
	}
}
