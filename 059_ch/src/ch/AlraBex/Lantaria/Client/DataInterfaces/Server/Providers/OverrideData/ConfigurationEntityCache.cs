/*
 * Lazily builds and caches lookup tables over a LantariaConfiguration: data entities by id, and
 * event and state entities by configuration node id and then by definition id. Each table is built
 * on its first request under a single lock, which also guards every lookup, so concurrent first
 * callers build it only once. A missing id, node or definition yields null instead of throwing.
 */
using System;
using System.Linq;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server.Providers.OverrideData {
	internal class ConfigurationEntityCache {
		private readonly LantariaConfiguration _configuration;
		/// <summary>
		/// Null until the first GetDataEntity call fills it from the configuration; after that it
		/// is reused for every lookup.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.Guid, IDataEntity> _dataEntities;
		/// <summary>
		/// The outer key is the configuration node id and the inner key is the definition id; the
		/// table is built on the first GetEventEntity call.
		/// </summary>
		private System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ILantariaEventEntity>> _eventEntities;
		private System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ILantariaStateEntity>> _stateEntities;

		/// <summary>
		/// Read from the configuration on each access, not cached.
		/// </summary>
		public int Revision => _configuration.Revision;

		public LantariaConfiguration Configuration => _configuration;

		/// <summary>
		/// One lock guards both the building and the reading of all three tables.
		/// </summary>
		private readonly object _sync = new object();

		public ConfigurationEntityCache(LantariaConfiguration configuration) {
			_configuration = configuration ?? throw new System.ArgumentNullException(nameof(configuration));
		}

		public IDataEntity GetDataEntity(System.Guid id) {
			lock (_sync) {
				if (_dataEntities == null) {
					_dataEntities = _configuration.GetEntities<IDataEntity>();
				}

				_dataEntities.TryGetValue(id, out var value);

				return value;
			}
		}

		public ILantariaEventEntity GetEventEntity(System.Guid nodeId, System.Guid definitionId) {
			lock (_sync) {
				if (_eventEntities == null) {
					_eventEntities = new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ILantariaEventEntity>>();
					
					var eventsGroups = _configuration.GetEventEntities().GroupBy(e => e.Identifier.ConfigurationNodeId);

					foreach (var group in eventsGroups) {
						// Grouping makes each node key unique, so Add cannot collide, but
						// ToDictionary throws if two events in one node share a DefinitionId.
						_eventEntities.Add(group.Key, group.ToDictionary(e => e.DefinitionId));
					}
				}
				
				_eventEntities.TryGetValue(nodeId, out var eventEntries);

				// A nodeId with no events returns null here, before the definition lookup; a known
				// node with an unknown definitionId also ends in null below.
				if (eventEntries == default) {
					// GetEventEntity should not throw when entry cannot be found in nodeId
					return default;
				}

				eventEntries.TryGetValue(definitionId, out var value);

				return value;
			}
		}

		/// <summary>
		/// Uses the same two-level build and null-on-miss lookup as GetEventEntity, but over state
		/// entities.
		/// </summary>
		public ILantariaStateEntity GetStateEntity(System.Guid nodeId, System.Guid definitionId) {
			lock (_sync) {
				if (_stateEntities == null) {
					_stateEntities = new System.Collections.Generic.Dictionary<System.Guid, System.Collections.Generic.Dictionary<System.Guid, ILantariaStateEntity>>();
					
					var stateGroups = _configuration.GetStateEntities().GroupBy(s => s.Identifier.ConfigurationNodeId);

					foreach (var group in stateGroups) {
						_stateEntities.Add(group.Key, group.ToDictionary(s => s.DefinitionId));
					}
				}

				_stateEntities.TryGetValue(nodeId, out var stateEntries);

				if (stateEntries == default) {
					// it's ok to return null
					return default;
				}

				stateEntries.TryGetValue(definitionId, out var value);

				return value;
			}
		}
	}
}
