using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Mpc4g2.Discovery.Bonjour
{
	/// <summary>
	/// Implementation of a factory that can build up an <see cref="SilAuxiliaryTcpXnpBonjourNetworkService"/>
	/// </summary>
	internal class Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory : BonjourServiceFactory
	{
		/// <summary>
		/// Gets the factory instance
		/// </summary>
		public static Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory Instance
		{
			get
			{
				if (_instance == null)
				{
					_instance = new Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory();
				}
				return _instance;
			}
		}

		/// <summary>
		/// Gets the Bonjour service type for which this factory is supported
		/// </summary>
		public override string ServiceType => Ontology.TcpXnpAuxiliaryUuid.ToString();

		/// <summary>
		/// Default constructor is private. The class provides a singleton instance.
		/// </summary>
		private Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory()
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
			// A null service name makes Regex throw ArgumentNullException rather than return
			// false.
			if (Regex.IsMatch(serviceName, REGEX_SERIAL_MATCH))
			{
				Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
				if (match.Success)
				{
					// Strips the brackets from the whole match. "Rack [AB12]" gives "[AB12]" of
					// length 6, and Substring(1, 4) gives "AB12". The greedy ".+" spans from the
					// first '[' to the last ']', so "a [x] b [y]" yields "x] b [y".
					string serialNumber = match.Value.Substring(1, match.Value.Length - 2);
					networkService = new SilAuxiliaryTcpXnpBonjourNetworkService(Domain, serialNumber, endPoints, parameters);
					return true;
				}
			}
			// The out parameter has to be set on every path; null goes with a false result.
			networkService = null;
			return false;
		}

		/// <summary>
		/// ".+" needs at least one character, so an empty "[]" never matches and the serial number
		/// is never empty.
		/// </summary>
		private const string REGEX_SERIAL_MATCH = "\\[(.+)\\]";
		private static Mpc4g2SilAuxiliaryTcpXnpBonjourNetworkServiceFactory _instance = null;
	}
}
