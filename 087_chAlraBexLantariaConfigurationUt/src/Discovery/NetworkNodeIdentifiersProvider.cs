using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
	/// <summary>
	/// Provides access to <see cref="INetworkNodeIdentifier"/>(s).
	/// </summary>
	public static class NetworkNodeIdentifiersProvider
	{
		#region Private members

		/// <summary>
		/// A single lock guards both the factory list and the identifier cache.
		/// </summary>
		private static readonly object m_lock = new object();
		private static readonly List<INetworkNodeIdentifierFactory> m_networkNodeIdentifierFactories = new List<INetworkNodeIdentifierFactory>();
		private static readonly Dictionary<string, INetworkNodeIdentifier> m_networkNodeIdentifierBySerialNumber =
			new Dictionary<string, INetworkNodeIdentifier>();
		#endregion


		#region Registration methods


		/// <summary>
		/// Clears all cached <see cref="INetworkNodeIdentifier"/>(s).
		/// Must-be used each time the network topology is scanned.
		/// </summary>
		public static void ClearNetworkNodeIdentifiers()
		{
			lock (m_lock)
			{
				// Only the cache is cleared; registered factories stay in place.
				m_networkNodeIdentifierBySerialNumber.Clear();
			}
		}


		/// <summary>
		/// Registeres a <see cref="INetworkNodeIdentifierFactory"/>
		/// </summary>
		/// <param name="networkNodeIdentifierFactory"><see cref="INetworkNodeIdentifierFactory"/> instance to be registered</param>
		public static void RegisterNetworkNodeIdentifierFactory(INetworkNodeIdentifierFactory networkNodeIdentifierFactory)
		{
			lock (m_lock)
			{
				// Adding the same factory twice is not rejected, and registration order decides
				// which factory is used first.
				m_networkNodeIdentifierFactories.Add(networkNodeIdentifierFactory);
			}
		}

		#endregion


		#region Provider methods


		/// <summary>
		/// Tries to provide a <see cref="INetworkNodeIdentifier"/>.
		/// </summary>
		/// <param name="configurationNodeType">Type of the configuration node.</param>
		/// <param name="serialNumber">Serial number.</param>
		/// <param name="networkNodeIdentifier">Provided network node identifier, if possible.</param>
		/// <returns>
		/// True if the network node identifier was successfully provided, otherwise false.
		/// </returns>
		public static bool TryGetNetworkNodeIdentifier(ConfigurationNodeType configurationNodeType, string serialNumber,
			out INetworkNodeIdentifier networkNodeIdentifier)
		{
			lock (m_lock)
			{
				// A cached identifier is returned for the serial number without checking the node
				// type. A null serial number makes the dictionary throw.
				if (m_networkNodeIdentifierBySerialNumber.TryGetValue(serialNumber, out networkNodeIdentifier))
					return true;
				
				// Only the first factory that supports the type is used, and the result is cached
				// under the serial number.
				foreach (var matchingFactory in m_networkNodeIdentifierFactories.Where(factory => factory.IsSupported(configurationNodeType)))
				{
					networkNodeIdentifier = matchingFactory.CreateNetworkNodeIdentifier(serialNumber);
					m_networkNodeIdentifierBySerialNumber.Add(serialNumber, networkNodeIdentifier);
					return true;
				}
			}

			// False is returned when nothing is cached and no factory supports the type; the
			// output is then null.
			return false;
		}


		/// <summary>
		/// Tries to provide a <see cref="INetworkNodeIdentifier"/>.
		/// </summary>
		/// <param name="device">Device instance.</param>
		/// <param name="serialNumber">Serial number.</param>
		/// <param name="networkNodeIdentifier">Provided network node identifier, if possible.</param>
		/// <returns>
		/// True if the network node identifier was successfully provided, otherwise false.
		/// </returns>
		public static bool TryGetNetworkNodeIdentifier(IDevice device, string serialNumber,
			out INetworkNodeIdentifier networkNodeIdentifier)
		{
			lock (m_lock)
			{
				if (m_networkNodeIdentifierBySerialNumber.TryGetValue(serialNumber, out networkNodeIdentifier))
					return true;

				// Same lookup as above, matched by device instead of node type, and it shares the
				// same cache.
				foreach (var matchingFactory in m_networkNodeIdentifierFactories.Where(factory => factory.IsSupported(device)))
				{
					networkNodeIdentifier = matchingFactory.CreateNetworkNodeIdentifier(serialNumber);
					m_networkNodeIdentifierBySerialNumber.Add(serialNumber, networkNodeIdentifier);
					return true;
				}
			}

			return false;
		}

		#endregion
	}
}
