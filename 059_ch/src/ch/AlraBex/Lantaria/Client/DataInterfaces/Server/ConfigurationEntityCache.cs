/*
 * Provides lazily built Guid lookup tables over one LantariaConfiguration for data, event and
 * state entities. Each table is built from the configuration the first time it is requested, then
 * reused; nothing here ever clears or rebuilds it. All reads and builds go through a single lock,
 * so two threads cannot build the same table at once. Missing keys return null rather than
 * throwing.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using IDataEntity = ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Server
{
  internal class ConfigurationEntityCache
  {
    private readonly LantariaConfiguration _configuration;
    private Dictionary<Guid, IDataEntity> _dataEntities;
    /// <summary>
    /// The outer key is the configuration node id and the inner key is the event definition id.
    /// </summary>
    private Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>> _eventEntities;
    private Dictionary<Guid, ILantariaStateEntity> _stateEntities;
    public int Revision => _configuration.Revision;

    public LantariaConfiguration Configuration => _configuration;

    private readonly object _sync = new();
    public ConfigurationEntityCache(LantariaConfiguration configuration)
    {
      this._configuration = configuration ?? throw new ArgumentNullException(nameof (configuration));
    }

    public IDataEntity GetDataEntity(Guid id)
    {
      lock (this._sync)
      {
        // The table is built only on the first call; every later call reuses the same dictionary.
        if (this._dataEntities == null)
          this._dataEntities = this._configuration.GetEntities<IDataEntity>();
        IDataEntity dataEntity;
        return this._dataEntities.TryGetValue(id, out dataEntity) ? dataEntity : null;
      }
    }

    public ILantariaEventEntity GetEventEntity(Guid nodeId, Guid definitionId)
    {
      lock (this._sync)
      {
        if (this._eventEntities == null)
        {
          this._eventEntities = new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();
          // Grouping by node and then indexing by definition turns events (A,1), (A,2), (B,1) into
          // {A: {1,2}, B: {1}}. ToDictionary throws if two events in one node share a definition
          // id.
          foreach (IGrouping<Guid, ILantariaEventEntity> source in this._configuration.GetEventEntities().GroupBy<ILantariaEventEntity, Guid>(e => e.Identifier.ConfigurationNodeId))
            this._eventEntities.Add(source.Key, source.ToDictionary<ILantariaEventEntity, Guid>(e => e.DefinitionId));
        }
        Dictionary<Guid, ILantariaEventEntity> dictionary;
        // An unknown node returns null before the definition lookup runs.
        if (!this._eventEntities.TryGetValue(nodeId, out dictionary))
          return null;
        ILantariaEventEntity lantariaEventEntity;
        return dictionary.TryGetValue(definitionId, out lantariaEventEntity) ? lantariaEventEntity : null;
      }
    }

    public ILantariaStateEntity GetStateEntity(Guid nodeId)
    {
      lock (this._sync)
      {
        if (this._stateEntities == null)
        {
          this._stateEntities = new Dictionary<Guid, ILantariaStateEntity>();
          // Add throws if two state entities share an Id.
          foreach (ILantariaStateEntity stateEntity in this._configuration.GetStateEntities())
            this._stateEntities.Add(stateEntity.Id, stateEntity);
        }
        ILantariaStateEntity lantariaStateEntity;
        // The nodeId argument is matched against each state entity's Id, which is the key the
        // table was filled with.
        return this._stateEntities.TryGetValue(nodeId, out lantariaStateEntity) ? lantariaStateEntity : null;
      }
    }
  }
}
