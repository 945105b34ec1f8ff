/*
 * Turns a client data filter into requests for historical data and feeds the items that arrive
 * into a data item set. SetFilter builds a provider filter from the enabled historical time range
 * and from only those entities not asked for yet. When loading is active it sends that filter as a
 * request under a fresh Guid. Received batches for tracked Guids go into the data item set, and
 * the provider's finished event stores each entity's decimation info and invokes the finish
 * callback. _syncLock guards the filter, the loading flag and the asked-entity map, while the Guid
 * list has its own lock, taken after _syncLock whenever both are held.
 */
#nullable disable
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Configuration.Utils;
using System.Linq;
using ClientDataFilter = ch.AlraBex.Lantaria.Client.Filters.Data.DataFilter;


namespace ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data
{
  internal class HistoricalDataFilterController : ISubDataFilterController, IDisposable
  {
    private bool _isLoadingItemsAsync;
    /// <summary>
    /// Provider filter from the last SetFilter; it holds only the entities newly asked for by that
    /// call, plus the time constraints, and is null until a filter is set or after loading stops.
    /// </summary>
    private DataFilter _currentFilter;
    /// <summary>
    /// Every entity requested since the last reset, mapped to its decimation info; the value stays
    /// null until the provider reports it.
    /// </summary>
    private readonly Dictionary<ILantariaDataEntityIdentifier, DecimationInformation> _alreadyAskedEntities = new Dictionary<ILantariaDataEntityIdentifier, DecimationInformation>();
    /// <summary>
    /// Guids of requests still in flight; it is guarded by locking the list itself, not _syncLock.
    /// </summary>
    private readonly List<Guid> _requestIds = new List<Guid>();
    private readonly object _syncLock = new object();
    private readonly IDataHandlingHistoricalDataProvider _historicalDataProvider;
    private readonly DataItemSet _dataItemSet;
    private readonly LoadItemsFinishedCallback _loadItemsFinishedCallback;
    private readonly Logger _logger = LoggerProvider.GetLogger(global::StringTable.Get(21778));

    public bool IsCountingSupported => true;

    /// <summary>
    /// All three arguments are required; the two event subscriptions made here are removed again in
    /// Dispose.
    /// </summary>
    public HistoricalDataFilterController(
      IDataHandlingHistoricalDataProvider historicalDataProvider,
      DataItemSet dataItemSet,
      LoadItemsFinishedCallback loadItemsFinishedCallback)
    {
      this._historicalDataProvider = historicalDataProvider ?? throw new ArgumentNullException(global::StringTable.Get(21949));
      this._dataItemSet = dataItemSet ?? throw new ArgumentNullException(global::StringTable.Get(22101));
      this._dataItemSet.EntitiesRemoved += new EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs>(this.OnDataItemSetEntitiesRemoved);
      this._loadItemsFinishedCallback = loadItemsFinishedCallback ?? throw new ArgumentNullException(global::StringTable.Get(22057));
      this.RegisterHistoricalDataProviderEvents();
    }

    public void SetFilter(ClientDataFilter dataFilter, bool forceFullRefresh)
    {
      // Distinct is deferred, so this sequence is evaluated again at each use below; a null filter
      // gives an empty sequence.
      IEnumerable<IDataEntity> distinctEntities = dataFilter?.DataEntitiesCriterion.DataEntities.Distinct<IDataEntity>() ?? Enumerable.Empty<IDataEntity>();
      bool flag = false;
      lock (this._syncLock)
      {
        this._logger.Debug(global::StringTable.Get(22031), Array.Empty<object>());
        IEnumerable<IFilterConstraint> second = this.CreateTimeConstraints(dataFilter);
        // Constraint sets are compared by count and by intersection size. For example, current {A,
        // B} and new {A, C} both have two members, but the intersection {A} has one, so the
        // filters differ.
        bool isDifferentFromCurrentFilter = this._currentFilter == null || second.Count<IFilterConstraint>() != this._currentFilter.Constraints.Count || this._currentFilter.Constraints.Intersect<IFilterConstraint>(second).Count<IFilterConstraint>() != second.Count<IFilterConstraint>();
        // A reset happens unless loading is active, the time constraints are unchanged, entities
        // are present and no refresh is forced. The reset forgets all asked entities, so every
        // entity is requested again, and it cancels without notification so the callback does not
        // receive null here.
        if ((!this._isLoadingItemsAsync | isDifferentFromCurrentFilter || dataFilter == null || !dataFilter.DataEntitiesCriterion.DataEntities.Any<IDataEntity>()) | forceFullRefresh)
        {
          this._currentFilter = null;
          this._alreadyAskedEntities.Clear();
          this.CancelPendingRequests(false);
        }
        DataFilter dataFilter1 = new DataFilter();
        // Entities dropped from the new filter are forgotten, matched by Id alone, so they are
        // requested again if they return later.
        foreach (ILantariaDataEntityIdentifier key in this._alreadyAskedEntities.Keys.Where<ILantariaDataEntityIdentifier>(i => dataFilter != null && dataFilter.DataEntitiesCriterion.DataEntities.All<IDataEntity>(e => e.Identifier.Id != i.Id)).ToArray<ILantariaDataEntityIdentifier>())
          this._alreadyAskedEntities.Remove(key);
        List<IDataEntity> entitiesToAsk = new List<IDataEntity>();
        // Only entities not asked for yet are requested; with unchanged constraints during
        // loading, a filter that adds one entity leads to a request for that entity alone.
        entitiesToAsk.AddRange(distinctEntities.Where<IDataEntity>(e => !this._alreadyAskedEntities.ContainsKey(e.Identifier)));
        foreach (IDataEntity dataEntity in entitiesToAsk)
        {
          dataFilter1.EntityIdentifiers.Add(dataEntity.Identifier);
          // Marked as asked before the request is sent; the null value stands until decimation
          // info arrives.
          this._alreadyAskedEntities.Add(dataEntity.Identifier, null);
        }
        foreach (IDataFilterConstraint filterConstraint in second.OfType<IDataFilterConstraint>())
          dataFilter1.Constraints.Add(filterConstraint);
        // Native per-entity constraints are copied only for the entities requested in this call.
        if (dataFilter?.NativeDataEntityConstraints != null)
        {
          ILantariaDataEntityIdentifier[] lantariaDataEntityIdentifiers = entitiesToAsk.Select<IDataEntity, ILantariaDataEntityIdentifier>(e => e.Identifier).ToArray<ILantariaDataEntityIdentifier>();
          foreach (KeyValuePair<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>> keyValuePair in dataFilter.NativeDataEntityConstraints.Where<KeyValuePair<ILantariaDataEntityIdentifier, ICollection<IDataFilterConstraint>>>(c => lantariaDataEntityIdentifiers.Contains<ILantariaDataEntityIdentifier>(c.Key)))
            dataFilter1.DataEntityConstraints.Add(keyValuePair.Key, keyValuePair.Value);
        }
        this._currentFilter = dataFilter1;
        this._dataItemSet.LimitationMode = BufferLimitationMode.Unlimited;
        // While not loading, the filter is only stored for StartLoadItemsAsync or CountItemsSync.
        // While loading, a request is sent only if there is a new entity; otherwise the callback
        // is invoked below with the decimation info already known.
        if (this._isLoadingItemsAsync)
        {
          if (this._currentFilter.EntityIdentifiers.Any<ILantariaDataEntityIdentifier>())
          {
            lock (this._requestIds)
            {
              Guid requestId = Guid.NewGuid();
              this._requestIds.Add(requestId);
              try
              {
                this.StartGettingData(requestId, this._currentFilter);
              }
              catch
              {
                // Rolls back so the failed entities count as not asked and a later SetFilter
                // requests them again.
                this._requestIds.Remove(requestId);
                foreach (IDataEntity dataEntity in entitiesToAsk)
                  this._alreadyAskedEntities.Remove(dataEntity.Identifier);
                throw;
              }
            }
          }
          else
            flag = true;
        }
        this._logger.Debug(global::StringTable.Get(22209), Array.Empty<object>());
      }
      if (!flag)
        return;
      // Runs under _syncLock again; an entity dropped from _alreadyAskedEntities in between is
      // skipped. Null entries (no decimation reported yet) are filtered out.
      IEnumerable<DecimationInformation> source;
      lock (this._syncLock)
        source = distinctEntities.Select<IDataEntity, DecimationInformation>(e => this._alreadyAskedEntities.TryGetValue(e.Identifier, out DecimationInformation info) ? info : null).Where<DecimationInformation>(i => i != null).ToArray<DecimationInformation>();
      this._loadItemsFinishedCallback(new LoadItemsFinishedInformation(source));
    }

    public void SetConfiguration(LantariaConfiguration activeConfiguration)
    {
    }

    public ILantariaDataItem[] LoadItemsSync() => throw new NotSupportedException();

    /// <summary>
    /// Counting is allowed only while not loading. SetFilter always resets in that state, so the
    /// stored filter covers all distinct entities of the client filter.
    /// </summary>
    public long CountItemsSync()
    {
      lock (this._syncLock)
      {
        if (this._isLoadingItemsAsync)
          throw new InvalidOperationException(global::StringTable.Get(22371));
        CheckFilter();
        return this._historicalDataProvider.GetDataCount(this._currentFilter);
      }
    }

    public void StartLoadItemsAsync()
    {
      lock (this._syncLock)
      {
        this._logger.Debug(global::StringTable.Get(20595), Array.Empty<object>());
        if (this._isLoadingItemsAsync)
          throw new InvalidOperationException(global::StringTable.Get(20524));
        this._isLoadingItemsAsync = true;
        // With no filter yet, the flag stays set and the next SetFilter sends the request.
        if (this._currentFilter == null)
          return;
        lock (this._requestIds)
        {
          Guid requestId = Guid.NewGuid();
          this._requestIds.Add(requestId);
          try
          {
            this.StartGettingData(requestId, this._currentFilter);
          }
          catch
          {
            this._requestIds.Remove(requestId);
            // Clearing the flag lets a caller try StartLoadItemsAsync again after the failure.
            this._isLoadingItemsAsync = false;
            throw;
          }
        }
      }
    }

    /// <summary>
    /// Pending requests are cancelled with notification, so the callback receives null if any were
    /// in flight; the filter is dropped, so the next SetFilter starts from scratch.
    /// </summary>
    public void StopLoadItemsAsync()
    {
      lock (this._syncLock)
      {
        if (this._isLoadingItemsAsync)
        {
          this.CancelPendingRequests();
          this._currentFilter = null;
          this._isLoadingItemsAsync = false;
          this._logger.Debug(global::StringTable.Get(20511), Array.Empty<object>());
        }
      }
    }

    /// <summary>
    /// Cancels the requests but keeps the loading flag and the current filter.
    /// </summary>
    public void CancelItemsLoading() => this.CancelPendingRequests();

    public void Dispose()
    {
      // Unsubscribing before cancelling stops provider events from arriving while the controller
      // shuts down.
      this.UnregisterHistoricalDataProviderEvents();
      this._dataItemSet.EntitiesRemoved -= new EventHandler<IDataItemSet, DataEntityItemCollectionEventArgs>(this.OnDataItemSetEntitiesRemoved);
      lock (this._syncLock)
      {
        if (!this._isLoadingItemsAsync)
          return;
        this.CancelPendingRequests();
        this._isLoadingItemsAsync = false;
      }
    }

    private void RegisterHistoricalDataProviderEvents() => this._historicalDataProvider.LoadingFinished += new EventHandler<IDataHandlingHistoricalDataProvider, HistoricalDataLoadingFinishedEventArgs>(this.OnLoadingFinished);

    private void UnregisterHistoricalDataProviderEvents() => this._historicalDataProvider.LoadingFinished -= new EventHandler<IDataHandlingHistoricalDataProvider, HistoricalDataLoadingFinishedEventArgs>(this.OnLoadingFinished);

    private void CheckFilter()
    {
      if (this._currentFilter == null)
        throw new InvalidOperationException(global::StringTable.Get(20729));
    }

    private void StartGettingData(Guid requestId, DataFilter filter)
    {
      this._logger.Debug(global::StringTable.Get(20673), new object[1]
      {
         string.Join(global::StringTable.Get(20632), filter.EntityIdentifiers.Select<ILantariaDataEntityIdentifier, Guid>( e => e.Id))
      });
      // Item batches arrive through OnHistoricalDataReceived, while the end of the request is
      // reported by the provider's LoadingFinished event.
      this._historicalDataProvider.GetData(requestId, filter, new Action<Guid, IEnumerable<ILantariaDataItem>>(this.OnHistoricalDataReceived));
    }

    private void CancelPendingRequests(bool notify = true)
    {
      bool flag = false;
      Guid[] array;
      lock (this._requestIds)
      {
        // The list is copied and cleared under its lock, so results and finished events for these
        // Guids are ignored from now on, and the provider calls run outside the lock.
        array = this._requestIds.ToArray();
        if (array.Any<Guid>())
          flag = true;
        this._requestIds.Clear();
      }
      foreach (Guid guid in array)
      {
        try
        {
          this._logger.Trace(global::StringTable.Get(20631), new object[1]
          {
             guid
          });
          this._historicalDataProvider.CancelRequest(guid);
          this._logger.Trace(global::StringTable.Get(20859), new object[1]
          {
             guid
          });
        }
        catch (Exception ex)
        {
          // A failed cancel is logged, and the remaining Guids are still cancelled.
          this._logger.Error(ex, global::StringTable.Get(20830), new object[1]
          {
             guid
          });
        }
      }
      // The callback receives null only when notification is wanted and at least one request was
      // pending.
      if (!(flag & notify))
        return;
      this._loadItemsFinishedCallback?.Invoke(null);
    }

    private IEnumerable<IDataFilterConstraint> CreateTimeConstraints(
      ClientDataFilter dataFilter)
    {
      // Uses the first enabled criterion in historical mode; First throws if there is none. A null
      // filter yields no constraints.
      return !(dataFilter == null) ? dataFilter.TimeRangeCriteria.First<TimeRangeCriterion>(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Historical).HistoricalTimeRangeCriterion.ExtractConstraints().OfType<IDataFilterConstraint>() : new IDataFilterConstraint[0];
    }

    private void OnDataItemSetEntitiesRemoved(
      IDataItemSet sender,
      DataEntityItemCollectionEventArgs args)
    {
      // Runs on the data set's event under _syncLock, so removed entities are asked for again on
      // the next SetFilter.
      lock (this._syncLock)
        args.Entities.ForEach(e =>
        this._alreadyAskedEntities.Remove(e.ActiveEntity.Identifier));
    }

    private void OnHistoricalDataReceived(
      Guid requestId,
      IEnumerable<ILantariaDataItem> data)
    {
      try
      {
        this._logger.Trace(global::StringTable.Get(20793), new object[1]
        {
           requestId
        });
        // Null or empty batches and results for ids no longer tracked are ignored. Errors from
        // SetRange are logged and not rethrown back into the provider.
        lock (this._requestIds)
        {
          if (!this._requestIds.Contains(requestId))
            return;
        }
        if (data == null || !data.Any<ILantariaDataItem>())
          return;
        this._dataItemSet.SetRange(data);
      }
      catch (Exception ex)
      {
        this._logger.Error(ex, null, Array.Empty<object>());
      }
    }

    private void OnLoadingFinished(
      IDataHandlingHistoricalDataProvider sender,
      HistoricalDataLoadingFinishedEventArgs args)
    {
      bool flag = false;
      // Only the first finished event for a tracked Guid goes on; removing the Guid here also
      // makes later batches for it be ignored.
      lock (this._requestIds)
      {
        if (this._requestIds.Contains(args.RequestId))
        {
          flag = true;
          this._requestIds.Remove(args.RequestId);
        }
      }
      if (!flag)
        return;
      // The lock covers only the decimation update, and the callback below runs outside it.
      lock (this._syncLock)
      if (args.DecimationInformation != null)
      {
        foreach (DecimationInformation decimationInfo in args.DecimationInformation)
        {
          // The match ignores the revision, so info for another revision of an asked entity is
          // still stored. SingleOrDefault throws if two keys differ only by revision. The
          // dictionary is read under _syncLock.
          ILantariaDataEntityIdentifier key = this._alreadyAskedEntities.Keys.SingleOrDefault<ILantariaDataEntityIdentifier>(i => DataEntityIdentifierWithoutRevisionComparer.Instance.Equals(i, decimationInfo.DataEntityIdentifier));
          if (key != null)
          {
            this._alreadyAskedEntities[key] = decimationInfo;
          }
          else
          {
            Logger logger = this._logger;
            // Decimation info for an entity that is no longer asked for, for example one removed
            // from the data set meanwhile, is only logged.
            string stringAndClear = $"{(global::StringTable.Get(20965))}{decimationInfo.DataEntityIdentifier}";
            object[] objArray = new object[0];
            logger.Warning(stringAndClear, objArray);
          }
        }
      }
      // The provider's decimation list is passed on as it is, even when it is null.
      this._loadItemsFinishedCallback?.Invoke(new LoadItemsFinishedInformation(args.DecimationInformation));
    }
  }
}
