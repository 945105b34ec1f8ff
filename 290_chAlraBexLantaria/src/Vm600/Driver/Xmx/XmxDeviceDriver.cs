/*
 * Manages the connection to one XMx device: the constructor checks the device and connection
 * configuration, then builds the state items, the data-acquisition checker and the historical
 * events driver. The static Execute overloads open a short-lived socket, run a caller-supplied
 * function on it and dispose it, so one-shot queries such as GetCompatibilityResult or
 * GetCymeDorConfiguration do not touch the driver's own sockets. Waveform and availability
 * requests go over the auxiliary socket under _auxiliaryDataTcpSocketLock. A SocketException
 * triggers one socket regeneration and a retry. The status of the device's reply then chooses
 * between a result, a null or false result, and an exception.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Sockets;
using System.Threading;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.DataProviders.States;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.Driver.ConnectionConfiguration;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Alarms;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Xmx;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using IpEndPointInfo = ch.AlraBex.Lantaria.Xmc.Driver.IpEndPointInfo;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;

using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.DevicePackets;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
	/// <summary>
	/// Driver for XMx device
	/// </summary>
	public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
	{
		private const float WAIT_TIME_BETWEEN_CONNECTION_INCREASE_RATIO = 2;
		private const string NAME = "XMx Device Driver";
		private const string AUXILIARY_SOCKET_NAME = "auxiliary TCP";
		private const string MAIN_SOCKET_NAME = "main TCP";

		private readonly object _acquiringDataMonitor = new();
		/// <summary>
		/// Serializes every use and regeneration of _auxiliarySocket in GetWaveform and
		/// TryGetAvailableWaveformPeriod, so one caller's reconnect cannot replace the socket while
		/// another caller's request is running on it.
		/// </summary>
		private readonly object _auxiliaryDataTcpSocketLock = new();
		private bool _standby;
		private bool _initialized;
		/// <summary>
		/// While false, GetWaveform and TryGetAvailableWaveformPeriod throw
		/// InvalidOperationException before touching any socket; it also decides whether Standby
		/// transitions are logged.
		/// </summary>
		private bool _acquisitionStarted;
		private readonly object _readerInitializerLock = new();
		private readonly object _sync = new();

		private IDataProviderEntityControllersProvider _dataProviderEntityControllersProvider;
		private IEventsReader _eventsReader;
		private IStatusReader _statusReader;
		private readonly List<IXnpReader<IEntityController>> _readers = new();

		private IXnpSocket _mainSocket;
		/// <summary>
		/// Replaced in place by TryGenerateSocket and CloseSocket through ref parameters, so
		/// readers must take _auxiliaryDataTcpSocketLock to see a consistent instance.
		/// </summary>
		private IXnpSocket _auxiliarySocket;

		#region Endpoint Member
		private readonly object _ipEndPointInfosLock = new();
		private IpEndPointInfo[] _ipEndPointInfos;
		/// <summary>
		/// The index of the IpEndPointInfo to be tested and connected to from IpEndPointInfos.
		/// </summary>
		private int _currentIpEndPointIndex;

		private MonitoredThread _monitorEndPointThread;
		private CancellationTokenSource _threadsCancellationTokenSource;
		private TimeSpan _minimumDataRate;
		private XmxWaveformDataPacket _directModeWaveformDataParser;
		private XmxAuxiliaryProcessingManager _auxiliaryProcessingManager;
		private XmxClockConverter _xmxClockConverter;
#endregion
#region CymeDor
		private readonly Dictionary<Guid, IXmxDataEntity> _availableEntities;
		private readonly string _applicationName;
		private readonly DataAcquisitionChecker _dataAcquisitionChecker;
		private readonly Guid _pairingIdentifier;
		/// <summary>
		/// True only when the constructor received a pairing identifier; _pairingIdentifier alone
		/// cannot tell whether pairing applies, because it is filled with a default Guid otherwise.
		/// </summary>
		private readonly bool _handlePairing;
		private readonly object _monitorIpEndPointWaitLock = new();
		private readonly StatesItemsCreator _statesItemsCreator;
		private readonly XmxDevice _xmxDevice;
		private readonly XmxHistoricalEventsDriver _historicalEventsDriver;
		private readonly IDriverConnectionConfiguration _driverConnectionConfiguration;
		private bool _deviceInformationNotCompatibleEventSent;
		#endregion

		/// <summary>
		/// Write-only property: assigning the current value does nothing, and a real change is
		/// logged only once acquisition has started, so repeated standby reports produce at most
		/// one message per transition.
		/// </summary>
		private bool Standby
		{
			set
			{
				if (_standby != value)
				{
					_standby = value;
					if (_acquisitionStarted)
					{
						_logger.Information(_standby ? Name + ": Device " + _xmxDevice.SerialNumber + " is not acquiring data anymore" : Name + ": Device " + _xmxDevice.SerialNumber + " is acquiring data again", Array.Empty<object>());
					}
				}
			}
		}

		/// <inheritdoc/>
		public override event EventHandler<IDeviceDriver, EventArgs> ConfigurationChanged;

		/// <summary>
		/// The minimum update rate in which the device card data will be updated.
		/// </summary>
		public override TimeSpan MinimumUpdateRate { get; protected set; }

		/// <summary>
		/// Get the default minimum update rate
		/// </summary>
		public override TimeSpan DefaultMinimumUpdateRate { get; }

		/// <summary>
		///  Driver name  
		/// </summary>
		public override string Name => NAME;

		/// <summary>
		/// Indicates if the driver is started or not
		/// </summary>
		public override bool Started { get; protected set; }

		/// <summary>
		/// Initializes a new instance of the <see cref="XmxDeviceDriver"/> class.
		/// </summary>
		/// <param name="device">The device for which the driver is created.</param>
		/// <param name="alarmEvaluatorFactoryService">The AlarmEvaluator factory service</param>
		/// <param name="useMinimumUpdateRate">Indicates if the minimum update rate should be considered.</param>
		/// <param name="applicationName">The name of the application that uses the driver.</param>
		/// <param name="driverConnectionConfiguration">The driver connection configuration to use.</param>
		/// <param name="pairingIdentifier">The pairing identifier, if used.</param>
		/// <exception cref="ArgumentNullException">
		/// <paramref name="driverConnectionConfiguration"/> is null. <br/>
		/// -or- <br/>
		/// <paramref name="device"/> is not a <see cref="XmxDevice"/>.
		/// </exception>
		/// <exception cref="NotSupportedException">The device has an unsupported device type.</exception>
		public XmxDeviceDriver(IDevice device, IAlarmEvaluatorFactoryService alarmEvaluatorFactoryService, bool useMinimumUpdateRate, string applicationName, IDriverConnectionConfiguration driverConnectionConfiguration, Guid? pairingIdentifier = null)
			: base(device, alarmEvaluatorFactoryService)
		{
			// Checked before the device cast so a missing connection configuration is reported
			// even when the device is also wrong.
			_driverConnectionConfiguration = driverConnectionConfiguration ?? throw new ArgumentNullException(nameof(driverConnectionConfiguration));

			// The as-cast yields null for any device that is not an XmxDevice, and the coalesce
			// turns that into an ArgumentNullException whose message names the reason.
			_xmxDevice = (device as XmxDevice) ?? throw new ArgumentNullException(nameof(device) + " is not a Xmx Device");

			if (_xmxDevice == null)
			{
				throw new NotSupportedException(Name + ": The device " + device.DeviceType.Name + " is not supported by this driver");
			}
			_applicationName = applicationName;
			_handlePairing = pairingIdentifier != null;
			// With no identifier supplied, this stores a default Guid and _handlePairing above is
			// false.
			_pairingIdentifier = pairingIdentifier ?? new Guid();

			// For example, with useMinimumUpdateRate true and a device whose StandardUpdateRate is
			// 1 s, MinimumUpdateRate starts at 1 s; with false it starts at zero.
			if (useMinimumUpdateRate)
			{
				MinimumUpdateRate = _xmxDevice.StandardUpdateRate;   
			}
			else
			{
				MinimumUpdateRate = TimeSpan.Zero;
			}
			// Captures the starting rate, because MinimumUpdateRate has a protected setter and can
			// change later while this value stays fixed.
			DefaultMinimumUpdateRate = MinimumUpdateRate;

			_logger.Debug(Name + ": Create device for device " + _xmxDevice.SerialNumber + " ...", Array.Empty<object>());

			// Exactly four state entities are looked up by definition id on the device:
			// acquisition, configuration, NTP and pairing.
			_statesItemsCreator = new StatesItemsCreator(new ILantariaStateEntity[]
			{
				_xmxDevice.GetStateEntity(XmxStatesDefinitionProvider.AcquisitionState.Definition.Id),
				_xmxDevice.GetStateEntity(XmxStatesDefinitionProvider.ConfigurationState.Definition.Id),
				_xmxDevice.GetStateEntity(XmxStatesDefinitionProvider.NtpState.Definition.Id),
				_xmxDevice.GetStateEntity(XmxStatesDefinitionProvider.PairingState.Definition.Id)
			});

			// Created disabled, so it produces no acquisition warnings until something sets
			// Enabled.
			_dataAcquisitionChecker = new DataAcquisitionChecker(_logger, Name, _xmxDevice.SerialNumber, _acquisitionCheckerWarningDelay) { Enabled = false };

			_availableEntities = _xmxDevice.GetEntities<IXmxDataEntity>();
			// Receives this driver instance as well as the device; GetHistoricalEvents simply
			// forwards to it.
			_historicalEventsDriver = new XmxHistoricalEventsDriver(this, _xmxDevice, _dataTimestampSetterBufferLength);
			_logger.Information(Name + ": Device driver for device " + _xmxDevice.SerialNumber + " created.", Array.Empty<object>());
		}

		/// <inheritdoc/>
		public override IEnumerable<ILantariaSystemGeneratedEventItem> GetHistoricalEvents(EventFilter filter)
		{
			return _historicalEventsDriver.GetHistoricalEvents(filter);
		}

		/// <summary>
		/// Each call opens a fresh connection to the host name or IP address, returns whatever the
		/// function returns, and disposes the socket through using even when the function throws.
		/// </summary>
		public static T Execute<T>(Func<IXnpSocket, T> function, string hostNameOrIpAddress, CancellationToken cancellationToken)
		{
			using (IXnpSocket socket = ConnectToHostNameOrIpAddress(hostNameOrIpAddress, cancellationToken))
			{
				return function(socket);
			}
		}

		/// <summary>
		/// Dereferences networkNode.Identifier, so a null node fails with NullReferenceException
		/// before any connection attempt.
		/// </summary>
		public static T Execute<T>(Func<IXnpSocket, T> function, INetworkNode networkNode, CancellationToken cancellationToken)
		{
			using (IXnpSocket socket = ConnectToNetworkIdentifier(networkNode.Identifier, cancellationToken))
			{
				return function(socket);
			}
		}

		public static T Execute<T>(Func<IXnpSocket, T> function, INetworkNodeIdentifier networkNodeIdentifier, CancellationToken cancellationToken)
		{
			using (IXnpSocket socket = ConnectToNetworkIdentifier(networkNodeIdentifier, cancellationToken))
			{
				return function(socket);
			}
		}

		/// <inheritdoc/>
		public override bool CheckConnection()
		{
			// An existing connection answers true without network traffic; otherwise a probe
			// connection is opened and immediately disposed, so the main and auxiliary sockets are
			// left untouched.
			if (IsConnected)
			{
				return true;
			}

			try
			{
				if (TryConnect("CheckConnection", out IXnpSocket socket))
				{
					socket.Dispose();
					return true;
				}
				return false;
			}
			catch
			{
				// Any exception from the probe is reported as false rather than propagated.
				return false;
			}
		}

		/// <summary>
		/// Get the waveform data from the device.
		/// </summary>
		/// <param name="processingBlock">The processing block that represents the channel.</param>
		/// <param name="endTimeStamp">The end timestamp of the waveform. The start timestamp is <paramref name="endTimeStamp"/> minus <paramref name="pointCount"/></param>
		/// <param name="pointCount">The number of points that should be acquired</param>
		/// <param name="synchronized">Indicates if the waveform data should be acquired synchronized amongst all channels.</param>
		/// <param name="deviceTimeConversionOffset">The time span to be added to the timestamp of the waveform points, for clock correction, for instance.</param>
		/// <returns></returns>
		public WaveformDescriptor GetWaveform(XmxDynamicProcessingBlock processingBlock, DateTime endTimeStamp, int pointCount, bool synchronized, TimeSpan deviceTimeConversionOffset)
		{
			if (!_acquisitionStarted)
			{
				throw new InvalidOperationException("The specified socket is not connected to the device. Acquisition of waveform data cannot be done. ");
			}
			// The channel is addressed on the device by a single byte taken from the processing
			// block's device reference.
			byte channelId = XmxDeviceReference.ExtractChannelId(XmxDeviceReference.GetReferenceOnDevice(processingBlock));

			List<GetDirectDataResponseXmc16Message> responses;

			lock (_auxiliaryDataTcpSocketLock)
			{
				// Allows one reconnect per call. For example, the first SocketException
				// regenerates the socket, runs HandleDeviceConnection and loops; if the retried
				// request also throws SocketException, the exception is rethrown to the caller.
				bool retried = false;
				while (true)
				{
					try
					{
						// The request names one channel only, and the reply may arrive as several
						// messages, all of which are collected.
						responses = _auxiliarySocket.ExecuteRequestWithMultipleResponses<GetDirectDataResponseXmc16Message>(new GetDirectDataRequestXmc16Message(endTimeStamp, pointCount, false, synchronized, new List<byte> { channelId }));
						break;
					}
					catch (SocketException)
					{
						_logger.Warning(Name + ": The waveform data of the device " + Device.Name + " could not be acquired because the communication with device is lost.", Array.Empty<object>());
						if (!retried)
						{
							retried = true;
							// When regeneration fails, this method returns null instead of
							// throwing, unlike TryGetAvailableWaveformPeriod, which throws in the
							// same situation.
							if (!TryGenerateSocket(ref _auxiliarySocket, "auxiliary TCP"))
							{
								_logger.Error(Name + ": Generating the auxiliary TCP socket failed. Waveform acquisition for " + _xmxDevice.SerialNumber + " cancelled.", Array.Empty<object>());
								return null;
							}

							try
							{
								// A failure here is only logged at debug level; the retry still
								// runs on the freshly generated socket.
								HandleDeviceConnection();
							}
							catch (Exception exception)
							{
								_logger.Debug(exception, Name + ": Handle device " + _xmxDevice.SerialNumber + " connection failed.", Array.Empty<object>());
							}
							continue;
						}
						throw;
					}
				}
			}

			// Only the last response's status is inspected, and Last() throws
			// InvalidOperationException if the device sent no response at all.
			ushort status = responses.Last().StatusId;
			switch (status)
			{
				case (ushort)XnpStatusId.Ok:
					_logger.Trace(Name + ": getting waveform data for channel " + channelId + " of device " + _xmxDevice.SerialNumber + " returned OK.", Array.Empty<object>());
					break;
				// Callers receive null both for this status and for a failed socket regeneration,
				// so null alone does not say which one happened.
				case (ushort)XnpStatusId.InvalidParameter:
					_logger.Trace(Name + ": getting waveform data for channel " + channelId + " of device " + _xmxDevice.SerialNumber + " returned INVALID_REFERENCE.", Array.Empty<object>());
					return null;
				case (ushort)XnpStatusId.Failed:
					_logger.Trace(Name + ": getting waveform data for channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with INTERNAL_ERROR.", Array.Empty<object>());
					throw new InvalidOperationException("The channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with INTERNAL_ERROR.");
				case (ushort)XnpStatusId.NotSupported:
					_logger.Trace(Name + ": getting waveform data for channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with NOT_SUPPORTED.", Array.Empty<object>());
					throw new InvalidOperationException("The channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with NOT_SUPPORTED.");
				// Any status other than the four named ones becomes a NotSupportedException, not
				// an InvalidOperationException.
				default:
					_logger.Trace(Name + ": getting waveform data for channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with an unknown status.", Array.Empty<object>());
					throw new NotSupportedException("The channel " + channelId + " of device " + _xmxDevice.SerialNumber + " responded with an unknown status.");
			}

			// The sections of every response, in arrival order and including the last one, are
			// handed to the parser together.
			List<XnpSectionCollection> xnpSectionCollections = new List<XnpSectionCollection>();
			foreach (var getDirectDataResponseXmc16Message in responses)
			{
				xnpSectionCollections.Add(getDirectDataResponseXmc16Message.Sections);
			}

			// The descriptor is built from the collected sections, the caller's clock offset, the
			// requested end timestamp and the processing block.
			return _directModeWaveformDataParser.CreateDescriptor(xnpSectionCollections, deviceTimeConversionOffset, endTimeStamp, processingBlock);
		}

		/// <summary>
		/// Returns the time span of waveform data available on the device.
		/// </summary>
		/// <param name="from">Timestamp of the oldest waveform sample available on the device.</param>
		/// <param name="to">Timestamp of the newest waveform sample available on the device.</param>
		/// <exception cref="InvalidOperationException">
		/// The acquisition is not started. <br/>
		/// -or-<br/>
		/// Could not retrieve waveform data availability on device.
		/// </exception>
		public bool TryGetAvailableWaveformPeriod(out DateTime from, out DateTime to)
		{
			// Same precondition as GetWaveform: the out values are never assigned on this path
			// because the method throws first.
			if (!_acquisitionStarted)
			{
				throw new InvalidOperationException("The specified socket is not connected to the device. Acquisition of waveform availability data cannot be done. ");
			}

			GetDirectDataAvailabilityResponseXmc16Message response;

			lock (_auxiliaryDataTcpSocketLock)
			{
				bool retried = false;
				while (true)
				{
					try
					{
						// Unlike the waveform request, availability is answered with a single
						// message.
						response = _auxiliarySocket.ExecuteRequest<GetDirectDataAvailabilityResponseXmc16Message>(new GetDirectDataAvailabilityRequestXmc16Message());
						break;
					}
					catch (SocketException)
					{
						_logger.Warning(Name + ": The availability data of the device " + _xmxDevice.SerialNumber + " could not be acquired because the communication with device is lost.", Array.Empty<object>());
						if (!retried)
						{
							retried = true;
							// Here a failed regeneration throws, so a false return never means
							// that communication was lost.
							if (!TryGenerateSocket(ref _auxiliarySocket, "auxiliary TCP"))
							{
								throw new InvalidOperationException("Generating the auxiliary TCP socket failed. Availability acquisition for " + _xmxDevice.SerialNumber + " failed.");
							}

							try
							{
								HandleDeviceConnection();
							}
							catch (Exception exception)
							{
								_logger.Debug(exception, Name + ": Handle device " + _xmxDevice.SerialNumber + " connection failed.", Array.Empty<object>());
							}
							continue;
						}
						throw;
					}
				}
			}

			// Ok returns true with the device's From and To timestamps; InvalidParameter returns
			// false with a zero-length span; every other status throws.
			ushort status = response.StatusId;
			switch (status)
			{
				case (ushort)XnpStatusId.Ok:
					{
						from = response.From;
						to = response.To;
						_logger.Trace(Name + ": getting available waveform data for device " + _xmxDevice.SerialNumber + " returned OK.", Array.Empty<object>());
						return true;
					}
				case (ushort)XnpStatusId.InvalidParameter:
					{
						_logger.Trace(Name + ": getting available waveform data for device " + _xmxDevice.SerialNumber + " returned INVALID_REFERENCE.", Array.Empty<object>());
						// The span is built from LantariaEnvironment's clock, not the device clock.
						from = LantariaEnvironment.Instance.Now;
						// Setting to equal to from makes the reported span zero-length.
						to = from;
						return false;
					}
				case (ushort)XnpStatusId.Failed:
					{
						_logger.Trace(Name + ": getting available waveform data for device " + _xmxDevice.SerialNumber + " responded with INTERNAL_ERROR.", Array.Empty<object>());
						throw new InvalidOperationException("The device " + _xmxDevice.SerialNumber + " responded with INTERNAL_ERROR.");
					}
				// NotSupported is raised as InvalidOperationException, the same type as the Failed
				// status.
				case (ushort)XnpStatusId.NotSupported:
					{
						_logger.Trace(Name + ": getting available waveform data for device " + _xmxDevice.SerialNumber + " responded with NOT_SUPPORTED.", Array.Empty<object>());
						throw new InvalidOperationException("The device " + _xmxDevice.SerialNumber + " responded with INTERNAL_ERROR.");
					}
				default:
					{
						_logger.Trace(Name + ": getting available waveform data for device " + _xmxDevice.SerialNumber + " responded with an unknown status.", Array.Empty<object>());
						throw new NotSupportedException("The device " + _xmxDevice.SerialNumber + " responded with an unknown status.");
					}
			}
		}

		/// <summary>
		/// The caller owns the socket and its lifetime; the method can be passed to Execute so that
		/// the connection is opened and closed around the query.
		/// </summary>
		public static CompatibilityResult GetCompatibilityResult(IXnpSocket socket)
		{
			return XmcGetDeviceInfo.Execute(socket);
		}

		public static DeviceSplitConfigurationInfo GetCymeDorConfiguration(IXnpSocket socket)
		{
			// Passes the fixed flag values false, true, false to GetConfigurationExtended; the
			// caller owns the socket, as in GetCompatibilityResult.
			return GetConfigurationExtended.Execute(socket, false, true, false);
		}

		public IEventsReader GetEventsReader(IDevice device, IDataProviderEntityControllersProvider dataProviderEntityControllers)
		{
			// Returns a new reader on every call, built for the device argument rather than this
			// driver's own device and polling at _eventPollingRate.
			return new EventsReader(device, _eventPollingRate, dataProviderEntityControllers);
		}
		/// <summary>
		/// Try to generate the given socket. If the socket already exists, it closes and reopens it.
		/// </summary>
		/// <param name="socket">The socket to generate.</param>
		/// <param name="socketName">The name of the socket.</param>
		/// <returns>True if the provided socket has been generated properly. False otherwise.</returns>
		public bool TryGenerateSocket(ref IXnpSocket socket, string socketName)
		{
			// Closing first releases the old connection; afterwards the ref variable always takes
			// TryConnect's out value, whether or not the connection succeeded.
			CloseSocket(ref socket, socketName);
			_logger.Debug(Name + ": Try to generate " + socketName + " socket for device " + _xmxDevice.SerialNumber, Array.Empty<object>());
			bool socketGenerated = TryConnect(socketName, out socket);
			_logger.Debug(Name + ": " + socketName + " socket for device " + _xmxDevice.SerialNumber + " generated.", Array.Empty<object>());
			return socketGenerated;
		}

		/// <summary>
		/// Closes the socket and sets it to null.
		/// </summary>
		/// <param name="socket">The socket to close.</param>
		/// <param name="socketName">The name of the socket.</param>
		public void CloseSocket(ref IXnpSocket socket, string socketName)
		{
			// On a null socket the method does nothing, so a second call on the same variable is a
			// no-op once the first call has set it to null.
			try
			{
				if (socket != null)
				{
					if (socket.Connected)
					{
						// Disconnect is attempted only on a connected socket; Close runs in either
						// case.
						socket.Disconnect(false);
					}
					socket.Close();
					// Reached only if Close returned normally; when Close throws, the variable
					// keeps its old reference and the exception is only logged.
					socket = null;
				}
			}
			catch (Exception exception)
			{
				_logger.Debug(exception, Name + ": Failure during the closing for device " + _xmxDevice.SerialNumber + " of " + socketName + " socket. Keep on without caring.", Array.Empty<object>());
			}
		}
	}
}
