/*
 * Runs a device's data acquisition. StartDataAcquisition retries driver initialization until it
 * succeeds or cancellation is signalled. It then loops: WaitForNextAcquisition sleeps for the
 * shortest data rate among the used readers, and one batch of items is pulled under
 * _acquiringDataMonitor. StopDataAcquisition clears _acquisitionStarted and pulses the same
 * monitor, so the waiting loop wakes and ends. GetDataItems groups entities by data class, keeps
 * only availability timestamps that fit the data rate, requests data for each peak-to-peak mode,
 * aligns the item timestamps on the response axis and merges everything into one list. The static
 * TryDiscoverDevice overloads resolve device endpoints from discovered or manual connection
 * settings.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Threading;
using System.Threading.Tasks;
using ch.AlraBex.Lantaria.Configuration.Events;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Core.XnpService;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Data;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Data;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataPoints;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using DataAvailability = ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataAvailability;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
  public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
  {
    private static readonly TimeSpan _acquisitionCheckerWarningDelay = TimeSpan.FromMinutes(1.0);

    private static readonly TimeSpan _inactiveItemsDataRate = TimeSpan.FromSeconds(-1.0);

    private static readonly TimeSpan _eventPollingRate = TimeSpan.FromSeconds(1.0);

    private static readonly TimeSpan _statusPollingRate = TimeSpan.FromSeconds(1.0);

    /// <summary>
    /// Used twice during discovery: as the timeout passed to TryResolveService, and as the lifetime
    /// of the token source that limits endpoint resolution.
    /// </summary>
    private static readonly TimeSpan _serviceResolvingTimeout = TimeSpan.FromSeconds(5.0);

    private static readonly TimeSpan _waitTimeBetweenConnectionAttempts = TimeSpan.FromSeconds(5.0);

    private static readonly TimeSpan _waitTimeBetweenConnectionMaximumTime = TimeSpan.FromMinutes(5.0);

    /// <summary>
    /// Retry delay in StartDataAcquisition after a busy device or an InvalidVersionException, and
    /// the pause after a ConfigurationErrorsException. The wait ends early when the cancellation
    /// token is signalled.
    /// </summary>
    private static readonly TimeSpan _waitTimeBetweenGetConfigurationAttempt = TimeSpan.FromSeconds(20.0);

    /// <summary>
    /// In GetDataItems this sets the start of the clock converter parameter window, max minus 30
    /// minutes but never before min. That window is only written into the warning for out-of-range
    /// items.
    /// </summary>
    private static readonly TimeSpan _dataTimestampSetterBufferLength = TimeSpan.FromMinutes(30.0);

    private static readonly TimeSpan _endpointMonitoringInterval = TimeSpan.FromSeconds(10.0);

    private static Logger _logger = LoggerProvider.GetLogger(nameof(XmxDeviceDriver));

    /// <summary>
    /// Returns true only for CompatibleResult.Compatible. For a firmware that is too recent or too
    /// old it logs a warning, returns false and sends one system-generated event. The
    /// _deviceInformationNotCompatibleEventSent flag suppresses repeat events until a compatible
    /// result clears it again.
    /// </summary>
    private bool CheckFirmwareCompatibility(IXnpSocket socket)
    {
      CompatibilityResult result;
      // The device information is discarded; only the compatibility verdict in result is used.
      XmcGetDeviceInfo.Instance.GetDeviceInformation(socket, out result);
      switch (result)
      {
        case CompatibilityResult.TooRecent:
          _logger.Warning(Name + " - " + _xmxDevice.SerialNumber + ": Device firmware is newer than the driver version. It may be incompatible.", Array.Empty<object>());
          // Because of this flag, repeated checks against the same incompatible firmware log every
          // time but publish the event only once.
          if (!_deviceInformationNotCompatibleEventSent)
          {
            DateTime now = LantariaEnvironment.Instance.Now;
            ConsumedData data = new ConsumedData(now, Identifier, DataCreationFlag.StandardRateData);
            // Single throws if the device has no system-generated event entity with this
            // definition id, or more than one.
            data.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaSystemGeneratedEventItem(_xmxDevice.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().Single((ILantariaSystemGeneratedEventEntity e) => e.DefinitionId.Equals(XnpEventDefinitionsProvider.DataAcquisitionNotStartedFirmwareTooRecent.Id)), now, Array.Empty<string>())));
            ProvideData(data);
            _deviceInformationNotCompatibleEventSent = true;
          }
          return false;
        case CompatibilityResult.TooOld:
          _logger.Warning(Name + " - " + _xmxDevice.SerialNumber + ": Device firmware is older than the driver version. It is incompatible.", Array.Empty<object>());
          if (!_deviceInformationNotCompatibleEventSent)
          {
            DateTime now2 = LantariaEnvironment.Instance.Now;
            ConsumedData data2 = new ConsumedData(now2, Identifier, DataCreationFlag.StandardRateData);
            data2.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaSystemGeneratedEventItem(_xmxDevice.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().Single((ILantariaSystemGeneratedEventEntity e) => e.DefinitionId.Equals(XnpEventDefinitionsProvider.DataAcquisitionNotStartedFirmwareTooOld.Id)), now2, Array.Empty<string>())));
            ProvideData(data2);
            _deviceInformationNotCompatibleEventSent = true;
          }
          return false;
        case CompatibilityResult.Compatible:
          // Clearing the flag here lets a later incompatibility publish its event again.
          _deviceInformationNotCompatibleEventSent = false;
          return true;
        default:
          // Any CompatibilityResult value other than the three handled above ends up here.
          throw new NotSupportedException();
      }
    }

    private void StartDataAcquisition()
    {
      try
      {
        // The loop retries only on a busy device or an InvalidVersionException. Any other
        // exception leaves the loop. WaitOne returns true once cancellation is signalled, and the
        // method then returns instead of retrying.
        while (!_initialized)
        {
          try
          {
            InitializeDriver();
          }
          catch (XnpException ex) when (ex.ErrorCode == XnpErrorCode.XNP_E_DEVICE_BUSY)
          {
            _logger.Warning(ex, Name + ": Device / Channel with Serial Number: " + _xmxDevice.SerialNumber + " not ready yet, a new attempt to access the device will be performed after a certain delay.", Array.Empty<object>());
            if (_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenGetConfigurationAttempt))
            {
              return;
            }
          }
          catch (InvalidVersionException ex2)
          {
            _logger.Warning(ex2, null, Array.Empty<object>());
            if (_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenGetConfigurationAttempt))
            {
              return;
            }
          }
        }
        // Checked after the retry loop, so a cancellation signalled just as initialization
        // succeeded still prevents acquisition from starting.
        if (_threadsCancellationTokenSource.IsCancellationRequested)
        {
          return;
        }
        if (!_initialized)
        {
          throw new InvalidOperationException(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + " not initialized.");
        }
        try
        {
          // The checker and the non-standby state depend on at least one reader being used. With
          // readers present but none used, the driver runs in Standby.
          bool useDataAcquisitionChecker = _readers.Any((IXnpReader<IEntityController> reader) => reader.IsUsed);
          _dataAcquisitionChecker.Enabled = useDataAcquisitionChecker;
          _acquisitionStarted = true;
          _auxiliaryProcessingManager.Start();
          if (useDataAcquisitionChecker)
          {
            _logger.Information(Name + ": Data acquisition for device with Serial Number: " + _xmxDevice.SerialNumber + " successfully started.", Array.Empty<object>());
            Standby = false;
          }
          else
          {
            Standby = true;
          }
          // The auxiliary processing started above is stopped again by the finally block when the
          // method returns here.
          if (_readers.Count <= 0)
          {
            _logger.Warning(Name + ": No reader is available for device with Serial Number: " + _xmxDevice.SerialNumber + ", the acquisition thread is terminated.", Array.Empty<object>());
            return;
          }
          // _acquisitionStarted is tested again inside the lock. StopDataAcquisition can clear it
          // while WaitForNextAcquisition is waiting, and the recheck skips a final read after the
          // stop. Holding the lock during the read means StopDataAcquisition blocks until the
          // current batch is handed over.
          while (_acquisitionStarted)
          {
            WaitForNextAcquisition();
            lock (_acquiringDataMonitor)
            {
              if (_acquisitionStarted)
              {
                // _minimumDataRate was just recomputed by WaitForNextAcquisition, so the read uses
                // the rate that set the last wait.
                IDictionary<DateTime, IConsumedData> dataToConsume = GetItemsFromDevice(_minimumDataRate);
                if (dataToConsume.Any())
                {
                  CheckAndProvideData(dataToConsume);
                }
              }
            }
          }
          _logger.Information(Name + ": Data acquisition for device with Serial Number: " + _xmxDevice.SerialNumber + " successfully ended.", Array.Empty<object>());
        }
        finally
        {
          try
          {
            _auxiliaryProcessingManager?.Stop();
            _logger.Information("Auxiliary processing is stopped for the device with Serial Number: " + _xmxDevice.SerialNumber + ".", Array.Empty<object>());
          }
          catch (Exception ex5)
          {
            _logger.Error(ex5, Name + ": Problem while stopping auxiliary processing for device with serial number: " + _xmxDevice.SerialNumber + ".", Array.Empty<object>());
          }
          try
          {
            _xmxClockConverter.Stop();
            _dataAcquisitionChecker.Enabled = false;
          }
          catch (Exception ex6)
          {
            _logger.Error(ex6, Name + ": Problem while stopping clock converter for device with serial number: " + _xmxDevice.SerialNumber + ".", Array.Empty<object>());
          }
          _acquisitionStarted = false;
          Standby = false;
        }
      }
      catch (ConfigurationErrorsException ex7)
      {
        _logger.Warning(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + " cannot be initialized due to mismatch between device configuration and available protection algorithms.\n" + ex7.Message, Array.Empty<object>());
        _threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenGetConfigurationAttempt);
      }
      finally
      {
        try
        {
          _xmxClockConverter.Stop();
          _dataAcquisitionChecker.Enabled = false;
        }
        catch (Exception ex9)
        {
          _logger.Debug(ex9, Name + ": Problem while stopping clock converter for device with serial number: " + _xmxDevice.SerialNumber + ".", Array.Empty<object>());
        }
      }
    }

    /// <summary>
    /// Taking _acquiringDataMonitor waits for any batch in progress to finish. PulseAll then wakes
    /// Monitor.Wait in WaitForNextAcquisition, which sees the cleared flag and returns; the
    /// acquisition loop ends at its next check.
    /// </summary>
    private void StopDataAcquisition()
    {
      lock (_acquiringDataMonitor)
      {
        _logger.Information(Name + ": Acquisition thread for device with Serial Number: " + _xmxDevice.SerialNumber + " is signaling end.", Array.Empty<object>());
        _acquisitionStarted = false;
        Standby = false;
        _auxiliaryProcessingManager?.Stop();
        Monitor.PulseAll(_acquiringDataMonitor);
        _logger.Information(Name + ": Acquisition thread for device with Serial Number: " + _xmxDevice.SerialNumber + " is effectively terminated waiting for end signal.", Array.Empty<object>());
      }
      // Copying the field to a local makes the null check and the Stop call use the same
      // reference.
      XmxClockConverter xmxClockConverter = _xmxClockConverter;
      if (xmxClockConverter != null)
      {
        xmxClockConverter.Stop();
      }
    }

    /// <summary>
    /// A discovered configuration resolves the node service and then its endpoints. Endpoint
    /// resolution is cancelled after _serviceResolvingTimeout or by the caller's token, whichever
    /// comes first. A manual configuration resolves each listed host on a fixed port. Any other
    /// configuration type throws ArgumentOutOfRangeException.
    /// </summary>
    private static bool TryDiscoverDevice(XmxDevice xmxCard, out IEnumerable<IPEndPoint> ipEndPoints, IDriverConnectionConfiguration driverConnectionConfiguration, CancellationToken cancellationToken)
    {
      ipEndPoints = null;
      _logger.Information("XmxDevice: " + xmxCard.SerialNumber + " - Try to discover this device.", Array.Empty<object>());
      if (driverConnectionConfiguration is IDiscoveredDriverConnectionConfiguration discoveredDriverConnectionConfiguration)
      {
        INetworkNodeIdentifier networkNodeIdentifier = default(INetworkNodeIdentifier);
        INetworkNodeProvider<INetworkNode> networkNodeProvider = default(INetworkNodeProvider<INetworkNode>);
        if (!NetworkNodeIdentifiersProvider.TryGetNetworkNodeIdentifier(xmxCard, discoveredDriverConnectionConfiguration.SerialNumber, out networkNodeIdentifier) || !NetworkNodeProvidersProvider.TryGetNetworkNodeProvider(xmxCard, out networkNodeProvider))
        {
          // Missing identifier or provider support for this device type is treated as unsupported
          // rather than as a failed discovery.
          throw new NotSupportedException();
        }
        if (networkNodeProvider.TryResolveService<XmxDeviceNetworkNodeService>(networkNodeIdentifier, XmxDeviceNetworkNode.MainServiceType, _serviceResolvingTimeout, out var service))
        {
          using CancellationTokenSource timeoutTokenSource = new CancellationTokenSource(_serviceResolvingTimeout);
          using CancellationTokenSource resolutionTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutTokenSource.Token, cancellationToken);
          // If the service or its endpoints cannot be resolved, ipEndPoints stays null and the
          // method returns false.
          if (service.TryResolveEndPoints(resolutionTokenSource.Token, out var resolvedEndPoints))
          {
            ipEndPoints = resolvedEndPoints;
          }
        }
      }
      else
      {
        if (!(driverConnectionConfiguration is IManualDriverConnectionConfiguration manualDriverConnectionConfiguration))
        {
          throw new ArgumentOutOfRangeException();
        }
        if (!NetworkNodeServicesProvider.TryGetNetworkNodeService(xmxCard, out var networkNodeService))
        {
          throw new NotSupportedException();
        }
        // The list is always assigned, so the manual path returns true even when no host resolved
        // and the list is empty.
        List<IPEndPoint> list = new List<IPEndPoint>();
        foreach (string hostNamesOrIpAddress in manualDriverConnectionConfiguration.HostNamesOrIpAddresses)
        {
          if (networkNodeService.TryResolveEndPoints(hostNamesOrIpAddress, 30740, out var resolvedEndPoints2))
          {
            list.AddRange(resolvedEndPoints2);
          }
        }
        ipEndPoints = list;
      }
      return ipEndPoints != null;
    }

    /// <summary>
    /// Builds one endpoint on the fixed port for each DNS address and returns the first one that
    /// responds. A SocketException, from DNS or from probing, yields false with a null endpoint.
    /// </summary>
    private static bool TryDiscoverDevice(string hostNameOrIpAddress, out IPEndPoint ipEndPoint, CancellationToken cancellationToken)
    {
      try
      {
        IEnumerable<IPEndPoint> potentialEndPoints = Dns.GetHostAddresses(hostNameOrIpAddress).Select((IPAddress a) => new IPEndPoint(a, 30740));
        ipEndPoint = potentialEndPoints.GetFirstRespondingEndPoint(null, cancellationToken);
        return true;
      }
      catch (SocketException ex)
      {
        _logger.Debug(ex, null, Array.Empty<object>());
        ipEndPoint = null;
        return false;
      }
    }

    /// <summary>
    /// Returns true as soon as endpoint resolution succeeds; the endpoint is then the first
    /// responding one among those resolved. A missing provider, an unresolved service or a failed
    /// resolution gives false and null.
    /// </summary>
    private static bool TryDiscoverDevice(INetworkNodeIdentifier networkNodeIdentifier, out IPEndPoint ipEndPoint, CancellationToken cancellationToken)
    {
      if (NetworkNodeProvidersProvider.TryGetNetworkNodeProvider(networkNodeIdentifier, out var provider) && provider.TryResolveService<XmxDeviceNetworkNodeService>(networkNodeIdentifier, XmxDeviceNetworkNode.MainServiceType, _serviceResolvingTimeout, out var service))
      {
        using (CancellationTokenSource timeoutTokenSource = new CancellationTokenSource(_serviceResolvingTimeout))
        {
          using CancellationTokenSource resolutionTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutTokenSource.Token, cancellationToken);
          if (service.TryResolveEndPoints(resolutionTokenSource.Token, out var endPoints))
          {
            ipEndPoint = endPoints.GetFirstRespondingEndPoint(null, cancellationToken);
            return true;
          }
        }
      }
      ipEndPoint = null;
      return false;
    }

    /// <summary>
    /// Sleeps on _acquiringDataMonitor for the current shortest data rate, and sets
    /// _minimumDataRate for the read that follows. A pulse while acquisition is still started
    /// recomputes the rates and waits again. For example, rate 1 s pulsed after 300 ms starts a new
    /// 1 s wait, while a timeout returns so the read can run.
    /// </summary>
    private void WaitForNextAcquisition()
    {
      bool mustLoopForMinimumDataRate;
      do
      {
        // With no used reader, the minimum is TimeSpan.MaxValue.
        _minimumDataRate = _readers.Where((IXnpReader<IEntityController> reader) => reader.IsUsed).Select((IXnpReader<IEntityController> reader) => reader.DataRate).DefaultIfEmpty(TimeSpan.MaxValue).Min();
        // Every rate kept is at most the minimum, so the result equals _minimumDataRate. For
        // example, rates 1 s, 2 s and 5 s give 1 s for both values.
        TimeSpan maximumDataRate = _readers.Where((IXnpReader<IEntityController> r) => r.IsUsed).Select((IXnpReader<IEntityController> r) => r.DataRate).Where((TimeSpan t) => t <= _minimumDataRate).DefaultIfEmpty(_minimumDataRate).Max();
        _logger.Trace(Name + ": waiting for next data acquisition for device with Serial Number: " + _xmxDevice.SerialNumber + " with Data Rate: " + maximumDataRate + ".", Array.Empty<object>());
        lock (_acquiringDataMonitor)
        {
          // Monitor.Wait takes an int millisecond timeout, so longer rates, including
          // TimeSpan.MaxValue when no reader is used, are clamped to int.MaxValue ms.
          int waitTimeMs = ((maximumDataRate.TotalMilliseconds > 2147483647.0) ? int.MaxValue : ((int)maximumDataRate.TotalMilliseconds));
          // A zero or negative rate skips waiting and returns at once. Otherwise Wait returns true
          // only when pulsed before the timeout, which is the only case that loops again.
          mustLoopForMinimumDataRate = maximumDataRate > TimeSpan.Zero && Monitor.Wait(_acquiringDataMonitor, waitTimeMs);
        }
      }
      while (mustLoopForMinimumDataRate && _acquisitionStarted);
    }

    /// <summary>
    /// Throws when the driver is not started and returns nothing when no clock converter exists.
    /// Entities are grouped by principal data class, and the groups, availability events and
    /// peak-to-peak modes are all processed with Parallel.ForEach. Results are merged into one list
    /// under lock, so the order of the returned items is not fixed.
    /// </summary>
    private IEnumerable<ILantariaDataItem> GetDataItems(IEnumerable<XmxDataEntity> entities, DateTime from, DateTime to, TimeSpan dataRate)
    {
      if (!Started)
      {
        throw new InvalidOperationException("Data items are not available because data acquisition is stopped.");
      }
      IEnumerable<XmxDataEntity> availableEntities = entities.Where(delegate(XmxDataEntity e)
      {
        // While the acquisition checker reports an error, entities that must control communication
        // or are system generated are left out.
        return !_dataAcquisitionChecker.Error || (!e.MustControlCommunication && !e.IsSystemGenerated);
      });
      List<ILantariaDataItem> dataItems = new List<ILantariaDataItem>();
      if (_xmxClockConverter == null)
      {
        return Enumerable.Empty<ILantariaDataItem>();
      }
      // The offset is read once, so every parallel branch converts timestamps with the same value.
      TimeSpan conversionOffset = _xmxClockConverter.GetConversionOffset();
      Parallel.ForEach(availableEntities.GroupBy((XmxDataEntity e) => e.GetPrincipalModeDataClassId()), delegate(IGrouping<Xmc16DataClassId, XmxDataEntity> entityGroupping)
      {
        GetDataRequest dataRequest = new GetDataRequest((Xmc16DataClassId?)entityGroupping.Key, 100)
        {
          From = from,
          To = to
        };
        foreach (XmxDataEntity item in entityGroupping)
        {
          // A channel joins the group request only if its data class ids include the group key,
          // not merely its principal one.
          if (item.GetDataClassIds().Contains(entityGroupping.Key))
          {
            dataRequest.AddChannelId(item.ChannelId);
          }
        }
        GetDataResponse dataResponse = XmcXmx.Instance.GetData(_xmxDevice, dataRequest);
        if (dataResponse.DataAvailabilityEvents != null && dataResponse.DataAvailabilityEvents.Any())
        {
          Parallel.ForEach(dataResponse.DataAvailabilityEvents, delegate(Xmc16DataAvailabilityEvent xmcDataAvailabilityEvent)
          {
            ushort channelId = xmcDataAvailabilityEvent.ChannelId;
            _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + channelId + " - Received Data Availability event.", Array.Empty<object>());
            DataAvailability dataAvailability = new DataAvailability(xmcDataAvailabilityEvent.Timestamps, channelId);
            DataAvailability adaptedDataAvailability = default(DataAvailability);
            // Events whose timestamps do not fit the data rate are only logged, in the else
            // branch, and produce no items.
            if (TryAdaptDataAvailabilityToDataRate(dataAvailability, conversionOffset, dataRate, out adaptedDataAvailability))
            {
              _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + adaptedDataAvailability.ChannelId + " - DataAvailability adapted for data rate " + dataRate + ", Min time: " + adaptedDataAvailability.From + ", Max time: " + adaptedDataAvailability.To, Array.Empty<object>());
              Parallel.ForEach<PeakToPeakCalculationMode>(mPeakToPeakCalculationModes, delegate(PeakToPeakCalculationMode mode)
              {
                PeakToPeakCalculationModeDataProvider peakToPeakCalculationModeDataProvider = new PeakToPeakCalculationModeDataProvider(_xmxDevice.GetType().Name, (Xmc16Version)_xmxDevice.SocketVersion, XmcXmx.Instance);
                List<ILantariaDataItem> responseItems = new List<ILantariaDataItem>();
                ushort deviceTimestampDivider = _xmxDevice.DeviceTimestampDivider;
                // The adapted availability range is shifted by the conversion offset taken
                // earlier.
                DateTime min = adaptedDataAvailability.From - conversionOffset;
                DateTime max = adaptedDataAvailability.To - conversionOffset;
                DateTime bufferStart = new DateTime(Math.Max(max.Ticks - _dataTimestampSetterBufferLength.Ticks, min.Ticks));
                try
                {
                  // last is the newest timestamp already collected by other modes or channels in
                  // this call. It decides where this request may start.
                  DateTime last = DateTime.MinValue;
                  lock (dataItems)
                  {
                    if (dataItems.Any())
                    {
                      last = dataItems.Max((ILantariaDataItem i) => i.CreationTimestamp);
                    }
                  }
                  // When nothing collected is newer than min, last comes from the channel's stored
                  // data instead. The lookup takes min minus the offset, and the offset is added
                  // back to the result. Single throws unless exactly one DataEntity has this
                  // channel id.
                  if (min > last)
                  {
                    DataEntity dataEntity = _xmxDevice.DataEntities.OfType<DataEntity>().Single((DataEntity e) => e.ChannelId == channelId);
                    last = LantariaExtension.GetStorageGroup(_xmxClockConverter.GetStorageManager(dataEntity)).GetEndOfStoredData(min - conversionOffset) + conversionOffset;
                  }
                  // When min plus the divider in milliseconds is in range of last with a 100 ms
                  // margin, the start moves to last, since the divider is unsigned and last is the
                  // smaller of the pair. For example, with divider 10, min .010 and last .000, the
                  // start becomes .000; otherwise min stays.
                  min = ((!min.Add(TimeSpan.FromMilliseconds(deviceTimestampDivider)).IsInRangeWithMarginTimespan(last, TimeSpan.FromMilliseconds(100.0))) ? new DateTime[1] { min } : new DateTime[2] { last, last.Add(TimeSpan.FromMilliseconds(deviceTimestampDivider)) }).Min();
                  _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + channelId + " - Have to get data for mode " + mode + " between " + min + " and " + max + ".", Array.Empty<object>());
                  GetDataRequest request = GetDataRequestForMode(GetType().Name, mode, channelId).With(deviceTimestampDivider, min, max);
                  GetDataResponse getDataResponse = ((IDataProvider)peakToPeakCalculationModeDataProvider).GetData(request);
                  // The casts require an Xmc24GetDataResponse. Any other type throws, and the
                  // catch below logs and rethrows it.
                  AxisXConfigurer configurer = new AxisXConfigurer(((Xmc24GetDataResponse)getDataResponse).AxisStartTimestamp, ((Xmc24GetDataResponse)getDataResponse).AxisResolution, deviceTimestampDivider);
                  Parallel.ForEach(XmxDeviceDriver.DataProviderUtils.MapGetDataResponseToDs(getDataResponse, GetType().Name, MeasurementValueDataPointProperty.Unit, delegate (string s)
                  {
                      _logger.Warning(Name + ": " + s, Array.Empty<object>());
                  }), delegate (ILantariaDataItem item)
                  {
                      DateTime creationTimestamp = item.CreationTimestamp;
                      // The index is turned back into a timestamp, so the final timestamp is
                      // aligned on the axis.
                      int index = configurer.GetIndex(creationTimestamp);
                      creationTimestamp = configurer.GetTimestamp(index);
                      // Items more than 10 ms past the requested end are logged with the
                      // conversion details and dropped, not added.
                      if (creationTimestamp > to.AddMilliseconds(10.0))
                      {
                          string text = Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + channelId + " - Data item with timestamp bigger than requested maximum timestamp found, skipping timestamp setting.\n";
                          string cardNumber = Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module).ToString();
                          string responseCardNumber = ((Xmc16GetDataResponse)getDataResponse).ModuleNumber.ToString();
                          _logger.Warning(text + "Card Number in configuration: " + cardNumber + ", Card number in response:" + responseCardNumber + "\nClock converter current ConversionOffset: " + conversionOffset + ", Info buffer: " + _xmxClockConverter.GetConversionEquationParametersBuffer((IXnpDataEntity)(DataEntity)_xmxDevice.GetSelfAndOtherChannelsToStore(), bufferStart, to) + ".\n" + "Data item with Timestamp " + creationTimestamp + "-> too old!!! -> Must be outside measurement time : ClockConverter conversion timestamp from: " + bufferStart + " to: " + to + ", ItemTimestamp from: " + min + " to: " + max, Array.Empty<object>());
                      }
                      else
                      {
                          item.CreationTimestamp = creationTimestamp;
                          lock (responseItems)
                          {
                              // Within one mode, a later item with the same type, parent id and
                              // aligned timestamp replaces the earlier one.
                              responseItems.RemoveAll((ILantariaDataItem i) => object.Equals(i.Type, item.Type) && ((Item)i).Parent.Id.Equals(((Item)item).Parent.Id) && i.CreationTimestamp.Equals(item.CreationTimestamp));
                              responseItems.Add(item);
                          }
                      }
                  });
                  lock (dataItems)
                  {
                    dataItems.AddRange(responseItems);
                  }
                }
                catch (Exception e3)
                {
                  _logger.Error(e3, Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + channelId + " - Impossible to get data.", Array.Empty<object>());
                  // The rethrown exception reaches the caller wrapped in AggregateException by
                  // Parallel.ForEach.
                  throw;
                }
              });
            }
            else
            {
              _logger.Debug(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + ", card type: " + (_xmxDevice.GetType().Name ?? "") + ", card number: " + Vm600ModuleExtension.GetModuleNumber(_xmxDevice.Module) + ", channel id " + channelId + " - DataAvailability is not adapted to any item for the data rate " + dataRate + ", Min time: " + dataAvailability.From + ", Max time: " + dataAvailability.To, Array.Empty<object>());
            }
          });
        }
      });
      return dataItems;
    }

    /// <summary>
    /// Keeps the timestamps that, after subtracting the offset, fall no more than 2 ms after a
    /// whole multiple of dataRate counted from DateTime ticks zero. For example, at 1 s with zero
    /// offset, 10:00:00.001 is kept and 10:00:00.500 is dropped. A zero dataRate makes the integer
    /// division throw. If nothing remains, the method returns false with a null result.
    /// </summary>
    private bool TryAdaptDataAvailabilityToDataRate(DataAvailability dataAvailability, TimeSpan conversionOffset, TimeSpan dataRate, out DataAvailability adaptedDataAvailability)
    {
      DateTime[] source = dataAvailability.Timestamps.Where(delegate(DateTime d)
      {
        return d - conversionOffset - new DateTime((d - conversionOffset).Ticks / dataRate.Ticks * dataRate.Ticks) <= TimeSpan.FromMilliseconds(2.0);
      }).ToArray();
      if (source.Length != 0)
      {
        adaptedDataAvailability = new DataAvailability(source, dataAvailability.ChannelId);
        return true;
      }
      adaptedDataAvailability = null;
      return false;
    }
  }
}
