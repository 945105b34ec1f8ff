/*
 * Keeps a per-series record of plot error messages for a SeriesDocumentModel and raises
 * PlotErrorsChanged when those messages change. Subclasses rebuild the record in UpdateErrorList,
 * usually by clearing entries with ClearSeriesInfo and then calling the CheckAndAdd helpers, which
 * append messages through AddErrors. Before each rebuild the current messages are snapshotted, and
 * HasToNotify compares the snapshot with the rebuilt record to find the series whose errors
 * changed. Model events for added or removed series and per-series SeriesModified events start the
 * rebuild, and access to the dictionary is guarded by a recursive reader/writer lock.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using System.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
  public abstract class SeriesDocumentModelErrorManager : IPlotModelErrorManager, IDisposable
  {
    #region Class SeriesInfo
    /// <summary>
    /// Mutable state for one series: the data flags copied from the series at the last AddErrors
    /// call, and the messages gathered so far.
    /// </summary>
    protected class SeriesInfo
    {
      private readonly List<String> m_errorList;

      public Boolean HasData { get; set; }

      public Boolean HasFilteredData { get; set; }

      public IEnumerable<String> Errors
      {
        get
        {
          // Returns a new array, so a snapshot taken by GetErrorDictionaryCopy keeps the old
          // messages when AddErrors appends later.
          return m_errorList.ToArray();
        }
      }

      public SeriesInfo(Boolean hasData, Boolean hasFilteredData, IEnumerable<String> errors)
      {
        HasData = hasData;
        HasFilteredData = hasFilteredData;
        m_errorList = new List<String>(errors);
      }

      public void AddErrors(IEnumerable<String> errors)
      {
        // Appends without removing duplicates, so a message added twice appears twice.
        m_errorList.AddRange(errors);
      }

    }
    #endregion
    protected IEnumerable<SeriesInfo> SeriesInfos => m_seriesInfos.Values.ToArray();

    /// <summary>
    /// Series found to have changed during TryGetErrors. They are only queued here and get their
    /// event on the next UpdateErrorListAndNotifyChangeIfNeeded. This list is guarded by its own
    /// monitor, not by m_errorListLock.
    /// </summary>
    private readonly List<ISeries> m_seriesListToNotify = new List<ISeries>();
    private readonly SeriesDocumentModel m_model;
    /// <summary>
    /// Recursion is needed because subclass UpdateErrorList runs under the write lock and calls
    /// ClearSeriesInfo and AddErrors, which take the write lock again. HasToNotify and
    /// GetErrorDictionaryCopy also take a read lock while the upgradeable lock is held.
    /// </summary>
    private readonly ReaderWriterLockSlim m_errorListLock = new ReaderWriterLockSlim(LockRecursionPolicy.SupportsRecursion);
    private readonly Dictionary<ISeries, SeriesInfo> m_seriesInfos;

    private Boolean m_notificationNeeded = false;

    #region Constructors

    protected SeriesDocumentModelErrorManager(SeriesDocumentModel model)
    {
      if (null == model)
      {
        throw new ArgumentNullException("model");
      }

      m_seriesInfos = new Dictionary<ISeries, SeriesInfo>();
      m_model = model;

      RegisterSeriesDocumentModelEvents();
      // Subscribes only the series already in the model. Series added later are subscribed in
      // OnModelSeriesAdded.
      m_model.Series.ForEach(RegisterSeriesEvents);
    }
    #endregion

    /// <summary>
    /// Rebuilds the errors for this series and queues any series whose messages changed instead of
    /// raising events. It then returns the stored messages, or false when the series has no entry
    /// or its list is empty.
    /// </summary>
    public Boolean TryGetErrors(ISeries series, out IEnumerable<string> errors)
    {
      errors = null;
      m_errorListLock.EnterUpgradeableReadLock();
      try
      {
        IDictionary<ISeries, IEnumerable<String>> oldErrorsDic = GetErrorDictionaryCopy();
        UpdateErrorList(series);
        IEnumerable<ISeries> seriesHasToChange = HasToNotify(oldErrorsDic);
        lock (m_seriesListToNotify)
        {
          // Except keeps a series that is already queued from being added a second time.
          m_seriesListToNotify.AddRange(seriesHasToChange.Except(m_seriesListToNotify));
        }
        SeriesInfo seriesError;
        if (m_seriesInfos.TryGetValue(series, out seriesError) && seriesError.Errors.Any())
        {
          errors = seriesError.Errors;
        } 
      }
      finally
      {
        m_errorListLock.ExitUpgradeableReadLock();
      }
      return errors != null;
    }

    public void RefreshErrorListAndNotify(Boolean forceNotification = true)
    {
      // A null series makes the subclass rebuild the errors of every series.
      UpdateErrorListAndNotifyChangeIfNeeded(null, forceNotification);

    }

    public void RefreshErrorListAndNotify(ISeries series, Boolean forceNotification = true)
    {
      UpdateErrorListAndNotifyChangeIfNeeded(series, forceNotification);
    }

    protected abstract void UpdateErrorList(ISeries series);

    /// <summary>
    /// Clears the stored errors without raising any event, then detaches from each series and from
    /// the model.
    /// </summary>
    public virtual void Dispose()
    {
      ClearSeriesInfos();

      m_model.Series.ForEach(UnregisterSeriesEvents);

      UnRegisterSeriesDocumentModelEvents();
    }

    protected void UpdateErrorList()
    {
      UpdateErrorList(null);
    }

    /// <summary>
    /// Snapshots the old messages and rebuilds them under the write lock. It then merges the series
    /// that changed with those queued by TryGetErrors. Events are raised only after the lock is
    /// released. With forceNotification, a single event with a null series replaces the per-series
    /// events.
    /// </summary>
    protected void UpdateErrorListAndNotifyChangeIfNeeded(ISeries series, bool forceNotification = false)
    {
      m_errorListLock.EnterUpgradeableReadLock();
      IEnumerable<ISeries> seriesHasToChange;
      try
      {
        IDictionary<ISeries, IEnumerable<String>> oldErrorsDic = GetErrorDictionaryCopy();
        m_errorListLock.EnterWriteLock();
        try
        {
          if (series != null)
          {
            UpdateErrorList(series);
          }
          else
          {
            UpdateErrorList();
          }
        }
        finally
        {
          m_errorListLock.ExitWriteLock();
        }
        lock (m_seriesListToNotify)
        {
          seriesHasToChange = HasToNotify(oldErrorsDic)
            .Union(m_seriesListToNotify)
            .Distinct()
            .ToArray();
          // Emptying the queue here means a series queued by TryGetErrors gets its event from this
          // call and not again later.
          m_seriesListToNotify.Clear();
        }
      }
      finally
      {
        m_errorListLock.ExitUpgradeableReadLock();
      }
      if (forceNotification)
      {
        NotifyPlotErrorsChanged(null);
      }
      else
      {
        seriesHasToChange.ForEach(NotifyPlotErrorsChanged);
      }
    }

    /// <summary>
    /// A null series clears every entry, matching the convention that null in UpdateErrorList means
    /// all series.
    /// </summary>
    protected void ClearSeriesInfo(ISeries series)
    {
      if (series == null)
      {
        ClearSeriesInfos();
      }
      else
      {
        m_errorListLock.EnterWriteLock();
        try
        {
          if (m_seriesInfos.ContainsKey(series))
          {
            m_seriesInfos.Remove(series);
          }
        }
        finally
        {
          m_errorListLock.ExitWriteLock();
        }
      }
    }

    /// <summary>
    /// Creates the entry on first use. Otherwise it refreshes the data flags from the series and
    /// appends the messages.
    /// </summary>
    protected void AddErrors(ISeries series, IEnumerable<String> errors)
    {
      m_errorListLock.EnterWriteLock();
      try
      {
        SeriesInfo seriesError;
        if (!m_seriesInfos.TryGetValue(series, out seriesError))
        {
          seriesError = new SeriesInfo(series.HasData, series.DataFiltered, errors);
          m_seriesInfos.Add(series, seriesError);

        }
        else
        {
          seriesError.HasData = series.HasData;
          seriesError.HasFilteredData = series.DataFiltered;
          seriesError.AddErrors(errors);
        }
      }
      finally
      {
        m_errorListLock.ExitWriteLock();
      }
    }

    protected void AddError(ISeries series, String error)
    {
      AddErrors(series, new List<string>() { error });
    }

    protected void CheckAndAddNoDataError(IEnumerable<ISeries> seriesList)
    {
      seriesList.Where(s => !s.HasData)
                          .ForEach(s =>
                          {
                            AddError(s, Properties.Resources.ErrorManager_NoDataToDisplay);
                          });
    }

    protected void CheckAndAddNoRotationSpeedError(IEnumerable<IStaticDataSeries> staticDataSeries)
    {
      staticDataSeries.Where((s) => (s.HasData && !s.IsRotationSpeedDimensionAvailable))
                          .ForEach(s =>
                          {
                            AddError(s, Properties.Resources.ErrorManager_NoSpeedInformationAvailable);
                          });
    }

    /// <summary>
    /// Only series with no data whose data is flagged as filtered get a message, and only when the
    /// model filter is ShowBad or ShowGood. Any other filter leaves errorMessage null and adds
    /// nothing.
    /// </summary>
    protected void CheckAndAddFilteredDataError(IEnumerable<ISeries> seriesList)
    {
      IEnumerable<ISeries> filteredSeriesList = seriesList.Where(s => !s.HasData && s.DataFiltered);
      if (filteredSeriesList.Any())
      {
        String errorMessage = null;
        switch (m_model.DataQualityFilter)
        {
          case DataQualityFilter.ShowBad:
            {
              errorMessage = String.Format(Properties.Resources.ErrorManager_NoDataBadQualityFilter, DataQualityFilter.ShowBad.ToLocalizedString());
              break;
            }
          case DataQualityFilter.ShowGood:
            {
              errorMessage = String.Format(Properties.Resources.ErrorManager_NoDataGoodQualityFilter, DataQualityFilter.ShowGood.ToLocalizedString());
              break;
            }
        }
        if (errorMessage != null)
        {
          filteredSeriesList.ForEach(s =>
          {
            AddError(s, errorMessage);
          });
        }
      }
    }

    #region Private Methods

    private void ClearSeriesInfos()
    {
      m_errorListLock.EnterWriteLock();
      try
      {
        m_seriesInfos.Clear();
      }
      finally
      {
        m_errorListLock.ExitWriteLock();
      }
    }


    /// <summary>
    /// Reports series removed since the snapshot, series new to the dictionary, and series whose
    /// messages differ. Example: old {A, B} and new {A, C} both have count 2, but the intersection
    /// {A} has count 1, so the series is reported. Order is ignored, so {A, B} against {B, A}
    /// counts as unchanged.
    /// </summary>
    private IEnumerable<ISeries> HasToNotify(IDictionary<ISeries, IEnumerable<String>> oldErrorsDic)
    {
      List<ISeries> result = new List<ISeries>();
      m_errorListLock.EnterReadLock();
      try
      {
        foreach (KeyValuePair<ISeries, IEnumerable<String>> kvp in oldErrorsDic)
        {
          if (!m_seriesInfos.ContainsKey(kvp.Key))
          {
            result.Add(kvp.Key);
          }
        }

        foreach (KeyValuePair<ISeries, SeriesInfo> kvp in m_seriesInfos)
        {
          IEnumerable<String> oldErrors;
          if (oldErrorsDic.TryGetValue(kvp.Key, out oldErrors))
          {
            if (oldErrors.Count() != kvp.Value.Errors.Count() || oldErrors.Intersect(kvp.Value.Errors).Count() != oldErrors.Count())
            {
              result.Add(kvp.Key);
            }
          }
          else
          {
            result.Add(kvp.Key);
          }
        }
      }
      finally
      {
        m_errorListLock.ExitReadLock();
      }

      return result;
    }

    /// <summary>
    /// Each value is the array returned by SeriesInfo.Errors, so the snapshot is unaffected when
    /// the subclass clears or extends entries afterwards.
    /// </summary>
    private IDictionary<ISeries, IEnumerable<String>> GetErrorDictionaryCopy()
    {
      Dictionary<ISeries, IEnumerable<string>> result = new Dictionary<ISeries, IEnumerable<string>>();
      m_errorListLock.EnterReadLock();
      try
      {
        foreach (KeyValuePair<ISeries, SeriesInfo> kvp in m_seriesInfos)
        {
          result.Add(kvp.Key, kvp.Value.Errors);
        }
      }
      finally
      {
        m_errorListLock.ExitReadLock();
      }
      return result;
    }
    #endregion

    public event EventHandler<EventArgs<ISeries>> PlotErrorsChanged;

    /// <summary>
    /// A null series in the event arguments means any series may have changed.
    /// </summary>
    private void NotifyPlotErrorsChanged(ISeries series)
    {
      if (PlotErrorsChanged != null)
        PlotErrorsChanged(this, new EventArgs<ISeries>(series));
    }

    #region SeriesDocumentModel events registration/unregistration
    private void RegisterSeriesDocumentModelEvents()
    {
      if (null != m_model)
      {
        m_model.BeforeAllSeriesRemoved += OnModelBeforeAllSeriesRemoved;
        m_model.AllSeriesRemoved += OnModelAllSeriesRemoved;
        m_model.SeriesAdded += OnModelSeriesAdded;
        m_model.SeriesRemoved += OnModelSeriesRemoved;
      }

    }
    private void UnRegisterSeriesDocumentModelEvents()
    {
      if (null != m_model)
      {
        m_model.BeforeAllSeriesRemoved -= OnModelBeforeAllSeriesRemoved;
        m_model.AllSeriesRemoved -= OnModelAllSeriesRemoved;
        m_model.SeriesAdded -= OnModelSeriesAdded;
        m_model.SeriesRemoved -= OnModelSeriesRemoved;
      }

    }
    #endregion
    #region Series events registration/unregistration
    private void RegisterSeriesEvents(ISeries series)
    {
      IDataSeries dataSeries = series as IDataSeries;
      if (dataSeries != null)
      {
        dataSeries.SeriesModified += OnSeriesModified;
      }
    }
    private void UnregisterSeriesEvents(ISeries series)
    {
      IDataSeries dataSeries = series as IDataSeries;
      if (dataSeries != null)
      {
        dataSeries.SeriesModified -= OnSeriesModified;
      }
    }
    #endregion

    #region SeriesDocumentModelEventHandlers
    private void OnModelSeriesAdded(SeriesDocumentModel sender, SeriesAddedEventArgs args)
    {
      args.Series.ForEach(RegisterSeriesEvents);
      // Forced so that listeners refresh every series after the set of series changes.
      UpdateErrorListAndNotifyChangeIfNeeded(null, true);
    }
    private void OnModelSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
    {
      args.Series.ForEach(UnregisterSeriesEvents);
      UpdateErrorListAndNotifyChangeIfNeeded(null, true);
    }


    /// <summary>
    /// Detaches SeriesModified from the series m_model.Series holds at this point, before the
    /// AllSeriesRemoved handler rebuilds the errors.
    /// </summary>
    private void OnModelBeforeAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
    {
      m_model.Series.ForEach(UnregisterSeriesEvents);
    }


    private void OnModelAllSeriesRemoved(SeriesDocumentModel sender, SeriesRemovedEventArgs args)
    {
      UpdateErrorListAndNotifyChangeIfNeeded(null, true);
    }

    #endregion


    #region SeriesEvents
    /// <summary>
    /// Not forced, so only series whose messages actually changed receive an event.
    /// </summary>
    private void OnSeriesModified(IDataSeries series, System.EventArgs args)
    {
      UpdateErrorListAndNotifyChangeIfNeeded(series);
    }
    #endregion

  }
}
