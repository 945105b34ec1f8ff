/*
 * Serializes one Xtran measurement module into the XML configuration document that is sent to the
 * device. The public WriteForDevice overloads all go through the XmlWriter overload. It writes a
 * root Configuration element with identity attributes, then Sensors, UserProcessingBlocks,
 * LogicalFunctions, relay and analog output sections, and finally the module's persisted data.
 * Each section takes the active items, writes them one kind at a time in a fixed order, and
 * removes each item from a working list once written, so any item of a kind with no writer makes
 * the call throw NotSupportedException. Values are converted to reference units, and several are
 * clamped to device ranges with GetBetween. A second group of members reads a ConfigId or a
 * SoftwareConfiguration node back out of a configuration string, and another validates a document
 * against the configuration schema.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Global;
using ch.AlraBex.Lantaria.Configuration.Serialization;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Persistance.Engine;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Configuration.Dms.Xtran
{
    /// <summary>
    /// Stateless serializer reached through the Instance singleton; every write helper is static
    /// and takes the XmlWriter as a parameter, so nothing is shared between calls except the
    /// constants.
    /// </summary>
    public class XtranDeviceConfiguration : IXnpDeviceConfiguration
    {
        /// <summary>
        /// Evolution step passed as evolution by the XmlWriter overload and as the step to schema
        /// validation; the write helpers only pass evolution along and GetNamespace does not read
        /// it.
        /// </summary>
        private const int CURRENT_STEP = 0;
        /// <summary>
        /// Constant LocalName
        /// </summary>
        private const string LocalName = "XtranModule";
        /// <summary>
        /// Holds the only instance, created on the first read of Instance.
        /// </summary>
        private static XtranDeviceConfiguration _instance;
        /// <summary>
        /// Written as UsedProcessingBlockID inside every SpeedReference element, whatever the
        /// referenced tacho block is.
        /// </summary>
        public const int USED_PROCESSING_BLOCK_SPEED_REFERENCE_BLOCK_ID = 32;

        /// <summary>
        /// Private so that the class can only be obtained through Instance.
        /// </summary>
        private XtranDeviceConfiguration()
        {
        }
        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards.
        /// </summary>
        public static XtranDeviceConfiguration Instance
        {
            get
                {
                if (_instance == null)
                {
                    _instance = new XtranDeviceConfiguration();
                    }
                return _instance;
                }
        }
#region MIN_SCHEMA_WITH_NEW_PERSISTANCE
        /// <summary>
        /// Exposes MIN_SCHEMA_WITH_NEW_PERSISTANCE (10) through the interface.
        /// </summary>
        public int MinSchemaWithNewPersistance
        {
            get { return MIN_SCHEMA_WITH_NEW_PERSISTANCE; }
            }
#endregion
#region WriteForDevice
        /// <summary>
        /// Written as the SchemaVersion attribute of the root element.
        /// </summary>
        public const int SCHEMA_VERSION = 14;
        public const int MIN_SCHEMA_WITH_NEW_PERSISTANCE = 10;
        public const string SCHEMA_NAMESPACE = "ch.AlraBex.Lantaria.Xtran.Configuration";
        /// <summary>
        /// Used as the namespace of the root Configuration element; GetNamespace returns this for
        /// every evolution.
        /// </summary>
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Configuration.Xtran.SerializationForDevice.XtranModuleConfiguration_v14.xsd";

        /// <summary>
        /// Interface entry point. activationDateTime is not read, and the result comes from the
        /// string overload, which generates a fresh random ConfigId.
        /// </summary>
        public string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId = null)
        {
            DmsXtranModule module = device as DmsXtranModule;
            // Any device that is not a DmsXtranModule (or a subclass of it) is rejected before
            // anything is written.
            if (!(device is DmsXtranModule))
                {
                throw new NotSupportedException();
                }

            return WriteForDevice(module);
        }
        #region WriteForDevice

        /// <summary>
        /// Writes to a caller-owned stream as UTF-8 without an XML declaration, with each attribute
        /// on its own line; disposing the writer at the end of the using block flushes the output.
        /// </summary>
        public static void WriteForDevice(DmsXtranModule module, System.IO.Stream stream)
            {
            // NewLineOnAttributes only takes effect together with Indent = true.
            var writerSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true, Encoding = System.Text.Encoding.UTF8 };
            using (var writer = XmlWriter.Create(stream, writerSettings))
                {
                WriteForDevice(module, writer);
                }
            }

        /// <summary>
        /// Writes the same document to a string. Encoding is not set because a StringBuilder target
        /// holds UTF-16 text anyway.
        /// </summary>
        public static string WriteForDevice(DmsXtranModule module)
                    {
            var writerSettings = new XmlWriterSettings { Indent = true, OmitXmlDeclaration = true, NewLineOnAttributes = true };
            var sb = new System.Text.StringBuilder();
            using (var writer = XmlWriter.Create(sb, writerSettings))
                        {
                WriteForDevice(module, writer);
                    }
            return sb.ToString();
                }

        /// <summary>
        /// Draws a new random ConfigId on every call, so serializing the same module twice gives
        /// documents that differ in ConfigId.
        /// </summary>
        public static void WriteForDevice(DmsXtranModule module, XmlWriter writer)
        {
            WriteForDevice(module, writer, DmsDeviceConfigurationBase.GenerateRandomConfigId(), CURRENT_STEP);
        }

        /// <summary>
        /// Builds the whole document. The element nesting is Configuration &gt; Sensors,
        /// UserProcessingBlocks, LogicalFunctions, RelayOutputs (holding Relays and AnalogOutputs),
        /// followed by the persistence data. The order of the sections and of the kinds inside each
        /// section is the order the document expects. Throws NotSupportedException when a block,
        /// function or channel kind has no writer, or when a value has no device mapping. Partial
        /// output may already be in the writer when that happens.
        /// </summary>
        public static void WriteForDevice(DmsXtranModule module, XmlWriter writer, int configId, int evolution)
        {
            // GetNamespace ignores evolution, so the root always carries FILE_NAMESPACE.
            writer.WriteStartElement("Configuration", GetNamespace(evolution));
            // The same writer serves both module kinds; only this attribute tells them apart.
            writer.WriteAttributeString("Type", module is DmsXstatModule ? "Xstat" : "Xtran");
            writer.WriteAttributeString("ConfigId", configId);
            writer.WriteAttributeString("MeasurementBlockID", module.MeasurementBlock.MeasurementBlockId);
            writer.WriteAttributeString("MeasurementModuleID", module.NodeId);
            // True only when DSI master mode is enabled on the measurement block, a master module
            // is set, and that master equals this module; if either of the first two conditions
            // fails, the result is false.
            writer.WriteAttributeString("IsMasterModule", module.MeasurementBlock.DsiMasterModuleEnabled && module.MeasurementBlock.DsiMasterModule !=
                    null && module.MeasurementBlock.DsiMasterModule.Equals(module));
            writer.WriteAttributeString("ApplySafetyConstraints", module.ApplySafetyConstraints);
            writer.WriteAttributeString("SchemaVersion", SCHEMA_VERSION);

            // Only active blocks are written. The sensor writer also receives this list, but only
            // reads it, to find tacho blocks fed from another module's channel; the loops below
            // then consume it.
            IList<DmsXtranProcessingBlock> userProcessingBlocks = module.UserProcessingBlocks.Where((pb => pb.IsActive)).ToList();

            #region Sensors
            // Sensors must come before the processing blocks, because blocks refer to channels by
            // ChannelId.
            WriteForDeviceSensors(module, writer, evolution, userProcessingBlocks);

            #endregion

            #region UserProcessingBlocks

            // Blocks are written grouped by kind: Aab, shaft relative, energy, Bbp, tacho,
            // position, then dual-shaft blocks. OfType also matches subclasses, so a block whose
            // type derives from an earlier kind is written by that earlier loop and is no longer
            // in the list when later loops run.
            writer.WriteStartElement("UserProcessingBlocks");

            // The tacho blocks are taken as a snapshot here, before the other loops remove items,
            // so the tacho loop below iterates a fixed array.
            DmsXtranTachoProcessingBlock[] tachoProcessingBlocks = userProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>().ToArray();

            // Each loop iterates a ToArray copy so that removing from userProcessingBlocks inside
            // the loop does not invalidate the enumeration.
            foreach (DmsXtranAabProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranAabProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // Shaft-relative blocks also write their own PositionExtraction element.
            foreach (DmsXtranShaftRelativeProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranShaftRelativeProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // then Energy
            foreach (DmsXtranNbProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranNbProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // then Bbp
            foreach (DmsXtranBbpProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranBbpProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // then Tacho
            foreach (DmsXtranTachoProcessingBlock processingBlock in tachoProcessingBlocks)
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // Position
            foreach (DmsXtranPositionProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranPositionProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // Remaining block must all be two shafts related block's which must have max at the end
            foreach (DmsXtranDualShaftRelativeProcessingBlock processingBlock in userProcessingBlocks.OfType<DmsXtranDualShaftRelativeProcessingBlock>().ToArray())
            {
                WriteForDevice(processingBlock, writer, evolution);
                userProcessingBlocks.Remove(processingBlock);
            }

            // Any block still in the list has a type that none of the loops above matched.
            if (userProcessingBlocks.Count > 0)
            {
                throw new NotSupportedException("All user processing have not been written for device");
            }
            writer.WriteEndElement();

            #endregion

            #region LogicalFunction

            // Logical functions follow the same write-then-remove pattern: all basic functions
            // first, then all advanced ones.
            writer.WriteStartElement("LogicalFunctions");
            // Inactive functions are left out completely.
            List<DmsXtranLogicalFunction> logicalFunctions = module.LogicalFunctions.Where(f => f.IsActive).ToList();

            foreach (DmsXtranBasicLogicalFunction function in logicalFunctions.OfType<DmsXtranBasicLogicalFunction>().ToArray())
            {
                WriteForDevice(function, writer, evolution);
                logicalFunctions.Remove(function);
            }
            foreach (DmsXtranAdvancedLogicalFunction function in logicalFunctions.OfType<DmsXtranAdvancedLogicalFunction>().ToArray())
            {
                WriteForDevice(function, writer, evolution);
                logicalFunctions.Remove(function);
            }

            // A function that is neither basic nor advanced is left over here and aborts the
            // write.
            if (logicalFunctions.Count > 0)
            {
                throw new NotSupportedException("All logical functions have not been written for device");
            }

            writer.WriteEndElement();

            #endregion

            #region Relays

            // RelayOutputs stays open after Relays closes, so AnalogOutputs is written inside it;
            // the end call after the analog section closes RelayOutputs.
            writer.WriteStartElement("RelayOutputs");
            writer.WriteStartElement("Relays");

            // Only active relays are written. There is no leftover check, because relays have a
            // single writer.
            foreach (DmsXtranRelay relay in module.Relays.Where(r => r.IsActive))
            {
                WriteForDevice(relay, writer, evolution);
            }

            writer.WriteEndElement();

            #endregion

            #region Analog outputs

            // Only active analog outputs are written, each as an AnalogOutput element.
            writer.WriteStartElement("AnalogOutputs");
            foreach (DmsXtranAnalogOutput dacOutput in module.AnalogOutputs.Where(o => o.IsActive))
            {
                WriteForDevice(dacOutput, writer, evolution);
            }
            writer.WriteEndElement();

            #endregion

            // Closes RelayOutputs, so the persistence data that follows is a direct child of
            // Configuration.
            writer.WriteEndElement();

            // Writes the module's persisted configuration inside the still-open root element.
            ConfigurationPersistanceManager.Instance.Save(writer, module, Namespace.LANTARIA_CONFIGURATION_NAMESPACE);

            // Closes the root Configuration element.
            writer.WriteEndElement();
            writer.Flush();
        }
        /// <summary>
        /// Writes one dynamic input channel, with its sensitivity and input range expressed per
        /// physical reference unit, followed by its OkCheck limits.
        /// </summary>
        private static void WriteForDevice(DmsXtranDynamicInputChannel inputChannel, XmlWriter writer, int evolution)
        {
            // Sensitivity is the electrical value in its reference unit divided by one physical
            // unit expressed in its reference unit. Example: 0.1 divided by 0.001 gives 100
            // electrical units per physical reference unit. A zero divisor throws
            // DivideByZeroException, because the values are decimal.
            decimal nominalSensitivity =
                (decimal)inputChannel.SensitivityElectricalValue.ConvertToReference(false).Value /
                (decimal)new PhysicalValue(1, inputChannel.SensitivityPhysicalUnit, true).ConvertToReference(false).Value;
            // Converts the electrical input range into physical units. Example: a range of 10 with
            // a sensitivity of 100 gives 0.1. A sensitivity of zero throws here.
            decimal range = (decimal)inputChannel.InputRange.ConvertToReference().Value / nominalSensitivity;

            writer.WriteStartElement("DynamicInputChannel");
            writer.WriteAttributeString("ChannelId", XtranDeviceReference.GetChannelId(inputChannel));
            writer.WriteAttributeString("InputSensitivity", nominalSensitivity);
            writer.WriteAttributeString("SignalTransmissionMode", ToDeviceValue(inputChannel.SignalTransmissionMode));
            writer.WriteAttributeString("InputRange", range);
            writer.WriteAttributeString("SensitivityUnits", inputChannel.SensitivityPhysicalUnit.ReferenceUnit.SystemName);
            writer.WriteAttributeString("SensorPowerSupply", ToDeviceValue(inputChannel.SensorPowerSupply));
            writer.WriteAttributeString("HighPassAnalogFilter", inputChannel.HighPassAnalogFilter.Value);

            // OkCheck limits are written in reference units; the delay is written in seconds.
            writer.WriteStartElement("OkCheck");
            writer.WriteAttributeString("HighLimit", inputChannel.SensorOkCheckUpperLimit.ConvertToReference().Value);
            writer.WriteAttributeString("LowLimit", inputChannel.SensorOkCheckLowerLimit.ConvertToReference().Value);
            // The cast to TimeSpan means SensorOkCheckDelay must convert to a TimeSpan.
            writer.WriteAttributeString("DelayCheck", ((TimeSpan)inputChannel.SensorOkCheckDelay).TotalSeconds);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a tacho channel that is wired locally; tacho channels of other modules are
        /// written by WriteRemoteTachoInputChannel instead.
        /// </summary>
        private static void WriteForDevice(DmsXtranTachoInputChannel inputChannel, XmlWriter writer, int evolution)
        {

            writer.WriteStartElement("TachometerInputChannel");
            writer.WriteAttributeString("ChannelId", XtranDeviceReference.GetChannelId(inputChannel));
            writer.WriteAttributeString("SignalTransmissionMode", ToDeviceValue(inputChannel.SignalTransmissionMode));
            // Pulses per revolution is clamped to 1..255: 0 becomes 1 and 300 becomes 255.
            writer.WriteAttributeString("PpR", GetBetween(inputChannel.PulsesPerRevolution, 1, 255));
            writer.WriteAttributeString("RTSAuto", inputChannel.RealTimeNetworkBroadcastEnabled);
            // The real-time network channel index is clamped to 0..4: 7 becomes 4.
            writer.WriteAttributeString("ChannelIndex", GetBetween(inputChannel.RealTimeNetworkChannelId, 0, 4));
            writer.WriteAttributeString("SensorPowerSupply", ToDeviceValue(inputChannel.SensorPowerSupply));

            // FilterTime is written only when debounce filtering is enabled; otherwise the
            // attribute is absent.
            if (inputChannel.IsDebounceFilterEnabled)
                {
                WriteDebounceTimeMicroSecondsAttribute(inputChannel, writer);
                    }

            writer.WriteStartElement("OkCheck");
            writer.WriteAttributeString("HighLimit", inputChannel.SensorOkCheckUpperLimit.ConvertToReference().Value);
            writer.WriteAttributeString("LowLimit", inputChannel.SensorOkCheckLowerLimit.ConvertToReference().Value);
            writer.WriteAttributeString("DelayCheck", ((TimeSpan)inputChannel.SensorOkCheckDelay).TotalSeconds);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a DC channel as an AuxiliaryInputChannel element. Its sensitivity is computed as
        /// for dynamic channels, but no InputRange is written.
        /// </summary>
        private static void WriteForDevice(DmsXtranDcInputChannel inputChannel, XmlWriter writer, int evolution)
        {
            decimal nominalSensitivity =
                (decimal)inputChannel.SensitivityElectricalValue.ConvertToReference(false).Value /
                (decimal)new PhysicalValue(1, inputChannel.SensitivityPhysicalUnit, true).ConvertToReference(false).Value;

            writer.WriteStartElement("AuxiliaryInputChannel");
            writer.WriteAttributeString("ChannelId", XtranDeviceReference.GetChannelId(inputChannel));
            writer.WriteAttributeString("SignalTransmissionMode", ToDeviceValue(inputChannel.SignalTransmissionMode));
            writer.WriteAttributeString("InputSensitivity", nominalSensitivity);
            writer.WriteAttributeString("SensitivityUnits", inputChannel.SensitivityPhysicalUnit.ReferenceUnit.SystemName);
            writer.WriteAttributeString("SensorPowerSupply", ToDeviceValue(inputChannel.SensorPowerSupply));

            writer.WriteStartElement("OkCheck");
            // This element uses the plural attribute names HighLimits and LowLimits, unlike the
            // dynamic and tacho channels.
            writer.WriteAttributeString("HighLimits", inputChannel.SensorOkCheckUpperLimit.ConvertToReference().Value);
            writer.WriteAttributeString("LowLimits", inputChannel.SensorOkCheckLowerLimit.ConvertToReference().Value);
            writer.WriteAttributeString("DelayCheck", ((TimeSpan)inputChannel.SensorOkCheckDelay).TotalSeconds);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a RemoteInputChannel element for a tacho channel of another module. The element
        /// is written only when that channel has debounce filtering enabled; otherwise nothing is
        /// written.
        /// </summary>
        private static void WriteRemoteTachoInputChannel(DmsXtranTachoInputChannel inputChannel, XmlWriter writer)
        {
            if (inputChannel.IsDebounceFilterEnabled)
        {
                writer.WriteStartElement("RemoteInputChannel");
                // The real-time network channel id is written as it is, without the 0..4 clamp
                // applied to local tacho channels.
                writer.WriteAttributeString("ChannelId", inputChannel.RealTimeNetworkChannelId);

                WriteDebounceTimeMicroSecondsAttribute(inputChannel, writer);

                writer.WriteEndElement();
            }            
        }

        /// <summary>
        /// Writes the debounce time in whole microseconds. The int cast drops the fraction: 12.7 µs
        /// becomes 12.
        /// </summary>
        private static void WriteDebounceTimeMicroSecondsAttribute(DmsXtranTachoInputChannel inputChannel, XmlWriter writer)
        {
            writer.WriteAttributeString("FilterTime", (int)inputChannel.DebounceTime.ConvertTo(SystemUnitsProvider.Units.Microsecond).Value);
        }

        /// <summary>
        /// Writes an Aab block as an AabProcessingBlock element. Its children are a SpeedReference,
        /// a main path with an ISO 2954 or band-pass filter and integrated time-domain extractions,
        /// and a secondary path with a spectrum and time-domain extractions.
        /// </summary>
        private static void WriteForDevice(DmsXtranAabProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("AabProcessingBlock");
            writer.WriteAttributeString("InputChannelID", XtranDeviceReference.GetChannelId(processingBlock.InputChannel));
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));
            // SpeedReferenceBlockID is written only when the block has a speed reference; the
            // SpeedReference child element below is written either way.
            if (processingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceBlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }
            // Collects the distinct active processed waveforms of this block that feed an AC
            // analog output.
            IEnumerable<IDmsXtranProcessedWaveform> aacs = (from o in processingBlock.Module.AnalogOutputs where o.OutputType == DmsXtranAnalogOutputType.Ac select o.AcInput).Where(pw => pw != null && pw.IsActive && processingBlock.ProcessedWaveforms.Contains(pw)).Distinct();
            // Tag is written only when exactly one such waveform exists. With none, or with two or
            // more distinct ones, the attribute is left out.
            if (aacs.Count() == 1)
            {
                string value;
                // Waveform index 0 maps to Channel1, 1 to Channel2 and 2 to Fused; any other index
                // throws.
                switch (aacs.First().Index)
                {
                    case 0:
                        value = "Channel1";
                        break;
                    case 1:
                        value = "Channel2";
                        break;
                    case 2:
                        value = "Fused";
                        break;
                    default:
                        throw new NotSupportedException();
                }
                writer.WriteAttributeString("Tag", value);
            }

            // Gives SpeedReference > SpeedReference nesting, because WriteSpeedReference opens its
            // own element of the same name. Without a speed reference, the outer element is empty.
            writer.WriteStartElement("SpeedReference");
            if (processingBlock.SpeedReference != null)
            {
                WriteSpeedReference(processingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("MainPath");
            // An ISO 2954 compatible main path writes only the fixed filter element, and its
            // high-pass and low-pass settings are not written.
            if (processingBlock.MainPath.Iso2954Compatible)
            {
                writer.WriteStartElement("DsiFilter");
                writer.WriteStartElement("Iso2954Filter");
                writer.WriteEndElement();
                writer.WriteEndElement();
            }
            else
            {
                // Uses the overload without a notch filter; the cutoff frequencies are clamped to
                // the allowed ranges.
                WriteBandPassFilter(processingBlock.MainPath.HighPassEnabled, processingBlock.MainPath.HighPassCutOffFrequency, processingBlock.MainPath.HighPassCutOffFrequencyAttenuation, processingBlock.MainPath.HighPassTransitionBandwidthSlope,
                        processingBlock.MainPath.LowPassEnabled, processingBlock.MainPath.LowPassCutOffFrequency, processingBlock.MainPath.LowPassCutOffFrequencyAttenuation, processingBlock.MainPath.LowPassTransitionBandwidthSlope, writer, evolution);

            }
            writer.WriteStartElement("Extractions");
            // Only extractions that are active and have at least one usable entity are written,
            // sorted by ascending IntegrationCount.
            foreach (DmsXtranIntegratedTimeDomainExtraction extraction in processingBlock.MainPath.Extractions.Where(IsUsable).OrderBy(e => e.IntegrationCount))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            // The secondary path carries the demodulation low-pass cutoff in reference units, a
            // Spectrum element with the frequency-domain extractions, and a second Extractions
            // element with the time-domain ones.
            writer.WriteStartElement("SecondaryPath");
            writer.WriteAttributeString("DemodulationLowPassCutoffFrequency", processingBlock.SecondaryPath.LowPassFilterFrequency.ConvertToReference().Value);
            writer.WriteStartElement("Spectrum");
            writer.WriteAttributeString("SpectrumProcessingDisabled", processingBlock.SecondaryPath.IsFrequencyDomainProcessingDisabled);
            writer.WriteAttributeString("SpectrumLines", processingBlock.SecondaryPath.FftLineCount);
            writer.WriteAttributeString("WindowFunction", ToDeviceValue(processingBlock.SecondaryPath.FftWindowFunction));
            writer.WriteAttributeString("SpectrumAveragingOrder", processingBlock.SecondaryPath.FftSpectrumExponentialAverageNumber);
            writer.WriteAttributeString("SpectrumIntegrationCount", XmlConvert.ToString(processingBlock.SecondaryPath.SpectrumIntegrationCount));
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranFrequencyDomainExtraction extraction in processingBlock.SecondaryPath.FrequencyDomainExtractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            // This Extractions element is a sibling of Spectrum, not a child of it.
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranTimeDomainExtraction extraction in processingBlock.SecondaryPath.TimeDomainExtractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a shaft-relative block. Its speed reference sits under Operation, its secondary
        /// spectrum has no SpectrumIntegrationCount, and a PositionExtraction element follows the
        /// two paths.
        /// </summary>
        private static void WriteForDevice(DmsXtranShaftRelativeProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("ShaftRelative");
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));
            writer.WriteAttributeString("SensorChannelID", XtranDeviceReference.GetChannelId(processingBlock.InputChannel));
            if (processingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceBlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }

            // Operation is written even when there is no speed reference, and is then empty.
            writer.WriteStartElement("Operation");
            if (processingBlock.SpeedReference != null)
            {
                WriteSpeedReference(processingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("MainPath");
            WriteBandPassFilter(processingBlock.MainPath.HighPassEnabled, processingBlock.MainPath.HighPassCutOffFrequency, processingBlock.MainPath.HighPassCutOffFrequencyAttenuation, processingBlock.MainPath.HighPassTransitionBandwidthSlope,
                        processingBlock.MainPath.LowPassEnabled, processingBlock.MainPath.LowPassCutOffFrequency, processingBlock.MainPath.LowPassCutOffFrequencyAttenuation, processingBlock.MainPath.LowPassTransitionBandwidthSlope, writer, evolution);
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranTimeDomainExtraction extraction in processingBlock.MainPath.Extractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("SecondaryPath");
            writer.WriteAttributeString("DemodulationLowPassCutoffFrequency", processingBlock.SecondaryPath.LowPassFilterFrequency.ConvertToReference().Value);
            writer.WriteStartElement("Spectrum");
            writer.WriteAttributeString("SpectrumProcessingDisabled", processingBlock.SecondaryPath.IsFrequencyDomainProcessingDisabled);
            writer.WriteAttributeString("SpectrumLines", processingBlock.SecondaryPath.FftLineCount);
            writer.WriteAttributeString("WindowFunction", ToDeviceValue(processingBlock.SecondaryPath.FftWindowFunction));
            writer.WriteAttributeString("SpectrumAveragingOrder", processingBlock.SecondaryPath.FftSpectrumExponentialAverageNumber);
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranFrequencyDomainExtraction extraction in processingBlock.SecondaryPath.Extractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            // The position extraction must have at least one usable data entity; otherwise the
            // position writer throws.
            writer.WriteStartElement("PositionExtraction");
            WriteForDevice(processingBlock.PositionExtraction, writer, evolution);
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an energy block as an EnergyProcessingBlock element: rotation sampling, speed
        /// limits in reference units, speed reference, and a synchronous-waveform spectrum with
        /// frequency-domain extractions.
        /// </summary>
        private static void WriteForDevice(DmsXtranNbProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("EnergyProcessingBlock");
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));
            writer.WriteAttributeString("InputChannelID", XtranDeviceReference.GetChannelId(processingBlock.InputChannel));
            if (processingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceBlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }
            // PointsPerRotation and the speed limits are written as attributes of the block
            // element itself.
            writer.WriteAttributeString("PointsPerRotation", processingBlock.PointsPerRotation);
            writer.WriteAttributeString("SpeedMinLimit", processingBlock.SpeedLimitMin.ConvertToReference().Value);
            writer.WriteAttributeString("SpeedMaxLimit", processingBlock.SpeedLimitMax.ConvertToReference().Value);

            writer.WriteStartElement("SpeedReference");
            if (processingBlock.SpeedReference != null)
            {
                WriteSpeedReference(processingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            // The Waveform element contains a fixed Synchronous > Standard element holding the
            // averaging count, followed by Spectrum.
            writer.WriteStartElement("Waveform");

            writer.WriteStartElement("Synchronous");
            writer.WriteStartElement("Standard");
            writer.WriteAttributeString("WaveformAverageNumber", processingBlock.MainPath.WaveformAverageNumber);
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("Spectrum");
            writer.WriteAttributeString("SpectrumProcessingDisabled", processingBlock.MainPath.IsFrequencyDomainProcessingDisabled);
            writer.WriteAttributeString("SpectrumLines", processingBlock.MainPath.FftLineCount);
            writer.WriteAttributeString("WindowFunction", ToDeviceValue(processingBlock.MainPath.FftWindowFunction));
            writer.WriteAttributeString("SpectrumAveragingOrder", processingBlock.MainPath.FftSpectrumExponentialAverageNumber);
            writer.WriteAttributeString("SpectrumIntegrationCount", XmlConvert.ToString(processingBlock.MainPath.SpectrumIntegrationCount));
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranFrequencyDomainExtraction extraction in processingBlock.MainPath.Extractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a Bbp block. It uses the band-pass overload that adds a notch filter, and its
        /// secondary spectrum adds band-rejection filter settings.
        /// </summary>
        private static void WriteForDevice(DmsXtranBbpProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("BbpProcessingBlock");
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));
            writer.WriteAttributeString("InputChannelID", XtranDeviceReference.GetChannelId(processingBlock.InputChannel));
            if (processingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceBlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }

            writer.WriteStartElement("SpeedReference");
            if (processingBlock.SpeedReference != null)
            {
                WriteSpeedReference(processingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("MainPath");

            // A notch frequency not in the allowed set is replaced inside WriteBandPassFilter, and
            // notchEnabled is written unchanged.
            WriteBandPassFilter(processingBlock.MainPath.HighPassEnabled, processingBlock.MainPath.HighPassCutOffFrequency, processingBlock.MainPath.HighPassCutOffFrequencyAttenuation, processingBlock.MainPath.HighPassTransitionBandwidthSlope,
                        processingBlock.MainPath.LowPassEnabled, processingBlock.MainPath.LowPassCutOffFrequency, processingBlock.MainPath.LowPassCutOffFrequencyAttenuation, processingBlock.MainPath.LowPassTransitionBandwidthSlope,
                        processingBlock.MainPath.NotchEnabled, processingBlock.MainPath.Notch, writer, evolution);
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranTimeDomainExtraction extraction in processingBlock.MainPath.Extractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteStartElement("SecondaryPath");
            writer.WriteAttributeString("DemodulationLowPassCutoffFrequency", processingBlock.SecondaryPath.LowPassFilterFrequency.ConvertToReference().Value);
            writer.WriteStartElement("Spectrum");
            writer.WriteAttributeString("SpectrumProcessingDisabled", processingBlock.SecondaryPath.IsFrequencyDomainProcessingDisabled);
            writer.WriteAttributeString("SpectrumLines", processingBlock.SecondaryPath.FftLineCount);
            writer.WriteAttributeString("WindowFunction", ToDeviceValue(processingBlock.SecondaryPath.FftWindowFunction));
            writer.WriteAttributeString("SpectrumAveragingOrder", processingBlock.SecondaryPath.FftSpectrumExponentialAverageNumber);
            // The band-rejection start and stop are written in reference units whether or not the
            // filter is enabled.
            writer.WriteAttributeString("BandRejectionFilterEnabled", processingBlock.SecondaryPath.BandRejectionFilterEnabled);
            writer.WriteAttributeString("BandRejectionFilterBandStart", processingBlock.SecondaryPath.BandRejectionFilterBandStart.ConvertToReference().Value);
            writer.WriteAttributeString("BandRejectionFilterBandStop", processingBlock.SecondaryPath.BandRejectionFilterBandStop.ConvertToReference().Value);
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranFrequencyDomainExtraction extraction in processingBlock.SecondaryPath.FrequencyDomainExtractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteStartElement("Extractions");
            foreach (DmsXtranTimeDomainExtraction extraction in processingBlock.SecondaryPath.TimeDomainExtractions.Where(IsUsable))
            {
                WriteForDevice(extraction, writer, evolution);
            }
            writer.WriteEndElement();
            writer.WriteEndElement();

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a tacho block as a TachoSpeedBlock element, with its input channel reference,
        /// ratio and speed extraction.
        /// </summary>
        private static void WriteForDevice(DmsXtranTachoProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("TachoSpeedBlock");
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));

            // Without an input channel, TachoInputChannelID is left out.
            if (processingBlock.InputChannel != null)
            {
                // The value is "Local", a real-time network channel number, or null when a remote
                // channel does not broadcast. XmlWriter writes a null string value as an empty
                // attribute.
                writer.WriteAttributeString("TachoInputChannelID", GetTachoInputChannelId(processingBlock, processingBlock.InputChannel));
            }

            // Multiplier and divider are floored at 1, so 0 or a negative value is written as 1
            // and the divider is never 0.
            writer.WriteAttributeString("TachoRatioMultiplier", Math.Max(processingBlock.TachoRatioMultiplier, 1));
            writer.WriteAttributeString("TachoRatioDivider", Math.Max(processingBlock.TachoRatioDivider, 1));

            writer.WriteStartElement("Extraction");
            WriteForDevice(processingBlock.Extraction, writer, evolution);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a position block; its single position extraction is written inside the Processing
        /// element.
        /// </summary>
        private static void WriteForDevice(DmsXtranPositionProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("PositionBlock");
            writer.WriteAttributeString("BlockID", XtranDeviceReference.GetProcessingBlockId(processingBlock));
            writer.WriteAttributeString("InputChannelID", XtranDeviceReference.GetChannelId(processingBlock.InputChannel));
            writer.WriteStartElement("Processing");

            WriteForDevice(processingBlock.Extraction, writer, evolution);
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a dual-shaft block only through its active max entity. A block with no active max
        /// entity writes nothing at all, not even an element.
        /// </summary>
        private static void WriteForDevice(DmsXtranDualShaftRelativeProcessingBlock processingBlock, XmlWriter writer, int evolution)
        {
            // Inactive max entities are ignored before the count check.
            var maxEntities = processingBlock.DataEntities.OfType<DmsXtranSElteToEntity>().Where(e => e.IsActive).ToArray();
            // Two or more active max entities abort the write.
            if (maxEntities.Count() > 1)
            {
                throw new NotSupportedException("Only one Max entity per dual shaft processing block is supported");
            }

            DmsXtranSElteToEntity maxEntity = maxEntities.FirstOrDefault();

            // XyMaxDiscriminator writes an XyMaxProcessingBlock and MeasurementOfSmax writes an
            // SMaxProcessingBlock; any other method throws.
            if (maxEntity != null)
            {
                switch (maxEntity.Method)
                {
                    case DmsXtranSMaxMethod.XyMaxDiscriminator:
                        WriteXyMaxProcessingBlock(maxEntity, writer, evolution);
                        break;
                    case DmsXtranSMaxMethod.MeasurementOfSmax:
                        WriteSMaxProcessingBlock(maxEntity, writer, evolution);
                        break;
                    default:
                        throw new NotSupportedException("Unknown method for max");
                }
            }
        }

        /// <summary>
        /// Writes the SpeedReference element with the fixed UsedProcessingBlockID and the outputs
        /// of the speed entity. Every caller in this class passes false for both flags.
        /// </summary>
        private static void WriteSpeedReference(DmsXtranScalarDataEntity speedReference, XmlWriter writer, int evolution, bool includeAlarm, bool useConfiguredRealTimeNetworkBroadcast)
            {
            writer.WriteStartElement("SpeedReference");
            writer.WriteAttributeString("UsedProcessingBlockID", USED_PROCESSING_BLOCK_SPEED_REFERENCE_BLOCK_ID);
            // With both flags false, the scalar overload writes no Alarming element and sets
            // RealTimeNetworkBroadcast to false, whatever the entity's own settings are.
            WriteForDevice(speedReference, writer, evolution, includeAlarm, useConfiguredRealTimeNetworkBroadcast);
            writer.WriteEndElement();
            }

        /// <summary>
        /// Writes one time-domain extraction as a Common element: type attributes chosen by
        /// extraction type, the outputs of its usable data entities, then an optional
        /// AdaptiveInput.
        /// </summary>
        private static void WriteForDevice(DmsXtranTimeDomainExtractionBase extraction, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Common");
            writer.WriteAttributeString("ID", XtranDeviceReference.GetBlockId(extraction));
            // The type string is computed before the switch below. ToDeviceValue throws for the
            // rotation-average, rotation-slice and both phase-triggered types, so an extraction of
            // those types cannot be written.
            writer.WriteAttributeString("TimeDomainExtractionType", ToDeviceValue(extraction.ExtractionType, extraction.Rectifier));
            switch (extraction.ExtractionType)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                    // RMS and average rectifiers take the response time and peak or peak-peak
                    // rectifiers take the decay time, both as float seconds. A rectifier in none
                    // of these sets throws.
                    if (SystemRectifierProvider.TimeDomain.TrueRms.Rms.CompatibleRectifiers.Contains(extraction.Rectifier)
                        || SystemRectifierProvider.TimeDomain.TrueAverage.Average.CompatibleRectifiers.Contains(extraction.Rectifier))
                    {
                        writer.WriteAttributeString("ResponseTime", (float)extraction.ResponseTime.TotalSeconds);
                    }
                    else if (SystemRectifierProvider.TimeDomain.TruePeak.Peak.CompatibleRectifiers.Contains(extraction.Rectifier)
                        || SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.CompatibleRectifiers.Contains(extraction.Rectifier))
                    {
                        writer.WriteAttributeString("ResponseTime", (float)extraction.DecayTime.TotalSeconds);
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                    break;
                // These types write only RotationCount.
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    writer.WriteAttributeString("RotationCount", extraction.RotationCount);
                    break;
                // The phase-triggered types also write the trigger angle in its reference unit.
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                    writer.WriteAttributeString("RotationCount", extraction.RotationCount);
                    writer.WriteAttributeString("TriggerPhaseAngle", extraction.TriggerPhaseAngle.ConvertToReference().Value);
                    break;
                default:
                    throw new NotSupportedException();
            }

            // Entities that are inactive, or that have an output number of -1, are skipped.
            foreach (DmsXtranStaticDataEntity dataEntity in extraction.DataEntities.Where(IsUsable))
            {
                WriteForDevice(dataEntity, writer, evolution);
            }

            // Must come after the data entities so that AdaptiveInput is the last child of Common.
            WriteAdaptiveMonitoringInputForDevice(extraction, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one frequency-domain extraction as a Common element with its type, integration
        /// count, band or harmonic settings, the outputs of its usable entities, and an optional
        /// AdaptiveInput.
        /// </summary>
        private static void WriteForDevice(DmsXtranFrequencyDomainExtraction extraction, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Common");
            writer.WriteAttributeString("ID", XtranDeviceReference.GetBlockId(extraction));
            writer.WriteAttributeString("FrequencyDomainExtractionType", ToDeviceValue(extraction.ExtractionType, extraction.Rectifier));
            // IntegrationCount is written for every frequency-domain type.
            writer.WriteAttributeString("Integration", extraction.IntegrationCount);
            switch (extraction.ExtractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    writer.WriteAttributeString("BandStart", extraction.BandStart.ConvertToReference().Value);
                    writer.WriteAttributeString("BandStop", extraction.BandStop.ConvertToReference().Value);
                    // The unit is "Hz" only when BandStart's reference unit is Hertz; any other
                    // unit is written as "CPM". BandStop is assumed to share BandStart's unit.
                    writer.WriteAttributeString("BandFrequenciesUnits", extraction.BandStart.Unit.ReferenceUnit == SystemUnitsProvider.Units.Hertz ? "Hz" : "CPM");
                    // Jumps to the Not1X case so that band and harmonic extractions also write
                    // their data entities.
                    goto case DmsXtranFrequencyDomainExtractionType.Not1X;

                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    // The harmonic count is read from a physical value converted to its reference
                    // unit.
                    writer.WriteAttributeString("NumberHarmonics", extraction.HarmonicNumber.ConvertToReference().Value);
                    goto case DmsXtranFrequencyDomainExtractionType.Not1X;

                // Not1X writes no settings of its own, only the data entity outputs.
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                    foreach (DmsXtranStaticDataEntity dataEntity in extraction.DataEntities.Where(IsUsable))
                    {
                        WriteForDevice(dataEntity, writer, evolution);
                    }
                    break;
                default:
                    throw new NotSupportedException();
            }

            WriteAdaptiveMonitoringInputForDevice(extraction, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a speed extraction as a Speed element holding only the first usable data entity.
        /// Any further entities are not written.
        /// </summary>
        private static void WriteForDevice(DmsXtranSpeedExtraction extraction, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Speed");
            writer.WriteAttributeString("ID", XtranDeviceReference.GetBlockId(extraction));
            var dataEntity = extraction.DataEntities.FirstOrDefault(IsUsable);
            if (dataEntity != null)
            {
                WriteForDevice(dataEntity, writer, evolution);
            }
            else
            {
                // A speed extraction with no usable entity cannot be written.
                throw new NotSupportedException();
            }

            WriteAdaptiveMonitoringInputForDevice(extraction, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a position extraction with its direction, its gap in an engineering reference
        /// unit, the first usable entity, and an optional adaptive input.
        /// </summary>
        private static void WriteForDevice(DmsXtranPositionExtraction extraction, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Position");
            writer.WriteAttributeString("ID", XtranDeviceReference.GetBlockId(extraction));
            // Direction carries the SignalInverted flag.
            writer.WriteAttributeString("Direction", extraction.SignalInverted);

            // The gap is brought into the physical unit first, then converted to reference;
            // GapUnit records which reference unit that is.
            var gap = GetPositionExtractionGapValueInEngineeringUnit(extraction).ConvertToReference(false);
            writer.WriteAttributeString("Gap", gap.Value);
            writer.WriteAttributeString("GapUnit", gap.Unit.SystemName);

            // Only the first usable entity is written; having none throws.
            var dataEntity = extraction.DataEntities.FirstOrDefault(IsUsable);
            if (dataEntity != null)
            {
                WriteForDevice(dataEntity, writer, evolution);
            }
            else
            {
                throw new NotSupportedException();
            }

            WriteAdaptiveMonitoringInputForDevice(extraction, writer, evolution);

            writer.WriteEndElement();
        }

        /// <summary>
        /// Expresses the gap in the sensor's physical unit. An electrical gap is divided by the
        /// sensor sensitivity, and a physical gap is returned unchanged.
        /// </summary>
        private static PhysicalValue GetPositionExtractionGapValueInEngineeringUnit(DmsXtranPositionExtraction positionExtraction)
        {
            switch (positionExtraction.GapType)
            {
                case DmsXtranPositionExtractionGapType.ElectricalValue:
                    // The gap and the sensitivity are both taken in reference units so that their
                    // ratio has no electrical unit left in it.
                    var dynamicGapRef = positionExtraction.Gap.ConvertToReference();
                    var sensitivity = positionExtraction.ExtractionParent.SensitivityElectricalValue;
                    // The two values must be in the same units group, otherwise the ratio has no
                    // meaning, so the write is refused.
                    if (!dynamicGapRef.Unit.UnitsGroup.Equals(sensitivity.Unit.UnitsGroup))
                    {
                        throw new InvalidOperationException("The position extraction gap and the sensitivity of the sensor do not share the same unit group. This configuration cannot be written to device.");
                    }
                    // Example: a gap of 8 and a sensitivity of 0.008 in the same reference unit
                    // give 1000 of SensitivityPhysicalUnit.
                    return new PhysicalValue(dynamicGapRef.Value / sensitivity.ConvertToReference().Value, positionExtraction.ExtractionParent.SensitivityPhysicalUnit, true);
                case DmsXtranPositionExtractionGapType.PhysicalValue:
                    return positionExtraction.Gap;
                default:
                    throw new NotSupportedException();
            }
        }

        private static void WriteForDevice(DmsXtranStaticDataEntity entity, XmlWriter writer, int evolution)
        {
            // Type patterns match in order, so if these types derive from one another the earlier
            // case wins. Any other entity type throws.
            switch (entity)
            {
                case DmsXtranScalarDataEntity scalarEntity:
                    // Scalars reached from extractions keep their configured alarm and broadcast
                    // settings, unlike speed references.
                    WriteForDevice(scalarEntity, writer, evolution, includeAlarm: true, useConfiguredRealTimeNetworkBroadcast: true);
                    break;
                case DmsXtranVectorDataEntity vectorEntity:
                    WriteForDevice(vectorEntity, writer, evolution);
                    break;
                case DmsXtranFrequencyLineDataEntity frequencyLineEntity:
                    WriteForDevice(frequencyLineEntity, writer, evolution);
                    break;
                case DmsXtranPhasorDataEntity phasorEntity:
                    WriteForDevice(phasorEntity, writer, evolution);
                    break;
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Writes an SMax block from the max entity of a dual-shaft block: X and Y channels, speed
        /// reference, X offset angle in radians, and fixed SMax settings with two outputs.
        /// </summary>
        private static void WriteSMaxProcessingBlock(DmsXtranSElteToEntity smaxEntity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("SMaxProcessingBlock");
            // The block version is fixed at 5.
            writer.WriteAttributeString("Version", 5);
            writer.WriteAttributeString("XInputChannelId", XtranDeviceReference.GetChannelId(smaxEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel));
            writer.WriteAttributeString("YInputChannelId", XtranDeviceReference.GetChannelId(smaxEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel));
            if (smaxEntity.DualShaftRelativeProcessingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceID", XtranDeviceReference.GetProcessingBlockId(smaxEntity.DualShaftRelativeProcessingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }
            // The X–Y angle is computed by the dual-shaft block and written in radians.
            writer.WriteAttributeString("XOffsetAngle", smaxEntity.DualShaftRelativeProcessingBlock.ComputeXyAngle().ConvertTo(SystemUnitsProvider.Units.Radian).Value);

            writer.WriteStartElement("SpeedReference");
            if (smaxEntity.DualShaftRelativeProcessingBlock.SpeedReference != null)
            {
                WriteSpeedReference(smaxEntity.DualShaftRelativeProcessingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("SMaxSettings");
            writer.WriteStartElement("SMax");
            writer.WriteStartElement("Standard");
            // Damping is always written as 0.
            writer.WriteAttributeString("MaximumDamping", 0);
            // Weighting is "False" only for the TruePeak extraction type; every other type gives
            // "True".
            writer.WriteAttributeString("Weighting", smaxEntity.ExtractionType == DmsXtranSMaxExtractionType.TruePeak ? "False" : "True");
            writer.WriteAttributeString("TimeConstant", smaxEntity.TimeConstant);
            // The amplitude output carries the entity's fixed-limits alarm.
            WriteOutput(smaxEntity.EntityOwner.AmplitudeOutputNumber, smaxEntity.AmplitudeRealTimeNetworkBroadcastEnabled, smaxEntity.FixedLimitsAlarm, writer, evolution);
            // The angle output never carries an alarm.
            WriteOutput(smaxEntity.EntityOwner.AngleOutputNumber, smaxEntity.OrientationRealTimeNetworkBroadcastEnabled, null, writer, evolution);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Same layout as the SMax writer, except for the element names XyMaxProcessingBlock,
        /// XyMaxSettings and XyMax.
        /// </summary>
        private static void WriteXyMaxProcessingBlock(DmsXtranSElteToEntity xyEntity, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("XyMaxProcessingBlock");
            writer.WriteAttributeString("Version", 5);
            writer.WriteAttributeString("XInputChannelId", XtranDeviceReference.GetChannelId(xyEntity.DualShaftRelativeProcessingBlock.XProcessingBlock.InputChannel));
            writer.WriteAttributeString("YInputChannelId", XtranDeviceReference.GetChannelId(xyEntity.DualShaftRelativeProcessingBlock.YProcessingBlock.InputChannel));
            if (xyEntity.DualShaftRelativeProcessingBlock.SpeedReference != null)
            {
                writer.WriteAttributeString("SpeedReferenceID", XtranDeviceReference.GetProcessingBlockId(xyEntity.DualShaftRelativeProcessingBlock.SpeedReference.ProcessingBlock as DmsXtranTachoProcessingBlock));
            }
            writer.WriteAttributeString("XOffsetAngle", xyEntity.DualShaftRelativeProcessingBlock.ComputeXyAngle().ConvertTo(SystemUnitsProvider.Units.Radian).Value);

            writer.WriteStartElement("SpeedReference");
            if (xyEntity.DualShaftRelativeProcessingBlock.SpeedReference != null)
            {
                WriteSpeedReference(xyEntity.DualShaftRelativeProcessingBlock.SpeedReference, writer, evolution, false, false);
            }
            writer.WriteEndElement();

            writer.WriteStartElement("XyMaxSettings");
            writer.WriteStartElement("XyMax");
            writer.WriteStartElement("Standard");
            writer.WriteAttributeString("MaximumDamping", 0);
            writer.WriteAttributeString("Weighting", xyEntity.ExtractionType == DmsXtranSMaxExtractionType.TruePeak ? "False" : "True");
            writer.WriteAttributeString("TimeConstant", xyEntity.TimeConstant);
            WriteOutput(xyEntity.EntityOwner.AmplitudeOutputNumber, xyEntity.AmplitudeRealTimeNetworkBroadcastEnabled, xyEntity.FixedLimitsAlarm, writer, evolution);
            WriteOutput(xyEntity.EntityOwner.AngleOutputNumber, xyEntity.OrientationRealTimeNetworkBroadcastEnabled, null, writer, evolution);
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a scalar entity as a single Output.
        /// </summary>
        private static void WriteForDevice(DmsXtranScalarDataEntity entity, XmlWriter writer, int evolution, bool includeAlarm, bool useConfiguredRealTimeNetworkBroadcast)
        {
            // Broadcast is true only when the caller allows the configured value and the entity
            // enables it. The alarm is passed only when includeAlarm is set.
            WriteOutput(entity.OutputNumber, useConfiguredRealTimeNetworkBroadcast && entity.RealTimeNetworkBroadcastEnabled, includeAlarm ? entity.FixedLimitsAlarm : null, writer, evolution);
        }

        /// <summary>
        /// Vector entities write two outputs, amplitude then phase, each with its own broadcast
        /// flag and alarm.
        /// </summary>
        private static void WriteForDevice(DmsXtranVectorDataEntity entity, XmlWriter writer, int evolution)
        {
            WriteOutput(entity.EntityOwner.AmplitudeOutputNumber, entity.AmplitudeRealTimeNetworkBroadcastEnabled, entity.AmplitudeFixedLimitsAlarm, writer, evolution);
            WriteOutput(entity.EntityOwner.PhaseOutputNumber, entity.PhaseRealTimeNetworkBroadcastEnabled, entity.PhaseFixedLimitsAlarm, writer, evolution);
        }

        /// <summary>
        /// Frequency-line entities write amplitude then frequency outputs.
        /// </summary>
        private static void WriteForDevice(DmsXtranFrequencyLineDataEntity entity, XmlWriter writer, int evolution)
        {
            WriteOutput(entity.EntityOwner.AmplitudeOutputNumber, entity.AmplitudeRealTimeNetworkBroadcastEnabled, entity.AmplitudeFixedLimitsAlarm, writer, evolution);
            WriteOutput(entity.EntityOwner.FrequencyOutputNumber, entity.FrequencyRealTimeNetworkBroadcastEnabled, entity.FrequencyFixedLimitsAlarm, writer, evolution);
        }

        /// <summary>
        /// Phasor entities write amplitude, phase and frequency outputs, in that order.
        /// </summary>
        private static void WriteForDevice(DmsXtranPhasorDataEntity entity, XmlWriter writer, int evolution)
        {
            WriteOutput(entity.EntityOwner.AmplitudeOutputNumber, entity.AmplitudeRealTimeNetworkBroadcastEnabled, entity.AmplitudeFixedLimitsAlarm, writer, evolution);
            WriteOutput(entity.EntityOwner.PhaseOutputNumber, entity.PhaseRealTimeNetworkBroadcastEnabled, entity.PhaseFixedLimitsAlarm, writer, evolution);
            WriteOutput(entity.EntityOwner.FrequencyOutputNumber, entity.FrequencyRealTimeNetworkBroadcastEnabled, entity.FrequencyFixedLimitsAlarm, writer, evolution);
        }

        /// <summary>
        /// Basic functions are written as BasicLogicalFunction elements.
        /// </summary>
        private static void WriteForDevice(DmsXtranBasicLogicalFunction function, XmlWriter writer, int evolution)
        {
            WriteForDevice(function, "BasicLogicalFunction", writer, evolution);
        }

        /// <summary>
        /// Advanced functions are written as AdvanceLogicalFunction elements; the spelling is part
        /// of the element name.
        /// </summary>
        private static void WriteForDevice(DmsXtranAdvancedLogicalFunction function, XmlWriter writer, int evolution)
        {
            WriteForDevice(function, "AdvanceLogicalFunction", writer, evolution);
        }

        /// <summary>
        /// Shared writer for both function kinds: id, operator, voting number, then one source
        /// element per active input.
        /// </summary>
        private static void WriteForDevice(DmsLogicalFunction function, string elementName, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("LogicalFunctionId", function.FunctionId);
            writer.WriteAttributeString("Operator", ToDeviceValue(function.Function));


            // VotingNumber is floored at 1, so 0 is written as 1. It is written for every
            // operator, not only Voting.
            writer.WriteAttributeString("VotingNumber", Math.Max(function.VotingNumber, 1));

            // Inputs whose boolean entity is inactive are dropped.
            foreach (DmsLogicalFunctionInput input in function.Inputs.Where(p => p.BooleanEntity.IsActive))
            {
                IBooleanEntity entity = input.BooleanEntity;
                // Alarm, logical function, validity flag and sensor-OK inputs each have their own
                // source element; any other input type throws.
                switch (entity)
                {
                    case DmsAlarmBooleanEntity lantariaAlarmEntity:
                        WriteLogicalFunctionInputForDevice(lantariaAlarmEntity, input.Inverted, writer, evolution);
                        break;
                    case DmsLogicalFunctionBooleanEntity lantariaLogicalFunctionEntity:
                        WriteLogicalFunctionInputForDevice(lantariaLogicalFunctionEntity, input.Inverted, writer, evolution);
                        break;
                    case ValidityFlagBooleanEntity lantariaValidityFlagEntity:
                        WriteLogicalFunctionInputForDevice(lantariaValidityFlagEntity, input.Inverted, writer, evolution);
                        break;
                    case DmsXtranSensorOkCheckBooleanEntity lantariaSensorOkCheckEntity:
                        WriteLogicalFunctionInputForDevice(lantariaSensorOkCheckEntity, input.Inverted, writer, evolution);
                        break;
                    default:
                        throw new NotSupportedException();
                }
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an alarm input as a SignalSource, with the data id of its scalar component and
        /// the limit being checked.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(DmsAlarmBooleanEntity inputEntity, bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("SignalSource");
            var deviceReference = inputEntity.ScalarComponent.DeviceReference;
            writer.WriteAttributeString("DataId", deviceReference.ToString("12345678"));
            // Only the four danger and alert limits map to device strings; others throw.
            writer.WriteAttributeString("LimitCheck", ToDeviceValue(inputEntity.Limit));
            // IsInverted is written only when the caller supplies a value. Relay inputs pass null
            // and leave it out.
            if (inverted.HasValue)
            {
                writer.WriteAttributeString("IsInverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a reference to another logical function by its id.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(DmsLogicalFunctionBooleanEntity inputEntity, bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("LogicSource");
            writer.WriteAttributeString("LogicalFunctionId", inputEntity.LogicalFunction.FunctionId);
            if (inverted.HasValue)
            {
                writer.WriteAttributeString("IsInverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a sensor-OK input by the channel id of its input channel.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(DmsXtranSensorOkCheckBooleanEntity inputEntity, bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("SensorOkCheckSource");
            writer.WriteAttributeString("ChannelId", XtranDeviceReference.GetChannelId(inputEntity.InputChannel));
            if (inverted.HasValue)
            {
                writer.WriteAttributeString("IsInverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a validity-flag input from the data id of the scalar component and the flag name.
        /// </summary>
        private static void WriteLogicalFunctionInputForDevice(ValidityFlagBooleanEntity inputEntity, bool? inverted, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("ValidityFlagSource");
            // The device reference is looked up by the component's index within its data entity.
            var deviceReference = DeviceReference.GetReferenceOnDevice(inputEntity.ScalarComponent.DataEntity)[inputEntity.ScalarComponent.Index];
            writer.WriteAttributeString("DataId", deviceReference.ToString("12345678"));
            writer.WriteAttributeString("Flag", ToDeviceValue(inputEntity.Flag));
            if (inverted.HasValue)
            {
                writer.WriteAttributeString("IsInverted", inverted.Value);
            }
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an AdaptiveInput element when every adaptive-enabled fixed-limits alarm of the
        /// extraction shares one adaptive monitoring input. Writes nothing when there is none, and
        /// throws when there are several.
        /// </summary>
        private static void WriteAdaptiveMonitoringInputForDevice(DmsXtranExtraction extraction, XmlWriter writer, int evolution)
        {
            // Takes the alarms of all data entities of the extraction, not only usable ones, and
            // keeps those with adaptive monitoring enabled.
            var alarms = extraction.DataEntities.SelectMany(e => e.Alarms).OfType<DmsXtranFixedLimitsAlarmBase>().Where(a => !a.AdaptiveMonitoringDisabled);

            // Counts distinct non-null inputs. Alarms without an input do not count, so one alarm
            // with input A and one without still give 1.
            int inputCount = alarms.Where(i => i.AdaptiveMonitoringInput != null).Select(i => i.AdaptiveMonitoringInput).Distinct().Count();
            if (inputCount == 1)
            {
                writer.WriteStartElement("AdaptiveInput");
                IDmsScalarComponent adaptiveMonitoringInput = alarms.First(i => i.AdaptiveMonitoringInput != null).AdaptiveMonitoringInput;
                // An input that belongs to a tacho block is written by block id; any other input
                // is written by its data id.
                if (adaptiveMonitoringInput.TryGetParentTachoProcessingBlock(out DmsXtranTachoProcessingBlock tachoProcessingBlock))
                {
                    writer.WriteStartElement("BlockSource");
                    writer.WriteAttributeString("SourceBlockID", XtranDeviceReference.GetProcessingBlockId(tachoProcessingBlock));
                    writer.WriteEndElement();
                }
                else
                {
                    writer.WriteStartElement("FreeSource");
                    var sourceDeviceReference = DeviceReference.GetReferenceOnDevice(adaptiveMonitoringInput.DataEntity)[adaptiveMonitoringInput.Index];
                    writer.WriteAttributeString("DataId", sourceDeviceReference.ToString("12345678"));
                    writer.WriteEndElement();
                }
                writer.WriteEndElement();
                return;
            }

            // Reached only when the count is not 1: 0 writes nothing, and more than 1 throws.
            if (inputCount > 1)
            {
                throw new NotSupportedException("Adaptive monitoring input must be identical for all extraction alarms");
            }
        }

        /// <summary>
        /// Writes the adaptive limit curve as segments sorted by lower limit. The curve starts at
        /// the lowest lower limit, and each segment carries its index, coefficient and upper alarm
        /// limit.
        /// </summary>
        private static void WriteAdaptiveMonitoringLimits(DmsXtranFixedLimitsAlarmBase alarm, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("AdaptiveLimit");

            // Sorting means the segment index reflects lower-limit order, not the order of the
            // collection.
            DmsXtranAdaptiveMonitoringLimit[] limits = alarm.AdaptiveMonitoringLimits.OrderBy(l => l.LowerLimit).ToArray();

            // An alarm with adaptive monitoring enabled but no limits throws
            // InvalidOperationException here. Example: lower limits 3000 and 1000 give a start of
            // 1000, segment 0 for 1000 and segment 1 for 3000.
            writer.WriteAttributeString("StartAdaptiveLimitCurve", limits.First().LowerLimit.ConvertToReference().Value);

            for (int i = 0; i < limits.Length; i++)
            {
                writer.WriteStartElement("Segment");
                // The segment index is written in an attribute named value.
                writer.WriteAttributeString("value", i);
                writer.WriteAttributeString("Coeff", limits[i].Coefficient);
                writer.WriteAttributeString("AlarmLimit", limits[i].UpperLimit.ConvertToReference().Value);

                writer.WriteEndElement();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes a relay with its id, energized and latched flags, and one input source element.
        /// </summary>
        private static void WriteForDevice(DmsXtranRelay relay, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Relay");
            writer.WriteAttributeString("Id", relay.RelayId);
            writer.WriteAttributeString("Energized", relay.Energized);
            writer.WriteAttributeString("Latched", relay.Latched);

            // Relays accept alarm, logical function and sensor-OK inputs. Validity flags, which
            // logical functions accept, throw here.
            switch (relay.Input)
            {
                case DmsAlarmBooleanEntity lantariaAlarmEntity:
                    WriteLogicalFunctionInputForDevice(lantariaAlarmEntity, null, writer, evolution);
                    break;
                case DmsLogicalFunctionBooleanEntity lantariaLogicalFunctionEntity:
                    WriteLogicalFunctionInputForDevice(lantariaLogicalFunctionEntity, null, writer, evolution);
                    break;
                case DmsXtranSensorOkCheckBooleanEntity lantariaSensorOkCheckEntity:
                    WriteLogicalFunctionInputForDevice(lantariaSensorOkCheckEntity, null, writer, evolution);
                    break;
                default:
                    throw new NotSupportedException();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes an analog output: its sensitivity, an offset in reference units, and an AC or DC
        /// input element.
        /// </summary>
        private static void WriteForDevice(DmsXtranAnalogOutput dacOutput, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("AnalogOutput");
            writer.WriteAttributeString("OutputId", dacOutput.OutputId);

            // Sensitivity is computed in the same way as for input channels. Example: 0.004 over
            // 0.0001 gives 40.
            float sensitivity = dacOutput.SensitivityElectricalValue.ConvertToReference().Value / new PhysicalValue(1, dacOutput.SensitivityPhysicalUnit, true).ConvertToReference().Value;
            // For DC outputs whose entity has both rectifiers set, the sensitivity is converted
            // from the measured rectifier to the preferred one. Alarm limits are converted the
            // other way round.
            if (dacOutput.OutputType == DmsXtranAnalogOutputType.Dc)
            {
                var dataEntity = dacOutput.DcInput.DataEntity;
                if (dataEntity.PreferredRectifier != null && dataEntity.MeasuredDataRectifier != null)
                {
                    sensitivity = dataEntity.MeasuredDataRectifier.ConvertTo(dataEntity.PreferredRectifier, sensitivity);
                }
            }
            writer.WriteAttributeString("Sensitivity", sensitivity);
            writer.WriteAttributeString("Offset", dacOutput.Offset.ConvertToReference().Value);

            switch (dacOutput.OutputType)
            {
                case DmsXtranAnalogOutputType.Ac:
                    writer.WriteStartElement("AcAnalogOutputInput");
                    // AC outputs must take their waveform from a block fed by a dynamic channel.
                    // Channel1 and Channel2 map to tags, and any other input id or channel type
                    // throws.
                    if (dacOutput.AcInput.ProcessingBlock.InputChannel is DmsXtranDynamicInputChannel inputChannel)
                    {
                        switch (inputChannel.InputId)
                        {
                            case DmsXtranDynamicInputId.Channel1:
                                writer.WriteAttributeString("Tag", "Channel1");
                                break;
                            case DmsXtranDynamicInputId.Channel2:
                                writer.WriteAttributeString("Tag", "Channel2");
                                break;
                            default:
                                throw new NotSupportedException();
                        }
                    }
                    else
                    {
                        throw new NotSupportedException();
                    }
                    writer.WriteEndElement();
                    break;
                case DmsXtranAnalogOutputType.Dc:
                    writer.WriteStartElement("DcAnalogOutputInput");
                    writer.WriteAttributeString("DataID", dacOutput.DcInput.DeviceReference.ToString("12345678"));

                    // Each DC behaviour writes a fixed set of four attributes; an undefined
                    // behaviour throws ArgumentOutOfRangeException.
                    switch (dacOutput.DcOutputBehaviour)
                    {
                        case DmsXtranDcOutputBehaviour.Mode1:
                            writer.WriteAttributeString("DataType", "Base");
                            writer.WriteAttributeString("TriggerMode", "Constant");
                            writer.WriteAttributeString("Timing", "1ms");
                            writer.WriteAttributeString("Constant", "0");
                            break;
                        case DmsXtranDcOutputBehaviour.Mode2:
                            writer.WriteAttributeString("DataType", "Duplicated");
                            writer.WriteAttributeString("TriggerMode", "Constant");
                            writer.WriteAttributeString("Timing", "1s");
                            writer.WriteAttributeString("Constant", "1");
                            break;
                        default:
                            throw new ArgumentOutOfRangeException();
                    }
                    writer.WriteEndElement();
                    break;
                default:
                    throw new NotSupportedException();
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes high-pass and low-pass filter settings without a notch. Cutoff frequencies are
        /// clamped to the inclusive ranges from DmsXtranBandFiltering, while attenuations and
        /// slopes are written as given.
        /// </summary>
        private static void WriteBandPassFilter(bool highPassEnabled, PhysicalValue highPassCutOffFrequency, PhysicalValue highPassCutOffFrequencyAttenuation, PhysicalValue highPassTransitionBandwidthSlope,
                        bool lowPassEnabled, PhysicalValue lowPassCutOffFrequency, PhysicalValue lowPassCutOffFrequencyAttenuation, PhysicalValue lowPassTransitionBandwidthSlope, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("BasebandFilter");

            #region HighPass AlrmFilter
            writer.WriteStartElement("HighPassAlarmFilter");
            writer.WriteAttributeString("HighPassAlrmFilterEnabled", highPassEnabled);
            // The clamp is done in float reference units. Example: with an allowed range of
            // 1..100, a cutoff of 0.5 becomes 1. GetBetween throws if the minimum is above the
            // maximum.
            writer.WriteAttributeString("HighPassAlarmFilterCutoffFrequency", GetBetween((float)highPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MinInclusiveHighPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MaxInclusiveHighPassCutOffFrequency.ConvertToReference().Value));
            writer.WriteAttributeString("HighPassAlarmFilterCutoffFrequencyAttenuation", highPassCutOffFrequencyAttenuation.ConvertToReference().Value);
            writer.WriteAttributeString("HighPassAlarmFilterTransitionBandSlope", highPassTransitionBandwidthSlope.ConvertToReference().Value);
            writer.WriteEndElement();
            #endregion

            #region lowPass AlrmFilter
            writer.WriteStartElement("LowPassAlarmFilter");
            writer.WriteAttributeString("LowPassAlarmFilterEnabled", lowPassEnabled);
            writer.WriteAttributeString("LowPassAlarmFilterCutoffFrequency", GetBetween((float)lowPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency.ConvertToReference().Value));
            writer.WriteAttributeString("LowPassAlarmFilterCutoffFrequencyAttenuation", lowPassCutOffFrequencyAttenuation.ConvertToReference().Value);
            writer.WriteAttributeString("LowPassAlarmFilterTransitionBandSlope", lowPassTransitionBandwidthSlope.ConvertToReference().Value);
            writer.WriteEndElement();
            #endregion

            writer.WriteEndElement();
        }

        /// <summary>
        /// Same as the overload above, followed by a NotchAlarmFilter element whose frequency is
        /// forced onto one of the allowed notch frequencies.
        /// </summary>
        private static void WriteBandPassFilter(bool highPassEnabled, PhysicalValue highPassCutOffFrequency, PhysicalValue highPassCutOffFrequencyAttenuation, PhysicalValue highPassTransitionBandwidthSlope,
                        bool lowPassEnabled, PhysicalValue lowPassCutOffFrequency, PhysicalValue lowPassCutOffFrequencyAttenuation, PhysicalValue lowPassTransitionBandwidthSlope,
                        bool notchEnabled, PhysicalValue notch, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("BasebandFilter");

            #region HighPass AlrmFilter
            writer.WriteStartElement("HighPassAlarmFilter");
            writer.WriteAttributeString("HighPassAlarmFilterEnabled", highPassEnabled);
            writer.WriteAttributeString("HighPassAlarmFilterCutoffFrequency", GetBetween((float)highPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MinInclusiveHighPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MaxInclusiveHighPassCutOffFrequency.ConvertToReference().Value));
            writer.WriteAttributeString("HighPassAlarmFilterCutoffFrequencyAttenuation", highPassCutOffFrequencyAttenuation.ConvertToReference().Value);
            writer.WriteAttributeString("HighPassAlarmFilterTransitionBandSlope", highPassTransitionBandwidthSlope.ConvertToReference().Value);
            writer.WriteEndElement();
            #endregion

            #region lowPass AlrmFilter
            writer.WriteStartElement("LowPassAlarmFilter");
            writer.WriteAttributeString("LowPassAlarmFilterEnabled", lowPassEnabled);
            writer.WriteAttributeString("LowPassAlarmFilterCutoffFrequency", GetBetween((float)lowPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MinInclusiveLowPassCutOffFrequency.ConvertToReference().Value, (float)DmsXtranBandFiltering.MaxInclusiveLowPassCutOffFrequency.ConvertToReference().Value));
            writer.WriteAttributeString("LowPassAlarmFilterCutoffFrequencyAttenuation", lowPassCutOffFrequencyAttenuation.ConvertToReference().Value);
            writer.WriteAttributeString("LowPassAlarmFilterTransitionBandSlope", lowPassTransitionBandwidthSlope.ConvertToReference().Value);
            writer.WriteEndElement();
            #endregion

            #region Notch AlrmFilter
            // The allowed notch frequencies are compared as float reference values.
            HashSet<float> possibleFrequencies = new HashSet<float>(DmsXtranBandFiltering.PossibleNotchFrequencies.Select(v => (float)v.ConvertToReference().Value));
            float notchCutoffFrequency;
            // A null notch skips straight to the fallback value.
            if(notch != null)
            {
                float specifiedFrequency = (float)notch.ConvertToReference().Value;
                // Only an exact float match is kept. Example: with allowed values 50 and 60, 60 is
                // kept, while 55 or 59.99 falls back to the first value the set enumerates, or to
                // 0 if the set is empty.
                notchCutoffFrequency = possibleFrequencies.Contains(specifiedFrequency) ? specifiedFrequency : possibleFrequencies.FirstOrDefault();
            }
            else
            {
                notchCutoffFrequency = possibleFrequencies.FirstOrDefault();
            }
            writer.WriteStartElement("NotchAlarmFilter");
            writer.WriteAttributeString("NotchAlarmFilterEnabled", notchEnabled);
            writer.WriteAttributeString("NotchAlarmFilterCutoffFrequency", notchCutoffFrequency);
            writer.WriteEndElement();
            #endregion
            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes one Output element with its number and broadcast flag, and an Alarming child when
        /// an alarm is passed and active.
        /// </summary>
        private static void WriteOutput(int outputNumber, bool realTimeNetworkBroadcast, DmsXtranFixedLimitsAlarmBase alarm, XmlWriter writer, int evolution)
        {
            writer.WriteStartElement("Output");
            writer.WriteAttributeString("OutputNumber", outputNumber);
            writer.WriteAttributeString("RealTimeNetworkBroadcast", realTimeNetworkBroadcast);

            // A null alarm means no Alarming child; an inactive alarm also writes none, inside
            // WriteAlarming.
            if (alarm != null)
            {
                WriteAlarming(alarm, writer, evolution);
            }

            writer.WriteEndElement();
        }

        /// <summary>
        /// Writes the fixed-limits alarm settings, the four limits in a fixed order, and optional
        /// adaptive limits. Nothing is written for an inactive alarm.
        /// </summary>
        private static void WriteAlarming(DmsXtranFixedLimitsAlarmBase alarm, XmlWriter writer, int evolution)
        {
            if (alarm.IsActive)
            {
                writer.WriteStartElement("Alarming");
                writer.WriteAttributeString("Enabled", alarm.IsActive);
                writer.WriteAttributeString("NormalSeverity", (byte)alarm.NormalSeverityLevel);
                writer.WriteAttributeString("RealTimeNetworkBroadcast", alarm.RealTimeNetworkBroadcastEnabled);
                // The real-time network slot is clamped to 0..23: 30 becomes 23.
                writer.WriteAttributeString("RealTimeNetworkSlot", GetBetween(alarm.RealTimeNetworkSlotId, 0, 23));

                // TripMultiplier is left out when trip multiplication is disabled.
                if (!alarm.TripMultiplierDisabled)
                {
                    writer.WriteAttributeString("TripMultiplier", alarm.TripMultiplier);
                }

                // The positive danger, positive alarm, negative alarm and negative danger limits
                // are always written, in that order.
                WriteAlarmingLimit("DangerousLimitPositive", alarm.DangerPlusLimit, writer);
                WriteAlarmingLimit("AlarmLimitPositive", alarm.AlarmPlusLimit, writer);
                WriteAlarmingLimit("AlarmLimitNegative", alarm.AlarmMinusLimit, writer);
                WriteAlarmingLimit("DangerousLimitNegative", alarm.DangerMinusLimit, writer);

                // Adaptive limits throw if the alarm has none; see WriteAdaptiveMonitoringLimits.
                if (!alarm.AdaptiveMonitoringDisabled)
                {
                    WriteAdaptiveMonitoringLimits(alarm, writer, evolution);
                }

                writer.WriteEndElement();
            }
        }

        /// <summary>
        /// Writes one alarm limit with its value, severity, armed flag, hysteresis, latching and
        /// delay in seconds.
        /// </summary>
        private static void WriteAlarmingLimit(string elementName, DmsXtranFixedLimitsAlarmLimit limit, XmlWriter writer)
        {
            DmsXtranStaticDataEntity dataEntity = limit.Alarm.Entity;
            float value = limit.Limit.ConvertToReference().Value;
            // When both rectifiers are set, the limit is converted from the preferred rectifier to
            // the measured one, which is the opposite direction to the DC analog output
            // sensitivity.
            if (dataEntity.PreferredRectifier != null && dataEntity.MeasuredDataRectifier != null)
            {
                value = dataEntity.PreferredRectifier.ConvertTo(dataEntity.MeasuredDataRectifier, value);
            }

            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("Limit", value);
            writer.WriteAttributeString("SeverityLevel", (byte)limit.SeverityLevel);
            // Armed is the inverse of IsDisabled.
            writer.WriteAttributeString("Armed", !limit.IsDisabled);
            writer.WriteAttributeString("Hysteresis", limit.Hysteresis.ConvertToReference(false).Value);
            writer.WriteAttributeString("Latching", limit.IsLatched);
            writer.WriteAttributeString("TimeDelay", (float)limit.TimeDelay.TotalSeconds);
            writer.WriteEndElement();
        }
#region ToDeviceValue
        /// <summary>
        /// Maps the transmission mode to a device string; undefined values throw.
        /// </summary>
        private static string ToDeviceValue(SignalTransmissionMode signalTransmissionMode)
        {
            switch (signalTransmissionMode)
            {
                case SignalTransmissionMode.SingleEnded:
                    return "SingleEnd";
                case SignalTransmissionMode.Differential:
                    return "Differential";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps a time-domain extraction type and its rectifier to a device string. Waveform checks
        /// peak, peak-peak and average compatibility first, in that order, then maps the standard
        /// rectifier to an RMS or scaled variant.
        /// </summary>
        private static string ToDeviceValue(DmsXtranTimeDomainExtractionType extractionType, Rectifier rectifier)
        {
            switch (extractionType)
            {
                case DmsXtranTimeDomainExtractionType.Waveform:
                    // Order matters: a rectifier compatible with both the peak and average sets is
                    // reported as Peak.
                    if (SystemRectifierProvider.TimeDomain.TruePeak.Peak.CompatibleRectifiers.Contains(rectifier))
                    {
                        return "Peak";
                    }
                    if (SystemRectifierProvider.TimeDomain.TruePeakPeak.PeakPeak.CompatibleRectifiers.Contains(rectifier))
                    {
                        return "PeakPeak";
                    }
                    if (SystemRectifierProvider.TimeDomain.TrueAverage.Average.CompatibleRectifiers.Contains(rectifier))
                    {
                        return "Average";
                    }
                    // Only reached for rectifiers outside the three compatibility sets; it finds
                    // the measured rectifier and compares it with the RMS family.
                    Rectifier standardRectifier = extractionType.GetMeasuredRectifier(0, rectifier);
                    if (Equals(standardRectifier, SystemRectifierProvider.TimeDomain.TrueRms.Rms))
                    {
                        return "RMS";
                    }
                    if (Equals(standardRectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeak))
                    {
                        return "ScaledPeak";
                    }
                    if (Equals(standardRectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledPeakPeak))
                    {
                        return "ScaledPeakPeak";
                    }
                    if (Equals(standardRectifier, SystemRectifierProvider.TimeDomain.TrueRms.ScaledAverage))
                    {
                        return "ScaledAverage";
                    }
                    throw new NotSupportedException();
                // These four extraction types have no device string, so writing them throws.
                case DmsXtranTimeDomainExtractionType.MultipleRotationsAverage:
                    throw new NotSupportedException();
                case DmsXtranTimeDomainExtractionType.AverageValuePerRotationSlice:
                    throw new NotSupportedException();
                case DmsXtranTimeDomainExtractionType.PhaseTriggeredValue:
                    throw new NotSupportedException();
                case DmsXtranTimeDomainExtractionType.AveragedPhaseTriggeredValue:
                    throw new NotSupportedException();
                // The triggered peak types map directly, whatever the rectifier.
                case DmsXtranTimeDomainExtractionType.TriggeredPeakPeak:
                    return "TriggeredPeakPeak";
                case DmsXtranTimeDomainExtractionType.TriggeredPeak:
                    return "TriggeredPeak";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps each supported FFT window to its device name; any other window throws.
        /// </summary>
        private static string ToDeviceValue(DmsXtranWindowType windowType)
        {
            switch (windowType)
            {
                case DmsXtranWindowType.Rectangle:
                    return "Rectangle";
                case DmsXtranWindowType.Hamming:
                    return "Hamming";
                case DmsXtranWindowType.Hanning:
                    return "Hanning";
                case DmsXtranWindowType.FlatTop:
                    return "FlatTop";
                case DmsXtranWindowType.KaiserAlpha1:
                    return "KaiserAlpha1";
                case DmsXtranWindowType.KaiserAlpha5:
                    return "KaiserAlpha5";
                case DmsXtranWindowType.KaiserAlpha10:
                    return "KaiserAlpha10";
                case DmsXtranWindowType.KaiserAlpha20:
                    return "KaiserAlpha20";
                case DmsXtranWindowType.KaiserAlpha25:
                    return "KaiserAlpha25";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Dynamic inputs also support a 6 mA current supply.
        /// </summary>
        private static string ToDeviceValue(DmsXtranDynamicInputSensorPowerSupply sensorPowerSupply)
        {
            switch (sensorPowerSupply)
            {
                case DmsXtranDynamicInputSensorPowerSupply.Disabled:
                    return "Disabled";
                case DmsXtranDynamicInputSensorPowerSupply.VoltagePlus24V:
                    return "VoltagePlus24Volts";
                case DmsXtranDynamicInputSensorPowerSupply.VoltageMinus24V:
                    return "VoltageMinus24Volts";
                case DmsXtranDynamicInputSensorPowerSupply.Current6mA:
                    return "Current6mA";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Auxiliary inputs support only the disabled and ±24 V supplies.
        /// </summary>
        private static string ToDeviceValue(DmsXtranAuxiliaryInputSensorPowerSupply sensorPowerSupply)
        {
            switch (sensorPowerSupply)
            {
                case DmsXtranAuxiliaryInputSensorPowerSupply.Disabled:
                    return "Disabled";
                case DmsXtranAuxiliaryInputSensorPowerSupply.VoltagePlus24V:
                    return "VoltagePlus24Volts";
                case DmsXtranAuxiliaryInputSensorPowerSupply.VoltageMinus24V:
                    return "VoltageMinus24Volts";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps frequency-domain types to device strings. Only BandEnergy depends on the rectifier,
        /// and it must exactly equal one of the four band-RMS rectifiers.
        /// </summary>
        private static string ToDeviceValue(DmsXtranFrequencyDomainExtractionType extractionType, Rectifier rectifier)
        {
            switch (extractionType)
            {
                case DmsXtranFrequencyDomainExtractionType.BandEnergy:
                    // Equality with the system rectifier instances is required; an equivalent
                    // rectifier that does not compare equal throws.
                    if (Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.Rms))
                    {
                        return "RMS";
                    }
                    if (Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeak))
                    {
                        return "ScaledPeak";
                    }
                    if (Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledPeakPeak))
                    {
                        return "ScaledPeakPeak";
                    }
                    if (Equals(rectifier, SystemRectifierProvider.FrequencyDomain.BandRms.ScaledAverage))
                    {
                        return "ScaledAverage";
                    }
                    throw new NotSupportedException();
                // The other types ignore the rectifier.
                case DmsXtranFrequencyDomainExtractionType.BandPeak:
                    return "SelectiveBandPeak";
                case DmsXtranFrequencyDomainExtractionType.Not1X:
                    return "SelectiveNot1XRms";
                case DmsXtranFrequencyDomainExtractionType.Harmonics:
                    return "SelectiveRMSOfHarmonics";
                case DmsXtranFrequencyDomainExtractionType.SubHarmonics:
                    return "SelectiveRMSOfSubHarmonics";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// And, Or and Voting are the only operators with a device string.
        /// </summary>
        private static string ToDeviceValue(LogicalOperator function)
        {
            switch (function)
            {
                case LogicalOperator.And:
                    return "And";
                case LogicalOperator.Or:
                    return "Or";
                case LogicalOperator.Voting:
                    return "Voting";

                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps the alarm boolean limit to its device string; undefined values throw.
        /// </summary>
        private static string ToDeviceValue(AlarmBooleanEntityLimit limit)
        {
            switch (limit)
        {
                case AlarmBooleanEntityLimit.DangerMinusLimit:
                    return "DangerMinus";
                case AlarmBooleanEntityLimit.AlertMinusLimit:
                    return "AlertMinus";
                case AlarmBooleanEntityLimit.AlertPlusLimit:
                    return "AlertPlus";
                case AlarmBooleanEntityLimit.DangerPlusLimit:
                    return "DangerPlus";
                default:
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Maps each data flag to its device name. A combined flag value matches no case and
        /// throws.
        /// </summary>
        private static string ToDeviceValue(DmsDataFlags flag)
        {
            switch (flag)
            {
                case DmsDataFlags.SaturationAc:
                    return "SaturationAc";
                case DmsDataFlags.SaturationDc:
                    return "SaturationDc";
                case DmsDataFlags.Stabilization:
                    return "Stabilization";
                case DmsDataFlags.SensorNotOk:
                    return "SensorNotOk";
                case DmsDataFlags.SensorNotOkAux:
                    return "SensorNotOkAux";
                case DmsDataFlags.CmvNotValid:
                    return "CmvNotValid";
                case DmsDataFlags.OutOfSynch:
                    return "OutOfSynch";
                case DmsDataFlags.OverSpeed:
                    return "OverSpeed";
                case DmsDataFlags.UnderSpeed:
                    return "UnderSpeed";
                case DmsDataFlags.ResamplingFreqOutOfSpec:
                    return "ResamplingFreqOutOfSpec";
                case DmsDataFlags.AdaptiveNotValid:
                    return "AdaptiveNotValid";
                // The device string is spelled differently from the enum member.
                case DmsDataFlags.OverAccelaration:
                    return "OverAcceleration";
                case DmsDataFlags.OverDeccelaration:
                    return "OverDeceleration";
                case DmsDataFlags.TachoNotReceived:
                    return "TachoNotReceived";
                default:
                    throw new NotSupportedException();
            }
        }
#endregion

        /// <summary>
        /// Resolves how a tacho block names its input channel: "Local" when the channel is on the
        /// block's own module, its network channel number when the channel broadcasts, and null
        /// otherwise.
        /// </summary>
        private static string GetTachoInputChannelId(DmsXtranProcessingBlock processingBlock, IDmsRealTimeNetworkTachoChannel inputChannel)
        {
            if (inputChannel.Module.Equals(processingBlock.Module))
            {
                return "Local";
            }

            if (inputChannel.RealTimeNetworkBroadcastEnabled)
            {
                // The invariant culture keeps the number in plain digits.
                return inputChannel.RealTimeNetworkChannelId.ToString(CultureInfo.InvariantCulture);
            }

            // A remote channel that does not broadcast cannot be referenced.
            return null;
        }

        /// <summary>
        /// An extraction is usable when it is active and has at least one usable data entity.
        /// </summary>
        private static bool IsUsable(DmsXtranExtraction extraction)
        {
            if (extraction.IsActive && extraction.DataEntities.Count(IsUsable) > 0)
            {
                return true;
            }
            return false;
        }

        /// <summary>
        /// An entity is usable when it is active and none of its output numbers is -1.
        /// </summary>
        private static bool IsUsable(DmsXtranStaticDataEntity entity)
        {
            return entity.IsActive && !entity.UsedOutputNumbers.Contains(-1);
        }

        /// <summary>
        /// Always returns FILE_NAMESPACE; evolution does not change the namespace.
        /// </summary>
        private static string GetNamespace(int evolution)
        {
            return FILE_NAMESPACE;
        }

        /// <summary>
        /// Clamps a value into [minInclusive, maxInclusive]. Example: GetBetween(30, 0, 23) returns
        /// 23 and GetBetween(-2, 0, 23) returns 0.
        /// </summary>
        private static T GetBetween<T>(T value, T minInclusive, T maxInclusive)
            where T : IComparable<T>
        {
            // A minimum above the maximum throws ArgumentException.
            if (minInclusive.CompareTo(maxInclusive) > 0) { throw new ArgumentException(); }
            T result = value;
            if (result.CompareTo(minInclusive) < 0) { result = minInclusive; }
            if (result.CompareTo(maxInclusive) > 0) { result = maxInclusive; }

            return result;
        }
#endregion

#region GetConfigId
        /// <summary>
        /// Parses a configuration string and returns the integer in the ConfigId attribute of its
        /// root element.
        /// </summary>
        public int GetConfigId(string moduleConfiguration)
        {
            var document = new XmlDocument();
            document.LoadXml(moduleConfiguration);
            var namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("d1p1", Namespace.LANTARIA_XTRANCONFIGURATION_XSD);

            // The root element's local name must equal LocalName; namespaces are not compared.
            if (document.DocumentElement == null || document.DocumentElement.LocalName != LocalName)
            {
                throw new ArgumentException("document", "Configuration cannot be parsed");
            }

            // A missing ConfigId attribute throws NullReferenceException, and a value that is not
            // an integer throws FormatException.
            return int.Parse(document.DocumentElement.Attributes["ConfigId"].InnerXml);
        }

        /// <summary>
        /// Returns the outer XML of the SoftwareConfiguration child of a bus configuration
        /// document.
        /// </summary>
        public static string GetSoftwareConfiguration(string moduleConfiguration)
        {
            var document = new XmlDocument();
            document.LoadXml(moduleConfiguration);
            var namespaceManager = new XmlNamespaceManager(document.NameTable);
            namespaceManager.AddNamespace("d1p1", Namespace.LANTARIA_BUSCONFIGURATION_XSD);

            // Requires the root local name used by XbusDeviceConfiguration, not this class's
            // LocalName.
            if (document.DocumentElement == null || document.DocumentElement.LocalName != XbusDeviceConfiguration.LocalName)
            {
                throw new ArgumentException("document", "Configuration cannot be parsed");
            }

            // The root must be Configuration in the bus configuration namespace, and
            // SoftwareConfiguration is matched with no namespace.
            XmlNode softwareConfigurationNode = document.SelectSingleNode("/d1p1:Configuration/SoftwareConfiguration", namespaceManager);
            if (softwareConfigurationNode == null)
            {
                // A document without the node throws NotSupportedException.
                throw new NotSupportedException("This device type does not have software configuration.");
            }

            return softwareConfigurationNode.OuterXml;
        }
        #endregion

#region ValidateDeviceConfiguration

        /// <summary>
        /// Validates against the configuration definition schema at CURRENT_STEP; the messages come
        /// back in validationResults.
        /// </summary>
        public bool ValidateDeviceConfiguration(XDocument document, out IEnumerable<string> validationResults)
        {
            return DmsDeviceConfigurationBase.Validate(document, out validationResults, CURRENT_STEP, Namespace.LANTARIA_CONFIGURATION_DEFINITION_XSD_NAME);
        }
        #endregion
        /// <summary>
        /// Writes the Sensors element: local tacho channels, DC channels, remote tacho channel
        /// stubs, then dynamic channels by input id. Throws if any active channel kind is left
        /// unwritten.
        /// </summary>
        private static void WriteForDeviceSensors(DmsXtranModule module, XmlWriter writer, int evolution, IList<DmsXtranProcessingBlock> userProcessingBlocks)
            {
            writer.WriteStartElement("Sensors");

            // Working copy of the active channels; each loop removes what it writes.
            List<DmsXtranInputChannel> inputChannels = module.InputChannels.Where((c => c.IsActive)).ToList();
            // ToArray copies the matches so that removing from inputChannels does not break the
            // iteration.
            foreach (DmsXtranTachoInputChannel inputChannel in inputChannels.OfType<DmsXtranTachoInputChannel>().ToArray())
                {
                WriteForDevice(inputChannel, writer, evolution);
                inputChannels.Remove(inputChannel);
                }

            // DC channels are written as AuxiliaryInputChannel elements.
            foreach (DmsXtranDcInputChannel inputChannel in inputChannels.OfType<DmsXtranDcInputChannel>().ToArray())
                {
                WriteForDevice(inputChannel, writer, evolution);
                inputChannels.Remove(inputChannel);
                        }

            // Tacho blocks are read from the caller's list without removing them; the caller
            // writes them later.
            DmsXtranTachoProcessingBlock[] tachoProcessingBlocks = userProcessingBlocks.OfType<DmsXtranTachoProcessingBlock>().ToArray();
            // Only blocks whose channel belongs to another module get a RemoteInputChannel, and it
            // is written only when that channel uses debounce filtering.
            foreach (DmsXtranTachoProcessingBlock tachoProcessingBlock in tachoProcessingBlocks.Where(pb => pb.InputChannel != null && !pb.Module.Equals(pb.InputChannel.Module)))
            {
                WriteRemoteTachoInputChannel(tachoProcessingBlock.InputChannel, writer);
            }

            // Dynamic channels are written sorted by InputId.
            foreach (DmsXtranDynamicInputChannel inputChannel in inputChannels.OfType<DmsXtranDynamicInputChannel>()
                .OrderBy(c => c.InputId).ToArray())
            {
                WriteForDevice(inputChannel, writer, evolution);
                inputChannels.Remove(inputChannel);
            }

            // A channel of any other kind is still in the list here and makes the write fail.
            if (inputChannels.Count > 0)
            {
                throw new NotSupportedException("All input channels have not been written for device");
            }
            writer.WriteEndElement();
        }
        #endregion

    }
}
