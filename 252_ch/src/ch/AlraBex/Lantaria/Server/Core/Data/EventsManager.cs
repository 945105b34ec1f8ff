/*
 * Provides event entities as data: initialization indexes the active configuration's active event
 * entities, builds DataProviderEntityControllers over them and registers the data manager as a
 * consumer. CreateUserEvent, UpdateEventItems and DeleteEventItems resolve each item's entity
 * through GetEventEntity. GetEventEntity reads a lock-guarded cache and fills it lazily for
 * revisions not yet cached. Items whose entity controller reports IsUsed are wrapped in
 * EventItemNotification objects, batched into ConsumedData stamped with Identifier, and handed to
 * the controllers. Those three methods need OnInitialize to have run with a configuration, since
 * they read the controllers without a null check.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Server.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Server.Core.Data
{
  public class EventsManager : CoreComponent, IEventsManager
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(EventsManager));

    private LantariaConfiguration _activeConfiguration;
    private readonly IConfigurationManager _configurationManager;
    private readonly IDataManager _dataManager;
    /// <summary>
    /// Cache keyed by revision, then configuration node id, then definition id: an identifier with
    /// revision 4, node N and definition D is found at _eventEntities[4][N][D]. Every access
    /// happens under _eventEntitiesLock.
    /// </summary>
    private readonly Dictionary<Int32, Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>> _eventEntities = new Dictionary<Int32, Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>>();
    private readonly Object _eventEntitiesLock = new Object();
    /// <summary>
    /// Stays null when no configuration was active, which is why RegisterDataConsumer throws and
    /// UnregisterDataConsumer does nothing in that state.
    /// </summary>
    private DataProviderEntityControllers _dataProviderEntityControllers;

    public override ComponentIdentifier ComponentId => ComponentIdentifierProvider.EventManager;
    public event EventHandler MinimumUpdateRateChanged;

    public override IEnumerable<ComponentIdentifier> ComponentsDependencies { get; } = new[]
    {
      ComponentIdentifierProvider.ConfigurationManager,
      ComponentIdentifierProvider.DataManager
    };

    public IReadOnlyDictionary<ILantariaEntityIdentifier, ILantariaEntity> ProvidedEntities { get; private set; }
    public DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(new Guid("22CCDBA0-29EE-4FF3-9857-997B8819F2E2"));
    public TimeSpan MinimumUpdateRate { get; } = TimeSpan.Zero;
    public String ProviderName { get; } = "Events";

    public EventsManager(IConfigurationManager configurationManager,
                         IDataManager dataManager)
    {
      if (configurationManager == null)
      {
        throw new ArgumentNullException(nameof(configurationManager));
      }

      if (dataManager == null)
      {
        throw new ArgumentNullException(nameof(dataManager));
      }

      _configurationManager = configurationManager;
      _dataManager = dataManager;
    }

    public void CreateUserEvent(ILantariaUserGeneratedEventItem eventItem)
    {
      if (eventItem == null)
      {
        throw new ArgumentNullException(nameof(eventItem));
      }

      // GetEventEntity throws KeyNotFoundException for an unknown revision, node or definition,
      // and returns null when the entity exists but is not user-generated; that null is reported
      // as NotSupportedException.
      ILantariaUserGeneratedEventEntity eventEntity = GetEventEntity<ILantariaUserGeneratedEventEntity>(eventItem.EntityIdentifier);
      if (eventEntity == null)
      {
        throw new NotSupportedException();
      }
      // The new item carries the resolved entity and the environment's current time next to the
      // caller's timestamp, level, flags, texts and user.
      var newItem = new LantariaUserGeneratedEventItem(eventEntity,
                                                  eventItem.TimeStamp,
                                                  eventItem.Level,
                                                  eventItem.IsAcknowledgeable,
                                                  eventItem.Comment,
                                                  eventItem.Message,
                                                  eventItem.User,
                                                  LantariaEnvironment.Instance.Now,
                                                  true);

      // Nothing is sent unless the entity has a controller that reports IsUsed; the ConsumedData
      // takes the caller's TimeStamp, not the creation time.
      if (_dataProviderEntityControllers.EntityControllerByEntityIdentifier.TryGetValue(eventEntity.Identifier, out IDataProviderEntityController activeEventEntity))
      {
        if (activeEventEntity.IsUsed)
        {
          var notificationItem = new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), newItem);
          ConsumedData consumedData = new ConsumedData(eventItem.TimeStamp, Identifier, DataCreationFlag.StandardRateData);
          consumedData.AddItem(notificationItem);
          _dataProviderEntityControllers.ProvideData(consumedData);
        }
      }
    }

    public void UpdateEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
      if (eventItems == null)
      {
        throw new ArgumentNullException(nameof(eventItems));
      }

      // The sequence is enumerated here, in the configuration pass and again in ProvideData, so it
      // must yield the same item objects each time for the assigned Configuration to reach the
      // notifications.
      if (!eventItems.Any())
      {
        return;
      }

      eventItems.ForEach(e =>
      {
        ILantariaEventEntity eventEntity = GetEventEntity<ILantariaEventEntity>(e.EntityIdentifier);
        if (eventEntity == null)
        {
          throw new NotSupportedException();
        }

        e.Configuration = eventEntity;
      });

      ProvideData(eventItems, LantariaItemNotificationType.Update);
    }

    public void DeleteEventItems(IEnumerable<ILantariaEventItem> eventItems)
    {
      if (eventItems == null)
      {
        throw new ArgumentNullException(nameof(eventItems));
      }

      if (!eventItems.Any())
      {
        return;
      }

      // Same resolution as in UpdateEventItems, then the items are published with the Deletion
      // notification type.
      eventItems.ForEach(e =>
      {
        ILantariaEventEntity eventEntity = GetEventEntity<ILantariaEventEntity>(e.EntityIdentifier);
        if (eventEntity == null)
        {
          throw new NotSupportedException();
        }
        e.Configuration = eventEntity;
      });


      ProvideData(eventItems, LantariaItemNotificationType.Deletion);
    }

    public void RegisterDataConsumer(IDataConsumer dataConsumer)
    {
      if (_dataProviderEntityControllers == null)
      {
        throw new InvalidOperationException();
      }

      _dataProviderEntityControllers.RegisterDataConsumer(dataConsumer);
    }

    public void UnregisterDataConsumer(IDataConsumer dataConsumer)
    {
      _dataProviderEntityControllers?.UnregisterDataConsumer(dataConsumer);
    }

    protected override void OnInitialize()
    {
      // Without an active configuration nothing is built and OnStart later refuses to start. The
      // order matters: the cache is seeded with this revision, the controllers are created, and
      // only then can the data manager register, since RegisterDataConsumer throws while the
      // controllers are null.
      _activeConfiguration = _configurationManager.ActiveConfiguration;
      if (_activeConfiguration != null)
      {
        RegisterEventEntities(_activeConfiguration);
        InitializeDataProvider(_activeConfiguration);
        RegisterDataConsumer(_dataManager);
      }
    }

    protected override void OnUninitialize()
    {
      if (_activeConfiguration != null)
      {
        UnregisterDataConsumer(_dataManager);
        _activeConfiguration = null;

        _dataProviderEntityControllers.Dispose();
      }

      // Cleared unconditionally, which also drops revisions added lazily by GetEventEntity. This
      // lets a later OnInitialize add the active revision again without a duplicate-key error from
      // Dictionary.Add.
      ClearEventEntities();

      ProvidedEntities = null;
    }

    protected override Boolean OnStart()
    {
      if (_activeConfiguration == null)
      {
        _logger.Warning("The manager could not be started as no configuration was available.");
        return false;
      }

      return true;
    }

    protected override void OnStop()
    {
    }

    private void InitializeDataProvider(LantariaConfiguration activeConfiguration)
    {
      // ToDictionary throws if two active entities share an Identifier.
      ProvidedEntities = activeConfiguration.GetEventEntities().Where(e => e.IsEntityActive).Cast<ILantariaEntity>().ToDictionary(e => e.Identifier);

      _dataProviderEntityControllers = new DataProviderEntityControllers(this, ProvidedEntities, GetSourceDataControllers);

      _dataProviderEntityControllers.InitializeControllers();
    }

    /// <summary>
    /// Event entities have no upstream source controllers; their data arrives through the create,
    /// update and delete methods.
    /// </summary>
    private static IEnumerable<IDataConsumerEntityController> GetSourceDataControllers(ILantariaEntity providedEntity)
    {
      return Enumerable.Empty<IDataConsumerEntityController>();
    }

    #region Events handling

    private T GetEventEntity<T>(ILantariaEventEntityIdentifier identifier) where T : class, ILantariaEventEntity
    {
      if (identifier == null)
      {
        throw new ArgumentNullException(nameof(identifier));
      }

      // The lock stays held across the lazy registration below, which takes the same lock; this
      // works because a C# lock is reentrant on the same thread.
      lock (_eventEntitiesLock)
      {
        if (!_eventEntities.TryGetValue(identifier.ConfigurationNodeRevision, out Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>> configurationNodeEvents))
        {
          LantariaConfiguration configuration = _configurationManager.GetConfiguration(identifier.ConfigurationNodeRevision);
          if (configuration == null)
          {
            throw new KeyNotFoundException($"No event entity register for configuration revision '{identifier.ConfigurationNodeRevision}'.");
          }
          // An uncached revision is loaded from the configuration manager and indexed, so later
          // lookups for it hit the cache.
          configurationNodeEvents = RegisterEventEntities(configuration);
        }

        if (!configurationNodeEvents.TryGetValue(identifier.ConfigurationNodeId, out Dictionary<Guid, ILantariaEventEntity> eventEntities))
        {
          throw new KeyNotFoundException($"The configuration node '{identifier.ConfigurationNodeId}' doesn't have any event entities for revision '{identifier.ConfigurationNodeRevision}'.");
        }

        if (!eventEntities.TryGetValue(identifier.DefinitionId, out ILantariaEventEntity eventEntity))
        {
          throw new KeyNotFoundException($"The entity definition '{identifier.DefinitionId}' doesn't belong to configuration node '{identifier.ConfigurationNodeId}' for revision '{identifier.ConfigurationNodeRevision}'.");
        }

        // The as cast yields null rather than throwing when the entity is of another event type.
        return eventEntity as T;
      }
    }

    private Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>> RegisterEventEntities(IConfigurationNode configurationNode)
    {
      Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>> events;

      lock (_eventEntitiesLock)
      {
        events = new Dictionary<Guid, Dictionary<Guid, ILantariaEventEntity>>();

        // Inactive entities are skipped, so an identifier pointing at one makes GetEventEntity
        // throw KeyNotFoundException. Add throws if two active entities of a node share a
        // DefinitionId, and the final Add throws if the revision is already cached.
        var activeEventEntities = configurationNode.GetEventEntities().Where(e => e.IsEntityActive);

        foreach (var configurationNodeGroup in activeEventEntities.GroupBy(e => e.ConfigurationNode.Id))
        {
          var eventEntitiesDict = new Dictionary<Guid, ILantariaEventEntity>();
          foreach (ILantariaEventEntity eventEntity in configurationNodeGroup)
          {
            eventEntitiesDict.Add(eventEntity.DefinitionId, eventEntity);
          }

          events.Add(configurationNodeGroup.Key, eventEntitiesDict);
        }

        _eventEntities.Add(configurationNode.Revision, events);
      }

      return events;
    }

    private void ClearEventEntities()
    {
      lock (_eventEntitiesLock)
      {
        _eventEntities.Clear();
      }
    }

    private void ProvideData(IEnumerable<ILantariaEventItem> eventItems, LantariaItemNotificationType notificationType)
    {
      // One ConsumedData per distinct timestamp across all entities: for items A at t1, A at t2
      // and B at t1, the t1 batch holds the A and B notifications and the t2 batch holds one.
      var organizedEvents = new Dictionary<DateTime, ConsumedData>();

      foreach (var eventEntityGroup in eventItems.GroupBy(i => i.EntityIdentifier))
      {
        // Items whose entity has no controller, or whose controller is not IsUsed, are dropped
        // without notice.
        if (_dataProviderEntityControllers.EntityControllerByEntityIdentifier.TryGetValue(eventEntityGroup.Key, out IDataProviderEntityController activeEventEntity))
        {
          if (activeEventEntity.IsUsed)
          {
            foreach (ILantariaEventItem eventItem in eventEntityGroup)
            {
              if (!organizedEvents.TryGetValue(eventItem.TimeStamp, out ConsumedData newData))
              {
                newData = new ConsumedData(eventItem.TimeStamp, Identifier, DataCreationFlag.StandardRateData);
                organizedEvents.Add(eventItem.TimeStamp, newData);
              }

              var notificationItem = new EventItemNotification(new EventItemNotificationInformation(notificationType), eventItem);

              newData.AddItem(notificationItem);
            }
          }
        }
      }

      // Batches go out in the dictionary's enumeration order, which is not sorted by timestamp.
      organizedEvents.Values.ForEach(c => _dataProviderEntityControllers.ProvideData(c));
    }
    
    #endregion
  }
}
