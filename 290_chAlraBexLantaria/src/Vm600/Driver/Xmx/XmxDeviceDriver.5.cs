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
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Discovery;
using ch.AlraBex.Lantaria.Xmc;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Common;
using ch.AlraBex.Lantaria.Common.Configuration;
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
    /// <summary>
    /// Delay before the acquisition checker warns.
    /// </summary>
    private static readonly TimeSpan _acquisitionCheckerWarningDelay = TimeSpan.FromMinutes(1.0);

    /// <summary>
    /// A negative rate marks items that are not acquired.
    /// </summary>
    private static readonly TimeSpan _inactiveItemsDataRate = TimeSpan.FromSeconds(-1.0);

    private static readonly TimeSpan _eventPollingRate = TimeSpan.FromSeconds(1.0);

    private static readonly TimeSpan _statusPollingRate = TimeSpan.FromSeconds(1.0);

    private static readonly TimeSpan _serviceResolvingTimeout = TimeSpan.FromSeconds(5.0);

    private static readonly TimeSpan _waitTimeBetweenConnectionAttempts = TimeSpan.FromSeconds(5.0);

    private static readonly TimeSpan _waitTimeBetweenConnectionMaximumTime = TimeSpan.FromMinutes(5.0);

    private static readonly TimeSpan _waitTimeBetweenGetConfigurationAttempt = TimeSpan.FromSeconds(20.0);

    private static readonly TimeSpan _dataTimestampSetterBufferLength = TimeSpan.FromMinutes(30.0);

    private static readonly TimeSpan _endpointMonitoringInterval = TimeSpan.FromSeconds(10.0);

    private static Logger _logger = LoggerProvider.GetLogger(nameof(XmxDeviceDriver));

    /// <summary>
    /// Returns true only for a compatible firmware. For an older or newer firmware it raises one
    /// system event per run of incompatible results, and the flag is reset once the firmware is
    /// compatible again. Single throws unless exactly one matching event entity is configured. Any
    /// other result throws.
    /// </summary>
    private bool CheckFirmwareCompatibility(IXnpSocket socket)
    {
      CompatibilityResult result;
      XmcGetDeviceInfo.Instance.GetDeviceInformation(socket, out result);
      switch (result)
      {
        case CompatibilityResult.TooRecent:
          _logger.Warning(Name + " - " + _xmxDevice.SerialNumber + ": Device firmware is newer than the driver version. It may be incompatible.", Array.Empty<object>());
          if (!_deviceInformationNotCompatibleEventSent)
          {
            DateTime now = LantariaEnvironment.Instance.Now;
            ConsumedData data = new ConsumedData(now, Identifier, DataCreationFlag.StandardRateData);
            data.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaSystemGeneratedEventItem(_xmxDevice.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().Single((ILantariaSystemGeneratedEventEntity e) => e.DefinitionId.Equals(((LantariaEventDefinition)ch.AlraBex.Lantaria.Configuration.Events.XnpEventDefinitionsProvider.DataAcquisitionNotStartedFirmwareTooRecent).Id)), now, Array.Empty<string>())));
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
            data2.AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), new LantariaSystemGeneratedEventItem(_xmxDevice.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().Single((ILantariaSystemGeneratedEventEntity e) => e.DefinitionId.Equals(((LantariaEventDefinition)ch.AlraBex.Lantaria.Configuration.Events.XnpEventDefinitionsProvider.DataAcquisitionNotStartedFirmwareTooOld).Id)), now2, Array.Empty<string>())));
            ProvideData(data2);
            _deviceInformationNotCompatibleEventSent = true;
          }
          return false;
        case CompatibilityResult.Compatible:
          _deviceInformationNotCompatibleEventSent = false;
          return true;
        default:
          throw new NotSupportedException();
      }
    }

    /// <summary>
    /// Runs on the acquisition thread. It retries initialization every 20 s while the device is not
    /// ready or the version is invalid, and returns at once when cancellation is signaled. Stop and
    /// clean-up happen in the finally blocks whatever the outcome.
    /// </summary>
    private void StartDataAcquisition()
    {
      try
      {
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
            _logger.Warning(ex2, (string)null, Array.Empty<object>());
            if (_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenGetConfigurationAttempt))
            {
              return;
            }
          }
        }
        // The retry loop only exits through initialization or cancellation, so cancellation is
        // checked first.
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
          // If no reader is in use, the checker is disabled and the driver reports standby instead
          // of starting acquisition.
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
          if (_readers.Count <= 0)
          {
            _logger.Warning(Name + ": No reader is available for device with Serial Number: " + _xmxDevice.SerialNumber + ", the acquisition thread is terminated.", Array.Empty<object>());
            return;
          }
          while (_acquisitionStarted)
          {
            WaitForNextAcquisition();
            // The flag is checked again under the lock, so a stop that happened during the wait
            // skips the read.
            lock (_acquiringDataMonitor)
            {
              if (_acquisitionStarted)
              {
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
          // Both flags are always cleared on exit, so a later start begins from the stopped state.
          _acquisitionStarted = false;
          Standby = false;
        }
      }
      catch (ConfigurationErrorsException ex7)
      {
        _logger.Warning(Name + ": Device with Serial Number: " + _xmxDevice.SerialNumber + " cannot be initialized due to mismatch between device configuration and available protection algorithms.\n" + ex7.Message, Array.Empty<object>());
        // Waits before returning so the caller's restart does not spin on a configuration that
        // cannot work.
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
    /// The flags are cleared under the same lock used by the waiting thread, and PulseAll wakes it
    /// so it sees the stop at once instead of after a full data-rate interval.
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
      XmxClockConverter xmxClockConverter = _xmxClockConverter;
      if (xmxClockConverter != null)
      {
        xmxClockConverter.Stop();
      }
    }

    /// <summary>
    /// A discovered configuration is resolved through the network node service, with a 5 s timeout
    /// linked to the caller's token. A manual configuration resolves each host on port 30740, and
    /// hosts that fail are skipped. Any other configuration type throws.
    /// </summary>
    private static bool TryDiscoverDevice(XmxDevice xmxCard, out IEnumerable<IPEndPoint> ipEndPoints, IDriverConnectionConfiguration driverConnectionConfiguration, CancellationToken cancellationToken)
    {
      ipEndPoints = null;
      _logger.Information("XmxDevice: " + xmxCard.SerialNumber + " - Try to discover this device.", Array.Empty<object>());
      if (driverConnectionConfiguration is IDiscoveredDriverConnectionConfiguration discoveredDriverConnectionConfiguration)
      {
        INetworkNodeIdentifier networkNodeIdentifier = default(INetworkNodeIdentifier);
        INetworkNodeProvider<INetworkNode> networkNodeProvider = default(INetworkNodeProvider<INetworkNode>);
        if (!NetworkNodeIdentifiersProvider.TryGetNetworkNodeIdentifier((IDevice)xmxCard, discoveredDriverConnectionConfiguration.SerialNumber, out networkNodeIdentifier) || !NetworkNodeProvidersProvider.TryGetNetworkNodeProvider((IDevice)xmxCard, out networkNodeProvider))
        {
          throw new NotSupportedException();
        }
        if (networkNodeProvider.TryResolveService<XmxDeviceNetworkNodeService>(networkNodeIdentifier, XmxDeviceNetworkNode.MainServiceType, _serviceResolvingTimeout, out var service))
        {
          using CancellationTokenSource timeoutTokenSource = new CancellationTokenSource(_serviceResolvingTimeout);
          using CancellationTokenSource resolutionTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutTokenSource.Token, cancellationToken);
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
        if (!NetworkNodeServicesProvider.TryGetNetworkNodeService((IDevice)xmxCard, out var networkNodeService))
        {
          throw new NotSupportedException();
        }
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
      // For a manual configuration this is true even when no host resolved, because the list is
      // then empty, not null.
      return ipEndPoints != null;
    }

    private static bool TryDiscoverDevice(string hostNameOrIpAddress, out IPEndPoint ipEndPoint, CancellationToken cancellationToken)
    {
      try
      {
        // SocketException from DNS or probing is turned into false. Other exceptions propagate.
        IEnumerable<IPEndPoint> potentialEndPoints = Dns.GetHostAddresses(hostNameOrIpAddress).Select((IPAddress a) => new IPEndPoint(a, 30740));
        ipEndPoint = potentialEndPoints.GetFirstRespondingEndPoint(null, cancellationToken);
        return true;
      }
      catch (SocketException ex)
      {
        _logger.Debug(ex, (string)null, Array.Empty<object>());
        ipEndPoint = null;
        return false;
      }
    }

    private static bool TryDiscoverDevice(INetworkNodeIdentifier networkNodeIdentifier, out IPEndPoint ipEndPoint, CancellationToken cancellationToken)
    {
      if (NetworkNodeProvidersProvider.TryGetNetworkNodeProvider(networkNodeIdentifier, out var provider) && provider.TryResolveService<XmxDeviceNetworkNodeService>(networkNodeIdentifier, XmxDeviceNetworkNode.MainServiceType, _serviceResolvingTimeout, out var service))
      {
        using (CancellationTokenSource timeoutTokenSource = new CancellationTokenSource(_serviceResolvingTimeout))
        {
          using CancellationTokenSource resolutionTokenSource = CancellationTokenSource.CreateLinkedTokenSource(timeoutTokenSource.Token, cancellationToken);
          if (service.TryResolveEndPoints(resolutionTokenSource.Token, out var endPoints))
          {
            // This returns true even if GetFirstRespondingEndPoint finds no endpoint, as long as
            // resolution succeeded.
            ipEndPoint = endPoints.GetFirstRespondingEndPoint(null, cancellationToken);
            return true;
          }
        }
      }
      ipEndPoint = null;
      return false;
    }

    private void WaitForNextAcquisition()
    {
      bool mustLoopForMinimumDataRate;
      do
      {
        // Recomputed on every pass because readers can start or stop being used between
        // acquisitions. With no reader in use this is TimeSpan.MaxValue.
        _minimumDataRate = _readers.Where((IXnpReader<IEntityController> reader) => reader.IsUsed).Select((IXnpReader<IEntityController> reader) => reader.DataRate).DefaultIfEmpty(TimeSpan.MaxValue).Min();
        // The wait uses the largest used rate that is not above the minimum. Since the minimum is
        // the smallest used rate, this comes out equal to it.
        TimeSpan maximumDataRate = _readers.Where((IXnpReader<IEntityController> r) => r.IsUsed).Select((IXnpReader<IEntityController> r) => r.DataRate).Where((TimeSpan t) => t <= _minimumDataRate).DefaultIfEmpty(_minimumDataRate).Max();
        _logger.Trace(Name + ": waiting for next data acquisition for device with Serial Number: " + _xmxDevice.SerialNumber + " with Data Rate: " + maximumDataRate + ".", Array.Empty<object>());
        lock (_acquiringDataMonitor)
        {
          // Monitor.Wait takes milliseconds as an int, so waits longer than int.MaxValue ms are
          // capped. TimeSpan.MaxValue, used when no reader is in use, then waits about 24.8 days
          // unless pulsed.
          int waitTimeMs = ((maximumDataRate.TotalMilliseconds > 2147483647.0) ? int.MaxValue : ((int)maximumDataRate.TotalMilliseconds));
          // A non-positive rate returns at once without waiting. A pulse, such as the one from
          // StopDataAcquisition, makes Wait return true. The loop then recomputes the rates,
          // unless acquisition has stopped, so changed reader rates take effect before the next
          // read.
          mustLoopForMinimumDataRate = maximumDataRate > TimeSpan.Zero && Monitor.Wait(_acquiringDataMonitor, waitTimeMs);
        }
      }
      while (mustLoopForMinimumDataRate && _acquisitionStarted);
    }

    /// <summary>
    /// Returns false, with a null output, when no timestamp lines up with the data rate.
    /// </summary>
    private bool TryAdaptDataAvailabilityToDataRate(DataAvailability dataAvailability, TimeSpan conversionOffset, TimeSpan dataRate, out DataAvailability adaptedDataAvailability)
    {
      DateTime[] source = dataAvailability.Timestamps.Where(delegate(DateTime d)
      {
        // Keeps only availability timestamps that, after removing the clock conversion offset,
        // fall within 2 ms after a multiple of the data rate. Example: with a 1 s rate and zero
        // offset, 10:00:05.001 is kept and 10:00:05.300 is dropped. A zero data rate would divide
        // by zero here.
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
