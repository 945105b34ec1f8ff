/*
 * Hooks Telvodex2 card support into the client and reads card configurations back from devices.
 * The loader's Initialize registers several things: the device type, a factory-factory keyed by
 * the card node provider identifier, both XML connector factories, the communicator singleton and
 * the protobuf subtypes. These lookups depend on that registration. The factory-factory hands out
 * a single factory, which builds a data interface from only the Telvodex2 connector
 * configurations. That interface creates one driver per connector and, under a lock, copies each
 * firmware-compatible device's configuration into the matching rack.
 */
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Threading;
using System.Xml;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Configuration.Conflict;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Configuration;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Factory;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Discovery.Belrevia;
using ch.AlraBex.Lantaria.Service;
using ProtoBuf.Meta;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    using Belrevia = Lantaria.Belrevia;

    internal class Telvodex2DataInterfaceComponentLoader : IDataInterfaceComponentLoader
    {
        #region Constructors

        public Telvodex2DataInterfaceComponentLoader()
        {
        }

        #endregion Constructors

        #region Private Methods

        /// <summary>
        /// Assigned only in Initialize; the null-forgiving default means it is null until then.
        /// </summary>
        private Telvodex2DeviceManager _telvodex2DeviceManager = null!;

        public void Initialize()
        {
            _telvodex2DeviceManager = new Telvodex2DeviceManager();
            _telvodex2DeviceManager.RegisterDeviceTypes();

            // Uses the same node provider identifier that Telvodex2DeviceManager gives the card
            // device type, so the factory is found for that device type.
            DevicesSubDataInterfaceFactoryFactoryProvider.Register(
                Telvodex2DevicesSubDataInterfaceFactoryFactory.Instance,
                Telvodex2CardNetworkNodeProvider.Identifier);

            // Each factory is registered with the general connector provider and again with the
            // provider for its own discovered or manual kind.
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2DiscoveredConnectorConfigurationFactory.Instance);
            ConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2ManualConnectorConfigurationFactory.Instance);
            DiscoveredDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(
                Telvodex2DiscoveredConnectorConfigurationFactory.Instance);
            ManualDataInterfaceConnectorConfigurationsProvider.RegisterConnectorConfigurationFactory(Telvodex2ManualConnectorConfigurationFactory.Instance);
            GenericServiceProvider.Instance.RegisterSingleton<Belrevia.Driver.Communicator>();

            RegisterProto();
        }

        /// <summary>
        /// The post-increment hands out 170000, 170001 and 170002 in call order. Reordering these
        /// calls would change the subtype numbers that previously serialized data was written with,
        /// and each number must be unique among the subtypes of the same base type.
        /// </summary>
        private void RegisterProto()
        {
            var protoId = 170000;

            RuntimeTypeModel.Default[typeof(ConnectorConfigurationBase)].AddSubType(protoId++, typeof(Telvodex2ConnectorConfiguration));
            RuntimeTypeModel.Default[typeof(Telvodex2ConnectorConfiguration)].AddSubType(protoId++, typeof(Telvodex2DiscoveredConnectorConfiguration));
            RuntimeTypeModel.Default[typeof(Telvodex2ConnectorConfiguration)].AddSubType(protoId++, typeof(Telvodex2ManualConnectorConfiguration));
        }

        #endregion Private Methods
    }

    internal partial class Telvodex2DataInterface : SubSystemDevicesDataInterface
    {
        #region Constructors

        internal Telvodex2DataInterface(IEnumerable<IConnectorConfiguration> connectorConfigurations)
            : base(ManagedDataInterfaceName, ManagedDataInterfaceDescription, connectorConfigurations)
        {
        }

        internal Telvodex2DataInterface(XmlReader reader)
            : base(ManagedDataInterfaceName, ManagedDataInterfaceDescription, reader)
        {
        }

        #endregion Constructors

        #region Public Methods

        /// <summary>
        /// Drivers are taken under the lock so concurrent reads do not interleave. Each driver
        /// first re-evaluates firmware compatibility, and only compatible ones are read. A parsed
        /// card is added to the rack matching the read-back rack info, followed by each of its
        /// managed cards. A failed parse adds an error result instead.
        /// </summary>
        public override void ReadConfigurationAndUpdateSubDataInterfaces(LantariaConfiguration configuration, ConcurrentBag<ResultInfo> results,
            ConcurrentBag<DeviceMetadata> metadata, bool handlesDevicesConfigurationConflicts, bool getProtectionConfigurationOnly,
                CancellationToken cancellationToken)
        {
            CheckInitialization();

            lock (_lock)
            {
                // ToList takes a snapshot so the loop works on a fixed set of drivers.
                var connectors = ManagedDataInterfaceDrivers.OfType<Telvodex2DeviceSubDataInterface>().ToList();

                foreach (var connector in connectors)
                {
                    connector.UpdateIsFirmwareDeviceCompatible(results, cancellationToken);

                    if (connector.FirmwareCompatibilityStatus == CompatibilityResult.Compatible)
                    {
                        // The out parameter returns the rack information that is used to pick the
                        // target rack below.
                        var belrevia = Telvodex2DeviceConfiguration.ReadFromDevice(
                            connector.ReadDeviceConfiguration(cancellationToken), out var deviceRackInfo);

                        if (belrevia != null)
                        {
                            var rack = Vm600DeviceConfiguration.GetReadBackMatchingRack(deviceRackInfo, configuration);
                            rack.Cards.Add(belrevia);

                            foreach (var managedCard in belrevia.ManagedCards)
                            {
                                // Each managed card is cast to Vm600RackCompatibleCard, so a
                                // managed card of another type raises InvalidCastException here.
                                rack.Cards.Add((Vm600RackCompatibleCard)managedCard);
                            }
                        }
                        else
                        {
                            results.Add(new ResultInfo(
                                string.Format(Properties.Resources.DataInterfaceConnector_NotConfigured,
                                    connector.DeviceName),
                                Result.Error));
                        }

                        // The result is stored on the connector even when it is null, so a failed
                        // read replaces any earlier configuration.
                        connector.SetReadConfiguration(belrevia);
                    }
                }
            }
        }

        /// <summary>
        /// Every call throws; this interface only reads configurations, and ManagedCommands is
        /// empty accordingly.
        /// </summary>
        public override void SendCommand(ICommandItem commandItem)
        {
            throw new InvalidOperationException(
                $@"{nameof(Telvodex2DataInterface)} is not supposed to send commands to its drivers");
        }

        #endregion Public Methods

        #region Protected Methods

        /// <summary>
        /// Builds the driver for one connector configuration; the reading loop above only processes
        /// drivers of this type.
        /// </summary>
        protected override IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration)
        {
            return new Telvodex2DeviceSubDataInterface(connectorConfiguration);
        }

        #endregion Protected Methods

        #region Public Properties

        public override event EventHandler<ISubSystemDevicesDataInterface, ConfigurationConflictEventArgs>
            ConfigurationConflict;

        public override string Name => ManagedDataInterfaceName;

        public override PackageIdentifier PackageIdentifier => Belrevia.Telvodex2GlobalProvider.PackageId;

        /// <summary>
        /// A new identifier is built on every access from the current drivers' connector
        /// configurations.
        /// </summary>
        public override IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier =>
            new DeviceSubDataInterfaceIdentifier(ManagedDataInterfaceName,
                ManagedDataInterfaceDrivers.Select(c => c.ConnectorConfiguration));

        /// <summary>
        ///     Managed commands by this implementation
        /// </summary>
        public override IEnumerable<ICommandDefinition> ManagedCommands => new ICommandDefinition[] { };

        /// <summary>
        /// A fresh Guid per instance means two interfaces over the same connectors still have
        /// different identifiers.
        /// </summary>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        #endregion

        #region Private Fields

        /// <summary>
        /// One lock per instance; it serializes only reads on the same interface.
        /// </summary>
        private readonly object _lock = new object();

        #endregion Private Fields
    }

    internal class Telvodex2DevicesSubDataInterfaceFactory
        : IDevicesSubDataInterfaceFactory
    {
        #region Public Fields

        public static Telvodex2DevicesSubDataInterfaceFactory Instance = new Telvodex2DevicesSubDataInterfaceFactory();

        #endregion Public Fields

        #region Private Constructors

        private Telvodex2DevicesSubDataInterfaceFactory()
        {
        }

        #endregion Private Constructors

        #region Public Methods

        /// <summary>
        /// A null argument returns null. Otherwise, configurations of other device types are
        /// dropped silently: a list of one Telvodex2 discovered configuration and one configuration
        /// of another type yields an interface with only the first.
        /// </summary>
        public ISubSystemDevicesDataInterface? CreateSubDataInterface(IEnumerable<IConnectorConfiguration> connectorsConfigurations)
        {
            if (connectorsConfigurations != null)
            {
                return new Telvodex2DataInterface(connectorsConfigurations.OfType<Telvodex2ConnectorConfiguration>());
            }

            return null;
        }

        public ISubSystemDevicesDataInterface CreateSubDataInterface(XmlReader reader)
            => new Telvodex2DataInterface(reader);

        #endregion Public Methods

        #region Public Properties

        public PackageIdentifier PackageIdentifier => Belrevia.Telvodex2GlobalProvider.PackageId;

        #endregion Public Properties
    }

    internal class Telvodex2DevicesSubDataInterfaceFactoryFactory
        : IDevicesSubDataInterfaceFactoryFactory
    {
        #region Public Fields

        public static Telvodex2DevicesSubDataInterfaceFactoryFactory Instance = new Telvodex2DevicesSubDataInterfaceFactoryFactory();

        #endregion Public Fields

        #region Private Constructors

        private Telvodex2DevicesSubDataInterfaceFactoryFactory()
        {
        }

        #endregion Private Constructors

        #region Public Methods

        /// <summary>
        /// Returns the shared factory instance rather than creating a new factory on each call.
        /// </summary>
        public IDevicesSubDataInterfaceFactory Create()
            => Telvodex2DevicesSubDataInterfaceFactory.Instance;

        /// <summary>
        /// Applies only to the card type registered by Telvodex2DeviceManager.
        /// </summary>
        public bool IsApplicable(DevicesInfo.DeviceTypeInformation deviceTypeInformation)
            => Telvodex2DeviceManager.Telvodex2Type.Equals(deviceTypeInformation);

        #endregion Public Methods

        #region Public Properties

        /// <summary>
        /// The name under which this data interface is serialized and looked up.
        /// </summary>
        public string DevicesSubDataInterfaceSerializationName => XmlNames.Telvodex2DataInterface;

        #endregion
    }
}
