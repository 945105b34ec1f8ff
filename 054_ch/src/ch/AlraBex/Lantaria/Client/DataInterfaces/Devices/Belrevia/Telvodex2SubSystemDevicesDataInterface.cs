/*
 * Manages the per-card Belrevia sub data interfaces and gathers their configurations into the
 * client configuration. It is built either from connector configurations or from an XML reader.
 * ReadConfiguration reads each compatible card and places it, with the cards it manages, into the
 * matching VM600 rack. It also records the card, or null, on that card's driver. The subsystem
 * offers no commands, and SendCommand throws for every command item.
 */
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataInterfaces.Devices;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Commands;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600.SerializationForDevice;
using ch.AlraBex.Lantaria.Configuration.Belrevia;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.Belrevia;
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Linq;
using System.Xml;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia
{
    internal class Telvodex2SubSystemDevicesDataInterface : SubSystemDevicesDataInterface
    {
        public override string Name => "Belrevia";

        public override PackageIdentifier PackageIdentifier => Telvodex2GlobalProvider.PackageId;

        /// <summary>
        /// The identifier is rebuilt on each read from the class name and the configurations of the
        /// drivers currently managed.
        /// </summary>
        public override IDeviceSubDataInterfaceIdentifier SubDataInterfaceIdentifier => (IDeviceSubDataInterfaceIdentifier)new DeviceSubDataInterfaceIdentifier(this.GetType().Name, (IEnumerable<IConnectorConfiguration>)this.ManagedDataInterfaceDrivers.Select<IDeviceSubDataInterface, IConnectorConfiguration>((Func<IDeviceSubDataInterface, IConnectorConfiguration>)(c => c.ConnectorConfiguration)));

        internal Telvodex2SubSystemDevicesDataInterface(IEnumerable<IConnectorConfiguration> connectorConfigurations)
          : base("ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.SubSystemDevicesDataInterface", "ch.AlraBex.Lantaria.Client.DataInterfaces.Devices.Belrevia.Telvodex2DevicesSubDataInterface", connectorConfigurations)
        {
        }

        /// <summary>
        /// The prefix and element name passed here must match the persistence definitions, or the
        /// stored element would not be found.
        /// </summary>
        internal Telvodex2SubSystemDevicesDataInterface(XmlReader reader)
          : base("telvodex2devices", "Telvodex2DevicesSubDataInterface", reader)
        {
        }

        public override IEnumerable<ICommandDefinition> ManagedCommands => Enumerable.Empty<ICommandDefinition>();

        /// <summary>
        /// A new GUID is drawn per instance, so the identifier is not stable across reloads.
        /// </summary>
        public override DataHandlerIdentifier Identifier { get; } = new DataHandlerIdentifier(Guid.NewGuid());

        /// <summary>
        /// Serializes concurrent ReadConfiguration calls on the same instance.
        /// </summary>
        private readonly object _lock = new object();

        public override void ReadConfiguration(LantariaConfiguration configuration, IIdProvider provider, ConcurrentBag<ResultInfo> results)
        {
            // Runs before the lock is taken.
            this.CheckInitialization();
            lock (this._lock)
            {
                // Only drivers that passed the compatibility check are read; OfType skips any
                // driver not of the Belrevia kind.
                foreach (Telvodex2DeviceSubDataInterface dataInterfaceDriver in this.GetCompatibleDataInterfaceDrivers(results).OfType<Telvodex2DeviceSubDataInterface>())
                {
                    // Returns the card, or null when the device holds no usable configuration, and
                    // fills rackInfo for the rack lookup.
                    Telvodex2Card telvodex2Card = Telvodex2DeviceConfiguration.ReadFromDevice(dataInterfaceDriver.ReadDeviceConfiguration(), out DeviceRackInfo rackInfo);
                    if (telvodex2Card != null)
                    {
                        // Finds the read-back rack for this rack info within the given
                        // configuration, using the id provider.
                        Vm600Rack readBackMatchingRack = Vm600DeviceConfiguration.GetReadBackMatchingRack(rackInfo, configuration, provider);
                        // The Belrevia card goes into the matching rack first, followed by every card
                        // it manages, so the rack holds the whole card group.
                        readBackMatchingRack.Cards.Add((Vm600RackCompatibleCard)telvodex2Card);
                        foreach (IVm600ManageableCard manageableCard in (IEnumerable<IVm600ManageableCard>)telvodex2Card.ManagedCards)
                            readBackMatchingRack.Cards.Add((Vm600RackCompatibleCard)manageableCard);
                    }
                    else
                        results.Add(new ResultInfo(string.Format(Resources.DataInterfaceConnector_NotConfigured, (object)dataInterfaceDriver.DeviceName)));
                    // Called for both outcomes, so a device without a configuration is recorded
                    // with null.
                    dataInterfaceDriver.SetReadConfiguration((IDevice)telvodex2Card);
                }
            }
        }

        /// <summary>
        /// A null commandItem gives an empty type name in the message.
        /// </summary>
        public override void SendCommand(ICommandItem commandItem) => throw new InvalidOperationException("The command item " + commandItem?.GetType().Name + " is not supported by the Belrevia Concentrators");

        /// <summary>
        /// Called once for each connector configuration the base class manages.
        /// </summary>
        protected override IDeviceSubDataInterface CreateDriver(IConnectorConfiguration connectorConfiguration) => (IDeviceSubDataInterface)new Telvodex2DeviceSubDataInterface(connectorConfiguration);
    }
}
