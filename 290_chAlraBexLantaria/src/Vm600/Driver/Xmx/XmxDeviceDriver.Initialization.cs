/*
 * Connects to one XMx card, decides whether its configuration must be rewritten, and builds and
 * starts the readers that take its data. RunDeviceDriver loops until cancellation: it opens the
 * auxiliary socket and then the main socket, runs the base connection handling, checks the
 * firmware and starts acquisition. On failure it waits and retries, and in every pass it closes
 * the sockets and handles disconnection. InitializeReaders fills _readers from the active entities
 * of the device, and some readers are built on the output of another reader. InitializeDriver then
 * binds the clock converter, the timestamp setter and the readers to the main socket.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ConfigurationComparisonNodeToIgnore;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Driver;
using ch.AlraBex.Lantaria.Common.DataProviders;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Auxiliary;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.Readers;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Common.DataReaders;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.CommunicationLayer.DataConversion;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.MCcPeakReader;
using ch.AlraBex.Lantaria.Vm600.Driver.Xmx.Readers.Mcc4_20mAMeasurementReader;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration;
using JalraVik;
using ch.AlraBex.Lantaria.Vm600.Xmx.Configuration.SerializationForDevice;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Xmc.Xnp.V2;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using System;
using System.Collections.Concurrent;
using System.Linq;
using System.Threading;
using System.Net;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;

namespace ch.AlraBex.Lantaria.Vm600.Driver.Xmx
{
	/// <summary>
	/// DeviceDriver for a VM600XMx card.
	/// </summary>
	public sealed partial class XmxDeviceDriver : DeviceDriver, IWaveformProvider
	{
		/// <summary>
		/// Initializes the driver.
		/// </summary>
		private void InitializeDriver()
		{
			// Both sockets must already exist. RunDeviceDriver creates them with TryGenerateSocket
			// before acquisition starts, so calling this outside a connected pass throws.
			if (_mainSocket == null)
			{
				throw new ArgumentNullException(nameof(_mainSocket));
			}
			if (_auxiliarySocket == null)
			{
				throw new ArgumentNullException(nameof(_auxiliarySocket));
			}
			// Holding _acquiringDataMonitor keeps this initialization from overlapping other code
			// that takes the same lock.
			lock (_acquiringDataMonitor)
			{
				var now = LantariaEnvironment.Instance.Now.GetNextAlignedOn(TimeSpan.FromSeconds(1));				
				try
				{
					// A converter left from an earlier pass is disposed before a new one is bound
					// to the address of the main socket's remote end point. The cast requires
					// RemoteEndPoint to be an IPEndPoint.
					DisposeClockConverter();
					_xmxClockConverter = new XmxClockConverter(((IPEndPoint) _mainSocket.RemoteEndPoint).Address.ToString());
					_xmxClockConverter.GapChanged += OnClockConverterGapChanged;
					// The readers and the waveform parser all share this one timestamp setter, so
					// every packet is timestamped through the same clock converter.
					var dataTimestampSetter = new XnpDataTimestampSetter(_xmxClockConverter, _dataTimestampSetterBufferLength);

					if (_handlePairing)
					{
						HandlePairing();
					}
					else
					{
						_logger.Information($"{Name} Handle pairing is disabled. Skipping device pairing steps ({_xmxDevice.SerialNumber})");
					}

					InitializeAuxiliaryProcessingManager();

					// Entries of _readers that implement IDataReader are initialized further down.
					// Every other entry goes through TryInitialize here with the aligned now.
					IDataReader[] allUsedDataReaders = _readers.OfType<IDataReader>().ToArray();
					_readers.Except(allUsedDataReaders).ForEach(deselectedReader => deselectedReader.TryInitialize(_mainSocket, now, dataTimestampSetter));

					// Status is read before the converter gets the status reader and starts.
					// Starting the converter earlier would run it with no StatusReader assigned.
					_statusReader.GetCurrentStatus();

					_xmxClockConverter.StatusReader = _statusReader; 
					_xmxClockConverter.Start();
					
					// Since the absolute time can be updated during the initialization and the start of the readers,
					// the "initializationStartAbsoluteTime" absolute time is taken to supply all the readers.
					allUsedDataReaders.ForEach(reader => reader.ProcessInitialization(_mainSocket, dataTimestampSetter));
					// The data connection is registered only after the readers are initialized.
					// The finally block in RunDeviceDriver unregisters it.
					RegisterDataConnection();

					// The parser is set up from the packet description the device reports for the
					// raw data class, so it follows the device's actual packet layout.
					_directModeWaveformDataParser.Initialize(GetPacketDescription.Execute(_mainSocket, Xmc16DataClassId.RawData, _xmxDevice.Name), dataTimestampSetter);

					// Set only when every step above has succeeded. RunDeviceDriver resets it to
					// false after each pass.
					_initialized = true;

				}
				catch
				{
					// Stops the converter so it does not keep running after a failed
					// initialization, then rethrows the original exception unchanged.
					_xmxClockConverter.Stop();
					throw;
				}
			}
		}

		
		/// <summary>
		/// Initializes the specified device.
		/// </summary>
		/// <param name="device">The device to initialize.</param>
		private void InitializeReaders(IDevice device)
		{
			if (device == null)
			{
				throw new ArgumentNullException(nameof(device));
			}

			// These stay null when no matching entity is active. The shaft centerline, filtered
			// orbit and full spectrum readers are created only when their source reader exists.
			WaveformDataReader baseReader = null;
			XmxSpectrumDataReader intermediateColumnsReader = null;
			ExtractedDataReader rawReader = null;

			// Neither Timebase nor Global reader is initialized upfront, since they should be initialized first together.
			if (device.GetEntities<XmxWaveformDataEntity>().Any(p => p.Value.IsActive))
			{
				baseReader = new WaveformDataReader(device, 
					_inactiveItemsDataRate, 
					_dataProviderEntityControllersProvider);

				_readers.Add(baseReader);
			}

			if (device.GetEntities<IXmxSpectrumDataEntity>().Any(p => p.Value.IsActive))
			{
				intermediateColumnsReader = new XmxSpectrumDataReader(device, 
					_inactiveItemsDataRate, 
					_dataProviderEntityControllersProvider);

				_readers.Add(intermediateColumnsReader);
			}


			if (device.GetEntities<XmxStaticDataEntity>().Any(p => p.Value.IsActive))
			{
				rawReader = new ExtractedDataReader(device, _inactiveItemsDataRate,
					_dataProviderEntityControllersProvider);
				_readers.Add(rawReader);
			}

			// Shaft centerline and filtered orbit readers consume rawReader. If no static entity
			// is active, they are not created even when their own entities are active.
			if (rawReader != null)
			{
				//create Shaft Centerline reader
				if (device.GetEntities<XmxShaftCenterlineDataEntity>().Values.Any(p => p.IsActive))
				{
					var shaftCenterlineReader = new ShaftCenterLineReader(rawReader, device,
						_inactiveItemsDataRate,_dataProviderEntityControllersProvider);
					_readers.Add(shaftCenterlineReader);
				}
			}
			
			// The orbit reader receives baseReader, which is null whenever no waveform entity is
			// active.
			if (device.GetEntities<XmxOrbitDataEntity>().Any(p => p.Value.IsActive))
			{
				var orbitReader = new XmxOrbitDataReader(baseReader, device, 
					_inactiveItemsDataRate,
					_dataProviderEntityControllersProvider);
				_readers.Add(orbitReader);
			}

			if (rawReader != null)
			{
				//create Filtered Orbit(Waveform) reader
				if (device.GetEntities<XmxFilteredOrbitDataEntity>().Values.Any(p => p.IsActive))
				{
					var filteredOrbitReader = new global::AlraBex.Driver.AlraBex.Xmx.FilteredOrbitDataReader(rawReader, device,
						_inactiveItemsDataRate,
						_dataProviderEntityControllersProvider);
					_readers.Add(filteredOrbitReader);
				}
			}

			//create FullSpectrumReader
			if (intermediateColumnsReader != null)
			{
				if (device.GetEntities<XmxFullSpectrumDataEntity>().Values.Any(p => p.IsActive))
				{
					var fullSpectrumReader = new FullSpectrumDataReader(intermediateColumnsReader, device,
						_inactiveItemsDataRate,
						_dataProviderEntityControllersProvider);
					_readers.Add(fullSpectrumReader);
				}
			}

			// Only principal-mode multichannel spectrum entities whose data the card produces
			// trigger this reader. Entities failing either condition get no reader here.
			if (device.GetEntities<IXmxMultiChannelSpectrumDataEntity>().Values.Any(p => p.IsActive && p.MeasurementMode == ch.AlraBex.Lantaria.Vm600.Xmx.XmxMeasurementMode.Principal && p.IsDataProducedByCard))
			{
				var spectrumReader = new ch.AlraBex.Lantaria.Vm600.Driver.Readers.Spectrum.SpectrumDataReader(device,
					_inactiveItemsDataRate,
					_dataProviderEntityControllersProvider);
				_readers.Add(spectrumReader);
			}
			
			// One condition creates two readers, a measurement reader and a peak reader, over the
			// same scalar entities.
			if (device.GetEntities<IXmxScalarDataEntity>().Any(p => p.Value.IsActive)) 
			{
				var scalarMeasurementReader = new Mcc4_20mADataReader(device, 
					_inactiveItemsDataRate,
					_dataProviderEntityControllersProvider);
				_readers.Add(scalarMeasurementReader);
				
				var scalarCalculationReader = new MccPeakDataReader(device, 
					_inactiveItemsDataRate,
					_dataProviderEntityControllersProvider);
				_readers.Add(scalarCalculationReader);
			}

			// The events and status readers are added whatever entities are active. _statusReader
			// is kept in a field because InitializeDriver reads status from it and hands it to the
			// clock converter.
			_eventsReader = GetEventsReader(device, _dataProviderEntityControllersProvider);
			_readers.Add(_eventsReader);

			_statusReader = new StatusReader(device, _statusPollingRate, _dataProviderEntityControllersProvider);
			_readers.Add(_statusReader);
			
			// To handle usage change and next update time modification for each reader.
			foreach (var reader in _readers)
			{
				// Handlers are attached only once the list is complete, so every reader reports
				// usage and next-update-time changes.
				reader.IsUsedChanged += OnReaderIsUsedChanged;
				reader.NextUpdateTimeChanged += OnReaderNextUpdateTimeChanged;
			}
		}
		
		
		/// <summary>
		/// Sends the configuration if required.
		/// </summary>
		private void SendConfigurationIfRequired()
		{ 
			_logger.Information($"{Name} Analyse if the configuration should be send ({_xmxDevice.SerialNumber})...");

			var splitConfigurationInfo = CreateLocalDeviceSplitConfigurationInfo();
			// This first query asks only for the cached state on the device. Its hash decides
			// whether a full comparison is worth fetching.
			var currentDeviceCache = GetConfigurationExtended.Execute(_mainSocket, false, false, true);

			// A missing cache falls through to writing the configuration.
			if (currentDeviceCache == null)
			{
				_logger.Information(Name + $" Can't get cache for the device..{_xmxDevice.SerialNumber} => Setting the configuration");

			}
			else if (currentDeviceCache.CymedorConfigurationHash == splitConfigurationInfo.CymedorConfigurationHash)
			{
				// The full configuration is fetched only when the hashes match. If the hashes
				// differ, the code writes immediately without this second query.
				var currentDevice = GetConfigurationExtended.Execute(_mainSocket, true, true, false);
				if (currentDevice == null)
				{
					_logger.Information(Name + $" Can't get configuration for the device..{_xmxDevice.SerialNumber} => Setting the configuration");
				}
				else
				{
					// Both comparisons pass ConfigurationSection.HardwareCapabilities to the
					// comparison manager, together with the device and the configuration type.
					var cymeDorConfigurationAreEqual = ConfigurationComparisonManager.Instance.
						AreConfigurationEquals(splitConfigurationInfo.CymedorConfiguration, currentDevice.CymedorConfiguration, _xmxDevice, ConfigurationType.CymeDor, ConfigurationSection.HardwareCapabilities);
					// The device section is compared only when the CymeDor section already
					// matched.
					var deviceConfigurationAreEqual = cymeDorConfigurationAreEqual && ConfigurationComparisonManager.Instance.
						AreConfigurationEquals(splitConfigurationInfo.DeviceConfiguration, currentDevice.DeviceConfiguration, _xmxDevice, ConfigurationType.Device, ConfigurationSection.HardwareCapabilities);

					// Only this branch skips the write. Every other path, including a null cache
					// or a null configuration, reaches SetConfigurationExtended.
					if (cymeDorConfigurationAreEqual && deviceConfigurationAreEqual)
					{
						_logger.Information($"{Name} Device configuration is the same for the device..{_xmxDevice.SerialNumber} => Configuration is not written");
						return;
					}
				}
			}

			_logger.Information($"{Name} Sending updated hardware configuration to the device...{_xmxDevice.SerialNumber}");
			// At debug level the full configuration texts are logged along with the hash.
			_logger.Debug($"{Name} Send Updated Configuration and Cache for the device..{_xmxDevice.SerialNumber}:\n..{splitConfigurationInfo.CymedorConfigurationHash}\n..{splitConfigurationInfo.DeviceConfiguration}\n..{splitConfigurationInfo.CymedorConfiguration}");

			SetConfigurationExtended.Execute(_mainSocket, splitConfigurationInfo);
		}

		/// <summary>
		/// Create Configuration Cache File Content.
		/// </summary>
		/// <returns>the configuration cache</returns>
		private DeviceSplitConfigurationInfo CreateLocalDeviceSplitConfigurationInfo()
		{
			// Two texts are built: a device section and a CymeDor section. The hash covers only
			// the CymeDor text, so a device-section change is caught only by the content
			// comparison, which runs after the hashes match.
			string localDeviceConfiguration = CreateConfiguration(_xmxDevice);
			string localCymeDorConfiguration = XmxDeviceConfiguration.WriteForCymeDor(_xmxDevice);
			string hash;
			// The hash is computed from the same CymeDor text that is sent, so it stays
			// comparable with the hash cached on the device.
			XmxSerializationHelper.GetCymeDorConfigurationHash(localCymeDorConfiguration, out hash);
		   
			return new DeviceSplitConfigurationInfo(localDeviceConfiguration, localCymeDorConfiguration, hash);
		}
		
		/// <summary>
		/// Runs the device driver.
		/// </summary>
		private void RunDeviceDriver()
		{
			try
			{
				// Each iteration is one connection pass, and its finally block cleans up before
				// the next pass or before the loop ends.
				while (!_threadsCancellationTokenSource.IsCancellationRequested)
				{
					try
					{
						// Create and connect the main and the auxiliary sockets if needed.
						if (!TryGenerateSocket(ref _auxiliarySocket, "Auxiliary"))
						{
							_logger.Debug($"{Name} Cannot generated the socket for Auxiliary ({_xmxDevice.SerialNumber})");
							// Failing to create either socket ends the loop and the thread, unlike
							// exceptions, which lead to a retry.
							break;
						}
						if (!TryGenerateSocket(ref _mainSocket, "Main"))
						{
							_logger.Debug($"{Name} Cannot generated the socket for Main ({_xmxDevice.SerialNumber})");
							break;
						}
						
						// The device optionally send the configuration and mark the device in use in order to prevent the device from being used by another instance of the driver or software.
						try
						{
							// Exceptions from the base connection handling are logged at debug
							// level and ignored, and acquisition still proceeds.
							base.HandleDeviceConnection();
						}
						catch (Exception e)
						{
							_logger.Debug(e, $"{Name} Skipping HandleDeviceConnection since it failed ({_xmxDevice.SerialNumber})");
						}

						// A false result ends the loop for good. An InvalidVersionException, by
						// contrast, is retried below.
						if (!CheckFirmwareCompatibility(_mainSocket))
						{
							break;
						}

						// If StartDataAcquisition returns normally, the loop cleans up and
						// connects again, unless cancellation was requested.
						StartDataAcquisition();
					}
					catch (Exception e)
					{
						// Interrupt and abort bypass the retry logic. The outer catch logs them
						// and the thread ends.
						if ((e is ThreadInterruptedException) || (e is ThreadAbortException))
						{
							throw;
						}

						switch (e)
						{
							case InvalidVersionException _:
								// Acquisition and standby flags are cleared and
								// ConfigurationChanged is raised before waiting and retrying.
								_acquisitionStarted = false;
								Standby = false;

								_logger.Warning($"{Name} Invalid firmware for hardware ({_xmxDevice.SerialNumber}). Attempting again.");
								
								ConfigurationChanged?.Invoke(this, EventArgs.Empty);
								// Waiting on the token's wait handle returns early when
								// cancellation is requested, so a stop is not held up by the retry
								// delay.
								_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenConnectionAttempts);
								continue;
							case XnpException xnpException when xnpException.ErrorCode == XnpErrorCode.NotPaired:
							{
								_acquisitionStarted = false;
								Standby = false;

								_logger.Error($"{Name} An instance of the driver is already marked in use for this hardware ({_xmxDevice.SerialNumber}). Attempting again.");
								_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenConnectionAttempts);
								continue;
							}
							case XnpException xnpException when xnpException.ErrorCode == XnpErrorCode.ConnectionRefused:
							{
								// With no end point list, this behaves like the default case. With
								// a list, the current end point is marked inaccessible and unused,
								// and the next pass starts at once without waiting.
								lock (_ipEndPointInfosLock)
								{
									if (_ipEndPointInfos == null)
									{
										_logger.Error(e, $"{Name} Cannot take control on hardware ({_xmxDevice.SerialNumber}). Error on socket {xnpException.Message}");

										_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenConnectionAttempts);
										continue;
									}

									var current = _ipEndPointInfos[_currentIpEndPointIndex];
									current.IsAccessible = false;
									current.IsUsed = false;
									_logger.Error($"An instance of the driver is already marked in use for this hardware on ip : {current.IpEndPoint}");
									continue;
								}
							}
							default:
								_logger.Error(e, $"{Name} Cannot take control on hardware ({_xmxDevice.SerialNumber}). Error on socket {e.Message}");

								_threadsCancellationTokenSource.Token.WaitHandle.WaitOne(_waitTimeBetweenConnectionAttempts);
								continue;
						}
					}
					finally
					{
						// This runs on every path, including break and continue. Auxiliary is
						// closed first, then the data connection is unregistered, then main is
						// closed.
						CloseSocket(ref _auxiliarySocket, "Auxiliary");
						UnregisterDataConnection();
						CloseSocket(ref _mainSocket, "Main");
		 
						try
						{
							// A failure in disconnection handling is logged only, so _initialized
							// is still reset and the loop can go on.
							HandleDeviceDisconnection();
						}
						catch (Exception e)
						{
							_logger.Debug(e, $"{Name} Skipping HandleDeviceDisconnection since it failed ({_xmxDevice.SerialNumber})");
						}

						_initialized = false;
	   
						_logger.Information($"{Name} Stopped data acquisition of hardware ({_xmxDevice.SerialNumber})");			
					}
				}
			}
			catch (Exception ex)
			{
				// Reaching this catch ends the driver thread. An interrupt is logged at debug
				// level and anything else as an error.
				if (ex is ThreadInterruptedException)
				{
					_logger.Debug($"{Name} Thread interrupted for hardware ({_xmxDevice.SerialNumber})");
				}
				else
				{
					_logger.Error(ex, $"{Name} Thread generated unhandled exception for hardware  ({_xmxDevice.SerialNumber})");
				}
			}
		}
	}
}
