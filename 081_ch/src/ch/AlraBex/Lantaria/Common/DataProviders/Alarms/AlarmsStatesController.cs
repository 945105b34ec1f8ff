/*
 * Turns aligned batches of data items into alarm state notifications. Each data entity with alarms
 * gets its own state from its item's severity level, and each point gets a state from the highest
 * last-known severity among its data entities. SetControllers must run before CreateStates,
 * because a state is only produced when its state entity has a controller that reports IsUsed. A
 * cache of each entity's latest item, guarded by a lock, lets point states draw on items from
 * earlier batches.
 */
namespace ch.AlraBex.Lantaria.Common.DataProviders.Alarms
{
  using System;
  using System.Collections.Generic;
  using System.Linq;

  using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
  using ch.AlraBex.Lantaria.Common.Configuration.Items;
  using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
  using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
  using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
  using ch.AlraBex.Lantaria.Common.Configuration.StateEntitiesOwner;
  using ch.AlraBex.Lantaria.Common.DataProviders.States;
  using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

  public partial class AlarmsStatesController : IDisposable
    {
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AlarmsStatesController));
        /// <summary>
        /// Built in the constructor from TreatedAlarmStateEntities, so it gets whatever that
        /// property holds once InitializeAlarmStatesIdentifiers has run.
        /// </summary>
        private readonly StatesItemsCreator _statesItemsCreator;
        /// <summary>
        /// Keyed by state entity Id and refilled by SetControllers; until then every lookup fails
        /// and no state is produced.
        /// </summary>
        private readonly Dictionary<Guid, IDataProviderEntityController> _stateEntitiesUsage = new Dictionary<Guid, IDataProviderEntityController>();

        private readonly IEnumerable<IPoint> _treatedPoints;
        private readonly IEnumerable<IDataEntity> _treatedEntities;

        /// <summary>
        /// Latest item per data entity Id. A null value means no item has arrived yet, and only Ids
        /// already present as keys are ever updated.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaStaticDataItem> _lastDataEntityIdItem = new Dictionary<Guid, ILantariaStaticDataItem>();
        /// <summary>
        /// Maps a data entity Id to the identifier of that entity's own alarm state.
        /// </summary>
        private readonly Dictionary<Guid, ILantariaStateEntityIdentifier> _dataEntityIdStateEntityIdentifier = new Dictionary<Guid, ILantariaStateEntityIdentifier>();
        /// <summary>
        /// Maps a point's state identifier to the data entity Ids whose severities are combined
        /// into that point's state.
        /// </summary>
        private readonly Dictionary<ILantariaStateEntityIdentifier, IEnumerable<Guid>> _pointIdentifierDataEntityIds = new Dictionary<ILantariaStateEntityIdentifier, IEnumerable<Guid>>();

        public IEnumerable<ILantariaStateEntity> TreatedAlarmStateEntities { get; private set; }

        public AlarmsStatesController(IEnumerable<IPoint> treatedPoints, IEnumerable<IDataEntity> treatedEntities)
        {
            this._treatedPoints = treatedPoints.Distinct();
            this._treatedEntities = treatedEntities.Distinct();

            this.InitializeAlarmStatesIdentifiers();
            this._statesItemsCreator = new StatesItemsCreator(this.TreatedAlarmStateEntities);
        }

        public void SetControllers(IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier)
        {
            // The old mapping is cleared first, so a null argument leaves no controllers and stops
            // all state output.
            this._stateEntitiesUsage.Clear();

            if (entityControllerByEntityIdentifier != null)
            {
                foreach (var alarmsStateEntity in this.TreatedAlarmStateEntities)
                {
                    if (entityControllerByEntityIdentifier.TryGetValue(alarmsStateEntity.Identifier, out var controller))
                    {
                        this._stateEntitiesUsage.Add(alarmsStateEntity.Id, controller);
                    }
                    else
                    {
                        // A missing controller is only logged; that state entity then never yields
                        // values.
                        _logger.Error($"Unable to find an IDataProviderEntityController for the given {nameof(alarmsStateEntity)} {alarmsStateEntity}");
                    }
                }
            }
        }

        public IEnumerable<StateItemNotification> CreateStates(IEnumerable<ILantariaStaticDataItem> alignedItems)
        {
            var firstDataItem = alignedItems.FirstOrDefault();
            if (firstDataItem != null)
            {
                var values = this.GetStatesValues(alignedItems);
                // Every state in the batch is stamped with the first item's timestamp.
                return this._statesItemsCreator.CreateStates(values, firstDataItem.TimeStamp);
            }

            return Enumerable.Empty<StateItemNotification>();
        }

        public void Dispose()
        {
            this._statesItemsCreator.Dispose();
        }

        private IEnumerable<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>> GetStatesValues(IEnumerable<ILantariaStaticDataItem> alignedItems)
        {
            var values = new List<Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>>();

            var dataProvidersWithAlarms = alignedItems.Where(i => i.Configuration.Alarms != null && i.Configuration.Alarms.Any());
            if (dataProvidersWithAlarms.Any())
            {
                foreach (var staticDataItem in dataProvidersWithAlarms)
                {
                    lock (this._lastDataEntityIdItem)
                    {
                        // Only entities seeded with a null entry are remembered, so unknown data
                        // entity Ids never enter the cache.
                        if (this._lastDataEntityIdItem.ContainsKey(staticDataItem.Configuration.Id))
                        {
                            this._lastDataEntityIdItem[staticDataItem.Configuration.Id] = staticDataItem;
                        }
                    }

                    if (this._dataEntityIdStateEntityIdentifier.TryGetValue(staticDataItem.Configuration.Id, out var alarmEntityIdentifier) &&
                        this._stateEntitiesUsage.TryGetValue(alarmEntityIdentifier.Id, out var dataProviderEntityController) &&
                        dataProviderEntityController.IsUsed)
                    {
                        // A null state value for the severity level is skipped rather than added.
                        var stateValue = staticDataItem.SeverityLevel.GetStateValue();
                        if (stateValue != null)
                        {
                            values.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(alarmEntityIdentifier, stateValue));
                        }
                    }
                }

                // Point states are recomputed from the cache, but only when the current batch
                // holds at least one item with alarms.
                foreach (var pointIdentifierDataEntityId in this._pointIdentifierDataEntityIds
                                                                       .Where(p => this._stateEntitiesUsage.TryGetValue(p.Key.Id, out var dataProviderEntityController)
                                                                                   && dataProviderEntityController.IsUsed))
                {
                    IEnumerable<SeverityLevel> severityLevels;
                    lock (this._lastDataEntityIdItem)
                    {
                        // ToArray runs the query inside the lock, so the cache is not read after
                        // the lock is released.
                        severityLevels = this._lastDataEntityIdItem
                                         .Where(i => pointIdentifierDataEntityId.Value.Contains(i.Key) && i.Value != null)
                                         .Select(i => i.Value.SeverityLevel)
                                         .Where(l => l != SeverityLevel.NotApplicable).ToArray();
                    }

                    if (severityLevels.Any())
                    {
                        // For example, if a point's entities last reported levels A and B and B
                        // sorts higher under the default comparer, the point takes B's state
                        // value.
                        var stateValue = severityLevels.Max().GetStateValue();
                        if (stateValue != null)
                        {
                            values.Add(new Tuple<ILantariaStateEntityIdentifier, ILantariaStateValue>(pointIdentifierDataEntityId.Key, stateValue));
                        }
                    }
                }
            }

            return values;
        }

        /// <summary>
        /// Selects a data entity only if it is among the treated entities, is active and owns an
        /// alarm state.
        /// </summary>
        private bool Predicate(IDataEntity e) => this._treatedEntities.Contains(e) && e.IsActive && e is IAlarmStateEntityOwner;

        private void Extractor(IDataEntity e)
        {
            // Seeds the cache with null so later items for this Id are stored. Dictionary.Add
            // throws if the same Id is seeded twice.
            this._lastDataEntityIdItem.Add(e.Id, null);
        }
    }
}
