using System;
using System.Collections.Generic;
using System.Linq;
using System.Net;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Status;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xnp.V2;

namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
	public abstract partial class XnpDeviceDriver : Common.Driver.DeviceDriver
	{
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(XnpDeviceDriver));

		private static readonly TimeSpan _connectionRetryInterval = TimeSpan.FromSeconds(5);

		private readonly IXnpDevice _xnpDevice;

		private readonly string _driverName;

		private readonly bool _useMinimumUpdateRate;

		private readonly bool _useDeviceConfiguration;

		private readonly TimeSpan _dataTimestampSetterBufferLength;

		private readonly NetworkNodeServiceType _mainServiceType;

		private readonly IDriverConnectionConfiguration _driverConnectionConfiguration;

		private readonly object _readersLock = new object();

		private readonly StatesItemsCreator _statesItemsCreator;

		private IDataProviderEntityControllersProvider _dataProviderEntityControllersProvider;

		private XnpSocketConnection _connection;

		private XnpDeviceClockConverter _clockConverter;

		private XnpDataTimestampSetter _dataTimestampSetter;

		private List<IXnpReader<IEntityController>> _readers = new List<IXnpReader<IEntityController>>();

		private CancellationTokenSource _workerCancellationTokenSource;

		private MonitoredThread _workerThread;

		protected abstract int MainServicePortNumber { get; }

		protected abstract IXnpMessageFactory MessageFactory { get; }

		protected virtual IGetDeviceInfo DeviceInfoGetter => null;

		protected abstract IXnpDeviceConfiguration DeviceConfiguration { get; }

		protected virtual IXnpDeviceConfiguration DeviceMonitoringConfiguration => null;

		protected abstract XnpHistoricalEventsDriver XnpHistoricalEventsDriver { get; }

		protected abstract bool HasMonitoringConfiguration { get; }

		protected int? ConfigurationIdentifier { get; }

		protected int? MonitoringConfigurationIdentifier { get; }

		public override string Name => _driverName;

		public override bool Started { get; protected set; }

		public override TimeSpan DefaultMinimumUpdateRate => _useMinimumUpdateRate ? MinimalUpdateRate : _xnpDevice.StandardUpdateRate;

		public override TimeSpan MinimumUpdateRate { get; protected set; }

		protected XnpDeviceDriver(IDevice device, string driverName, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, bool useMinimumUpdateRate, TimeSpan dataTimestampSetterBufferLength, NetworkNodeServiceType mainServiceType, int? configurationIdentifier, int? monitoringConfigurationIdentifier, IDriverConnectionConfiguration driverConnectionConfiguration, bool useDeviceConfiguration)
			: base(device, alarmEvaluatorFactoryService)
		{
			_xnpDevice = device as IXnpDevice ?? throw new ArgumentException("The device is not an XNP device.", nameof(device));
			_driverName = driverName;
			_useMinimumUpdateRate = useMinimumUpdateRate;
			_dataTimestampSetterBufferLength = dataTimestampSetterBufferLength;
			_mainServiceType = mainServiceType;
			_driverConnectionConfiguration = driverConnectionConfiguration ?? XnpDeviceDriverHelper.GetDriverConnectionConfiguration(_xnpDevice);
			_useDeviceConfiguration = useDeviceConfiguration;
			ConfigurationIdentifier = configurationIdentifier;
			MonitoringConfigurationIdentifier = monitoringConfigurationIdentifier;
			MinimumUpdateRate = DefaultMinimumUpdateRate;
			_statesItemsCreator = new StatesItemsCreator(device.GetStateEntities().Where(e => e.IsEntityActive));
		}

		public abstract IXnpEventsReader GetEventsReader(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);

		protected abstract IEnumerable<IXnpReader<IEntityController>> GetReaders(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider);

		protected abstract DeviceSplitConfigurationInfo GetDeviceConfiguration(IXnpSocket socket);

		protected abstract DeviceSplitConfigurationInfo GetDeviceMonitoringConfiguration(IXnpSocket socket, out bool successNotRunning, out bool activationPending);

		protected abstract void SetDeviceMonitoringConfiguration(IXnpSocket socket, DeviceSplitConfigurationInfo deviceConfigurationInfo);

		protected abstract void ActivateDeviceMonitoringConfiguration(IXnpSocket socket);

		protected abstract bool IsConditionMonitoringLicensed(IXnpSocket socket);

		protected abstract void ExecuteRequestPairingCommand(IXnpSocket socket);

		protected abstract byte GetChannelIdReferencingDataEntity(IDataEntity dataEntity);

		protected abstract IEnumerable<byte> GetNoChannelList();

		protected abstract DataClassId GetPrincipalModeDataClassId(IDataEntity dataEntity);

		public XnpTcpSocket Connect()
		{
			var connection = new XnpSocketConnection(MainServicePortNumber, MessageFactory, _xnpDevice, _driverConnectionConfiguration, _dataTimestampSetterBufferLength, _mainServiceType, Name);
			connection.DiscoverAndConnect(CancellationToken.None);
			return connection.Socket;
		}

		public override bool CheckConnection()
		{
			return _connection?.Connected == true;
		}

		public override IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter)
		{
			return XnpHistoricalEventsDriver.GetHistoricalEvents(filter);
		}

		protected override void OnStart(IDataProviderEntityControllersProvider dataProviderEntityControllersProvider)
		{
			_logger.Information(Name + " starting for device with serial number " + _xnpDevice.SerialNumber);
			if (Started)
			{
				throw new InvalidOperationException(Name + " for device with serial number " + _xnpDevice.SerialNumber + " has already been started.");
			}

			_dataProviderEntityControllersProvider = dataProviderEntityControllersProvider;
			_connection = new XnpSocketConnection(MainServicePortNumber, MessageFactory, _xnpDevice, _driverConnectionConfiguration, _dataTimestampSetterBufferLength, _mainServiceType, Name);
			_workerCancellationTokenSource = new CancellationTokenSource();
			Started = true;
			_workerThread = new MonitoredThread(Worker, Name + " Thread", true);
			_workerThread.Thread.Start();
		}

		protected override void OnStop()
		{
			if (!Started)
			{
				return;
			}

			Started = false;
			_workerCancellationTokenSource?.Cancel();
			if (_workerThread != null && !_workerThread.Thread.Join(TimeSpan.FromSeconds(60)))
			{
				_logger.Error(Name + " Thread has not been terminated for device with serial number " + _xnpDevice.SerialNumber);
			}

			_workerThread = null;
			_workerCancellationTokenSource?.Dispose();
			_workerCancellationTokenSource = null;
			_connection?.Dispose();
			_connection = null;
			_logger.Information(Name + " stopped for device with serial number " + _xnpDevice.SerialNumber);
		}

		protected override void OnDispose()
		{
			OnStop();
			_statesItemsCreator.Dispose();
		}

		protected override bool TryGetData(DateTime to, TimeSpan preLoggingDuration, TimeSpan dataRate, IEnumerable<IDataEntity> dataEntities, out IEnumerable<ILantariaDataItem> dataItems)
		{
			dataItems = null;
			lock (_readersLock)
			{
				if (_dataTimestampSetter == null || _connection?.Connected != true)
				{
					return false;
				}

				var offset = _dataTimestampSetter.ClockConverter.GetConversionOffset();
				var from = new XnpDateTime(_dataTimestampSetter.ClockConverter.ConvertToDevice(to - preLoggingDuration, offset));
				var until = new XnpDateTime(_dataTimestampSetter.ClockConverter.ConvertToDevice(to, offset));
				var noChannelList = GetNoChannelList().ToList();
				var result = new List<ILantariaDataItem>();
				foreach (var entitiesByDataClass in dataEntities.GroupBy(GetPrincipalModeDataClassId))
				{
					var reader = _readers.OfType<XnpDataReader>().FirstOrDefault(r => r.DataClassId == entitiesByDataClass.Key);
					if (reader == null)
					{
						continue;
					}

					var channels = new HashSet<byte>();
					foreach (var dataEntity in entitiesByDataClass)
					{
						var channelId = GetChannelIdReferencingDataEntity(dataEntity);
						if (noChannelList.Contains(channelId))
						{
							channels.UnionWith(noChannelList);
						}
						else
						{
							channels.Add(channelId);
						}
					}

					var requested = new HashSet<ILantariaEntityIdentifier>(entitiesByDataClass.Select(e => (ILantariaEntityIdentifier)e.Identifier));
					var availabilities = reader.GetDataAvailability(from, until, channels).Select(a => a.Item1).ToArray();
					if (availabilities.Length == 0)
					{
						continue;
					}

					result.AddRange(reader.GetData(true, offset, availabilities).Select(d => d.Item2).Where(d => requested.Contains(d.Identifier.EntityIdentifier)));
				}

				dataItems = result;
				return result.Count > 0;
			}
		}

		private void Worker()
		{
			var cancellationToken = _workerCancellationTokenSource.Token;
			while (Started && !cancellationToken.IsCancellationRequested)
			{
				var connected = false;
				try
				{
					_connection.DiscoverAndConnect(cancellationToken);
					var socket = _connection.Socket;
					CheckDevice(socket);
					InitializeReaders(socket);
					connected = true;
					HandleDeviceConnection();
					_logger.Information(Name + " connected to device with serial number " + _xnpDevice.SerialNumber);
					while (Started && !cancellationToken.IsCancellationRequested)
					{
						var delay = ReadDueReaders();
						if (cancellationToken.WaitHandle.WaitOne(delay))
						{
							break;
						}
					}
				}
				catch (Exception ex)
				{
					if (cancellationToken.IsCancellationRequested)
					{
						break;
					}

					_logger.Error(ex, Name + " lost device with serial number " + _xnpDevice.SerialNumber + ": " + ex.Message + ". Retry in " + _connectionRetryInterval.TotalSeconds + " seconds.");
				}
				finally
				{
					DisposeReaders();
					_connection.Disconnect();
					if (connected)
					{
						HandleDeviceDisconnection();
					}
				}

				if (cancellationToken.WaitHandle.WaitOne(_connectionRetryInterval))
				{
					break;
				}
			}
		}

		private void CheckDevice(IXnpSocket socket)
		{
			if (DeviceInfoGetter != null)
			{
				DeviceInfoGetter.GetDeviceInformation(socket, out var compatibilityResult);
				if (compatibilityResult != CompatibilityResult.Compatible && compatibilityResult != CompatibilityResult.OnlyProtectionCompatible)
				{
					throw new InvalidOperationException(Name + ": device with serial number " + _xnpDevice.SerialNumber + " is not compatible (" + compatibilityResult + ").");
				}
			}

			if (_useDeviceConfiguration && ConfigurationIdentifier.HasValue)
			{
				var deviceConfigurationInfo = GetDeviceConfiguration(socket);
				var deviceConfigurationIdentifier = DeviceConfiguration.GetConfigId(deviceConfigurationInfo.DeviceConfiguration);
				if (deviceConfigurationIdentifier != ConfigurationIdentifier.Value)
				{
					throw new InvalidOperationException(Name + ": device with serial number " + _xnpDevice.SerialNumber + " runs configuration " + deviceConfigurationIdentifier + " instead of " + ConfigurationIdentifier.Value + ".");
				}
			}

			if (HasMonitoringConfiguration && MonitoringConfigurationIdentifier.HasValue && DeviceMonitoringConfiguration is ISplitXnpDeviceConfiguration monitoringConfiguration && IsConditionMonitoringLicensed(socket))
			{
				var runningInfo = GetDeviceMonitoringConfiguration(socket, out var successNotRunning, out var activationPending);
				var runningIdentifier = runningInfo?.DeviceConfiguration == null ? (int?)null : monitoringConfiguration.GetConfigId(runningInfo.DeviceConfiguration);
				if (runningIdentifier != MonitoringConfigurationIdentifier.Value || successNotRunning || activationPending)
				{
					_logger.Information(Name + " sends monitoring configuration " + MonitoringConfigurationIdentifier.Value + " to device with serial number " + _xnpDevice.SerialNumber);
					ExecuteRequestPairingCommand(socket);
					var now = LantariaEnvironment.Instance.Now;
					SetDeviceMonitoringConfiguration(socket, new DeviceSplitConfigurationInfo(monitoringConfiguration.WriteForDevice(_xnpDevice, now, MonitoringConfigurationIdentifier.Value), monitoringConfiguration.WriteForCymeDor(_xnpDevice, now)));
					ActivateDeviceMonitoringConfiguration(socket);
				}
			}
		}

		private void InitializeReaders(IXnpSocket socket)
		{
			lock (_readersLock)
			{
				_clockConverter = new XnpDeviceClockConverter(((IPEndPoint)socket.RemoteEndPoint).Address.ToString());
				_dataTimestampSetter = new XnpDataTimestampSetter(_clockConverter, _dataTimestampSetterBufferLength);
				_clockConverter.Start();
				var startTime = LantariaEnvironment.Instance.Now;
				_readers = GetReaders(_dataProviderEntityControllersProvider).Where(r => r != null).ToList();
				foreach (var reader in _readers)
				{
					if (!reader.TryInitialize(socket, startTime, _dataTimestampSetter))
					{
						throw new InvalidOperationException(Name + ": reader " + reader.Name + " could not be initialized for device with serial number " + _xnpDevice.SerialNumber + ".");
					}
				}
			}
		}

		private TimeSpan ReadDueReaders()
		{
			var delay = MinimumUpdateRate;
			lock (_readersLock)
			{
				var now = LantariaEnvironment.Instance.Now;
				foreach (var reader in _readers)
				{
					if (!reader.IsUsed)
					{
						continue;
					}

					var untilNextUpdate = reader.UpdateTimeUntilNextUpdate(now);
					if (untilNextUpdate <= TimeSpan.Zero)
					{
						Read(reader);
						untilNextUpdate = reader.UpdateTimeUntilNextUpdate(LantariaEnvironment.Instance.Now);
					}

					if (untilNextUpdate > TimeSpan.Zero && untilNextUpdate < delay)
					{
						delay = untilNextUpdate;
					}
				}
			}

			return delay < MinimalUpdateRate ? MinimalUpdateRate : delay;
		}

		private void Read(IXnpReader<IEntityController> reader)
		{
			var consumedDataByTimestamp = new SortedDictionary<DateTime, ConsumedData>();
			ConsumedData GetConsumedData(DateTime timestamp)
			{
				if (!consumedDataByTimestamp.TryGetValue(timestamp, out var consumedData))
				{
					consumedData = new ConsumedData(timestamp, Identifier);
					consumedDataByTimestamp.Add(timestamp, consumedData);
				}

				return consumedData;
			}

			switch (reader)
			{
				case IXnpEventsReader eventsReader:
					foreach (var eventItem in eventsReader.GetLastEvents())
					{
						GetConsumedData(eventItem.TimeStamp).AddItem(new EventItemNotification(new EventItemNotificationInformation(LantariaItemNotificationType.Addition), eventItem));
					}
					break;
				case IXnpStatusReader statusReader:
				{
					var now = LantariaEnvironment.Instance.Now;
					statusReader.GetCurrentStatus(now, out var stateValues, out var statusItems);
					var consumedData = GetConsumedData(now);
					consumedData.AddItems(_statesItemsCreator.CreateStates(stateValues, now));
					consumedData.AddItems(statusItems.Select(s => new StatusItemNotification(new StatusItemNotificationInformation(LantariaItemNotificationType.Addition), s)));
					break;
				}
				case IXnpVoltagesTemperaturesDataReader voltagesTemperaturesDataReader:
				{
					var data = voltagesTemperaturesDataReader.GetData(out var timestamp).ToList();
					if (data.Count > 0)
					{
						GetConsumedData(timestamp).AddItems(data);
					}
					break;
				}
				case IXnpDirectDataReader directDataReader:
					foreach (var dataItem in directDataReader.GetNextDirectData())
					{
						GetConsumedData(dataItem.TimeStamp).AddItem(dataItem);
					}
					break;
				case IXnpDataReader dataReader:
					foreach (var dataItem in dataReader.GetUsedData())
					{
						GetConsumedData(dataItem.TimeStamp).AddItem(dataItem);
					}
					break;
				default:
					throw new NotSupportedException(Name + ": reader type " + reader.ReaderType + " is not supported.");
			}

			foreach (var consumedData in consumedDataByTimestamp.Values)
			{
				ProvideData(consumedData);
			}
		}

		private void DisposeReaders()
		{
			lock (_readersLock)
			{
				foreach (var reader in _readers)
				{
					try
					{
						reader.Dispose();
					}
					catch (Exception ex)
					{
						_logger.Warning(ex, Name + ": reader " + reader.Name + " could not be disposed.");
					}
				}

				_readers = new List<IXnpReader<IEntityController>>();
				_dataTimestampSetter?.Dispose();
				_dataTimestampSetter = null;
				_clockConverter?.Stop();
				_clockConverter?.Dispose();
				_clockConverter = null;
			}
		}
	}
}
