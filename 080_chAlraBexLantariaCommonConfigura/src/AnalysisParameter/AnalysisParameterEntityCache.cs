/*
 * Looks up analysis parameter entities by identifier across the active configuration and all
 * gateway configurations, both fetched through delegates given at construction. A hit is served
 * from a dictionary. A miss rebuilds the whole dictionary from every node that carries entities
 * and returns the match found during that rebuild. Lookups and Clear lock the same dictionary, so
 * a rebuild and a Clear never interleave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.EqualityComparers;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Persistance.Definitions;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
	public class AnalysisParameterEntityCache
	{
		private readonly Func<LantariaConfiguration> _getActiveConfiguration;

		private readonly Func<IEnumerable<LantariaConfigurationContainer>> _getGatewayActiveConfigurations;

		private readonly Dictionary<AnalysisParameterEntityIdentifier, IAnalysisParameterEntity> _cache = new Dictionary<AnalysisParameterEntityIdentifier, IAnalysisParameterEntity>();

		public IAnalysisParameterEntity this[AnalysisParameterEntityIdentifier identifier]
		{
			get
			{
				lock (_cache)
				{
					// Any miss, including the first lookup after Clear, discards and refills the
					// dictionary. An identifier found in no configuration returns null and causes
					// a full rebuild on every such lookup.
					if (!_cache.TryGetValue(identifier, out var value))
					{
						LantariaConfiguration lantariaConfiguration = _getActiveConfiguration();
						IEnumerable<LantariaConfigurationContainer> enumerable = _getGatewayActiveConfigurations();
						List<IConfigurationNode> list = new List<IConfigurationNode>();
						if (lantariaConfiguration != null)
						{
							// Only nodes that own at least one entity are kept. Distinct with
							// ConfigurationNodeEqualityComparer drops repeated nodes within one
							// configuration.
							list.AddRange(lantariaConfiguration.FindAll((IConfigurationNode n) => n.AnalysisParameterEntities.Count > 0, true, true).Distinct(Singleton<ConfigurationNodeEqualityComparer>.Instance));
						}
						if (enumerable != null)
						{
							list.AddRange(enumerable.SelectMany((LantariaConfigurationContainer g) => g.Configuration.FindAll((IConfigurationNode n) => n.AnalysisParameterEntities.Count > 0, true, true).Distinct(Singleton<ConfigurationNodeEqualityComparer>.Instance)));
						}
						// Clearing comes after both sources have been read into the list, so an
						// exception while reading them leaves the previous entries in place.
						_cache.Clear();
						foreach (IConfigurationNode item in list)
						{
							foreach (IAnalysisParameterEntity value2 in item.AnalysisParameterEntities.Values)
							{
								// The match compares the node Id and the definition Id directly,
								// so the result is found while the dictionary is being refilled
								// and needs no second lookup.
								if (item.Id.Equals(identifier.ConfigurationNodeId) && value2.Definition.Id.Equals(identifier.DefinitionId))
								{
									value = value2;
								}
								_cache.Add(value2.Identifier, value2);
							}
						}
					}
					return value;
				}
			}
		}

		public AnalysisParameterEntityCache(Func<LantariaConfiguration> getActiveConfiguration, Func<IEnumerable<LantariaConfigurationContainer>> getGatewayActiveConfigurations)
		{
			_getActiveConfiguration = getActiveConfiguration;
			_getGatewayActiveConfigurations = getGatewayActiveConfigurations;
		}

		/// <summary>
		/// Only empties the dictionary. The next lookup reloads everything through the delegates.
		/// </summary>
		public void Clear()
		{
			lock (_cache)
			{
				_cache.Clear();
			}
		}
	}
}
