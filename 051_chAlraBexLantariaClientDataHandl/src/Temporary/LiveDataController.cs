/*
 * Keeps a list of data entities in step with a server-side live data group and a DataItemSet, and
 * pushes each update received for that group into the set. The constructor creates the group with
 * a one-second update rate. The entity methods change the list, the set and the group's
 * identifiers together, and Start and Stop attach and detach the update handler. Most calls only
 * log an error when the data interface has no live data provider.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Client.DataInterfaces.LiveData;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.DataHandling.Temporary
{
  /// <summary>
  /// Provides live data update to <see cref="DataItemSet"/> 
  /// </summary>
  public class LiveDataController
  {
    private static readonly Logger _logger = LoggerProvider.GetLogger();

    private readonly IDataInterface m_dataInterface;

    private bool m_isStarted;

    private List<IDataEntity> m_entities;
    /// <summary>
    /// The getter hands out a copy, so changing the returned array does not touch the list. The
    /// setter replaces the whole selection: it copies the value, clears the group's identifiers on
    /// the server before adding the new ones, and rebuilds the set from the new list.
    /// </summary>
    public IDataEntity[] Entities
    {
      get => m_entities.ToArray();
      set
      {
        m_entities = new List<IDataEntity>(value);

        if (m_dataInterface.LiveDataProvider != null)
        {
          m_dataInterface.LiveDataProvider.ClearLiveIdentifiers(m_liveDataGroupId);
          m_dataInterface.LiveDataProvider.AddLiveIdentifiers(
            m_liveDataGroupId,
            m_entities.Select(e => e.Identifier).ToArray()
            );
        }
        else
        {
          _logger.Error("No live data available from server");
        }
        m_dataItemSet.Clear();
        m_dataItemSet.AddEntities(m_entities);
      }
    }

    private readonly DataItemSet m_dataItemSet;

    public IDataItemSet DataItemSet { get => m_dataItemSet; }

    private readonly Guid m_liveDataGroupId;
    /// <summary>
    /// Constructor initializes the internally created <see cref="DataItemSet "/>
    /// and the live data group on the server.
    /// </summary>
    public LiveDataController(IDataInterface dataInterface)
    {
      if (dataInterface is null) throw new ArgumentNullException("Data interface cannot be null.");

      m_dataInterface = dataInterface;
      m_entities = new List<IDataEntity>();

      if (dataInterface.LiveDataProvider != null)
      {
        // The group id returned here tags every later provider call and is checked against
        // incoming updates in OnDataReceived.
        m_liveDataGroupId = m_dataInterface.LiveDataProvider.AddGroup();
        m_dataInterface.LiveDataProvider.ChangeUpdateRate(
          m_liveDataGroupId,
          TimeSpan.FromSeconds(1.0)
          );
      }
      else
      {
        _logger.Error("No live data available from server");
      }

      // The set is created even without a live data provider, so DataItemSet is never null after
      // construction.
      m_dataItemSet = new DataItemSet
      {
        LimitationMode = BufferLimitationMode.ByItemCount,
        BufferSize = 1
      };
    }

    public void Start()
    {
      // A second Start without a Stop in between throws, which keeps the handler from being
      // attached twice.
      if (m_isStarted)
      {
        throw new InvalidOperationException($"Trying to start {nameof(LiveDataController)} {m_liveDataGroupId} which is already started");
      }

      _logger.Debug("Starting {Group}", m_liveDataGroupId);

      if (m_dataInterface.LiveDataProvider != null)
      {
        // The handler is attached before the group is started so that no update arriving right
        // after the start is missed.
        m_dataInterface.LiveDataProvider.LiveDataReceived += OnDataReceived;
        m_dataInterface.LiveDataProvider.TryStartLiveGroup(m_liveDataGroupId);
        // This is set only when a provider exists. Without one the controller stays stopped, and a
        // later Stop throws.
        m_isStarted = true;
      }
      else
      {
        _logger.Error("No live data available from server");
      }
    }

    public void Stop()
    {
      if (!m_isStarted)
      {
        throw new InvalidOperationException($"Trying to stop {nameof(LiveDataController)} {m_liveDataGroupId} which is not started");
      }

      _logger.Debug("Stopping {Group}", m_liveDataGroupId);
      // Failures while detaching or stopping are logged, and the controller is marked stopped
      // anyway, so Start can be called again.
      try
      {
        m_dataInterface.LiveDataProvider.LiveDataReceived -= OnDataReceived;
        m_dataInterface.LiveDataProvider.TryStopLiveGroup(m_liveDataGroupId);
      }
      catch (Exception e)
      {
        _logger.Error(e, "An error occured while stopping the live data group");
      }
      m_isStarted = false;
    }

    /// <summary>
    /// Like the Entities setter, this only logs when no live data provider exists; duplicates are not
    /// filtered. The sequence is enumerated three times.
    /// </summary>
    public void AddEntities(IEnumerable<IDataEntity> dataEntities)
    {
      m_entities.AddRange(dataEntities);
      m_dataItemSet.AddEntities(dataEntities);

      if (m_dataInterface.LiveDataProvider != null)
      {
        m_dataInterface.LiveDataProvider.AddLiveIdentifiers(
          m_liveDataGroupId,
          dataEntities.Select(e => e.Identifier).ToArray()
          );
      }
      else
      {
        _logger.Error("No live data available from server");
      }
    }

    /// <summary>
    /// Like AddEntities, this only logs when no live data provider exists; adding the same entity
    /// twice adds it twice to the list.
    /// </summary>
    public void AddEntity(IDataEntity dataEntity)
    {
      m_entities.Add(dataEntity);
      m_dataItemSet.AddEntity(dataEntity);

      if (m_dataInterface.LiveDataProvider != null)
      {
        m_dataInterface.LiveDataProvider.AddLiveIdentifiers(
          m_liveDataGroupId,
          new[] { dataEntity.Identifier }
          );
      }
      else
      {
        _logger.Error("No live data available from server");
      }
    }

    public void RemoveEntity(IDataEntity dataEntity)
    {
      // An entity that is not in the list is ignored. List.Remove then drops only the first
      // occurrence if the entity was added twice.
      if (!m_entities.Contains(dataEntity)) return;

      m_entities.Remove(dataEntity);
      m_dataItemSet.RemoveEntity(dataEntity);

      m_dataInterface.LiveDataProvider.RemoveLiveIdentifiers(
        m_liveDataGroupId,
        new[] { dataEntity.Identifier }
        );
    }

    private void OnDataReceived(object? sender, LiveDataReceivedEventArgs args)
    {
      // The handler sits on the provider's LiveDataReceived event, so updates for other group ids
      // are logged and dropped.
      if (args.GroupId != m_liveDataGroupId)
      {
        _logger.Warning("Received data an unexpected group: please check handler management");
      }
      else
      {
        _logger.Debug("Update call from server on group {groupId}", args.GroupId);
        // SetRange hands the whole received batch to the set in one call.
        this.m_dataItemSet.SetRange(args.DataItems);
      }

    }
  }
}
