/*
 * Runs the XMx driver's lifecycle: starting builds readers, sets Started, creates a fresh
 * cancellation token source and launches a worker thread on RunDeviceDriver; stopping reverses
 * this and disposing closes the sockets and processing helpers. Reader events pulse
 * _acquiringDataMonitor so threads waiting on it re-check reader state, while _sync guards start
 * and stop and _ipEndPointInfosLock guards the endpoint list. TryGetData maps a requested time
 * window into device time before collecting items. TryConnect discovers endpoints once, prefers
 * one already known to be accessible, otherwise scans the list, and on success starts a single
 * endpoint-monitoring thread.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Xml;
using System.Xml.Schema;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events.Definition;
using ch.AlraBex.Lantaria.Common.DataProviders;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using IpEndPointInfo = ch.AlraBex.Lantaria.Xmc.Driver.IpEndPointInfo;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp;

using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.DevicePackets;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx;

/// <summary>
/// Device driver class for XMx.
/// </summary>
public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
{
    /// <inheritdocs cref="DeviceDriver.GetProvidedDataEntities"/> />
    protected override IEnumerable<IDataEntity> GetProvidedDataEntities()
    {
        // Only entities whose IsEntityActive is true are returned, spread into a new collection at
        // call time.
        return
        [
            ..Device.GetEntities<IXmxDataEntity>().Values.Where(e => e.IsEntityActive)
        ];
    }

    /// <summary>
    /// Called before starting the data acquisition.
    /// </summary>
    /// <param name="dataProviderEntityControllersProvider">The controllers provider.</param>
    protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
    {
        // A null provider throws before any driver state is touched.
        _dataProviderEntityControllersProvider = dataProviderEntityControllersProvider ??
                                                 throw new ArgumentNullException(nameof(dataProviderEntityControllersProvider));
        // A new waveform parser is created on every start, outside the lock.
        _directModeWaveformDataParser = new XmxWaveformDataPacket(_xmxDevice);

        lock (_sync)
        {
            _logger.Information($"{Name} device driver starting for {_xmxDevice.SerialNumber}");

            // The check runs inside _sync, so a second start without an intervening stop throws.
            if (Started)
                throw new InvalidOperationException(Name + " device driver already started for " +
                                                    _xmxDevice.SerialNumber + ".");

            // Readers are initialized before Started is set and before the worker thread exists.
            InitializeReaders(_xmxDevice);

            Started = true;

            // A new source is needed per start because OnStop cancels the previous one, and a
            // cancelled source cannot be reset.
            _threadsCancellationTokenSource = new CancellationTokenSource();

            var dataEntitiesThread = new MonitoredThread(RunDeviceDriver, Name);
            dataEntitiesThread.Thread.Start();
        }
    }

    /// <summary>
    /// Called before stopping the data acquisition.
    /// </summary>
    protected override void OnStop()
    {
        lock (_sync)
        {
            _logger.Information($"{Name} device driver stopping for {_xmxDevice.SerialNumber}");

            if (!Started) throw new InvalidOperationException($"{Name} device driver not started for {_xmxDevice.SerialNumber}.");

            // Started is cleared while holding _monitorIpEndPointWaitLock, and Pulse wakes one
            // thread waiting on that lock so it can observe the cleared flag.
            lock (_monitorIpEndPointWaitLock)
            {
                Started = false;
                Monitor.Pulse(_monitorIpEndPointWaitLock);
            }

            // Once cancelled, LaunchEndPointMonitorThread refuses to create another monitor
            // thread.
            _threadsCancellationTokenSource.Cancel();

            try
            {
                // Failures here are only logged at debug level so that the readers below are still
                // released.
                StopDataAcquisition();
            }
            catch (Exception exception)
            {
                _logger.Debug(exception);
            }

            foreach (var reader in _readers)
            {
                try
                {
                    // Handlers are detached before disposal; each reader has its own try block so
                    // one failing reader does not stop the rest from being disposed.
                    reader.IsUsedChanged -= OnReaderIsUsedChanged;
                    reader.NextUpdateTimeChanged -= OnReaderNextUpdateTimeChanged;
                    reader.Dispose();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception, $"{Name} failed to dispose the {reader.Name}.");
                }
            }

            _readers.Clear();
            // Dropping the reference lets the next successful connection create a new monitor
            // thread; the old thread is not joined here.
            _monitorEndPointThread = null;
        }
    }

    /// <summary>
    /// Called before disposing.
    /// </summary>
    protected override void OnDispose()
    {
        // Falls back to the device Id when the serial number is null or empty, for log messages
        // only.
        string deviceSerialNumberOrId = string.IsNullOrEmpty(_xmxDevice.SerialNumber) ? _xmxDevice.Id.ToString()
            : _xmxDevice.SerialNumber;
        _logger.Debug($"{Name} device driver disposing for {deviceSerialNumberOrId} ...");

        // Sockets are closed while holding the same monitor that the reader handlers pulse, in the
        // order auxiliary socket, data connection, main socket.
        lock (_acquiringDataMonitor)
        {
            CloseSocket(ref _auxiliarySocket, "auxiliary");
            UnregisterDataConnection();
            CloseSocket(ref _mainSocket, "main");
            lock (_ipEndPointInfosLock)
            {
                // Clearing the list forces TryConnect to run discovery again.
                _ipEndPointInfos = null;
            }

            DisposeClockConverter();
        }

        try
        {
            if (_auxiliaryProcessingManager != null)
            {
                // The handler is detached first, then the manager is stopped, disposed and set to
                // null so a later call skips this block.
                _auxiliaryProcessingManager.DataProcessed -= OnAuxiliaryDataProcessed;
                _auxiliaryProcessingManager.Stop();
                _auxiliaryProcessingManager.Dispose();
                _auxiliaryProcessingManager = null;
            }
        }
        catch (Exception exception)
        {
            _logger.Debug(exception, $"{Name} failed to dispose AUXILIARY processing manager for {deviceSerialNumberOrId}");
        }


        try
        {
            // The checker may never have been created, hence the null-conditional call.
            _dataAcquisitionChecker?.Dispose();
        }
        catch (Exception exception)
        {
            _logger.Error(exception, $"{Name} failed to dispose connection checker for {deviceSerialNumberOrId} ...");
        }


        _logger.Information($"{Name} device driver disposed for {deviceSerialNumberOrId}.");

        // This runs outside any try block, so an exception here propagates to the caller.
        _statesItemsCreator.Dispose();
    }

    protected override bool TryGetData(DateTime to, TimeSpan preLoggingDuration, TimeSpan dataRate,
                                       IEnumerable<IDataEntity> dataEntities,
                                       out IEnumerable<ILantariaDataItem> dataItems)
    {
        try
        {
            // Without a clock converter there is no mapping to device time; this path returns an
            // empty sequence, whereas the failure path below returns null.
            if (_xmxClockConverter == null)
            {
                _logger.Debug("TryGetData: _xmxConverter == null");
                dataItems = [];
                return false;
            }

            try
            {
                // The upper bound is extended by one standard update rate, e.g. 10:00:00 with a 1
                // s rate becomes 10:00:01; if that overflows DateTime the original value is kept.
                to = to.Add(_xmxDevice.StandardUpdateRate);
            }
            catch (ArgumentOutOfRangeException) { }

            // Everything after this line works in device time.
            var to1 = _xmxClockConverter.ConvertToDevice(to);

            DateTime from;

            try
            {
                // TimeSpan.MaxValue means unbounded history. Otherwise, with to1 = 10:00:01, 60 s
                // pre-logging and a 1 s rate, from = 09:59:00; underflow also falls back to
                // DateTime.MinValue.
                from = preLoggingDuration == TimeSpan.MaxValue
                    ? DateTime.MinValue
                    : to1.Add(-preLoggingDuration - _xmxDevice.StandardUpdateRate);
            }
            catch (ArgumentOutOfRangeException)
            {
                from = DateTime.MinValue;
            }

            // The requested rate is raised to at least the device's standard rate, e.g. 100 ms
            // becomes 1 s.
            if (_xmxDevice.StandardUpdateRate > dataRate)
            {
                dataRate = _xmxDevice.StandardUpdateRate;
            }

            // Entities that are not XmxDataEntity are silently filtered out.
            dataItems = GetDataItems(dataEntities.OfType<XmxDataEntity>(), from, to1, dataRate);

            return true;
        }
        catch (Exception ex)
        {
            _logger.Warning(ex, "{DriverName}, acquisition could not give the data for XMX {SerialNumber}; not able to retrieve the data.", Name, _xmxDevice.SerialNumber);
            // Any failure yields null items and false.
            dataItems = null;
            return false;
        }
    }

    private void OnAuxiliaryDataProcessed(DateTime timeStamp, IList<ILantariaDataItem> dataItems)
    {
        try
        {
            // Every exception is caught and logged so none reaches the processing manager that
            // raised this callback; thread interruptions are logged at debug level, others as
            // errors.
            _logger.Trace($"{Name} device driver of {_xmxDevice.SerialNumber} OnAuxiliaryDataProcessed << ");
            // Items are stamped with the processing time stamp and this driver's Identifier.
            var consumedData = new ConsumedData(timeStamp, Identifier);
            consumedData.AddItems(dataItems);
            ProvideData(consumedData);
        }
        catch (ThreadAbortException threadAbortException)
        {
            _logger.Debug(threadAbortException, $"{Name} device driver of {_xmxDevice.SerialNumber} OnAuxiliaryDataProcessed interrupted by ThreadAbortException >> ");
        }
        catch (ThreadInterruptedException threadInterruptedException)
        {
            _logger.Debug(threadInterruptedException, $"{Name} device driver of {_xmxDevice.SerialNumber} OnAuxiliaryDataProcessed interrupted by ThreadInterruptedException >> ");
        }
        catch (Exception exception)
        {
            _logger.Error(exception, $"{Name} device driver of {_xmxDevice.SerialNumber} OnAuxiliaryDataProcessed failed >> ");
        }
    }

    private void OnClockConverterGapChanged(object sender, EventArgs<TimeSpan> args)
    {
        // The gap TimeSpan is sent as text as the first event parameter, followed by the serial
        // number.
        SendEvent(EventDefinitionsProvider.DeviceTimeChanged, args.Data.ToString(), _xmxDevice.SerialNumber);
    }

    private void OnReaderIsUsedChanged(IXnpReader<IEntityController> reader, bool isUsed)
    {
        _logger.Trace($"{Name}  of {_xmxDevice.SerialNumber} OnReaderIsUsedChanged, isUsed = {isUsed} ");
        lock (_readerInitializerLock)
        {
            // Usage is recomputed across all readers instead of trusting the isUsed argument; the
            // checker runs only while at least one reader is used, and Standby is its inverse.
            bool any = _readers.Any(r => r.IsUsed);
            _dataAcquisitionChecker.Enabled = any;
            Standby = !any;
        }

        lock (_acquiringDataMonitor)
        {
            // PulseAll wakes every thread waiting on this monitor so each re-evaluates the
            // readers.
            Monitor.PulseAll(_acquiringDataMonitor);
            _logger.Trace($"{Name}  of {_xmxDevice.SerialNumber} OnReaderIsUsedChanged, isUsed = {isUsed} <<<<<<<< ");
        }
    }

    private void OnReaderNextUpdateTimeChanged(IXnpReader<IEntityController> reader)
    {
        lock (_acquiringDataMonitor)
        {
            // A changed update time also wakes all waiters so they can recompute when to acquire
            // next.
            Monitor.PulseAll(_acquiringDataMonitor);
            _logger.Trace($"{Name}  of {_xmxDevice.SerialNumber} OnReaderNextUpdateTimeChanged, _readers.Min(NextUpdateTime) = {reader.UpdateTime} <<< ");
        }
    }

    private void SendEvent(ILantariaSystemGeneratedEventDefinition eventDefinition, params string[] parameters)
    {
        // One time stamp is used for both the event item and its container.
        var currentTime = LantariaEnvironment.Instance.Now;
        // Single throws if the device has zero, or more than one, system-generated event entity
        // with this definition.
        var eventItemNotification = new EventItemNotification(
            new EventItemNotificationInformation(LantariaItemNotificationType.Addition),
            new LantariaSystemGeneratedEventItem(
                _xmxDevice.EventEntities.OfType<ILantariaSystemGeneratedEventEntity>().Single(e => e.Definition == eventDefinition),
                currentTime, parameters));
        var consumedData =
            new ConsumedData(currentTime, Identifier);

        consumedData.AddItem(eventItemNotification);

        ProvideData(consumedData);
    }

    private void CheckAndProvideData(IDictionary<DateTime, IConsumedData> consumedDataDictionary)
    {
        var lastDataTimeStamp = DateTime.MinValue;

        // Entries are ordered by key, but duplicates are judged by each value's TimeStamp: only a
        // value strictly later than the last one provided is sent. For example, two entries both
        // stamped 5 send only the first, and an entry stamped DateTime.MinValue is never sent.
        foreach (var data in consumedDataDictionary.OrderBy(p => p.Key).Select(p => p.Value))
        {
            if (lastDataTimeStamp >= data.TimeStamp) continue;

            lastDataTimeStamp = data.TimeStamp;
            ProvideData(data);
        }

        _logger.Trace($"{Name} of {_xmxDevice.SerialNumber} CheckAndProvideData(consumedDataDictionary) >> ");
        // The checker is notified even when the dictionary is empty or every entry was skipped.
        _dataAcquisitionChecker.NotifyDataAcquisition();
    }

    /// <summary>
    /// Produces the device configuration text: XML is written, validated against the schema,
    /// terminated with a zero byte and stripped of the UTF-8 preamble.
    /// </summary>
    public static string CreateConfiguration(XmxDevice cardConfiguration, int? configurationId = null)
    {
        using var memoryStream = new MemoryStream();
        XmxDeviceConfiguration.WriteForDevice(cardConfiguration, memoryStream, true, configurationId);
        // The stream is rewound so validation reads the document from its start.
        memoryStream.Seek(0, SeekOrigin.Begin);

        // Each validation error is logged before the exception is thrown, so the caller only sees
        // a generic failure.
        if (!XmxDeviceConfiguration.Validate(XmlReader.Create(memoryStream), out var errors))
        {
            foreach (var error in errors)
                _logger.Error($"VALIDATION ERROR CFGDEV{cardConfiguration.SerialNumber}: {error.Message}");
            throw new XmlException("Failed to create the configuration.");
        }

        // The zero byte is appended after the document, so the returned string ends with a '\0'
        // character.
        memoryStream.Seek(0, SeekOrigin.End);
        memoryStream.WriteByte(0);

        // The UTF-8 preamble is 3 bytes; a 100-byte stream yields 97 bytes copied from index 3.
        // The leading bytes are dropped without checking that they are a preamble.
        var preambleLength = Encoding.UTF8.GetPreamble().Length;
        var xmxDeviceConfigurationInMemory =
                    memoryStream.ToArray(); //Get them memory stream as an array in memory.
        var xmxDeviceConfigurationTrimmedForPreamble =
                        new byte[xmxDeviceConfigurationInMemory.Length -
                            Encoding.UTF8.GetPreamble().Length]; //Create a new array that will be the xml without the preamble.
        Array.Copy(xmxDeviceConfigurationInMemory, Encoding.UTF8.GetPreamble().Length,
                xmxDeviceConfigurationTrimmedForPreamble, 0, xmxDeviceConfigurationInMemory.Length - preambleLength);

        return Encoding.UTF8.GetString(xmxDeviceConfigurationTrimmedForPreamble);
    }

    private void CheckConfigurationCompatibility()
    {
        // The device's own configuration is read over the main socket; a null result is treated as
        // the command being unsupported.
        var splitConfigurationInfo = GetConfigurationExtended.Execute(_mainSocket, true, false, false);
        if (splitConfigurationInfo == null)
            throw new ConfigurationErrorsException(Name + " XMx device " + _xmxDevice.SerialNumber +
                                                   " doesn't support the Geta configuration command.");

        if (_xmxDevice == null)
            return;

        //Compare the configuration of the device and the configuration in LANTARIA (not taking into account the fields to ignore)
        var xmxDeviceConfiguration = CreateConfiguration(_xmxDevice);

        // The hardware-capabilities section is excluded from the comparison; any other difference
        // throws.
        if (ConfigurationComparisonManager.Instance.AreConfigurationEquals(xmxDeviceConfiguration,
                                                                           splitConfigurationInfo
                                                                               .DeviceConfiguration, _xmxDevice, ConfigurationType.Device, global::ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore.ConfigurationSection.HardwareCapabilities))
        {
            _logger.Information(Name + " XMx device " + _xmxDevice.SerialNumber +
                                " has a configuration compatible with LANTARIA.");
        }
        else
        {
            throw new ConfigurationErrorsException(Name + " XMx device " + _xmxDevice.SerialNumber +
                                                   " has a configuration not compatible with LANTARIA.");
        }
    }

    private bool TryConnect(string socketName, out IXnpSocket xnpSocket, CancellationToken cancellationToken = default)
    {
        xnpSocket = null;
        // Discovery and endpoint selection are serialized by this lock, while the monitor thread
        // is launched after it is released.
        lock (_ipEndPointInfosLock)
        {
            //This is the first time the IPEndPoint list is retrieved or the previous search of end point ended with no XMx device.
            if (_ipEndPointInfos == null)
            {
                // Discovery runs only on first use or after every endpoint failed; finding nothing
                // returns false instead of throwing.
                if (!TryDiscoverDeviceLoop(_xmxDevice, out var ipEndPoints, _driverConnectionConfiguration,
                    cancellationToken))
                {
                    _logger.Warning($"{Name} device driver of {_xmxDevice.SerialNumber} TryConnect no ip end points found. >> ");
                    return false;
                }
                _ipEndPointInfos = ipEndPoints.Select(e => new IpEndPointInfo(e)).ToArray();
            }

            //At first, test the previously used IPEndPoint
            var usedIpEndPointInfo = _ipEndPointInfos.FirstOrDefault(e => e.IsAccessible);
            // The first endpoint already flagged accessible is tried first, and success there
            // skips the full scan.
            if (usedIpEndPointInfo != null)
                if (TryConnectToIpEndPoint(usedIpEndPointInfo.IpEndPoint, socketName, out xnpSocket, cancellationToken))
                {
                    LaunchEndPointMonitorThread();
                    return true;
                }

            //Complete the end points validation with the others IPEndPoints
            _currentIpEndPointIndex = 0;
            usedIpEndPointInfo = null;
            while (_currentIpEndPointIndex < _ipEndPointInfos.Length && usedIpEndPointInfo == null)
            {
                var endPointInfo = _ipEndPointInfos[_currentIpEndPointIndex];
                endPointInfo.CheckIPEndPointAccessibility(); //Setting the IsAccessible property

                if (endPointInfo.IsAccessible)
                {
                    _logger.Debug($"Device driver of {_xmxDevice.SerialNumber} TryConnect(...) : accessible {endPointInfo.IpEndPoint}");
                    if (TryConnectToIpEndPoint(endPointInfo.IpEndPoint, socketName, out xnpSocket, cancellationToken))
                    {
                        usedIpEndPointInfo = endPointInfo;
                        // IsUsed is only set on this scan path, not on the fast path above.
                        usedIpEndPointInfo.IsUsed = true;
                    }
                    else
                        _currentIpEndPointIndex++;
                }
                else
                {
                    _logger.Debug($"Device driver of {_xmxDevice.SerialNumber} TryConnect(...) : not accessible {endPointInfo.IpEndPoint}");
                    _currentIpEndPointIndex++;
                }
            }

            //No IPEndPoints found.
            if (usedIpEndPointInfo == null)
            {
                // The list is cleared so the next call rediscovers; unlike a discovery failure,
                // this case throws.
                _ipEndPointInfos = null;
                throw new InvalidOperationException($"Device driver of {_xmxDevice.SerialNumber} TryConnect(...) no accessible IP end points.");
            }

        }

        LaunchEndPointMonitorThread();
        return true;
    }

    private void LaunchEndPointMonitorThread()
    {
        // No monitor thread is created after Stop cancelled the token; a live thread is reused and
        // a finished one is replaced.
        if (!_threadsCancellationTokenSource.IsCancellationRequested)
        {
            if (_monitorEndPointThread == null || !_monitorEndPointThread.Thread.IsAlive)
            {
                _monitorEndPointThread = new MonitoredThread(MonitorEndpoints, "EndPointMonitoring", true);
                _monitorEndPointThread.Thread.Start();
            }
        }
    }
}
