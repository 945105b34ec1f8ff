/*
 * Serializes an Mpc4g2StandardDevice into indented XML strings. It produces two documents: the
 * device configuration and a CymeDor readback configuration. The public overrides accept any
 * IXnpDevice, reject other device types, and pass the cast device to private static writers. Those
 * writers build the XML in a StringBuilder through an XmlWriter. The device document is written as
 * one ordered pass over inputs, processing blocks, logical functions and outputs, and it throws
 * NotSupportedException if an active input channel or processing block was left unwritten. The
 * type is reached only through the lazily created Instance singleton, which has no
 * synchronization.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    using System;
    using System.Linq;
    using System.Text;
    using System.Xml;

    using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
    using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Relays;
    using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

    /// <summary>
    /// Configuration of MPSG2 standard.
    /// </summary>
    public partial class Mpc4g2StandardDeviceProtectionConfiguration : Mpc4g2StandardDeviceConfigurationBase
    {
        /// <summary>
        /// The schema namespace.
        /// </summary>
        public const string SCHEMA_NAMESPACE = "ui5:ch.AlraBex.VM600.MPSG2.Configuration";

        /// <summary>
        /// The file namespace.
        /// </summary>
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2Standard.SerializationForDevice.Mpc4g2StandardDeviceConfiguration.xsd";

        /// <summary>
        /// The protection schema version.
        /// </summary>
        public const int PROTECTION_SCHEMA_VERSION = 9;

        /// <summary>
        /// The instance
        /// </summary>
        private static Mpc4g2StandardDeviceProtectionConfiguration _instance;

        /// <summary>
        /// Prevents a default instance of the <see cref="Mpc4g2StandardDeviceProtectionConfiguration"/> class from being created.
        /// </summary>
        private Mpc4g2StandardDeviceProtectionConfiguration()
        {
        }

        /// <summary>
        /// Gets the instance.
        /// </summary>
        public static Mpc4g2StandardDeviceProtectionConfiguration Instance => _instance ?? (_instance = new Mpc4g2StandardDeviceProtectionConfiguration());

        /// <inheritdoc />
        public override string SchemaNamespace => SCHEMA_NAMESPACE;

        /// <inheritdoc />
        public override string FileNamespace => FILE_NAMESPACE;

        /// <inheritdoc />
        public override string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId = null)
        {
            var mpsg2Device = device as Mpc4g2StandardDevice;
            // A null device also fails the `is not` test, so null and every other device type
            // throw NotSupportedException before the typed overload runs.
            if (device is not Mpc4g2StandardDevice)
            {
                throw new NotSupportedException();
            }

            // The activation time is dropped here; the device document depends only on the device
            // and the configuration id.
            return WriteForDevice(mpsg2Device, configId);
        }

        /// <inheritdoc />
        public override string WriteForCymeDor(IXnpDevice device, DateTime activationDateTime)
        {
            var mpsg2Device = device as Mpc4g2StandardDevice;
            if (device is not Mpc4g2StandardDevice)
            {
                throw new NotSupportedException();
            }

            // Only the activation time is forwarded; the CymeDor document takes no configuration
            // id.
            return WriteForCymeDor(mpsg2Device, activationDateTime);
        }

        /// <summary>
        /// Writes the for device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="configId">The configuration id.</param>
        /// <returns>
        /// The xml string.
        /// </returns>
        private static string WriteForDevice(Mpc4g2StandardDevice device, int? configId = null)
        {
            // The XML has no declaration, is indented, and puts each attribute on its own line, so
            // the output is a bare element tree.
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true };
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, settings))
            {
                // When the caller gives no configId, a random one from Mpc4g2SerializationHelper
                // is written into the ConfigID attribute.
                WriteForDevice(device, writer, configId ?? Mpc4g2SerializationHelper.GenerateRandomConfigId());
            }

            // The string is read only after the using block has disposed the writer, so all
            // buffered output has reached the StringBuilder.
            return sb.ToString();
        }

        /// <summary>
        /// Writes for CymeDor.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="activationDateTime">The activation date and time.</param>
        /// <returns>
        /// The xml string.
        /// </returns>
        private static string WriteForCymeDor(Mpc4g2StandardDevice device, DateTime activationDateTime)
        {
            var settings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true };
            var sb = new StringBuilder();
            using (var writer = XmlWriter.Create(sb, settings))
            {
                WriteCymeDorReadbackConfiguration(writer, device, activationDateTime, 1);
            }

            return sb.ToString();
        }

        /// <summary>
        /// Writes for device.
        /// </summary>
        /// <param name="device">The device.</param>
        /// <param name="writer">The writer.</param>
        /// <param name="configId">The configuration identifier.</param>
        private static void WriteForDevice(Mpc4g2StandardDevice device, XmlWriter writer, int configId)
        {
            // The nesting is Configuration, then MainBoard, then Inputs, ProcessingBlocks and
            // LogicalFunctions in that order, with Outputs written inside LogicalFunctions.
            writer.WriteStartElement("Configuration");
            writer.WriteAttributeString("ConfigID", configId);
            writer.WriteAttributeString("RackId", device.Rack.Id);
            writer.WriteAttributeString("RackName", device.Rack.Name);
            writer.WriteAttributeString("RackType", device.Rack.RackType);
            writer.WriteAttributeString("SerialNumber", device.SerialNumber);
            writer.WriteAttributeString("SchemaVersion", PROTECTION_SCHEMA_VERSION);
            writer.WriteStartElement("MainBoard");
            writer.WriteAttributeString("SlotNumber", device.SlotNumber);
            writer.WriteStartElement("Inputs");
            // The candidate list holds the active input channels of active single channels,
            // without dynamic channel references. It is a List so that each writer loop below can
            // remove the channels it has written.
            var inputChannels = device.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(m => m.InputChannel).Where(c => c.IsActive && !(c is Mpc4g2DynamicInputChannelReference)).ToList();

            // Dynamic channels are written first, ordered by InputId. Each loop enumerates a
            // ToArray snapshot, because removing items from the list behind a lazy query during
            // enumeration would throw InvalidOperationException.
            var dynamicInputChannels = inputChannels.OfType<Mpc4g2DynamicInputChannel>().OrderBy(c => c.InputId);
            foreach (var dic in dynamicInputChannels.ToArray())
            {
                Mpc4g2StandardDeviceConfigurationBase.WriteForDevice(dic, writer);
                inputChannels.Remove(dic);
            }

            // Tacho channels are written only when their channel's processing block is a speed
            // processing block. Any other tacho channel stays in the list and causes the exception
            // below.
            var tachoInputChannels = inputChannels.OfType<Mpc4g2TachoInputChannel>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock);
            foreach (var dic in tachoInputChannels.ToArray())
            {
                Mpc4g2StandardDeviceConfigurationBase.WriteForDevice(dic, writer);
                inputChannels.Remove(dic);
            }

            // Tacho channel references follow the same speed-processing-block rule as tacho
            // channels.
            var tachoInputChannelReferences = inputChannels.OfType<Mpc4g2TachoInputChannelReference>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock);
            foreach (var dic in tachoInputChannelReferences.ToArray())
            {
                Mpc4g2StandardDeviceConfigurationBase.WriteForDevice(dic, writer);
                inputChannels.Remove(dic);
            }

            // Quasi-static channels are written last, through this class's own overload rather
            // than the base class writer.
            var quasiStaticInputChannels = inputChannels.OfType<Mpc4g2QuasiStaticInputChannel>();
            foreach (var qsic in quasiStaticInputChannels.ToArray())
            {
                WriteForDevice(qsic, writer);
                inputChannels.Remove(qsic);
            }

            // Any channel still left means its type or processing block has no writer here. For
            // example, an active tacho channel whose block is not a speed block stops the whole
            // serialization.
            if (inputChannels.Count > 0)
            {
                throw new NotSupportedException("Inputchannels Missing");
            }

            writer.WriteEndElement(); // Inputs
            writer.WriteStartElement("ProcessingBlocks");

            // The three writers run in a fixed order: auxiliary, then dynamic, then multi.
            // Together they must leave this list empty, because any active block still in it
            // raises NotSupportedException.
            var processingBlocks = device.UserProcessingBlocks.Where(pb => pb.IsActive).ToList();
            WriteAuxiliaryProcessings(writer, processingBlocks);
            WriteDynamicProcessings(writer, processingBlocks);
            WriteMultiProcessings(writer, processingBlocks);
            if (processingBlocks.Count > 0)
            {
                throw new NotSupportedException("Not all processings written");
            }

            writer.WriteEndElement(); // Processings
            writer.WriteStartElement("LogicalFunctions");
            // Only elements that are both in ActiveElements and flagged IsActive are passed on.
            var logicalFunctions = device.LogicalFunctions.ActiveElements.Where(f => f.IsActive).ToList();
            WriteLogicalFunctions(writer, logicalFunctions);
            // Outputs are written in this order: analog outputs, standard relays, remote RLC16
            // relays, RLC status inputs, then the fault relay.
            writer.WriteStartElement("Outputs");
            foreach (var ao in device.AnalogOutputs.ActiveElements.Where(o => o.IsActive))
            {
                WriteForDevice(ao, writer);
            }

            foreach (var r in device.Relays.ActiveElements.OfType<Mpc4g2StandardRelay>().Where(r => r.IsActive))
            {
                WriteForDevice(r, writer);
            }

            // Remote RLC16 relays come from the configuration helper rather than from
            // device.Relays, and the device is passed along with each relay.
            foreach (var r in ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global.Mpc4g2ConfigurationHelper.GetRemoteRlc16Relays(device).Where(r => r.IsActive))
            {
                WriteForDevice(device, r, writer);
            }

            WriteRlcStatusInput(device, writer);

            WriteFaultRelay(device, writer);

            // This closes the Outputs element.
            writer.WriteEndElement();

            writer.WriteEndElement(); // logical functions
            writer.WriteEndElement(); // Main board
            writer.Flush();
        }

        private static void WriteRlcStatusInput(Mpc4g2StandardDevice device, XmlWriter writer)
        {
            // Only the connections of this device's slot on the rack's system bus with connection
            // type Status are kept. Each one becomes an RlcStatusInput element.
            var rlcStatus = device.Rack.SystemBusUsage.GetDevicesConnections(device.SlotNumber)
                .Where(c => c.ConnectionType == Lantaria.Common.Configuration.Bus.Descriptors.ConnectionType.Status);

            foreach (var rlc in rlcStatus)
            {
                writer.WriteStartElement("RlcStatusInput");
                // Single() throws InvalidOperationException when a status connection uses no lines
                // or more than one line.
                writer.WriteAttributeString("LineNumber", rlc.GetUsedLines().Single().LineNumber);
                writer.WriteEndElement();
            }
        }

        private static void WriteFaultRelay(Mpc4g2StandardDevice device, XmlWriter writer)
        {
            // SingleOrDefault throws if the active relays contain more than one fault relay. With
            // none, no FaultRelay element is written.
            var faultRelay = device.Relays.ActiveElements.OfType<Mpc4g2FaultRelay>().SingleOrDefault();
            if (faultRelay != null)
            {
                writer.WriteStartElement("FaultRelay");
                writer.WriteAttributeString("InputType", FaultRelayInputTypeToDeviceValue(faultRelay.InputType));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Converts to relay location to a device value.
        /// </summary>
        /// <param name="relayLocation">The relay location.</param>
        /// <returns>
        /// the MPSE value.
        /// </returns>
        /// <exception cref="NotSupportedException">Not supported</exception>
        /// <exception cref="ArgumentOutOfRangeException">relayLocation - null</exception>
        private static string ToDeviceValue(Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation relayLocation)
        {
            // The mapping is Ioc4 to "0", OcBus to "1" and RawBus to "2". Unknown raises
            // NotSupportedException, and any value outside the enum raises
            // ArgumentOutOfRangeException.
            switch (relayLocation)
            {
                case ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.Ioc4:
                    return "0";
                case ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.OcBus:
                    return "1";
                case ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.RawBus:
                    return "2";
                case ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.Unknown:
                    throw new NotSupportedException();
                default:
                    throw new ArgumentOutOfRangeException(nameof(relayLocation), relayLocation, null);
            }
        }

        /// <summary>
        /// Determines the relay location from cross connection infos.
        /// </summary>
        /// <param name="busType">Type of the bus.</param>
        /// <returns>
        /// The corresponding relay location.
        /// </returns>
        /// <exception cref="NotSupportedException">Not supported enum: null</exception>
        /// <exception cref="ArgumentOutOfRangeException">busType - null</exception>
        private static Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation BusTypeToRelayLocation(Lantaria.Common.Configuration.Bus.Descriptors.BusType busType)
        {
            // The mapping is RawBus to RawBus and OcBus to OcBus. Unknown raises
            // NotSupportedException, and every other BusType value raises
            // ArgumentOutOfRangeException.
            switch (busType)
            {
                case Lantaria.Common.Configuration.Bus.Descriptors.BusType.Unknown:
                    throw new NotSupportedException();
                case Lantaria.Common.Configuration.Bus.Descriptors.BusType.RawBus:
                    return ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.RawBus;
                case Lantaria.Common.Configuration.Bus.Descriptors.BusType.OcBus:
                    return ch.AlraBex.Lantaria.Vm600.Configuration.Relay.Vm600RelayLocation.OcBus;
                default:
                    throw new ArgumentOutOfRangeException(nameof(busType), busType, null);
            }
        }
    }
}
