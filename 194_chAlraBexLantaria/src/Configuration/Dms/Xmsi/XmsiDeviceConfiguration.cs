/*
 * Serializes an Xmsi module's configuration into the XML document the device loads, and reads
 * single values back from such a document. A public WriteForDevice overload creates or receives an
 * XmlWriter and opens the XmsiModule root. It then writes communication interfaces, logical
 * functions, relays and the shared persisted configuration in that fixed order before closing the
 * root. Private WriteForDevice overloads, chosen by argument type, handle each interface, slot,
 * register, boolean entity and function input, and the ToDeviceValue overloads turn enums into the
 * device's attribute strings. An unsupported type or enum value throws, which stops the write
 * partway, so the target's contents must then be treated as incomplete.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Communication;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Modbus;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Goose.Registers;
using ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.Registers;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;


namespace ch.AlraBex.Lantaria.Configuration.Dms.Xmsi
{
    /// <summary>
    /// Implements IXnpDeviceConfiguration for Xmsi modules. The instance members serve the
    /// interface, while every serialization helper is static, so callers can also write a document
    /// without going through the singleton.
    /// </summary>
    public class XmsiDeviceConfiguration : IXnpDeviceConfiguration
    {
        /// <summary>
        /// Evolution step used for writing and validating; the public writer chain and
        /// ValidateDeviceConfiguration both pass this same value.
        /// </summary>
        private const int CURRENT_STEP = 0;

        /// <summary>
        /// Local name of the root element. GetConfigId and GetSoftwareConfiguration compare against
        /// the literal "XmsiModule" rather than this constant, so renaming the root means changing
        /// all three places.
        /// </summary>
        private const string LOCAL_NAME = "XmsiModule";

        /// <summary>
        /// Created lazily by Instance on first access and kept for the lifetime of the process.
        /// </summary>
        private static XmsiDeviceConfiguration _instance;

        /// <summary>
        /// Written as the root's formatVersion attribute on every document this class produces.
        /// </summary>
        public const int SCHEMA_VERSION = 7;

        /// <summary>
        /// Returned by MinSchemaWithNewPersistance; it equals SCHEMA_VERSION, so documents in the
        /// current format already meet this minimum.
        /// </summary>
        public const int MIN_SCHEMA_WITH_NEW_PERSISTANCE = 7;

        /// <summary>
        /// Namespace of the root element; it is also written as an explicit xmlns attribute and
        /// passed to schema validation.
        /// </summary>
        public const string SCHEMA_NAMESPACE = "ch.AlraBex.Lantaria.Xmsi.Configuration";

        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Configuration.Xmsi.SerializationForDevice.XmsiModuleConfiguration.xsd";

        /// <summary>
        /// Created on first read and reused afterwards; the private constructor makes this property
        /// the only way to obtain an instance.
        /// </summary>
        public static XmsiDeviceConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmsiDeviceConfiguration();
                }

                return _instance;
            }
        }

        public int MinSchemaWithNewPersistance
        {
            get { return MIN_SCHEMA_WITH_NEW_PERSISTANCE; }
        }

        private XmsiDeviceConfiguration()
        {
        }

        /// <summary>
        /// Interface entry point. Only DmsXmsiModule devices are accepted; a null device also fails
        /// the type test and so throws NotSupportedException. The result is the string form of the
        /// document, written without a persistence filter.
        /// </summary>
        public string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId = null)
        {
            var module = device as DmsXmsiModule;

            if (!(device is DmsXmsiModule))
            {
                throw new NotSupportedException();
            }

            // The cast selects the string-returning overload; a bare null would match both the
            // Stream and the PersistanceFilterSet overloads and would not compile.
            return WriteForDevice(module, (PersistanceFilterSet)null);
        }


        /// <summary>
        /// Writes the document straight into a caller-owned stream as UTF-8, with no filter set.
        /// Disposing the writer at the end of the using block flushes it but leaves the stream
        /// open, because CloseOutput keeps its default of false.
        /// </summary>
        public static void WriteForDevice(DmsXmsiModule module, Stream stream)
        {

            // The declaration is omitted, so the output begins directly with the root element.
            // Indent together with NewLineOnAttributes places every attribute on its own line.
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
                Encoding = Encoding.UTF8,
            };
            using (XmlWriter xmlWriter = XmlWriter.Create(stream, settings))
            {
                WriteForDevice(module, xmlWriter, null);
            }
        }



        /// <summary>
        /// Builds the document in memory and returns it as text. No Encoding is set because a
        /// StringBuilder target holds .NET strings, and the declaration that would name an encoding
        /// is omitted anyway.
        /// </summary>
        public static string WriteForDevice(DmsXmsiModule module, PersistanceFilterSet filterSet = null)
        {
            XmlWriterSettings settings = new XmlWriterSettings()
            {
                Indent = true,
                OmitXmlDeclaration = true,
                NewLineOnAttributes = true,
            };
            StringBuilder builder = new StringBuilder();
            using (XmlWriter xmlWriter = XmlWriter.Create(builder, settings))
            {
                WriteForDevice(module, xmlWriter, filterSet);
            }

            // Read only after the using block has ended, so the writer's final flush has already
            // reached the builder.
            return builder.ToString();
        }

        /// <summary>
        /// Fixes the evolution step to CURRENT_STEP; a caller that needs another step uses the
        /// four-argument overload.
        /// </summary>
        public static void WriteForDevice(DmsXmsiModule module, XmlWriter writer, PersistanceFilterSet filterSet)
        {
            WriteForDevice(module, writer, CURRENT_STEP, filterSet);
        }

        /// <summary>
        /// Root writer shared by every public path. The caller owns the writer and must have it
        /// positioned where an element may start. On return the XmsiModule element has been closed
        /// and the writer flushed; on an exception the element is left open.
        /// </summary>
        public static void WriteForDevice(DmsXmsiModule module, XmlWriter writer, int evolution,
            PersistanceFilterSet filterSet)
        {
            writer.WriteStartElement(LOCAL_NAME, GetNamespace(evolution));
            // Repeats the element's namespace as a default declaration. XmlWriter accepts this
            // only because the value matches the namespace given to WriteStartElement, so the two
            // must change together.
            writer.WriteAttributeString("xmlns", SCHEMA_NAMESPACE);
            // A fresh random id is generated on every write, so serializing the same module twice
            // yields different configId values; GetConfigId reads this attribute back. Invariant
            // culture keeps the digits free of any locale formatting.
            writer.WriteAttributeString("configId", DmsDeviceConfigurationBase.GenerateRandomConfigId().ToString(System.Globalization.CultureInfo.InvariantCulture));
            writer.WriteAttributeString("MBI", module.MeasurementBlock.MeasurementBlockId);
            writer.WriteAttributeString("nodeId", module.NodeId);
            // True only when DSI master handling is enabled, a master module is set, and that
            // master is this module. When handling is disabled the result is false, even if the
            // master reference points here.
            writer.WriteAttributeString("isDsiMaster",
                module.MeasurementBlock.DsiMasterModuleEnabled
                && module.MeasurementBlock.DsiMasterModule != null
                && module.MeasurementBlock.DsiMasterModule.Equals(module));

            writer.WriteAttributeString("formatVersion", SCHEMA_VERSION);

            ItemCollection<DmsXmsiLogicalFunction> logicalFunctions;
            ItemCollection<DmsXmsiRelay> relays;
            ItemCollection<ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.CommunicationInterface> communicationInterfaces;

            // With redundancy enabled, functions, relays and interfaces come from the definitive
            // primary module. The MBI and nodeId written above still belong to the module being
            // written, so a redundant partner receives the primary's logic under its own identity.
            if (module.RedundancyEnabled)
            {
                logicalFunctions = module.GetDefinitiveRedundancyPrimaryModule().LogicalFunctions;
                relays = module.GetDefinitiveRedundancyPrimaryModule().Relays;
                communicationInterfaces = module.GetDefinitiveRedundancyPrimaryModule().CommunicationInterfaces;
            }
            else
            {
                logicalFunctions = module.LogicalFunctions;
                relays = module.Relays;
                communicationInterfaces = module.CommunicationInterfaces;
            }

            // Interfaces are written before logical functions and relays; this sequence of calls
            // fixes the order of the root's child elements.
            WriteCommunicationInterfaces(module, writer, evolution, communicationInterfaces);

            writer.WriteStartElement("logicalFunctions");

            // Inactive functions are dropped first, so they never reach the unhandled-type check
            // below.
            var functions =
                logicalFunctions.Where(
                        function => function.IsActive)
                    .ToList();



            // Each function type is written in its own pass, so every basic function comes before
            // every advanced one, whatever their order in the collection. ToArray takes a snapshot
            // of the matches because the loop removes items from the list it reads.
            foreach (var basicLogicalFunction in functions.OfType<DmsXmsiBasicLogicalFunction>().ToArray())
            {
                WriteForDevice(basicLogicalFunction, writer, evolution);
                functions.Remove(basicLogicalFunction);
            }

            foreach (var advancedLogicalFunction in functions.OfType<DmsXmsiAdvancedLogicalFunction>().ToArray())
            {
                WriteForDevice(advancedLogicalFunction, writer, evolution);
                functions.Remove(advancedLogicalFunction);
            }

            // Anything still in the list is an active function of neither type. Throwing here
            // stops the write instead of dropping that function from the output.
            if (functions.Count > 0)
            {
                throw new NotSupportedException("Unhandled logical function type.");
            }


            writer.WriteEndElement();


            writer.WriteStartElement("relays");

            // Only active relays are written, in collection order.
            foreach (var relay in relays.Where(relay => relay.IsActive))
            {
                WriteForDevice(relay, writer, evolution);
            }

            writer.WriteEndElement();

            // Appends the module's shared persisted configuration inside the root, under the
            // common configuration namespace. The filter set is passed through unchanged; it is
            // null on the Stream path and on the interface path.
            ConfigurationPersistanceManager.Instance.Save(writer, module, SharedDeviceSchema.CommonConfigurationSchemaNamespace, null, filterSet);

            // Closes XmsiModule. Flush then pushes buffered output to the target even when the
            // caller keeps the writer open afterwards.
            writer.WriteEndElement();
            writer.Flush();
        }

        /// <summary>
        /// Validates a document against the schema selected by CURRENT_STEP and SCHEMA_NAMESPACE;
        /// the validation messages are returned through validationResults.
        /// </summary>
        public bool ValidateDeviceConfiguration(XDocument document, out IEnumerable<string> validationResults)
        {
            return DmsDeviceConfigurationBase.Validate(document, out validationResults, CURRENT_STEP, SCHEMA_NAMESPACE);
        }

        /// <summary>
        /// Reads back the configId written by the root writer. Only the root's local name is
        /// checked, not its namespace. A missing configId attribute fails when its InnerXml is
        /// read, and non-numeric text makes int.Parse throw, so the caller gets an exception rather
        /// than a default value.
        /// </summary>
        public int GetConfigId(string moduleConfiguration)
        {
            var doc = new XmlDocument();
            // LoadXml throws XmlException for text that is not well-formed XML, before any of the
            // checks below run.
            doc.LoadXml(moduleConfiguration);

            var nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("ic", SharedDeviceSchema.CommonConfigurationSchemaNamespace);

            var element = doc.DocumentElement;

            if (element == null || element.LocalName != "XmsiModule")
            {
                throw new ArgumentException("Unexpected configuration file content", "moduleConfiguration");
            }

            return int.Parse(doc.DocumentElement.Attributes["configId"].InnerXml);
        }

        /// <summary>
        /// Returns the software element found under the root's configurationFile child, as XML text
        /// that includes the element's own tags. A root with the wrong local name throws
        /// ArgumentException; a missing software node throws NotSupportedException.
        /// </summary>
        public static string GetSoftwareConfiguration(string moduleConfiguration)
        {
            var doc = new XmlDocument();
            doc.LoadXml(moduleConfiguration);

            var nsManager = new XmlNamespaceManager(doc.NameTable);
            nsManager.AddNamespace("ic", SharedDeviceSchema.CommonConfigurationSchemaNamespace);
            nsManager.AddNamespace("xsn", SharedChannelSchema.CommonDeviceSynchronousSchemaNamespace);

            var element = doc.DocumentElement;

            if (element == null || element.LocalName != "XmsiModule")
            {
                throw new ArgumentException("Invalid file content", "moduleConfiguration");
            }

            // The path is relative to the root and names direct children only, so a software
            // element that sits deeper is not found. The ic and xsn prefixes exist only in
            // nsManager; matching is by namespace URI, so the document may use any prefixes of its
            // own.
            var node = element.SelectSingleNode("ic:configurationFile/xsn:software", nsManager);

            if (node == null)
            {
                throw new NotSupportedException("Invalid software configuration node");
            }

            return node.OuterXml;
        }

        /// <summary>
        /// Writes a GOOSE interface's registers in ascending DestinationAddress order. When
        /// isActive is false, an empty registers element is still written, so the element is always
        /// present. Each register must be either a GOOSE scalar register or a plain scalar
        /// component register; any other kind throws.
        /// </summary>
        private static void WriteForDevice(IEnumerable<CommunicationInterfaceRegister> registers, bool isActive, XmlWriter writer)
        {
            writer.WriteStartElement("registers");

            if (isActive)
            {
                foreach (var register in registers.OrderBy(r => r.DestinationAddress))
                {
                    // The GOOSE test must come first. A GOOSE register is also a scalar component
                    // communication interface register, as its use with
                    // WriteExtractedDataCommonAttributes shows, so reversing the checks would
                    // write it without its GOOSE attributes.
                    var gooseScalarComponentRegister = register as IDmsGooseScalarComponentRegister;
                    if (gooseScalarComponentRegister != null)
                    {
                        WriteForDevice(gooseScalarComponentRegister, writer);
                    }
                    else if (register is IDmsScalarComponentCommunicationInterfaceRegister)
                    {
                        WriteForDevice((IDmsScalarComponentCommunicationInterfaceRegister)register, writer);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the attributes and the conversion element shared by both kinds of
        /// communication-interface register. The unit supplies a gain and an offset, and the offset
        /// may be replaced for sensitivity channels. The rectifier then decides whether one or two
        /// legacyConversion elements are written. Here destAddress is written as given, while
        /// fieldbus registers write theirs in hexadecimal.
        /// </summary>
        private static void WriteExtractedDataCommonAttributes(IDmsScalarComponentCommunicationInterfaceRegister register,
            XmlWriter writer)
        {
            writer.WriteAttributeString("destAddress", register.DestinationAddress);
            // Device references are written as lowercase hexadecimal without a prefix; for
            // example, 255 becomes "ff".
            writer.WriteAttributeString("deviceRef", register.ScalarComponent.DeviceReference.ToString("x"));


            writer.WriteStartElement("conversion");

            // A register without its own unit uses the data entity's default unit, so this
            // fallback must run before GetConversionToReferenceParameters is called.
            var unit = register.Unit;
            if (unit == null)
            {
                unit = register.ScalarComponent.DataEntity.PhysicalQuantity.DefaultUnit;
            }

            float gain, offset;
            unit.GetConversionToReferenceParameters(out gain, out offset);

            // The null-conditional operator makes a missing processing block behave like a channel
            // without sensitivity, which leaves the unit's offset unchanged.
            var sensitivityInputChannel = register.ScalarComponent.DataEntity.ProcessingBlock?.InputChannel as IDmsSensitivityInputChannel;
            if (sensitivityInputChannel != null)
            {
                float sensitivityOffset, sensitivityGain;
                sensitivityInputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out sensitivityGain,
                    out sensitivityOffset);

                // Example: a sensitivity offset of 1, a unit offset of 0.5 and a gain of 2 give an
                // offset of (1 - 0.5) / 2 = 0.25. This is floating-point division, so a gain of
                // zero yields an infinite or NaN value instead of an exception.
                offset = (sensitivityOffset - offset) / gain;
            }


            // The phase rectifiers are compared with the system provider's instances and are
            // handled before the general branch, so they never reach the custom-rectifier check
            // below. For lead-all-positive with gain 1 and offset 0, upperGain is 2π ≈ 6.283 and
            // lowerGain is -1.
            if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLeadAllPositive)
            {
                var upperGain = 2 * Math.PI * gain + offset;
                var lowerGain = -1 * gain;
                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGain);
                writer.WriteAttributeString("lowerGain", lowerGain);
                writer.WriteEndElement();
            }
            else if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive)
            {
                // The negative-and-positive variants write two legacyConversion elements, and the
                // second is computed with an offset of -2π. With gain 1 and offset 0, the first
                // element gets upperGain 0 and lowerGain 1; the second gets upperGain ≈ -6.283 and
                // lowerGain 1.
                var upperOffsetPos = 0.0;
                var upperOffsetNeg = 1;
                var upperGainPos = upperOffsetPos * gain + offset;
                var upperGainNeg = upperOffsetNeg * gain;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGainPos);
                writer.WriteAttributeString("lowerGain", upperGainNeg);
                writer.WriteEndElement();

                var lowerOffsetPos = -2.0 * Math.PI;
                var lowerOffsetNeg = 1;
                var lowerGainPos = lowerOffsetPos * gain + offset;
                var lowerGainNeg = lowerOffsetNeg * gain;
                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", lowerGainPos);
                writer.WriteAttributeString("lowerGain", lowerGainNeg);
                writer.WriteAttributeString("lowerGain", "greater");
                writer.WriteAttributeString("lowerOffset", Math.PI);
                writer.WriteEndElement();
            }
            else if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive)
            {
                // Mirror of the lag case: the negative part uses -1 times the gain, and the second
                // element is shifted by +2π. With gain 1 and offset 0, the second element gets
                // upperGain ≈ 6.283 and lowerGain -1.
                var upperOffsetPos = 0.0;
                var upperOffsetNeg = -1;
                var upperGainPos = upperOffsetPos * gain + offset;
                var upperGainNeg = upperOffsetNeg * gain;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGainPos);
                writer.WriteAttributeString("lowerGain", upperGainNeg);
                writer.WriteEndElement();

                var lowerOffsetPos = 2.0 * Math.PI;
                var lowerOffsetNeg = -1;
                var lowerGainPos = lowerOffsetPos * gain + offset;
                var lowerGainNeg = lowerOffsetNeg * gain;
                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", lowerGainPos);
                writer.WriteAttributeString("lowerGain", lowerGainNeg);
                writer.WriteAttributeString("lowerGain", "greater");
                writer.WriteAttributeString("lowerOffset", Math.PI);
                writer.WriteEndElement();
            }
            else
            {
                double rectifierOffset, rectifierRatio;

                // A custom rectifier is accepted only if it is the lag-all-positive phase
                // instance. That instance behaves as ratio 1 and offset 0 and skips the
                // measured-data correction; every other custom rectifier throws.
                if (register.Rectifier != null && register.Rectifier.IsCustom)
                {
                    if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLagAllPositive)
                    {
                        rectifierOffset = 0;
                        rectifierRatio = 1;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else
                {
                    // Ratio and offset come from the register's rectifier if it has one, otherwise
                    // from the scalar component's preferred rectifier, otherwise from the identity
                    // values ratio 1 and offset 0.
                    if (register.Rectifier != null)
                    {
                        rectifierRatio = register.Rectifier.Ratio;
                        rectifierOffset = register.Rectifier.Offset;
                    }
                    else if (register.ScalarComponent.PreferredRectifier != null)
                    {
                        rectifierRatio = register.ScalarComponent.PreferredRectifier.Ratio;
                        rectifierOffset = register.ScalarComponent.PreferredRectifier.Offset;
                    }
                    else
                    {
                        rectifierRatio = 1;
                        rectifierOffset = 0;
                    }

                    // When the component has a measured-data rectifier, the chosen ratio is
                    // divided by its ratio, and the offset becomes its offset minus the chosen
                    // one. Example: a chosen ratio of 4 and offset of 0.25, with a measured-data
                    // ratio of 2 and offset of 1, give ratio 2 and offset 0.75.
                    if (register.ScalarComponent.MeasuredDataRectifier != null)
                    {
                        rectifierRatio /= register.ScalarComponent.MeasuredDataRectifier.Ratio;
                        rectifierOffset = register.ScalarComponent.MeasuredDataRectifier.Offset - rectifierOffset;
                    }
                }


                // Example: with the identity rectifier, unit gain 2 and offset 0.5, upperGain is 0
                // * 2 + 0.5 = 0.5 and lowerGain is 1 / 2 = 0.5.
                var upperGain = rectifierOffset * gain + offset;
                var lowerGain = rectifierRatio / gain;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGain);
                writer.WriteAttributeString("lowerGain", lowerGain);
                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// GOOSE variant of the scalar register. Its own attributes are written before the shared
        /// ones, because attributes must precede the nested conversion element. deadBandValue is
        /// omitted when no dead band is set, and is otherwise converted to the reference unit
        /// first.
        /// </summary>
        private static void WriteForDevice(IDmsGooseScalarComponentRegister register, XmlWriter writer)
        {
            writer.WriteStartElement("gooseScalarComponentInterface");
            if (register.DeadBandValue != null)
            {
                writer.WriteAttributeString("deadBandValue", register.DeadBandValue.ConvertToReference().Value);
            }

            writer.WriteAttributeString("enableTSLogic", register.IsTimeStampEnable);

            WriteExtractedDataCommonAttributes(register, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Plain scalar register: only the shared attributes and the conversion element, wrapped in
        /// its own element.
        /// </summary>
        private static void WriteForDevice(IDmsScalarComponentCommunicationInterfaceRegister register, XmlWriter writer)
        {
            writer.WriteStartElement("scalarComponentInterface");
            WriteExtractedDataCommonAttributes(register, writer);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes fieldbus registers in ascending DestinationAddress order, dispatching on each
        /// register's interface type. The first matching test wins, so a register that implements
        /// several of these interfaces takes the earliest branch; unknown kinds throw. The whole
        /// collection is passed to scalar registers so that each can find its status registers.
        /// </summary>
        private static void WriteForDevice(IEnumerable<FieldbusRegister> registers, bool isActive, XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement("registers");

            if (isActive)
            {
                foreach (var register in registers.OrderBy(r => r.DestinationAddress))
                {
                    if (register is IDmsScalarComponentFieldbusRegister)
                    {
                        WriteForDevice((IDmsScalarComponentFieldbusRegister)register, registers, writer, evolution);
                    }
                    else if (register is IBooleanEntityFieldbusRegister)
                    {
                        WriteForDevice((IBooleanEntityFieldbusRegister)register, writer, evolution);
                    }
                    else if (register is IDmsFloatConstantFieldbusRegister)
                    {
                        WriteForDevice((IDmsFloatConstantFieldbusRegister)register, writer, evolution);
                    }
                    else if (register is IDmsPhysicalValueConstantEntityFieldbusRegister)
                    {
                        WriteForDevice((IDmsPhysicalValueConstantEntityFieldbusRegister)register, writer, evolution);
                    }
                    else if (register is IDmsIntegerConstantFieldbusRegister)
                    {
                        WriteForDevice((IDmsIntegerConstantFieldbusRegister)register, writer, evolution);
                    }
                    else if (register is IDmsSignOfLifeFieldbusRegister)
                    {
                        WriteForDevice((IDmsSignOfLifeFieldbusRegister)register, writer, evolution);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a scalar component fieldbus register: the addressing attributes, the device
        /// reference and the data type, then a physicalValue element. That element uses the same
        /// conversion rules as WriteExtractedDataCommonAttributes with register scaling added. The
        /// statuses linked to this register come last.
        /// </summary>
        private static void WriteForDevice(IDmsScalarComponentFieldbusRegister register,
            IEnumerable<FieldbusRegister> registers, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("scalarComponentRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("deviceRef", register.ScalarComponent.DeviceReference.ToString("x"));
            writer.WriteAttributeString("dataType", ToDeviceValue(register.DataType));

            writer.WriteStartElement("physicalValue");

            // The register's ScalingFactor is inverted here, whereas the constant-register writers
            // multiply by it directly. Example: a ScalingFactor of 10 gives 0.1; with no factor
            // the value is 1, and with no offset it is 0.
            double scalingFactor = register.ScalingFactor != null ? 1 / (double)register.ScalingFactor : 1;
            double scalingOffset = register.ScalingOffset ?? 0;

            var unit = register.Unit;
            if (unit == null)
            {
                unit = register.ScalarComponent.DataEntity.PhysicalQuantity.DefaultUnit;
            }

            float gain, offset;
            unit.GetConversionToReferenceParameters(out gain, out offset);


            var sensitivityInputChannel = register.ScalarComponent.DataEntity.ProcessingBlock?.InputChannel as IDmsSensitivityInputChannel;
            if (sensitivityInputChannel != null)
            {
                float sensitivityOffset, sensitivityGain;
                sensitivityInputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out sensitivityGain,
                    out sensitivityOffset);

                offset = (sensitivityOffset - offset) / gain;
            }

            // Every branch wraps the unscaled formula: upperGain = scalingFactor * (base) +
            // scalingOffset, and lowerGain is multiplied by scalingFactor. With gain 1, offset 0,
            // scalingFactor 0.5 and scalingOffset 1, the lead-all-positive upperGain is 0.5 * 2π +
            // 1 ≈ 4.142 and lowerGain is -0.5.
            if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLeadAllPositive)
            {
                var upperGain = scalingFactor * (2 * Math.PI * gain + offset) + scalingOffset;
                var lowerGain = -1 * gain * scalingFactor;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGain);
                writer.WriteAttributeString("lowerGain", lowerGain);
                writer.WriteEndElement();
            }
            else if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLagNegativeAndPositive)
            {
                // Same two-element layout as the unscaled lag case, with scaling applied to each
                // gain. With gain 1, offset 0, scalingFactor 0.5 and scalingOffset 1, the second
                // element gets upperGain 0.5 * -2π + 1 ≈ -2.142 and lowerGain 0.5.
                var upperOffsetPos = 0.0;
                var upperOffsetNeg = 1;
                var upperGainPos = scalingFactor * (upperOffsetPos * gain + offset) + scalingOffset;
                var upperGainNeg = upperOffsetNeg * gain * scalingFactor;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGainPos);
                writer.WriteAttributeString("lowerGain", upperGainNeg);
                writer.WriteEndElement();

                var lowerOffsetPos = -2.0 * Math.PI;
                var lowerOffsetNeg = 1;
                var lowerGainPos = scalingFactor * (lowerOffsetPos * gain + offset) + scalingOffset;
                var lowerGainNeg = lowerOffsetNeg * gain * scalingFactor;
                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", lowerGainPos);
                writer.WriteAttributeString("lowerGain", lowerGainNeg);
                writer.WriteAttributeString("lowerGain", "greater");
                writer.WriteAttributeString("lowerOffset", Math.PI);
                writer.WriteEndElement();
            }
            else if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLeadNegativeAndPositive)
            {
                var upperOffsetPos = 0.0;
                var upperOffsetNeg = -1;
                var upperGainPos = scalingFactor * (upperOffsetPos * gain + offset) + scalingOffset;
                var upperGainNeg = upperOffsetNeg * gain * scalingFactor;

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGainPos);
                writer.WriteAttributeString("lowerGain", upperGainNeg);
                writer.WriteEndElement();

                var lowerOffsetPos = 2.0 * Math.PI;
                var lowerOffsetNeg = -1;
                var lowerGainPos = scalingFactor * (lowerOffsetPos * gain + offset) + scalingOffset;
                var lowerGainNeg = lowerOffsetNeg * gain * scalingFactor;
                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", lowerGainPos);
                writer.WriteAttributeString("lowerGain", lowerGainNeg);
                writer.WriteAttributeString("lowerGain", "greater");
                writer.WriteAttributeString("lowerOffset", Math.PI);
                writer.WriteEndElement();
            }
            else
            {
                double rectifierOffset, rectifierRatio;

                // Same rectifier selection as in WriteExtractedDataCommonAttributes: the custom
                // lag-all-positive instance becomes the identity, any other custom rectifier
                // throws, and otherwise the values come from the register, the preferred rectifier
                // or the identity, followed by the measured-data correction.
                if (register.Rectifier != null && register.Rectifier.IsCustom)
                {
                    if (register.Rectifier == SystemRectifierProvider.Phase.PhaseCosLagAllPositive)
                    {
                        rectifierOffset = 0;
                        rectifierRatio = 1;
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                }
                else
                {
                    if (register.Rectifier != null)
                    {
                        rectifierRatio = register.Rectifier.Ratio;
                        rectifierOffset = register.Rectifier.Offset;
                    }
                    else if (register.ScalarComponent.PreferredRectifier != null)
                    {
                        rectifierRatio = register.ScalarComponent.PreferredRectifier.Ratio;
                        rectifierOffset = register.ScalarComponent.PreferredRectifier.Offset;
                    }
                    else
                    {
                        rectifierRatio = 1;
                        rectifierOffset = 0;
                    }

                    if (register.ScalarComponent.MeasuredDataRectifier != null)
                    {
                        rectifierRatio /= register.ScalarComponent.MeasuredDataRectifier.Ratio;
                        rectifierOffset = register.ScalarComponent.MeasuredDataRectifier.Offset - rectifierOffset;
                    }
                }


                // Example: identity rectifier, gain 2, offset 0.5, ScalingFactor 10 (so
                // scalingFactor is 0.1) and ScalingOffset 3 give upperGain 0.1 * 0.5 + 3 = 3.05
                // and lowerGain 1 / (2 * 0.1) = 5.
                var upperGain = scalingFactor * (rectifierOffset * gain + offset) + scalingOffset;
                var lowerGain = rectifierRatio / (gain * scalingFactor);

                writer.WriteStartElement("legacyConversion");
                writer.WriteAttributeString("upperGain", upperGain);
                writer.WriteAttributeString("lowerGain", lowerGain);
                writer.WriteEndElement();
            }

            // Closes physicalValue; the statuses follow it as a sibling inside
            // scalarComponentRegister.
            writer.WriteEndElement();

            WriteStatusesFieldbusRegister(register, registers, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Constant boolean register: true becomes 1 and false becomes 0, written as a
        /// constantLongRegister.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DmsXmsiConstantBooleanEntity entity, XmlWriter writer, int evolution)
        {
            long constant = 0;
            if (entity.Constant.Value)
            {
                constant = 1;
            }

            WriteConstantFieldbusRegister(writer, register, constant);
        }

        /// <summary>
        /// Converts the constant into the register's unit and rectifier, then applies value *
        /// ScalingFactor + ScalingOffset, with defaults of 1 and 0. Example: 2.5 with factor 10 and
        /// offset 3 gives 28. Integer data types get a constantLongRegister through
        /// Convert.ToInt64, which rounds halves to the nearest even integer (2.5 becomes 2, 3.5
        /// becomes 4). Other data types keep the double.
        /// </summary>
        private static void WriteForDevice(IDmsFloatConstantFieldbusRegister register, XmlWriter writer, int evolution)
        {
            double constant =
                register.Constant.Value.ConvertTo(register.Unit, register.Constant.PreferredRectifier, register.Rectifier)
                    .Value;
            double scalingFactor = register.ScalingFactor ?? 1;
            double scalingOffset = register.ScalingOffset ?? 0;
            constant = constant * scalingFactor + scalingOffset;
            if (register.DataType.IsIntegerType())
            {
                WriteConstantFieldbusRegister(writer, register, Convert.ToInt64(constant));
            }
            else
            {
                WriteConstantFieldbusRegister(writer, register, constant);
            }
        }

        /// <summary>
        /// Same scaling and rounding as the float constant, but the source value and its rectifier
        /// come from the linked constant entity rather than from the register.
        /// </summary>
        private static void WriteForDevice(IDmsPhysicalValueConstantEntityFieldbusRegister register, XmlWriter writer,
            int evolution)
        {
            double constant =
                register.ConstantEntity.ConstantValue.ConvertTo(register.Unit, register.ConstantEntity.Rectifier,
                        register.Rectifier)
                    .Value;
            double scalingFactor = register.ScalingFactor ?? 1;
            double scalingOffset = register.ScalingOffset ?? 0;
            constant = constant * scalingFactor + scalingOffset;
            if (register.DataType.IsIntegerType())
            {
                WriteConstantFieldbusRegister(writer, register, Convert.ToInt64(constant));
            }
            else
            {
                WriteConstantFieldbusRegister(writer, register, constant);
            }
        }

        private static void WriteForDevice(IDmsIntegerConstantFieldbusRegister register, XmlWriter writer, int evolution)
        {
            // The integer constant is scaled in double arithmetic, so a factor of 0.5 turns 7 into
            // 3.5, which Convert.ToInt64 then rounds to 4.
            double constant = register.Constant.Value;
            double scalingFactor = register.ScalingFactor ?? 1;
            double scalingOffset = register.ScalingOffset ?? 0;
            constant = constant * scalingFactor + scalingOffset;
            if (register.DataType.IsIntegerType())
            {
                WriteConstantFieldbusRegister(writer, register, Convert.ToInt64(constant));
            }
        }

        /// <summary>
        /// Sign-of-life registers carry only the common addressing attributes.
        /// </summary>
        private static void WriteForDevice(IDmsSignOfLifeFieldbusRegister register, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("signOfLifeRegister");

            WriteFieldbusRegister(register, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Integer form of a constant register. The double overload below differs only in element
        /// name and value type, and the static type of the value argument decides which overload is
        /// used.
        /// </summary>
        private static void WriteConstantFieldbusRegister(XmlWriter writer, IFieldbusRegister register, long value)
        {
            writer.WriteStartElement("constantLongRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("dataType", ToDeviceValue(register.DataType));
            writer.WriteAttributeString("constant", value);
            writer.WriteEndElement();
        }

        private static void WriteConstantFieldbusRegister(XmlWriter writer, IFieldbusRegister register, double value)
        {
            writer.WriteStartElement("constantDoubleRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("dataType", ToDeviceValue(register.DataType));
            writer.WriteAttributeString("constant", value);
            writer.WriteEndElement();
        }

        /// <summary>
        /// Nests under a scalar register every boolean register in the same collection whose
        /// extracted-data status entity refers back to it, in collection order. The boolean
        /// dispatcher skips these entities, so each one is written only here. The full collection
        /// is scanned once for each scalar register.
        /// </summary>
        private static void WriteStatusesFieldbusRegister(IDmsScalarComponentFieldbusRegister register,
            IEnumerable<FieldbusRegister> registers, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("statuses");

            foreach (var booleanEntityFieldbusRegister in registers.OfType<IBooleanEntityFieldbusRegister>())
            {
                var statusBooleanEntity =
                    booleanEntityFieldbusRegister.BooleanEntity as DmsXmsiExtractedDataStatusBooleanEntity;
                // Only statuses whose Register belongs to the collection passed in are written,
                // since the dispatcher never writes them on their own.
                if (statusBooleanEntity != null && statusBooleanEntity.Register.Equals(register))
                {
                    WriteForDevice(booleanEntityFieldbusRegister, statusBooleanEntity, writer, evolution);
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Common addressing: the destination address in lowercase hex (40 becomes "28"), the
        /// memory space for Modbus registers only, then either the bit number for Bit data or the
        /// byte order for every other data type.
        /// </summary>
        private static void WriteFieldbusRegister(IFieldbusRegister register, XmlWriter writer)
        {
            writer.WriteAttributeString("destAddress", register.DestinationAddress.ToString("x"));

            var modbusRegister = register as ModbusFieldbusRegister;
            if (modbusRegister != null)
            {
                writer.WriteAttributeString("memorySpace", modbusRegister.MemorySpace);
            }

            if (register.DataType == DigitalDataType.Bit)
            {
                writer.WriteAttributeString("destBitNumber", register.DestinationBitNumber.ToString());
            }
            else
            {
                writer.WriteAttributeString("byteOrder", ToDeviceValue(register.ByteOrder));
            }
        }

        /// <summary>
        /// Dispatches a boolean fieldbus register on the runtime type of its entity. The first
        /// matching test wins, and an unknown entity type throws.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register, XmlWriter writer, int evolution)
        {
            var dmsAlarmBooleanEntity = register.BooleanEntity as DmsAlarmBooleanEntity;
            if (dmsAlarmBooleanEntity != null)
            {
                WriteForDevice(register, dmsAlarmBooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is AlarmValidityFlagBooleanEntity)
            {
                WriteForDevice(register, (AlarmValidityFlagBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is DmsScalarComponentRefreshBooleanEntity)
            {
                WriteForDevice(register, (DmsScalarComponentRefreshBooleanEntity)register.BooleanEntity, writer,
                    evolution);
            }
            else if (register.BooleanEntity is DmsXmsiExtractedDataStatusBooleanEntity)
            {
                //Already treated
            }
            else if (register.BooleanEntity is DmsXmsiConstantBooleanEntity)
            {
                WriteForDevice(register, (DmsXmsiConstantBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is DsiBooleanEntity)
            {
                WriteForDevice(register, (DsiBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is DmsXtranSensorOkCheckBooleanEntity)
            {
                WriteForDevice(register, (DmsXtranSensorOkCheckBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is OperatingModeBooleanEntity)
            {
                WriteForDevice(register, (OperatingModeBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is DmsLogicalFunctionBooleanEntity)
            {
                WriteForDevice(register, (DmsLogicalFunctionBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else if (register.BooleanEntity is ValidityFlagBooleanEntity)
            {
                WriteForDevice(register, (ValidityFlagBooleanEntity)register.BooleanEntity, writer, evolution);
            }
            else
            {
                throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Alarm status register: the alarm's device reference in hex, its real-time network slot
        /// id, and which of the four limits the entity watches.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register, DmsAlarmBooleanEntity entity,
            XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("alarmStatusRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("alarmRef", DeviceReference.GetReferenceOnDevice(entity.Alarm).ToString("x"));
            writer.WriteAttributeString("rtAlarmNetworkInstanceId", entity.Alarm.RealTimeNetworkSlotId);
            writer.WriteAttributeString("limit", ToDeviceValue(entity.Limit));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Like the alarm status register, but with a fixed flag of "valid" instead of a limit.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            AlarmValidityFlagBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("alarmValidityFlagRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("alarmRef", DeviceReference.GetReferenceOnDevice(entity.Alarm).ToString("x"));
            writer.WriteAttributeString("rtAlarmNetworkInstanceId", entity.Alarm.RealTimeNetworkSlotId);
            writer.WriteAttributeString("flag", "valid");
            writer.WriteEndElement();
        }

        /// <summary>
        /// References, in hex, the input channel whose sensor status the entity reports.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DmsXtranSensorOkCheckBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("xtranSensorStatusRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("inputChannelRef", DeviceReference.GetReferenceOnDevice(entity.InputChannel).ToString("x"));
            writer.WriteEndElement();
        }

        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DmsLogicalFunctionBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("logicalFunctionRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("logicalFunction", DeviceReference.GetReferenceOnDevice(entity.LogicalFunction).ToString("x"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// The reference is computed from both the entity's module and its operating mode.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            OperatingModeBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("operatingModeFlagRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("operatingMode", DeviceReference.GetReferenceOnDevice(entity.Module, entity.OperatingMode).ToString("x"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// As with operating modes, the DSI reference is computed from the entity's module together
        /// with its DSI.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DsiBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("dsiFlagRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("dsiRef", DeviceReference.GetReferenceOnDevice(entity.Module, entity.Dsi).ToString("x"));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the scalar component's reference and the single validity flag the entity watches,
        /// mapped by the DmsDataFlags overload.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            ValidityFlagBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("dmsValidityFlagRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("deviceRef", entity.ScalarComponent.DeviceReference.ToString("x"));
            writer.WriteAttributeString("validityFlags", ToDeviceValue(entity.Flag));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Reached only from WriteStatusesFieldbusRegister, never from the dispatcher; bitOffset
        /// holds the status bit mapped to its device name.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DmsXmsiExtractedDataStatusBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("dmsStatus");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("bitOffset", ToDeviceValue(entity.ExtractedDataStatusBit));
            writer.WriteEndElement();
        }

        /// <summary>
        /// Refresh register for the scalar component; refreshFlag always carries the same fixed
        /// value.
        /// </summary>
        private static void WriteForDevice(IBooleanEntityFieldbusRegister register,
            DmsScalarComponentRefreshBooleanEntity entity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("dmsDataRefreshRegister");
            WriteFieldbusRegister(register, writer);
            writer.WriteAttributeString("deviceRef", entity.ScalarComponent.DeviceReference.ToString("x"));
            writer.WriteAttributeString("refreshFlag", "refreshFlag");
            writer.WriteEndElement();
        }

        /// <summary>
        /// Basic functions go through the shared writer with the element name basicLogicalFunction;
        /// the name parameter lets that writer serve other element names as well.
        /// </summary>
        private static void WriteForDevice(DmsXmsiBasicLogicalFunction function, XmlWriter writer, int evolution)
        {
            WriteForDevice(function, "basicLogicalFunction", writer, evolution);
        }

        private static void WriteForDevice(DmsXmsiBasicLogicalFunction function, string elementName, XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement(elementName);

            writer.WriteAttributeString("functionId", function.FunctionId);

            writer.WriteAttributeString("function", ToDeviceValue(function.Function));
            // A voting number below 1 is written as 1; for example, 0 becomes 1 while 3 stays 3.
            writer.WriteAttributeString("votingNumber", Math.Max(function.VotingNumber, 1));

            // Inputs whose boolean entity is inactive are left out. An input taken from another
            // function's output becomes a remoteFunctionInput with that function's device
            // reference, whereas advanced functions refer to other functions by functionId.
            foreach (var input in function.Inputs.Where(p => p.BooleanEntity.IsActive))
            {
                var dmsAlarmBooleanEntity = input.BooleanEntity as DmsAlarmBooleanEntity;
                if (dmsAlarmBooleanEntity != null)
                {
                    WriteLogicalFunctionInputForDevice(dmsAlarmBooleanEntity, input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is DmsLogicalFunctionBooleanEntity)
                {
                    WriteRemoteLogicalFunctionInputForDevice((DmsLogicalFunctionBooleanEntity)input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is AlarmValidityFlagBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((AlarmValidityFlagBooleanEntity) input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is DmsXtranSensorOkCheckBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((DmsXtranSensorOkCheckBooleanEntity) input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is DsiBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((DsiBooleanEntity) input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is OperatingModeBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((OperatingModeBooleanEntity)input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Advanced functions accept only alarm, alarm-validity and logical-function inputs. The
        /// DSI, operating-mode and sensor-check inputs that basic functions allow throw here.
        /// </summary>
        private static void WriteForDevice(DmsXmsiAdvancedLogicalFunction function, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("advancedLogicalFunction");

            writer.WriteAttributeString("functionId", function.FunctionId);

            writer.WriteAttributeString("function", ToDeviceValue(function.Function));
            writer.WriteAttributeString("votingNumber", Math.Max(function.VotingNumber, 1));

            foreach (var input in function.Inputs.Where(p => p.BooleanEntity.IsActive))
            {
                var dmsAlarmBooleanEntity = input.BooleanEntity as DmsAlarmBooleanEntity;
                if (dmsAlarmBooleanEntity != null)
                {
                    WriteLogicalFunctionInputForDevice(dmsAlarmBooleanEntity, input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is DmsLogicalFunctionBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((DmsLogicalFunctionBooleanEntity)input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else if (input.BooleanEntity is AlarmValidityFlagBooleanEntity)
                {
                    WriteLogicalFunctionInputForDevice((AlarmValidityFlagBooleanEntity)input.BooleanEntity,
                        input.Inverted, writer, evolution);
                }
                else
                {
                    throw new NotSupportedException();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Every input writer omits inverted when the flag is null and writes it otherwise,
        /// including an explicit false.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(DmsAlarmBooleanEntity inputEntity, bool? inverted,
            XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("alarmInput");
            writer.WriteAttributeString("alarmRef", DeviceReference.GetReferenceOnDevice(inputEntity.Alarm).ToString("x"));
            writer.WriteAttributeString("limit", ToDeviceValue(inputEntity.Limit));
            writer.WriteAttributeString("rtAlarmNetworkInstanceId", inputEntity.Alarm.RealTimeNetworkSlotId);
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Refers to a function by its FunctionId. Relays also use this element and pass a null
        /// flag, so a relay's input never carries inverted.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(DmsLogicalFunctionBooleanEntity inputEntity,
            bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("functionInput");
            writer.WriteAttributeString("functionId", inputEntity.LogicalFunction.FunctionId);

            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Refers to the function through its device reference in hex instead of its FunctionId.
        /// </summary>
        private static void WriteRemoteLogicalFunctionInputForDevice(DmsLogicalFunctionBooleanEntity inputEntity,
            bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("remoteFunctionInput");
            writer.WriteAttributeString("functionRef", DeviceReference.GetReferenceOnDevice(inputEntity.LogicalFunction).ToString("x"));
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }

            writer.WriteEndElement();
        }

        private static void WriteLogicalFunctionInputForDevice(AlarmValidityFlagBooleanEntity inputEntity, bool? inverted,
            XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("alarmValidityFlagInput");
            writer.WriteAttributeString("alarmRef", DeviceReference.GetReferenceOnDevice(inputEntity.Alarm).ToString("x"));
            writer.WriteAttributeString("rtAlarmNetworkInstanceId", inputEntity.Alarm.RealTimeNetworkSlotId);
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }

            writer.WriteEndElement();
        }

        private static void WriteLogicalFunctionInputForDevice(DsiBooleanEntity inputEntity, bool? inverted,
            XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement("dsiFlagInput");
            writer.WriteAttributeString("dsiRef", DeviceReference.GetReferenceOnDevice(inputEntity.Module, inputEntity.Dsi).ToString("x"));
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }

            writer.WriteEndElement();
        }

        private static void WriteLogicalFunctionInputForDevice(OperatingModeBooleanEntity inputEntity, bool? inverted,
            XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement("operatingModeFlagInput");
            writer.WriteAttributeString("operatingMode", DeviceReference.GetReferenceOnDevice(inputEntity.Module, inputEntity.OperatingMode).ToString("x"));
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }

            writer.WriteEndElement();
        }

        private static void WriteLogicalFunctionInputForDevice(DmsXtranSensorOkCheckBooleanEntity inputEntity, bool? inverted,
            XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement("xtranSensorStatusInput");
            writer.WriteAttributeString("inputChannelRef", DeviceReference.GetReferenceOnDevice(inputEntity.InputChannel).ToString("x"));
            if (inverted != null)
            {
                writer.WriteAttributeString("inverted", inverted.Value);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// A relay's input must be the output of a logical function; it is written as a
        /// functionInput naming the FunctionId, and any other input type throws.
        /// </summary>
        private static void WriteForDevice(DmsXmsiRelay relay, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("relay");
            writer.WriteAttributeString("relayId", relay.RelayId);
            writer.WriteAttributeString("energized", relay.Energized);
            writer.WriteAttributeString("latched", relay.Latched);

            var functionBooleanEntity = relay.Input as DmsLogicalFunctionBooleanEntity;
            if (functionBooleanEntity != null)
            {
                WriteLogicalFunctionInputForDevice(functionBooleanEntity, null, writer, evolution);
            }
            else
            {
                throw new NotSupportedException();

            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes active interfaces grouped by kind: Profibus, then Profinet, then Modbus, then
        /// GOOSE. The output order therefore follows kind rather than collection order. Interfaces
        /// of any other type are skipped without an error.
        /// </summary>
        private static void WriteCommunicationInterfaces(DmsXmsiModule module, XmlWriter writer, int evolution,
            ItemCollection<ch.AlraBex.Lantaria.Configuration.Xmsi.CommunicationInterface.CommunicationInterface> communicationInterfaces)
        {
            writer.WriteStartElement("communicationInterfaces");

            foreach (var port in communicationInterfaces.OfType<DmsXmsiProfibusPort>().Where(x => x.IsActive))
            {
                // The Profibus writer needs the module being written, because with redundancy the
                // bus address comes from the module rather than from the port.
                WriteForDevice(port, module, writer, evolution);
            }

            foreach (var port in communicationInterfaces.OfType<DmsXmsiProfinetPort>().Where(x => x.IsActive))
            {
                WriteForDevice(port, writer, evolution);
            }

            foreach (var port in communicationInterfaces.OfType<DmsXmsiModbusPort>().Where(x => x.IsActive))
            {
                WriteForDevice(port, writer, evolution);
            }

            foreach (var gooseInterface in communicationInterfaces.OfType<DmsXmsiGooseInterface>().Where(x => x.IsActive))
            {
                WriteForDevice(gooseInterface, writer);
            }

            writer.WriteEndElement();
        }

        private static void WriteForDevice(DmsXmsiProfibusPort port, DmsXmsiModule rootModule, XmlWriter writer,
            int evolution)
        {
            writer.WriteStartElement("profibusPort");

            writer.WriteAttributeString("serialPortId", port.SerialInterfacePortId);

            writer.WriteStartElement("port");

            int busAddress;

            if (rootModule.RedundancyEnabled)
            {
                // Ports 0 and 1 take the redundancy primary addresses stored on the module being
                // written; any other port id throws, and the message reports the port's Id.
                switch (port.SerialInterfacePortId)
                {
                    case 0:
                        busAddress = rootModule.RedundancyPrimaryModuleProfibusPort0BusAddress;
                        break;
                    case 1:
                        busAddress = rootModule.RedundancyPrimaryModuleProfibusPort1BusAddress;
                        break;
                    default:
                        throw new NotSupportedException(string.Format("Unhandled profibus port is {0}", port.Id));
                }
            }
            else
            {
                busAddress = port.SerialInterfaceBusAddress;
            }

            writer.WriteAttributeString("busAddress", busAddress);
            writer.WriteAttributeString("baudRate", ToDeviceValue(port.SerialInterfaceBaudRate));

            // Active slots only, in ascending SlotNumber order.
            foreach (var slot in port.Slots.Where(x => x.IsActive).OrderBy(s => s.SlotNumber))
            {
                WriteForDevice(slot, writer, evolution);
            }

            // Closes port, then profibusPort.
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        private static void WriteForDevice(DmsXmsiProfinetPort profinetPort, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("profinet");

            writer.WriteStartElement("io");

            // System-defined and inactive slots are skipped here, and the slot writer then drops
            // every slot that is not of Input type.
            foreach (var inpObjectModule in profinetPort.Slots.Where(x => x.IsActive && !x.IsSystemDefined).OrderBy(s => s.SlotNumber))
            {
                WriteForDevice(inpObjectModule, writer, evolution);
            }

            writer.WriteEndElement();// io

            writer.WriteEndElement();// profinet
        }

        private static void WriteForDevice(DmsXmsiModbusPort port, XmlWriter writer, int evolution)
        {
            // The selected interface decides between a serial and an ethernet element. Each holds
            // a port element with the registers inside it, and those registers are written
            // unconditionally.
            switch (port.SelectedInterface)
            {
                case XmsiPortType.Serial:
                    writer.WriteStartElement("serial");
                    writer.WriteAttributeString("serialPortId", port.SerialInterfacePortId);
                    writer.WriteStartElement("port");
                    writer.WriteAttributeString("baudRate", ToDeviceValue(port.SerialInterfaceBaudRate));
                    writer.WriteAttributeString("parity", ToDeviceValue(port.SerialInterfaceParity));
                    writer.WriteAttributeString("stopBits", ToDeviceValue(port.SerialInterfaceStopBits));
                    writer.WriteAttributeString("rtsEnabled", port.SerialInterfaceRtsEnabled);
                    writer.WriteAttributeString("slaveId", port.SerialInterfaceSlaveId);

                    // Registers are nested only after every port attribute has been written,
                    // because XmlWriter rejects attributes once child content has started.
                    WriteForDevice(port.Registers, true, writer, evolution);

                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    break;
                case XmsiPortType.Ethernet:
                    writer.WriteStartElement("ethernet");
                    writer.WriteStartElement("port");

                    writer.WriteAttributeString("ipAddress",
                        port.NetworkIpAddress.ToString());
                    writer.WriteAttributeString("netMask",
                        port.NetworkNetMask.ToString());

                    // Without a gateway the attribute is omitted entirely rather than written
                    // empty.
                    if (port.NetworkGateway != null)
                    {
                        writer.WriteAttributeString("gateway",
                            port.NetworkGateway.ToString());
                    }

                    // XmlConvert.ToString writes each TimeSpan as an xs:duration; for example, 1.5
                    // seconds becomes "PT1.5S".
                    writer.WriteAttributeString("telegramTimeout",
                        XmlConvert.ToString(port.TelegramTimeout.ToTimeSpan()));
                    writer.WriteAttributeString("sendTimeout",
                        XmlConvert.ToString(port.SendTimeout.ToTimeSpan()));
                    writer.WriteAttributeString("closeTimeout",
                        XmlConvert.ToString(port.CloseTimeout.ToTimeSpan()));
                    writer.WriteAttributeString("connectionTimeout",
                        XmlConvert.ToString(port.ConnectionTimeout.ToTimeSpan()));
                    writer.WriteAttributeString("connectionRemainOpenTime",
                        XmlConvert.ToString(port.ConnectionRemainOpenTime.ToTimeSpan()));
                    writer.WriteAttributeString("watchdogTime",
                        XmlConvert.ToString(port.WatchdogTime.ToTimeSpan()));

                    WriteForDevice(port.Registers, true, writer, evolution);

                    writer.WriteEndElement();
                    writer.WriteEndElement();
                    break;
                default:
                    throw new NotSupportedException($"Invalid Modbus port type: {port.SelectedInterface}");
            }
        }

        /// <summary>
        /// Booleans are written as lowercase "true" or "false" text. The VLAN id and priority
        /// appear only when ConfigureVLan is set.
        /// </summary>
        private static void WriteForDevice(DmsXmsiGooseInterface gooseInterface, XmlWriter writer)
        {
            writer.WriteStartElement("gooseInterface");
            writer.WriteAttributeString("isActive", gooseInterface.IsActive.ToString().ToLower());
            writer.WriteAttributeString("appId", gooseInterface.AppId);
            writer.WriteAttributeString("goId", gooseInterface.GoId);
            writer.WriteAttributeString("gocbRef", gooseInterface.GocbRef);
            writer.WriteAttributeString("dataSet", gooseInterface.DataSet);
            writer.WriteAttributeString("maxRetransmissionTimeout", gooseInterface.MaxRetransmissionTimeout);
            writer.WriteAttributeString("timeAllowedToLive", gooseInterface.TimeAllowedToLive);
            writer.WriteAttributeString("minTimeBetweenGooseTransmission", gooseInterface.MinTimeBetweenGooseTransmission);

            writer.WriteAttributeString("configureVLan", gooseInterface.ConfigureVLan.ToString().ToLower());
            if (gooseInterface.ConfigureVLan)
            {
                writer.WriteAttributeString("vlanID", gooseInterface.VLanId);
                writer.WriteAttributeString("vlanPriority", gooseInterface.VLanPriority);
            }

            writer.WriteAttributeString("destAddress", gooseInterface.DestAddress);


            // GOOSE registers use the communication-interface register writer, unlike the fieldbus
            // register writer used by the other ports.
            WriteForDevice(gooseInterface.Registers, true, writer);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Profibus slot: destAddress appears only for PROFIsafe slots. Registers are written only
        /// when the slot is active; otherwise an empty registers element is left.
        /// </summary>
        private static void WriteForDevice(DmsXmsiProfibusSlot slot, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("slot");
            writer.WriteAttributeString("type", ToDeviceValue(slot.SlotType));
            writer.WriteAttributeString("format", ToDeviceValue(slot.SlotFormat));
            writer.WriteAttributeString("length", slot.SlotLength);
            writer.WriteAttributeString("profiSafe", slot.IsProfiSafe);
            if (slot.IsProfiSafe)
            {
                writer.WriteAttributeString("destAddress", slot.DestinationAddress);
            }
            WriteForDevice(slot.Registers, slot.IsActive, writer, evolution);

            writer.WriteEndElement();
        }

        private static void WriteForDevice(DmsXmsiProfinetSlot slot, XmlWriter writer, int evolution)
        {
            // A non-input slot produces no element at all, so every object written here has
            // direction "input".
            if (slot.SlotType != XmsiProfinetSlotType.Input)
            {
                return;
            }

            writer.WriteStartElement("ioDataObject");
            writer.WriteAttributeString("direction", "input");
            writer.WriteAttributeString("format", ToDeviceValue(slot.SlotFormat));
            writer.WriteAttributeString("length", slot.SlotLength);

            WriteForDevice(slot.Registers, slot.IsActive, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Maps the four byte orders to the device's byte-sequence names; for example, SwapWords
        /// becomes "bytes2301". Every ToDeviceValue overload in this class throws on values it does
        /// not list, so a new enum member needs its own case.
        /// </summary>
        private static string ToDeviceValue(ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder byteOrder)
        {
            switch (byteOrder)
            {
                case ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.BigEndian:
                    return "byte0123";
                case ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.SwapBytes:
                    return "bytes1032";
                case ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.SwapWords:
                    return "bytes2301";
                case ch.AlraBex.Lantaria.Common.Configuration.Modbus.ByteOrder.LittleEndian:
                    return "bytes3210";
                default:
                    throw new NotSupportedException("ByteOrder not supported");
            }
        }

        /// <summary>
        /// AsciiString shares the name "uint32" with UInt32, and SByte and Byte map to "int8" and
        /// "uint8".
        /// </summary>
        private static string ToDeviceValue(DigitalDataType type)
        {
            switch (type)
            {
                case DigitalDataType.Bit:
                    return "bit";
                case DigitalDataType.SByte:
                    return "int8";
                case DigitalDataType.Int16:
                    return "int16";
                case DigitalDataType.Int32:
                    return "int32";
                case DigitalDataType.Int64:
                    return "int64";
                case DigitalDataType.Byte:
                    return "uint8";
                case DigitalDataType.UInt16:
                    return "uint16";
                case DigitalDataType.UInt32:
                case DigitalDataType.AsciiString:
                    return "uint32";
                case DigitalDataType.UInt64:
                    return "uint64";
                case DigitalDataType.Single:
                    return "float";
                case DigitalDataType.Double:
                    return "double";
                default:
                    throw new NotSupportedException();
            }
        }

        private static string ToDeviceValue(LogicalOperator function)
        {
            switch (function)
            {
                    case LogicalOperator.And:
                        return "and";
                    case LogicalOperator.Or:
                        return "or";
                    case LogicalOperator.Voting:
                        return "voting";
                    default:
                        throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Plus and minus limits become upper and lower on the device; for example,
        /// DangerMinusLimit becomes "dangerLower".
        /// </summary>
        private static string ToDeviceValue(AlarmBooleanEntityLimit limit)
        {
            switch (limit)
            {
                case AlarmBooleanEntityLimit.AlertPlusLimit:
                    return "alertUpper";
                case AlarmBooleanEntityLimit.AlertMinusLimit:
                    return "alertLower";
                case AlarmBooleanEntityLimit.DangerPlusLimit:
                    return "dangerUpper";
                case AlarmBooleanEntityLimit.DangerMinusLimit:
                    return "dangerLower";
                default:
                    throw new NotSupportedException();
            }
        }

        private static string ToDeviceValue(XmsiProfibusSlotType slotType)
        {
            switch (slotType)
            {
                case XmsiProfibusSlotType.Input:
                    return "input";
                case XmsiProfibusSlotType.InputOutput:
                    return "inputOutput";
                case XmsiProfibusSlotType.Output:
                    return "output";
                default:
                    throw new NotSupportedException();
            }
        }

        private static string ToDeviceValue(XmsiProfibusSlotFormat slotFormat)
        {
            switch (slotFormat)
            {
                case XmsiProfibusSlotFormat.Word:
                    return "word";
                case XmsiProfibusSlotFormat.Byte:
                    return "byte";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gives the same two names as the Profibus format mapper; the overloads are separate
        /// because the two formats are distinct enum types.
        /// </summary>
        private static string ToDeviceValue(XmsiProfinetSlotFormat slotFormat)
        {
            switch (slotFormat)
            {
                case XmsiProfinetSlotFormat.Word:
                    return "word";
                case XmsiProfinetSlotFormat.Byte:
                    return "byte";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Only None, Even and Odd parity are mapped; Mark and Space fall to the default and throw.
        /// </summary>
        private static string ToDeviceValue(System.IO.Ports.Parity parity)
        {
            switch (parity)
            {
                case System.IO.Ports.Parity.None:
                    return "none";
                case System.IO.Ports.Parity.Even:
                    return "even";
                case System.IO.Ports.Parity.Odd:
                    return "odd";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// StopBits.None and StopBits.OnePointFive fall to the default and throw.
        /// </summary>
        private static string ToDeviceValue(System.IO.Ports.StopBits stopBits)
        {
            switch (stopBits)
            {
                case System.IO.Ports.StopBits.One:
                    return "one";
                case System.IO.Ports.StopBits.Two:
                    return "two";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Unlike the other mappers, an unknown baud rate here throws ArgumentOutOfRangeException
        /// rather than NotSupportedException.
        /// </summary>
        private static string ToDeviceValue(DmsXmsiProfibusPortBaudRate baudRate)
        {
            switch (baudRate)
            {
                case DmsXmsiProfibusPortBaudRate.Auto:
                    return "auto";
                case DmsXmsiProfibusPortBaudRate._31_25K:
                    return "baud31_25K";
                case DmsXmsiProfibusPortBaudRate._45_45K:
                    return "baud45_45K";
                case DmsXmsiProfibusPortBaudRate._93_75K:
                    return "baud93_75K";
                case DmsXmsiProfibusPortBaudRate._9_6K:
                    return "baud9_6K";
                case DmsXmsiProfibusPortBaudRate._187_5K:
                    return "baud187_5K";
                case DmsXmsiProfibusPortBaudRate._19_2K:
                    return "baud19_2K";
                case DmsXmsiProfibusPortBaudRate._500K:
                    return "baud500K";
                case DmsXmsiProfibusPortBaudRate._1_5M:
                    return "baud1_5M";
                case DmsXmsiProfibusPortBaudRate._3M:
                    return "baud3M";
                case DmsXmsiProfibusPortBaudRate._6M:
                    return "baud6M";
                case DmsXmsiProfibusPortBaudRate._12M:
                    return "baud12M";
                default:
                    throw new ArgumentOutOfRangeException(nameof(baudRate));
            }
        }

        private static string ToDeviceValue(DmsXmsiModbusPortBaudRate baudRate)
        {
            switch (baudRate)
            {
                case DmsXmsiModbusPortBaudRate._1_2K:
                    return "baud1_2K";
                case DmsXmsiModbusPortBaudRate._2_4K:
                    return "baud2_4K";
                case DmsXmsiModbusPortBaudRate._4_8K:
                    return "baud4_8K";
                case DmsXmsiModbusPortBaudRate._9_6K:
                    return "baud9_6K";
                case DmsXmsiModbusPortBaudRate._19_2K:
                    return "baud19_2K";
                case DmsXmsiModbusPortBaudRate._38_4K:
                    return "baud38_4K";
                case DmsXmsiModbusPortBaudRate._57_6K:
                    return "baud57_6K";
                case DmsXmsiModbusPortBaudRate._115_2K:
                    return "baud115_2K";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// The device strings are spelled independently of the member names; OverAccelaration
        /// becomes "overAcceleration", so a lookup by member name would not match.
        /// </summary>
        private static string ToDeviceValue(DmsDataFlags flag)
        {
            switch (flag)
            {
                    case DmsDataFlags.SaturationAc:
                        return "saturationAc";
                    case DmsDataFlags.SaturationDc:
                        return "saturationDc";
                    case DmsDataFlags.Stabilization:
                        return "stabilization";
                    case DmsDataFlags.SensorNotOk:
                        return "sensorNotOk";
                    case DmsDataFlags.SensorNotOkAux:
                        return "sensorNotOkAux";
                    case DmsDataFlags.CmvNotValid:
                        return "cmvNotValid";
                    case DmsDataFlags.OutOfSynch:
                        return "outOfSynch";
                    case DmsDataFlags.OverSpeed:
                        return "overSpeed";
                    case DmsDataFlags.UnderSpeed:
                        return "underSpeed";
                    case DmsDataFlags.ResamplingFreqOutOfSpec:
                        return "resamplingFreqOutOfSpec";
                    case DmsDataFlags.AdaptiveNotValid:
                        return "adaptiveNotValid";
                    case DmsDataFlags.OverAccelaration:
                        return "overAcceleration";
                    case DmsDataFlags.OverDeccelaration:
                        return "overDeceleration";
                    case DmsDataFlags.TachoNotReceived:
                        return "tachoNotReceived";
                default:
                    throw new NotSupportedException();
            }   
        }

        /// <summary>
        /// The device name written for Overflow shares no text with the member name, so searching
        /// the output for "overflow" finds nothing.
        /// </summary>
        private static string ToDeviceValue(XmsiExtractedDataStatusBit bit)
        {
            switch (bit)
            {
                case XmsiExtractedDataStatusBit.Overflow:
                    return "activeHeterogeneousMeter";
                case XmsiExtractedDataStatusBit.DataHealthy:
                    return "dataHealthy";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Gets the namespace used for serialization by xml writer
        /// </summary>
        /// <returns>Namespace string</returns>
        private static string GetNamespace(int evolution)
        {
            // Returns SCHEMA_NAMESPACE for any evolution value, so the root element's namespace
            // and the xmlns attribute written right after it always agree.
            return SCHEMA_NAMESPACE;
        }
    }
}
