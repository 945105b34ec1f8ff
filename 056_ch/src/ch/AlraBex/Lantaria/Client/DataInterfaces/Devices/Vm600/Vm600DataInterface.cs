/*
 * Reads the configuration of each managed VM600 card driver whose firmware is compatible, in
 * parallel, then groups the results by rack and puts them into the LANTARIA configuration. If the
 * caller handles conflicts, it first collects one metadata entry per distinct activation time and
 * raises ConfigurationConflict so a handler can choose one.
 * ReadConfigurationAndUpdateSubDataInterfaces drives this under a lock: it creates a fresh
 * Vm600DeviceDataInterface, forwards its read-change events into the caller's results bag, reads,
 * then takes one of the two Set paths. Commands go to the card whose device Id matches the
 * command's configuration node.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Slots;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Persistance.Definitions;
using ch.AlraBex.Lantaria.Standard.Vm600;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.StatusInfoGetter;
using ch.AlraBex.Lantaria.Xnp;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Vm600
{
	/// <summary>
	/// Handles the communication towards a VM600 rack using a <see cref="Vm600DeviceSubDataInterface"/> instance per managed slot.
	/// </summary>
	/// <remarks>
	/// Its lifetime is linked to a VM600 rack connection and using MPC4.
	/// </remarks>
	internal class Vm600DataInterface : SubSystemDevicesDataInterface
	{
		#region Fields

		/// <summary>
		/// Shared by all instances; used here only to log per-card read failures that are also
		/// reported as localized results.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(Vm600DataInterface));
		/// <summary>
		/// Serializes whole read-and-update passes, so concurrent callers never interleave their
		/// device reads and configuration updates.
		/// </summary>
		private readonly object _lock = new object();
		/// <summary>
		/// Only the connector-configuration constructor assigns this, so an instance built from an
		/// XmlReader passes null to the factory in CreateDriver.
		/// </summary>
		private readonly string _clientName;

		#endregion

		#region constructor

		internal Vm600DataInterface(IEnumerable<Vm600DataInterfaceConnectorConfiguration> connectorConfigurations, string clientName)
			: base(SerializationDefinitions.NAMESPACE,
				   SerializationDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME,
				   connectorConfigurations)
		{
			_clientName = clientName;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="Vm600DataInterface"/> class.
		/// </summary>
		/// <param name="reader">The reader used to read the configuration snippet of the VM600 rack.</param>
		internal Vm600DataInterface(XmlReader reader)
			: base(SerializationDefinitions.NAMESPACE,
				   SerializationDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME,
				   reader)
		{
		}


		#endregion

		#region implementation of IConfigurationDataHandler

		/// <summary>
		/// The unique identifier used to store the data in the MeasurementDataRepository.
		/// </summary>
		public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

		/// <inheritdoc />
		public override event EventHandler<ISubSystemDevicesDataInterface, ConfigurationConflictEventArgs> ConfigurationConflict;

		/// <summary>
		/// Reads or updates the VM600 rack configuration and sets it into the the specified configuration.
		/// </summary>
		/// <param name="configuration"> The LANTARIA configuration of the VM600 rack and device. </param>
		/// <param name="results"> Any information / warning / error messages. </param>
		/// <param name="deviceMetadata">The metadata of all the devices fetched from the network.</param>
		/// <param name="handlesDevicesConfigurationConflicts"> Is set to <c>true</c> and then the configurations should be handled by the client application.</param>
		/// <param name="getProtectionConfigurationOnly">Set to <c>true</c> to get only the protection configuration and skip the monitoring configuration.</param>
		/// <param name="cancellationToken">The <see cref="CancellationToken" />.</param>
		public override void ReadConfigurationAndUpdateSubDataInterfaces([NotNull] LantariaConfiguration configuration,
																		 [NotNull] ConcurrentBag<ResultInfo> results,
																		 [NotNull] ConcurrentBag<DeviceMetadata> deviceMetadata,
																		 bool handlesDevicesConfigurationConflicts,
																		 bool getProtectionConfigurationOnly,
																		 CancellationToken cancellationToken)
		{
			CheckInitialization();

			lock (_lock)
			{
				// Created per call, so the successful and failed read lists used below hold only
				// this pass's cards.
				var deviceDataInterface = new Vm600DeviceDataInterface();
				// The lambda captures this call's results bag, so status changes raised while
				// reading land in the same bag the caller receives.
				Action<object, ResultInfo> onDeviceReadChange = (source, result) => OnReadBackReaderModuleStatusChange(source, result, results);
				deviceDataInterface.DeviceReadChangeEvent += onDeviceReadChange;
				try
				{
					ReadDevicesConfigurations(results, deviceMetadata, deviceDataInterface, getProtectionConfigurationOnly, cancellationToken);
					// With conflict handling, racks whose cards carry different activation times
					// go through ConfigurationConflict; otherwise they are merged without asking.
					if (handlesDevicesConfigurationConflicts)
					{
						HandleConflictsAndSetSubDataInterfacesConfigurations(configuration, deviceMetadata, deviceDataInterface);
					}
					else
					{
						SetSubDataInterfacesConfigurations(configuration, deviceMetadata, deviceDataInterface);
					}
				}
				finally
				{
					// Detached in finally, so the handler is removed even when reading or conflict
					// handling throws.
					deviceDataInterface.DeviceReadChangeEvent -= onDeviceReadChange;
				}
			}
		}

		/// <summary>
		/// Sends the command to devices executing the command, and internally updates the status of the device and the command.
		/// </summary>
		/// <param name="commandItem">Command to send to device.</param>
		public override void SendCommand(ICommandItem commandItem)
		{
			CheckInitialization();

			// Matches on the device's Id against the command's configuration node; a missing match
			// or a driver of another type yields null, and the command is then dropped without
			// error.
			var device = ManagedDataInterfaceDrivers.FirstOrDefault(c => Equals(((IIdentifiableDefinedObject)c.Device)?.Id, commandItem.Entity.ConfigurationNode.Id)) as Vm600DeviceSubDataInterface;
			device?.SendCommand(commandItem);
		}
		#endregion

		/// <summary>
		/// Creates the driver.
		/// </summary>
		/// <param name="connectorConfiguration">The connector configuration.</param>
		/// <returns>The new driver.</returns>
		protected override IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration)
		{
			// Each driver is built by the shared factory and tagged with this instance's client
			// name.
			return Vm600DeviceSubDataInterfaceFactory.Instance.BuildDeviceSubDataInterface(connectorConfiguration, _clientName);
		}

		private static void SetSubDataInterfacesConfigurations([NotNull] LantariaConfiguration configuration,
															   [NotNull] ConcurrentBag<DeviceMetadata> deviceMetadata,
															   [NotNull] Vm600DeviceDataInterface deviceDataInterface)
		{
			var successfullyReadDevices = deviceDataInterface.SuccessfullyReadDevices;
			var failedReadDevices = deviceDataInterface.FailedReadDevices;
			// Cards are grouped by the Id of the rack each one read back, so cards of the same
			// rack are merged into one rack object.
			foreach (var deviceInformations in successfullyReadDevices.GroupBy(di => di.ReadSystem.Id))
			{
				// The rack object from the card with the latest activation time becomes the one
				// added to the configuration; on a tie, OrderByDescending keeps source order and
				// First takes the earlier card.
				var mostRecentRack = deviceInformations.OrderByDescending(di => di.ActivationDateTime).First();
				var readSystem = mostRecentRack.ReadSystem;
				configuration.HardwareDevices.Add(readSystem);
				configuration.SensorChainCatalog.ImportSensorChains(mostRecentRack.SensorChains);

				var mostRecentActivationDate = mostRecentRack.ActivationDateTime;

				// Example: slot 1 activated at T2 and slots 2 and 3 at T1 gives the rack from slot
				// 1, and slots 2 and 3 then overwrite their own slots in it with the cards they
				// read. Cards sharing the latest time keep what that rack already holds.
				foreach (var deviceInformation in deviceInformations.Where(i => i.ActivationDateTime != mostRecentActivationDate))
				{
					readSystem.Cards[deviceInformation.DeviceSlotNumber].Object = deviceInformation.ReadDevice;
				}
				foreach (var deviceInformation in deviceInformations)
				{
					// Re-points each card to the object now in the chosen rack, so the metadata
					// and read configuration below refer to the instance in HardwareDevices; the
					// result is null if the slot holds no Vm600ConnectableCard.
					deviceInformation.ReadDevice = readSystem.Cards[deviceInformation.DeviceSlotNumber].Object as Vm600ConnectableCard;
				}
			}

			foreach (var deviceInformation in successfullyReadDevices)
			{
				var deviceSubDataInterface = deviceInformation.DeviceSubDataInterface;
				// Pairs the card with the serialization version its configuration was stored in
				// and the version this driver reads back with.
				deviceMetadata.Add(new DeviceMetadata(deviceInformation.ReadDevice, deviceInformation.DeviceSerializationVersion, deviceSubDataInterface.GetDeviceSerializationVersionForReadback()));
				deviceSubDataInterface.SetReadConfiguration(deviceInformation.ReadDevice, deviceInformation.ProtectionConfigurationId, deviceInformation.MonitoringConfigurationId,
															deviceInformation.ActivationDateTime, null, false);
			}

			// Failed cards get no metadata; their drivers are only told that reading failed.
			foreach (var failedDeviceInformation in failedReadDevices)
			{
				failedDeviceInformation.DeviceSubDataInterface.SetFailedToReadConfiguration();
			}
		}

		private void HandleConflictsAndSetSubDataInterfacesConfigurations(LantariaConfiguration configuration,
																		  ConcurrentBag<DeviceMetadata> deviceMetadata,
																		  Vm600DeviceDataInterface deviceDataInterface)
		{
			var successfullyReadDevices = deviceDataInterface.SuccessfullyReadDevices;
			// Within each rack, cards are partitioned by activation time: cards A at T1, B at T2
			// and C at T1 give entries T1 with A and C, and T2 with B, so this rack raises a
			// conflict.
			foreach (var deviceInformationPerSystem in successfullyReadDevices.GroupBy(di => di.ReadSystem.Id))
			{
				var metadataList = new List<ConfigurationMetadata>();
				if (deviceInformationPerSystem.Any())
				{
					// The first card always opens the first entry and adds its own DeviceMetadata
					// there.
					var deviceInformation = deviceInformationPerSystem.First();
					var metadata = new ConfigurationMetadata(deviceInformation.DeviceSerializationVersion, deviceInformation.ReadSystem.Id, deviceInformation.ReadSystem.Name,
															 deviceInformation.ActivationDateTime, deviceInformation.CymeDorConfiguration, deviceInformation.SensorChains);
					metadata.AddDevice(deviceInformation.ReadDevice);
					deviceMetadata.Add(new DeviceMetadata(deviceInformation.ReadDevice, deviceInformation.DeviceSerializationVersion,
														  ((Vm600DeviceSubDataInterface) deviceInformation.Source).GetDeviceSerializationVersionForReadback()));
					metadataList.Add(metadata);

					for (int i = 1; i < deviceInformationPerSystem.Count(); i++)
					{
						var nextDeviceInformation = deviceInformationPerSystem.ElementAt(i);
						DeviceMetadata currentDeviceMetaData = null;
						foreach (var vm600Metadata in metadataList)
						{
							// A later card joins the first existing entry with the same activation
							// time and rack Id; the break stops it from being added twice.
							if (vm600Metadata.ConfigurationActivateDateTime == nextDeviceInformation.ActivationDateTime &&
								vm600Metadata.SystemId == nextDeviceInformation.ReadSystem.Id)
							{
								// A card's DeviceMetadata is added here when it joins an existing
								// entry; a card that opens a new entry, including the first, adds
								// it where that entry is created.
								currentDeviceMetaData = new DeviceMetadata(nextDeviceInformation.ReadDevice, nextDeviceInformation.DeviceSerializationVersion,
																		   ((Vm600DeviceSubDataInterface) nextDeviceInformation.Source).GetDeviceSerializationVersionForReadback());
								deviceMetadata.Add(currentDeviceMetaData);
								vm600Metadata.AddDevice(nextDeviceInformation.ReadDevice);
								break;
							}
						}

						// A null here means no entry matched, so the card opens a new entry for
						// its own activation time.
						if (currentDeviceMetaData == null)
						{
							var vmMetadata = new ConfigurationMetadata(nextDeviceInformation.DeviceSerializationVersion, nextDeviceInformation.ReadSystem.Id, nextDeviceInformation.ReadSystem.Name, nextDeviceInformation.ActivationDateTime,
																	   nextDeviceInformation.CymeDorConfiguration, nextDeviceInformation.SensorChains);
							vmMetadata.AddDevice(nextDeviceInformation.ReadDevice);
							deviceMetadata.Add(new DeviceMetadata(nextDeviceInformation.ReadDevice, nextDeviceInformation.DeviceSerializationVersion,
																  ((Vm600DeviceSubDataInterface) nextDeviceInformation.Source).GetDeviceSerializationVersionForReadback()));
							metadataList.Add(vmMetadata);
						}
					}
				}

				// With more than one entry, the handler must set Handled and choose a
				// ConfigurationMetadata. Otherwise a NotSupportedException leaves this method,
				// skips the remaining racks and propagates through the caller's finally.
				if (metadataList.Count > 1)
				{
					var conflictEventArgs = new ConfigurationConflictEventArgs(metadataList);
					ConfigurationConflict?.Invoke(this, conflictEventArgs);

					if (conflictEventArgs.Handled)
					{
						if (conflictEventArgs.ConfigurationMetadata != null)
						{
							SetSubDataInterfacesConfigurations(configuration, conflictEventArgs.ConfigurationMetadata);
						}
						else
						{
							throw new NotSupportedException(Properties.Resources.ConflictNotHandledWithNullConfigurationDateTime);
						}
					}
					else
					{
						throw new NotSupportedException(Properties.Resources.ConflictNotHandled);
					}
				}
				else if (metadataList.Count == 1)
				{
					// A single entry means all cards of the rack agree, so it is applied without
					// raising the event.
					var configurationMetadata = metadataList.Single();
					SetSubDataInterfacesConfigurations(configuration, configurationMetadata);
				}
				else
				{
					throw new NotSupportedException(Properties.Resources.ConflictNotHandledNoConfiguration);
				}
			}
		}

		private void ReadDevicesConfigurations([NotNull] ConcurrentBag<ResultInfo> results,
											   [NotNull] ConcurrentBag<DeviceMetadata> deviceMetadata,
											   [NotNull] Vm600DeviceDataInterface deviceDataInterface,
											   bool getProtectionConfigurationOnly,
											   CancellationToken cancellationToken)
		{
			var devicesConfigurations = new ConcurrentBag<(Vm600DeviceSubDataInterface subDataInterface, string DeviceName, DeviceSplitConfigurationInfo configuration,
															int configurationId, int connectivityManagementConfigurationId, int minimumSchemaVersionForReadback)>();
			// The driver list is copied first and then read in parallel; each card adds to
			// thread-safe bags only.
			System.Threading.Tasks.Parallel.ForEach(ManagedDataInterfaceDrivers.OfType<Vm600DeviceSubDataInterface>().ToList(), d =>
			{
				d.UpdateIsFirmwareDeviceCompatible(results, cancellationToken);
				// The && binds tighter than ||, so Compatible cards are always read, and
				// OnlyProtectionCompatible cards only when protection-only reading was requested.
				if (d.FirmwareCompatibilityStatus == CompatibilityResult.Compatible ||
					getProtectionConfigurationOnly && d.FirmwareCompatibilityStatus == CompatibilityResult.OnlyProtectionCompatible)
				{
					SetReadingOperationStatusByDataInterfaceDriver(d, OperationStatus.InProgress);
					var deviceStatus = d.GetDeviceStatus(cancellationToken);

					// A card whose protection configuration is not initialised adds nothing to the
					// configurations bag.
					if (deviceStatus.ProtectionConfigurationStatus != Mpc4g2ConfigurationStatus.NotInitialised)
					{
						try
						{
							var configuration = d.GetSplitConfigurations(getProtectionConfigurationOnly, cancellationToken);
							// The tuple keeps the driver, its name, the split configuration, the
							// protection and connectivity-management configuration Ids from the
							// status, and the minimum schema version for readback.
							devicesConfigurations.Add((d, d.DeviceName, configuration, deviceStatus.ConfigId, deviceStatus.CmConfigId, d.GetMinimumSchemaVersionForReadback()));
						}
						catch (Exception ex) when (ex is XnpException xnpEx && xnpEx.ErrorCode == XnpErrorCode.DeviceCmNoRespond)
						{
							// A card that fails with DeviceCmNoRespond is recorded only as device
							// metadata, with no error result.
							deviceMetadata.Add(new DeviceMetadata(d.Device));
						}
						catch (Exception ex)
						{
							// Any other failure is reported as a localized error result and
							// logged; it is not rethrown, so the other cards keep reading.
							results.Add(new ResultInfo(string.Format(Lantaria.Localization.Packages.Vm600.Base.ModuleCommunicationError, d.DeviceName),
													   Result.Error));
							_logger.Warning(ex, Properties.Resources.FailedToReadModuleDataRawInformation, d.DeviceName);
						}
					}
				}
			});
			// Runs after every parallel read has finished; the Set methods then use the
			// SuccessfullyReadDevices and FailedReadDevices lists of this object.
			deviceDataInterface.ReadConfigurations(devicesConfigurations);
		}

		private void SetSubDataInterfacesConfigurations(LantariaConfiguration configuration, ConfigurationMetadata configurationMetadata)
		{
			// Walks from the entry's first device through its slot to the rack. If the entry is
			// empty or the shape differs, no rack is added, but its sensor chains are still
			// imported.
			if (configurationMetadata.Devices.FirstOrDefault() is Vm600ConnectableCard device && device.Parent is Slot<Vm600Card> deviceSlot &&
				deviceSlot.Parent is Vm600Rack rack)
			{
				configuration.HardwareDevices.Add(rack);

				// All connectable cards of the chosen rack are passed to the base class with the
				// entry's CymeDor configuration, not only the cards listed in the entry.
				base.SetSubDataInterfacesConfigurations(rack.Devices.OfType<Vm600ConnectableCard>().ToList<IConnectableDevice>(), configurationMetadata.CymeDorConfiguration);
			}
			configuration.SensorChainCatalog.ImportSensorChains(configurationMetadata.SensorChains);
		}

		public override IEnumerable<ICommandDefinition> ManagedCommands => Vm600DeviceSubDataInterfaceFactory.GetManagedCommands();
		public override string Name => Properties.Resources.DataSourceName;

		public override PackageIdentifier PackageIdentifier => GlobalProvider.PackageId;

		/// <summary>
		/// Rebuilt on each read from the connector configurations of the drivers currently managed.
		/// </summary>
		public override IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier =>
			new DeviceSubDataInterfaceIdentifier(SerializationDefinitions.SUB_DATA_INTERFACE_ELEMENT_NAME,
												 ManagedDataInterfaceDrivers.Select(c => c.ConnectorConfiguration));
	}
}
