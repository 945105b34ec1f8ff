/*
 * Feeds live data into a data item set. It creates one group on a live data provider at
 * construction and configures that group from a filter's entities and its enabled live time range
 * criterion. Each batch the group delivers goes into a delay buffer with a two-second acceptable
 * delay. Every public operation runs under one lock, so filter, configuration, start, stop, cancel
 * and dispose calls are serialized, while the receive callback takes no lock. Synchronous loading
 * and counting throw NotSupportedException, matching IsCountingSupported being false.
 */
namespace ch.AlraBex.Lantaria.Client.DataHandling;

using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.Filters;
using ch.AlraBex.Lantaria.Client.Filters.Data;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;

class LiveSubDataFilterController : ch.AlraBex.Lantaria.Client.DataHandling.Controllers.Data.ISubDataFilterController, IDisposable
{
    public bool IsCountingSupported => false;

    readonly object _syncLock = new object();
    readonly IDataHandlingLiveDataProvider _liveDataProvider;
    readonly DataItemSet _dataItemSet;
    readonly DelayedDataBuffer? _delayBuffer;
    /// <summary>
    /// Passed to the delay buffer as its acceptable delay and shared by every instance.
    /// </summary>
    static readonly System.TimeSpan _acceptableDelay = TimeSpan.FromSeconds(2);
    static readonly ch.AlraBex.Lantaria.Logger _logger = ch.AlraBex.Lantaria.LoggerProvider.GetLogger("XMG.BANK.VNN.VBO");

    /// <summary>
    /// Stays null if AddNewGroup threw during construction. SetFilter, StartLoadItemsAsync,
    /// StopLoadItemsAsync and CancelItemsLoading use it without a null check, while
    /// SetConfiguration and Dispose check it.
    /// </summary>
    IDataHandlingLiveDataGroup? _liveDataGroup;

    public LiveSubDataFilterController(IDataHandlingLiveDataProvider liveDataProvider, DataItemSet dataItemSet)
    {
        if (liveDataProvider == null)
        {
            throw new ArgumentNullException(nameof(liveDataProvider));
        }

        if (dataItemSet == null)
        {
            throw new ArgumentNullException(nameof(dataItemSet));
        }

        _liveDataProvider = liveDataProvider;
        _dataItemSet = dataItemSet;
        // The buffer is created before the group, so it exists before any callback can be
        // registered.
        _delayBuffer = new DelayedDataBuffer(_dataItemSet, _acceptableDelay);

        // A failure here is logged, not thrown, so the constructor completes even when no group
        // was created.
        TryCreateLiveDataGroup();
    }

    public void SetFilter(DataFilter dataFilter, bool forceFullRefresh)
    {
        lock (_syncLock)
        {
            _logger.Debug("SetFilter requested");

            // The group's identifiers are replaced by those of every entity in the filter's
            // entities criterion.
            var ids = dataFilter.DataEntitiesCriterion.DataEntities.Select(e => e.Identifier).ToArray();
            _liveDataGroup!.SetEntityIdentifiers(ids);

            // First throws InvalidOperationException when no criterion is both enabled and in Live
            // mode, so the filter must contain one. If several match, the earliest one in the
            // sequence is used.
            var liveTimeRangeCriterion = dataFilter.TimeRangeCriteria.First(c => c.Enabled && c.TimeRangeSelectionMode == TimeRangeSelectionMode.Live);
            _liveDataGroup!.UpdateRate = liveTimeRangeCriterion.LiveTimeRangeCriterion!.UpdateRate;

            // Each of the three buffer settings is assigned only when it differs from the value
            // the set already has.
            if (_dataItemSet.LimitationMode != liveTimeRangeCriterion.LiveTimeRangeCriterion!.BufferLimitationMode)
            {
                _dataItemSet.LimitationMode = liveTimeRangeCriterion.LiveTimeRangeCriterion.BufferLimitationMode;
            }
            if (_dataItemSet.BufferSize != liveTimeRangeCriterion.LiveTimeRangeCriterion.BufferSize)
            {
                _dataItemSet.BufferSize = liveTimeRangeCriterion.LiveTimeRangeCriterion.BufferSize;
            }
            if (_dataItemSet.BufferDuration != liveTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration)
            {
                _dataItemSet.BufferDuration = liveTimeRangeCriterion.LiveTimeRangeCriterion.BufferDuration;
            }

            _logger.Debug("SetFilter completed");
        }
    }

    public void SetConfiguration(LantariaConfiguration? activeConfiguration)
    {
        lock (_syncLock)
        {
            _logger.Debug("SetConfiguration requested");

            if (_liveDataGroup != null)
            {
                // Takes a snapshot of the current ids before clearing. It then sets back only
                // entities from the new configuration that are active and whose Id is in that
                // snapshot. For example, with ids 1 and 2 in the group, active entity 1 and
                // inactive entity 2, only entity 1's identifier is restored. With a null
                // configuration the group is left empty.
                var dataEntityIds = _liveDataGroup.Identifiers.Select(i => i.Id).ToArray();
                _liveDataGroup.ClearEntityIdentifiers();

                if (activeConfiguration != null)
                {
                    _liveDataGroup.SetEntityIdentifiers(
                        activeConfiguration.GetEntities<ch.AlraBex.Lantaria.Common.Configuration.DataEntities.IDataEntity>().Values
                                           .Where(e => e.IsActive && dataEntityIds.Contains(e.Id)).Select(e => e.Identifier)
                                           .ToArray());
                }
            }

            _logger.Debug("SetConfiguration completed");
        }
    }

    public ILantariaDataItem[] LoadItemsSync()
    {
        throw new NotSupportedException();
    }

    public long CountItemsSync()
    {
        throw new NotSupportedException();
    }

    public void StartLoadItemsAsync()
    {
        lock (_syncLock)
        {
            _logger.Debug("Starting LoadItemsAsync");

            // Each batch the group delivers after this call is passed to OnLiveDataReceived.
            _liveDataGroup!.Start(OnLiveDataReceived);
        }
    }

    public void StopLoadItemsAsync()
    {
        lock (_syncLock)
        {
            // A failed stop is logged, and the completion message is still written.
            try
            {
                _liveDataGroup!.Stop();
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Could not stop data group");
            }

            _logger.Debug("Completed LoadItemsAsync");
        }
    }

    public void CancelItemsLoading()
    {
        lock (_syncLock)
        {
            _logger.Debug("Starting CancelItemsLoading");

            // Removes all identifiers but does not stop the group.
            _liveDataGroup!.ClearEntityIdentifiers();

            _logger.Debug("Completed CancelItemsLoading");
        }
    }

    public void Dispose()
    {
        lock (_syncLock)
        {
            if (_liveDataGroup != null)
            {
                // Disposing the group and removing it from the provider are in separate try
                // blocks, so an exception from one does not skip the other.
                try
                {
                    _liveDataGroup.Dispose();
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }

                try
                {
                    if (_liveDataGroup != null)
                    {
                        _liveDataProvider.RemoveGroup(_liveDataGroup.Id);
                    }
                }
                catch (Exception ex)
                {
                    _logger.Error(ex);
                }
            }
            // The buffer is disposed whether or not a group was ever created.
            _delayBuffer!.Dispose();
        }
    }

    /// <summary>
    /// Tries to create a live data group
    /// </summary>
    void TryCreateLiveDataGroup()
    {
        // Creates the group at most once per instance.
        if (_liveDataGroup != null)
        {
            return;
        }

        try
        {
            _liveDataGroup = _liveDataProvider.AddNewGroup();
        }
        catch (Exception ex)
        {
            _logger.Error(ex, "Cannot create live data group");
        }
    }

    /// <summary>
    /// Callback when live data are received
    /// </summary>
    private void OnLiveDataReceived(IEnumerable<ILantariaDataItem> items)
    {
        try
        {
            // Runs on the group's calling thread without taking _syncLock. Enqueue failures are
            // logged and swallowed, so no exception propagates back into the group.
            _delayBuffer!.Enqueue(items);
        }
        catch (Exception exception)
        {
            _logger.Error(exception, "Could not enqueue live data packet");
        }
    }
}
