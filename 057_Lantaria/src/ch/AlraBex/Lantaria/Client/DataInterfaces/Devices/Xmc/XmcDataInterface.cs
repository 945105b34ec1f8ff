/*
 * Reads card configurations back from XMC devices and merges them into a Lantaria configuration.
 * ReadConfigurationAndUpdateSubDataInterfaces works under a lock in a fixed order. It keeps only
 * the drivers whose firmware checks as compatible and fetches each device's configuration text in
 * parallel. It then hands all texts to an XmcReadbackReader, whose status events are forwarded
 * into the shared results bag only while it reads. Finally, read cards are added to their matching
 * racks and each successfully read device receives its configuration through its driver. Drivers
 * come from CreateDriver, one per connector configuration, each carrying the client name.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Threading.Tasks;
using System.Xml;
using static ch.AlraBex.Lantaria.Client.ClientPersistence;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Connectors;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc
{
    internal class XmcDataInterface : SubSystemDevicesDataInterface
    {
        /// <summary>
        /// Serializes readback runs on this instance, so two calls cannot interleave rack updates
        /// or attach handlers to each other's readers.
        /// </summary>
        private readonly object _lock = new object();

        private readonly string _clientName;

        private static readonly Logger _logger = LoggerProvider.GetLogger("Lantaria.Client.DataInterfaceses.Devices.Xmc.XmcDataInterface");

        #region Overrides of SubSystemDevicesDataInterface

        public override PackageIdentifier PackageIdentifier => XmcGlobalProvider.PackageId;

        /// <summary>
        /// Built anew on each get, so its connector list follows ManagedDataInterfaceDrivers at the
        /// time of the call.
        /// </summary>
        public override IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier => new DeviceSubDataInterfaceIdentifier("XmcCardSubDataInterface",
            ManagedDataInterfaceDrivers.Select(c => c.ConnectorConfiguration));

        public override IEnumerable<ICommandDefinition> ManagedCommands => new ICommandDefinition[0];
        public override string Name => "XMC Card";

        /// <summary>
        /// A new Guid per instance: two instances built from the same connectors still have
        /// distinct identifiers.
        /// </summary>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        #endregion

        internal XmcDataInterface(IEnumerable<IConnectorConfiguration> connectorConfigurations, string clientName) :
            base("ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Serialization", "XmcCardSubDataInterface", connectorConfigurations)
        {
            _clientName = clientName;
        }

        internal XmcDataInterface(XmlReader reader) :
            base("ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Xmc.Serialization", "XmcCardSubDataInterface", reader)
        {
        }
        public override event EventHandler<ISubSystemDevicesDataInterface, ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict.ConfigurationConflictEventArgs> ConfigurationConflict;

        public override void ReadConfigurationAndUpdateSubDataInterfaces(LantariaConfiguration configuration, ConcurrentBag<ResultInfo> results, ConcurrentBag<ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration.DeviceMetadata> metadata, bool handlesDevicesConfigurationConflicts, bool getProtectionConfigurationOnly, CancellationToken cancellationToken)
        {
            CheckInitialization();
            lock (_lock)
            {

                var xmcReadbackReader = new XmcReadbackReader();
                // The handler is kept in a local so that the same delegate instance can be
                // unsubscribed once reading ends.
                Action<object, ResultInfo> statusChangeHandler =
                    (source, result) => OnReadBackReaderModuleStatusChange(source, result, results);
                xmcReadbackReader.DeviceReadChangeEvent += statusChangeHandler;

                // The Where lambda has a side effect: it refreshes each driver's compatibility,
                // which may add to results, before testing it. ToList runs this once per driver
                // and fixes the list. Incompatible drivers are neither marked in progress nor
                // read.
                var readerList = ManagedDataInterfaceDrivers.OfType<XmcDeviceDataInterfacesProvider>().Where(d => { d.UpdateIsFirmwareDeviceCompatible(results, cancellationToken); return d.FirmwareCompatibilityStatus == CompatibilityResult.Compatible; }).ToList();
                readerList.ForEach(d =>
                    SetReadingOperationStatusByDataInterfaceDriver(d, OperationStatus.InProgress));

                // Each tuple holds the driver as source, its device name and its configuration
                // text; a ConcurrentBag is used because the parallel loop adds from several
                // threads.
                var cardConfiguration = new ConcurrentBag<Tuple<object, string, string>>();

                Parallel.ForEach(readerList, (d) =>
                {
                    try
                    {
                        // A device whose fetch throws is left out of the bag and never reaches the
                        // reader; only an error result and a warning record it.
                        cardConfiguration.Add(new Tuple<object, string, string>(d, d.DeviceName, d.GetDeviceConfiguration(cancellationToken)));
                    }
                    catch (Exception e)
                    {
                        results.Add(new ResultInfo(
                            string.Format(Properties.Resources.ReaderResult_CommunicationError, d.DeviceName), Result.Error));
                        _logger.Warning(e, "Failed getting device info from: [{0}]", d.DeviceName);
                    }
                });

                xmcReadbackReader.ReadConfigurations(cardConfiguration);

                xmcReadbackReader.DeviceReadChangeEvent -= statusChangeHandler;

                // Item2 is the rack as read from the device and Item1 the card;
                // GetReadBackMatchingRack picks the corresponding rack in the given configuration.
                foreach (var readCard in xmcReadbackReader.ReadCards.Values)
                {
                    var deviceRack = readCard.Item2;
                    var rack = Vm600DeviceConfiguration.GetReadBackMatchingRack(deviceRack, configuration);

                    rack.Cards.Add(readCard.Item1);
                }

                foreach (var xmcCardInformation in xmcReadbackReader.SuccessfullyReadDevices)
                {
                    // Sources that are not IDeviceSubDataInterface become null and are skipped by
                    // the null-conditional call.
                    var source = xmcCardInformation.Source as IDeviceSubDataInterface;
                    source?.SetReadConfiguration(xmcCardInformation.ReadDevice);
                }
            }
        }

        public override void SendCommand(ICommandItem commandItem)
        {
            // Commands are not supported here: every call throws, matching the empty
            // ManagedCommands.
            throw new InvalidOperationException("Sending command");
        }

        #region Overrides of SubSystemDevicesDataInterface

        protected override IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration)
        {
            return new XmcDeviceDataInterfacesProvider(connectorConfiguration, _clientName);
        }

        #endregion
    }
}
