/*
 * Turns the active configuration of a Mpc4g2SilDevice into indented XML text for the device, and
 * into a readback variant for CymeDor. A lazily created singleton also exposes the schema
 * namespace and the location of the embedded XSD. The public overrides check the device type and
 * then hand off to private static writers. The device writer builds a Mpc4g2Sil root carrying the
 * rack identity, followed by InputChannels, Tasks and Logic/Outputs sections. Channels and
 * processing blocks are taken off working lists type by type, and any item left over raises
 * NotSupportedException, so each active item must match a type the schema supports.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Descriptors;
using ch.AlraBex.Lantaria.Common.Configuration.Bus.Usages;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2.Configuration.Global;
using ch.AlraBex.Lantaria.Vm600.Configuration.Relay;
using ch.AlraBex.Lantaria.Vm600.Rlc16.Configuration.Relays;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    public partial class Mpc4g2SilDeviceProtectionConfiguration : Mpc4g2SilDeviceConfigurationBase
    {
        #region Fields

        /// <summary>
        /// Stays null until Instance is first read, and from then on holds the one object that
        /// Instance returns.
        /// </summary>
        private static Mpc4g2SilDeviceProtectionConfiguration _instance;
        public const string SCHEMA_NAMESPACE = "ui5:ch.AlraBex.VM600.MPSG2.Configuration";
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2Sil.SerializationForDevice.Mpc4g2SilDeviceConfiguration.xsd";
        /// <summary>
        /// Written as the Version attribute of the root element.
        /// </summary>
        public const int PROTECTION_SCHEMA_VERSION = 9;

        #endregion

        #region Constructors

        /// <summary>
        /// Private, so the only way to get an instance is through Instance.
        /// </summary>
        private Mpc4g2SilDeviceProtectionConfiguration()
        {
        }

        #endregion

        #region Properties

        public static Mpc4g2SilDeviceProtectionConfiguration Instance
        {
            // The first read creates the object, and every later read returns that same object.
            get { return _instance ?? (_instance = new Mpc4g2SilDeviceProtectionConfiguration()); }
        }

        /// <summary>
        /// Gets the schema namespace, used to verify that the XML document to be validated has the right namespace.
        /// </summary>
        public override string SchemaNamespace
        {
            get { return SCHEMA_NAMESPACE; }
        }

        /// <summary>
        /// Gets the file namespace. Used to locate the XSD file in the assembly.
        /// </summary>
        public override string FileNamespace
        {
            get { return FILE_NAMESPACE; }
        }

        #endregion

        #region Methods

        /// <summary>
        /// activationDateTime is ignored on this path. Any device that is not a Mpc4g2SilDevice
        /// raises NotSupportedException, and so does null, because a null reference fails the type
        /// test.
        /// </summary>
        public override string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId)
        {
            var esDevice = device as Mpc4g2SilDevice;
            if (!(device is Mpc4g2SilDevice))
                throw new NotSupportedException();
            return WriteForDevice(esDevice, configId);
        }

        /// <summary>
        /// Does the same type check as WriteForDevice, but forwards activationDateTime to the
        /// readback writer.
        /// </summary>
        public override string WriteForCymeDor(IXnpDevice device, DateTime activationDateTime)
        {
            var esDevice = device as Mpc4g2SilDevice;
            if (!(device is Mpc4g2SilDevice))
                throw new NotSupportedException();
            return WriteForCymeDor(esDevice, activationDateTime);
        }

        private static string WriteForDevice(Mpc4g2SilDevice device, int? configId)
        {
            // The output has no XML declaration, and each attribute is placed on its own indented
            // line.
            var xmlSettings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
            };
            var description = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(description, xmlSettings))
            {
                // A null configId is replaced by a random id. Disposing the writer flushes it, so
                // the builder is complete when ToString runs.
                WriteForDevice(device, writer, configId ?? Mpc4g2SerializationHelper.GenerateRandomConfigId());
            }
            return description.ToString();
        }

        /// <summary>
        /// Nesting is root &gt; InputChannels &gt; Channels, then Tasks, then Logic, with Outputs
        /// inside Logic. The end-element calls have to match this order exactly.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDevice device, XmlWriter writer, int configId)
        {
            writer.WriteStartElement("Mpc4g2Sil");
            writer.WriteAttributeString("ConfigId", configId);
            writer.WriteAttributeString("VmRackId", device.Rack.Id);
            writer.WriteAttributeString("VmRackName", device.Rack.Name);
            writer.WriteAttributeString("VmRackType", device.Rack.RackType);
            writer.WriteAttributeString("VmSerialNumber", device.SerialNumber);
            writer.WriteAttributeString("Version", PROTECTION_SCHEMA_VERSION);

            writer.WriteStartElement("InputChannels");
            writer.WriteAttributeString("MpcSlotNumber", device.SlotNumber);

            writer.WriteStartElement("Channels");
            // This is a working list: the input channels of active single channels that are
            // themselves active, with dynamic input channel references left out. Each loop below
            // removes what it writes.
            List<IMpc4g2InputChannel> rawInputChannels = device.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(m => m.InputChannel).Where(c => c.IsActive && !(c is Mpc4g2DynamicInputChannelReference)).ToList();
            // Dynamic channels come first, in InputId order, so InputIds 3 and 1 are written as 1
            // then 3. ToArray takes a snapshot, so removing items from the list does not disturb
            // the loop.
            foreach (Mpc4g2DynamicInputChannel dynamicInputChannel in rawInputChannels.OfType<Mpc4g2DynamicInputChannel>().OrderBy(c => c.InputId).ToArray())
            {
                WriteForDevice(dynamicInputChannel, writer);
                rawInputChannels.Remove(dynamicInputChannel);
            }
            // A tacho channel is written only when its channel's processing block is a speed
            // block. Otherwise it stays in the list and triggers the exception below.
            foreach (Mpc4g2TachoInputChannel tachoChannel in rawInputChannels.OfType<Mpc4g2TachoInputChannel>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToArray())
            {
                WriteForDevice(tachoChannel, writer);
                rawInputChannels.Remove(tachoChannel);
            }
            // Tacho references follow the same speed-block rule as tacho channels.
            foreach (Mpc4g2TachoInputChannelReference tachoChannelReference in rawInputChannels.OfType<Mpc4g2TachoInputChannelReference>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToArray())
            {
                WriteForDevice(tachoChannelReference, writer);
                rawInputChannels.Remove(tachoChannelReference);
            }
            foreach (Mpc4g2QuasiStaticInputChannel channel in rawInputChannels.OfType<Mpc4g2QuasiStaticInputChannel>().ToArray())
            {
                WriteForDevice(channel, writer);
                rawInputChannels.Remove(channel);
            }
            // Whatever is left here matched none of the loops, so an exception is thrown. The
            // method then returns no string, and the partial XML is never used.
            if (rawInputChannels.Count > 0)
                throw new NotSupportedException(@"A channel type that is not in the Sil schema has been found");
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("Tasks");
            // Implicit processing blocks are not necessary, the generation engine finds them
            var processingBlocks = device.UserProcessingBlocks.Where(pb => pb.IsActive).ToList();
            // All three helpers get the same list. Any block still in it after they run raises
            // NotSupportedException.
            WriteAuxiliaryProcessings(writer, processingBlocks);
            WriteDynamicProcessings(writer, processingBlocks);
            WriteMultiProcessings(writer, processingBlocks);
            if (processingBlocks.Count > 0)
                throw new NotSupportedException(@"A processing type that is not in the Sil schema has been found");
            writer.WriteEndElement();

            writer.WriteStartElement("Logic");

            // Logical functions are written before the nested Outputs element, so they come first
            // inside Logic.
            var logicalFunctions = device.LogicalFunctions.ActiveElements.Where(f => f.IsActive).ToList();
            WriteLogicalFunctions(writer, logicalFunctions);

            // Outputs are written in this order: analog outputs, local relays, remote Rlc16
            // relays, status inputs, then the fault relay.
            writer.WriteStartElement("Outputs");
            foreach (var output in device.AnalogOutputs.ActiveElements.Where(o => o.IsActive))
                WriteForDevice(output, writer);
            foreach (var relay in device.Relays.ActiveElements.OfType<Mpc4g2SilRelay>().Where(r => r.IsActive))
                WriteForDevice(relay, writer);
            // Remote Rlc16 relays also need the owning device, unlike the local outputs.
            foreach (var rlc16Relay in device.GetRemoteRlc16Relays().Where(r => r.IsActive))
                WriteForDevice(device, rlc16Relay, writer);
            WriteRlcStatusInput(device, writer);
            WriteFaultRelay(device, writer);
            writer.WriteEndElement();

            writer.WriteEndElement();

            writer.WriteEndElement();

            // Flushes pending output into the StringBuilder before the caller disposes the writer.
            writer.Flush();
        }

        private static string WriteForCymeDor(Mpc4g2SilDevice device, DateTime activationDateTime)
        {
            var xmlSettings = new XmlWriterSettings
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
            };
            var description = new StringBuilder();
            using (XmlWriter writer = XmlWriter.Create(description, xmlSettings))
            {
                // No config id is involved here; the readback is written with a fixed last
                // argument of 1.
                WriteCymeDorReadbackConfiguration(writer, device, activationDateTime, 1);
            }
            return description.ToString();
        }

        private static void WriteRlcStatusInput(Mpc4g2SilDevice device, XmlWriter writer)
        {
            // Each Status connection for this device's slot produces one RlcStatusInput element.
            // Single throws if a connection uses zero lines or more than one.
            IEnumerable<ConnectionUsage> devicesConnections = device.Rack.SystemBusUsage.GetDevicesConnections(device.SlotNumber);
            foreach (ConnectionUsage connecionUsage in devicesConnections.Where(c => c.ConnectionType == ConnectionType.Status))
            {
                writer.WriteStartElement("RlcStatusInput");
                SystemBusLineDescriptor statusBusLine = connecionUsage.GetUsedLines().Single();
                writer.WriteAttributeString("StatusBusLine", statusBusLine.LineNumber);
                writer.WriteEndElement();
            }
        }

        private static void WriteFaultRelay(Mpc4g2SilDevice device, XmlWriter writer)
        {
            // With no fault relay, no element is written. With more than one, SingleOrDefault
            // throws InvalidOperationException.
            var faultRelay = device.Relays.ActiveElements.OfType<Mpc4g2FaultRelay>().SingleOrDefault();
            if (faultRelay != null)
            {
                writer.WriteStartElement("FaultRelay");
                writer.WriteAttributeString("InputType", FaultRelayInputTypeToDeviceValue(faultRelay.InputType));
                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Maps a relay location to its device string. Unknown raises NotSupportedException, and
        /// any value outside the enum raises ArgumentOutOfRangeException.
        /// </summary>
        private static string ToDeviceValue(Vm600RelayLocation relayLocation)
        {
            switch (relayLocation)
            {
                case Vm600RelayLocation.Ioc4:
                    return "Ioc4";
                case Vm600RelayLocation.OcBus:
                    return "OcBus";
                case Vm600RelayLocation.RawBus:
                    return "RawBus";
                case Vm600RelayLocation.Unknown:
                    throw new NotSupportedException();
                default:
                    throw new ArgumentOutOfRangeException(@"relayLocation", relayLocation, null);
            }
        }

        /// <summary>
        /// Only RawBus and OcBus map to a relay location. Unknown and Accessory raise
        /// NotSupportedException, and undefined values raise ArgumentOutOfRangeException.
        /// </summary>
        private static Vm600RelayLocation BusTypeToRelayLocation(BusType busType)
        {
            switch (busType)
            {
                case BusType.Unknown:
                case BusType.Accessory:
                    throw new NotSupportedException();
                case BusType.RawBus:
                    return Vm600RelayLocation.RawBus;
                case BusType.OcBus:
                    return Vm600RelayLocation.OcBus;
                default:
                    throw new ArgumentOutOfRangeException(@"busType", busType, null);
            }
        }

        #endregion
    }
}
