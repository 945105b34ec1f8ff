/*
 * Serializes an Mpc4g2SilDevice into the monitoring configuration XML string for the device, or
 * into a readback document produced by a writer in the base class. One shared instance offers the
 * two public entry points. Each checks the device type, then drives a chain of private static
 * writers through one XmlWriter backed by a StringBuilder. The device document is built top-down:
 * root attributes, then Channels, then ProcessingBlocks grouped by block type, then an AlarmsList
 * of protection limits. Block writers hand their data entities to time, frequency, DC or speed
 * writers, which emit Output elements carrying optional alarm limits; write order matters
 * throughout, because XmlWriter accepts attributes only before an element's first child content.
 */
using static ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Mpc4g2;
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice
{
    /// <summary>
    /// Stateless serializer reached through Instance; all real work is done by private static
    /// methods that share nothing except the XmlWriter passed down the call chain.
    /// </summary>
    public class Mpc4g2SilDeviceMonitoringConfiguration : Mpc4g2SilDeviceConfigurationBase
    {
        #region ReadOnly Field

        /// <summary>
        /// Returned by FileNamespace; the value names an .xsd schema file.
        /// </summary>
        public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2Sil.SerializationForDevice.Mpc4g2SilDeviceMonitoringConfiguration.xsd";
        /// <summary>
        /// Returned by SchemaNamespace as the namespace the base class works with.
        /// </summary>
        public const string SCHEMA_NAMESPACE = "ui5:ch.AlraBex.VM600.MPSG2.Configuration";
        public const int MONITORING_SCHEMA_VERSION = 5;
        #region member variable

        /// <summary>
        /// Backing field for Instance; it stays null until the first read of that property.
        /// </summary>
        private static Mpc4g2SilDeviceMonitoringConfiguration _instance;
        /// <summary>
        /// Averaging count used by the DC writer when averaging is missing or disabled; the time
        /// and frequency writers use a literal 1 for the same case.
        /// </summary>
        private const int DEFAULT_NUMBER_OF_AVERAGES = 1;
        /// <summary>
        /// Written as ConfigurationSchemaVersion on the root element and passed to the readback
        /// writer; it is a different value from the public MONITORING_SCHEMA_VERSION above.
        /// </summary>
        private const int SCHEMA_VERSION = 1;
        #endregion // member variable

        #endregion

        /// <summary>
        /// Creates the single instance on the first read and returns that same object on every
        /// later read.
        /// </summary>
        public static Mpc4g2SilDeviceMonitoringConfiguration Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Mpc4g2SilDeviceMonitoringConfiguration();
                }

                return _instance;
            }
        }

        public override string SchemaNamespace
        {
            get { return SCHEMA_NAMESPACE; }
        }

        public override string FileNamespace
        {
            get { return FILE_NAMESPACE; }
        }

        #region Constuctor

        /// <summary>
        /// Private so that callers can obtain an instance only through Instance.
        /// </summary>
        private Mpc4g2SilDeviceMonitoringConfiguration()
        {
        }

        #endregion


        /// <summary>
        /// Device entry point: any device that is not an Mpc4g2SilDevice is rejected with
        /// NotSupportedException before anything is written. The optional configId is passed on,
        /// and a null value is replaced by a random id further down.
        /// </summary>
        public override string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId)
        {
            var mpc4DeviceSilDevice = device as Mpc4g2SilDevice;
            if (!(device is Mpc4g2SilDevice))
            {
                throw new NotSupportedException();
            }
            return WriteForDevice(mpc4DeviceSilDevice, configId);
        }

        /// <summary>
        /// Readback entry point with the same type check; unlike the device path, it forwards the
        /// activation time to the readback writer.
        /// </summary>
        public override string WriteForCymeDor(IXnpDevice device, DateTime activationDateTime)
        {
            {
                if (!(device is Mpc4g2SilDevice))
                {
                    throw new NotSupportedException();
                }

                var mpc4DeviceSilDevice = device as Mpc4g2SilDevice;


                return WriteForCymeDor(mpc4DeviceSilDevice, activationDateTime);
            }
        }


        /// <summary>
        /// Builds the device document in memory with indentation, no XML declaration, and each
        /// attribute on its own line, so the returned string is one readable element tree.
        /// </summary>
        private static string WriteForDevice(Mpc4g2SilDevice device, int? configId)
        {
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            settings.NewLineOnAttributes = true;
            var builder = new StringBuilder();
            using (var writer = XmlWriter.Create(builder, settings))
            {
                // A missing configId is replaced by GenerateRandomConfigId, so every document
                // carries a ConfigurationId attribute.
                WriteForDevice(device, writer, configId ?? Mpc4g2SerializationHelper.GenerateRandomConfigId());
            }
            // Read only after the using block has disposed the writer, so all buffered output has
            // reached the builder.
            return builder.ToString();
        }

        /// <summary>
        /// Uses the same writer settings as the device path, but the whole document comes from
        /// WriteCymeDorReadbackConfiguration, called with SCHEMA_VERSION.
        /// </summary>
        private static string WriteForCymeDor(Mpc4g2SilDevice device, DateTime activationDateTime)
        {
            var settings = new XmlWriterSettings();
            settings.Indent = true;
            settings.OmitXmlDeclaration = true;
            settings.NewLineOnAttributes = true;
            var builder = new StringBuilder();

            using (var writer = XmlWriter.Create(builder, settings))
            {
                WriteCymeDorReadbackConfiguration(writer, device, activationDateTime, SCHEMA_VERSION);
            }
            return builder.ToString();
        }

        /// <summary>
        /// Writes the root element and its three sections in a fixed order: Channels, then
        /// ProcessingBlocks, then AlarmsList. The AlarmsList step depends on a side effect of the
        /// ProcessingBlocks step.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDevice device, XmlWriter writer, int configId)
        {
            #region public void WriteForDevice(Mpc4g2SilDevice device, XmlWriter writer, int configId)

            writer.WriteStartElement("Vm600MonitoringSIL");
            {
                // ReSharper disable RedundantClassNameQualifier
                writer.WriteAttributeString("ConfigurationId", configId);
                // All root attributes, ConfigurationId included, must be written here, before
                // Channels opens, because XmlWriter rejects attributes once child content has
                // started.
                writer.WriteAttributeString("SlotNumber", device.SlotNumber);
                writer.WriteAttributeString("SerialNumber", device.SerialNumber);
                writer.WriteAttributeString("ConfigurationSchemaVersion", SCHEMA_VERSION);
                // The device model's update rate is written in the form returned by
                // ToDeviceUpdateRate.
                writer.WriteAttributeString("UpdateRate", device.MonitoringUpdateRate.ToDeviceUpdateRate());
                // ReSharper restore RedundantClassNameQualifier

                #region Channels

                writer.WriteStartElement("Channels");
                {
                    // Candidates are the input channels of active single-channel elements, kept
                    // only if the input channel itself is active and is not a dynamic input
                    // channel reference. The result is a List so that channels already written can
                    // be removed from it.
                    var inputChannelsToExport = device.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(m=>m.InputChannel).Where(c=> c.IsActive&&!(c is Mpc4g2DynamicInputChannelReference)).ToList();
                    // Dynamic input channels come first, sorted by InputId; for example, ids 3, 1,
                    // 2 are written as 1, 2, 3. The loop runs over an array copy, so removing from
                    // the source list inside the loop does not break the enumeration.
                    foreach (var inputChannel in inputChannelsToExport.OfType<Mpc4g2DynamicInputChannel>().OrderBy(c=>c.InputId).ToList().ToArray())
                    {
                        WriteForDevice(inputChannel, writer);
                        inputChannelsToExport.Remove(inputChannel);
                    }
                    // Tacho channels are written only when their channel's processing block is a
                    // speed processing block; other tacho channels stay in the list and are not
                    // written.
                    foreach (var inputChannel in inputChannelsToExport.OfType<Mpc4g2TachoInputChannel>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToList().ToArray())
                    {
                        WriteForDevice(inputChannel, writer);
                        inputChannelsToExport.Remove(inputChannel);
                    }
                    // Tacho channel references come last, under the same speed-block condition.
                    // Any candidate that matches none of the three loops remains in the list and
                    // produces no element.
                    foreach (var inputChannel in inputChannelsToExport.OfType<Mpc4g2TachoInputChannelReference>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToList().ToArray())
                    {
                        WriteForDevice(inputChannel, writer);
                        inputChannelsToExport.Remove(inputChannel);
                    }

                }
                writer.WriteEndElement();// Channels

                #endregion

                #region ProcessingBlocks

                // Declared outside the section braces because the AlarmsList step below reuses
                // this same list.
                List<Mpc4g2ProcessingBlock> activeProcessingBlocks;
                writer.WriteStartElement("ProcessingBlocks");
                {
                    // Materialized as a List because WriteAuxiliaryProcessings removes entries
                    // from it.
                    activeProcessingBlocks = device.UserProcessingBlocks.Where(pb => pb.IsActive).ToList();
                    // Taken before the auxiliary step runs, so this copy still contains speed
                    // blocks; the dynamic and multi writers select only other block types from it.
                    // Blocks without an associated machinery node are left out of both of those
                    // sections.
                    var activeProcessingBlocksConnectedToMachineComponent = activeProcessingBlocks.Where(pb => pb != null && pb.AssociatedMachineryNode != null).ToList();

                    // Must run before the AlarmsList step: it removes each speed block from
                    // activeProcessingBlocks, so the protection alarms of speed blocks are not
                    // listed later.
                    WriteAuxiliaryProcessings(writer, activeProcessingBlocks);
                    WriteDynamicProcessings(writer, activeProcessingBlocksConnectedToMachineComponent);
                    WriteMultiProcessings(writer, activeProcessingBlocksConnectedToMachineComponent);
                }
                writer.WriteEndElement();// ProcessingBlocks

                #endregion

                #region AlarmsList

                writer.WriteStartElement("AlarmsList");
                {
                    // Receives the list after the speed blocks have been removed from it.
                    WriteProtectionAlarmsList(writer, activeProcessingBlocks);
                }
                writer.WriteEndElement();// AlarmsList

                #endregion // AlarmsList

            }
            writer.WriteEndElement();// Vm600MonitoringSIL
            // Pushes the completed root element into the StringBuilder before the caller disposes
            // the writer.
            writer.Flush();

            #endregion
        }

        /// <summary>
        /// Writes one active time-domain entity as a MeasuredData element. Inside it goes a single
        /// rectifier child (Rms, Peak, Average or PeakPeak), which wraps the amplitude Output. An
        /// inactive entity produces no output at all.
        /// </summary>
        private static void WriteTimeDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            #region internal static void WriteTimeDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)

            if (entity.IsActive)
            {

                writer.WriteStartElement("MeasuredData");
                {
                    writer.WriteAttributeString("Caption", entity.Name);
                    writer.WriteAttributeString("OI", entity.MeasurementOutputNumber);
                    // Hard cast: a time-domain entity whose parameters are of another type throws
                    // InvalidCastException here.
                    var timeDomainParameters = (TimeDomainParameters)(entity.DomainParameters);
                    var averaging = 1;




                    // The averaging count stays 1 unless Averaging exists and is enabled; for
                    // example, enabled with Averages 8 writes 8, and disabled writes 1.
                    var enableAveraging = timeDomainParameters.Averaging;
                    if (enableAveraging != null && enableAveraging.IsEnabled)
                    {
                        averaging = timeDomainParameters.Averaging.Averages;
                    }
                    writer.WriteAttributeString("AveragingForProcess", averaging);
                    // Matching differs by branch. RMS matches on definition group, so any
                    // rectifier in RMS's group takes this branch. Peak, average and peak-peak
                    // below require exact equality with their specific rectifier.
                    var rms = TrueRms.Rms;
                    if (Equals(rms.Definition.Group, entity.MeasuredDataRectifier.Definition.Group))
                    {
                        writer.WriteStartElement("Rms");
                        {
                            // The threshold is derived from the measured rectifier's family
                            // through ToDeviceValue.
                            writer.WriteAttributeString("ZeroRmsThreshold", ToDeviceValue(entity.MeasuredDataRectifier.Family));

                            WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                        }
                        writer.WriteEndElement();
                    }
                    else if (Equals(entity.MeasuredDataRectifier, TruePeak.Peak))
                    {
                        writer.WriteStartElement("Peak");
                        {
                            WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                        }
                        writer.WriteEndElement();
                    }
                    else if (Equals(entity.MeasuredDataRectifier, TrueAverage.Average))
                    {
                        writer.WriteStartElement("Average");
                        {
                            WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                        }
                        writer.WriteEndElement();
                    }
                    else if (Equals(entity.MeasuredDataRectifier, TruePeakPeak.PeakPeak))
                    {
                        writer.WriteStartElement("PeakPeak");
                        {
                            WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                        }
                        writer.WriteEndElement();
                    }
                    else
                    {
                        // Reached after MeasuredData and its attributes are already written. The
                        // exception leaves the caller's using block, so the partial text is never
                        // returned.
                        throw new ArgumentOutOfRangeException("Entity.MeasuredDataRectifier", "Given rectifier is not supported");
                    }
                }
                writer.WriteEndElement();
            }

            #endregion
        }


        /// <summary>
        /// Writes one active frequency-domain entity as an AverageSpectrum element. It holds a
        /// single child chosen by the calculation method, and that child carries the entity's
        /// Output elements.
        /// </summary>
        private static void WriteFrequencyDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            #region internal static void WriteFrequencyDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
            if (entity.IsActive)
            {
                // Hard cast; the later casts to the frequency or band parameter subtypes depend on
                // the calculation method matching the actual object type.
                var frequencyDomainParameters = (FrequencyDomainParameters)(entity.DomainParameters);

                writer.WriteStartElement("AverageSpectrum");
                {
                    writer.WriteAttributeString("Caption", entity.Name);
                    writer.WriteAttributeString("OI", entity.MeasurementOutputNumber);
                    var averaging = 1;


                  


                    // Same averaging rule as the time-domain writer: 1 unless Averaging is present
                    // and enabled.
                    var enableAveraging = frequencyDomainParameters.Averaging;
                    if (enableAveraging != null && enableAveraging.IsEnabled)
                    {
                        averaging = frequencyDomainParameters.Averaging.Averages;
                    }
                    writer.WriteAttributeString("AveragingForProcess", averaging);

                    switch (frequencyDomainParameters.CalculationMethod)
                    {
                        case FrequencyDomainCalculationMethod.SingleFrequency:
                            {
                                // GetSideBinsNumber supplies the value written as NumAvePerF.
                                var sideBinsCount = GetSideBinsNumber(entity);

                                // The SingleFrequency method is assumed to come with
                                // FrequencyDomainFrequencyParameters; any other type throws
                                // InvalidCastException.
                                var frequencyParams = (FrequencyDomainFrequencyParameters)frequencyDomainParameters;
                                // Inverted parameters give SingleIntensitySpectrumLine, which has
                                // no rectifier attribute. Otherwise SingleSpectralLine is written,
                                // with the measured rectifier converted for ProcessingMethod2.
                                if (frequencyParams.IsInverted)
                                {
                                    writer.WriteStartElement("SingleIntensitySpectrumLine");
                                    {
                                        // Only the numeric value in the reference unit is written;
                                        // the unit itself is not part of the attribute.
                                        writer.WriteAttributeString("Frequency", frequencyParams.Frequency.ConvertToReference().Value);
                                        writer.WriteAttributeString("NumAvePerF", sideBinsCount);
                                        WriteOutputs(entity.ScalarComponents, writer);
                                    }
                                    writer.WriteEndElement();
                                }
                                else
                                {
                                    writer.WriteStartElement("SingleSpectralLine");
                                    {
                                        writer.WriteAttributeString("Frequency", frequencyParams.Frequency.ConvertToReference().Value);
                                        writer.WriteAttributeString("NumAvePerF", sideBinsCount);
                                        writer.WriteAttributeString("ProcessingMethod2", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));
                                        WriteOutputs(entity.ScalarComponents, writer);
                                    }
                                    writer.WriteEndElement();
                                }

                                
                                break;
                            }
                        // Band and HighestPeak share the band parameter type and differ only in
                        // element name and in HighestPeak's rectifier attribute.
                        case FrequencyDomainCalculationMethod.Band:
                            {
                                WriteFrequencyDomainCalculationBand(entity, writer, (FrequencyDomainBandsParameters)frequencyDomainParameters);
                                break;
                            }
                        case FrequencyDomainCalculationMethod.HighestPeak:
                            {
                                WriteFrequencyDomainCalculationHighestPeak(entity, writer, (FrequencyDomainBandsParameters)frequencyDomainParameters);
                                break;
                            }
                        default:
                            {
                                // An unrecognised method throws after AverageSpectrum has been
                                // opened, abandoning the document as in the time-domain writer.
                                throw new ArgumentOutOfRangeException();
                            }
                    }
                }
                writer.WriteEndElement();
            }
            #endregion
        }

        /// <summary>
        /// Both band ends are converted to the reference unit once. The values with their units go
        /// to WriteValuesInComment, and the FrequencyForEnvelops attributes then receive only the
        /// bare numbers.
        /// </summary>
        private static void WriteFrequencyDomainCalculationBand(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)
        {
            #region internal static void WriteFrequencyDomainCalculationBand(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)

            var startBandFrequency = bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference();
            var endBandFrequency = bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference();
            // Called inside AverageSpectrum after all its attributes, and before
            // FrequencyForEnvelops is opened, so its output precedes that element.
            WriteValuesInComment(new[]{GetValueText("StartFrequency", startBandFrequency),
                                       GetValueText("EndFrequency", endBandFrequency)},
                                       writer, "Calculation method settings");
            writer.WriteStartElement("FrequencyForEnvelops");
            {
                writer.WriteAttributeString("StartFrequency", startBandFrequency.Value);
                writer.WriteAttributeString("EndFrequency", endBandFrequency.Value);
                WriteOutputs(entity.ScalarComponents, writer);
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Same range handling as the band writer, plus the measured rectifier converted for
        /// ProcessingMethod1 on FrequencyForHighPeak.
        /// </summary>
        private static void WriteFrequencyDomainCalculationHighestPeak(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)
        {
            #region internal static void WriteFrequencyDomainCalculationHighestPeak(IMpc4g2StaticDataEntity entity, XmlWriter writer, FrequencyDomainBandsParameters bandsParameters)

            var startBandFrequency = bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference();
            var endBandFrequency = bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference();
            WriteValuesInComment(new[]{GetValueText("StartFrequency", startBandFrequency),
                                       GetValueText("EndFrequency", endBandFrequency)},
                                       writer, "Calculation method settings");
            writer.WriteStartElement("FrequencyForHighPeak");
            {
                writer.WriteAttributeString("StartFrequency", startBandFrequency.Value);
                writer.WriteAttributeString("EndFrequency", endBandFrequency.Value);
                writer.WriteAttributeString("ProcessingMethod1", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));
                WriteOutputs(entity.ScalarComponents, writer);
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Dispatches on the entity's own DataEntityDomain. Speed entities are written as internal,
        /// so their OI is the entity's own output number. Any other domain throws
        /// ArgumentOutOfRangeException.
        /// </summary>
        private static void WriteForDevice(Mpc4g2StaticDomainDataEntity dataEntity, XmlWriter writer)
        {
            #region internal static void WriteForDevice(Mpc4g2StaticDomainDataEntity dataEntity, XmlWriter writer)

            switch (dataEntity.DataEntityDomain)
            {
                case DataEntityDomain.TimeDomain:
                    {
                        WriteTimeDomainEntityForDevice(dataEntity, writer);
                        break;
                    }
                case DataEntityDomain.FrequencyDomain:
                    {
                        WriteFrequencyDomainEntityForDevice(dataEntity, writer);
                        break;
                    }
                case DataEntityDomain.DcDomain:
                    {
                        WriteDcDomainEntityForDevice(dataEntity, writer);
                        break;
                    }
                case DataEntityDomain.Speed:
                    {
                        WriteSpeedMeasurement(dataEntity, false, writer);
                        break;
                    }
                default:
                    {
                        throw new ArgumentOutOfRangeException("dataEntity", "Selected data entity domain is not serialized for device.");
                    }
            }

            #endregion
        }

        /// <summary>
        /// Emits blocks grouped by type in a fixed sequence: shaft relative, bearing absolute,
        /// combustion dynamics, air gap, magnetic flux, dynamic custom. The output order therefore
        /// follows type, not the order of the input list.
        /// </summary>
        private static void WriteDynamicProcessings(XmlWriter writer, IEnumerable<Mpc4g2ProcessingBlock> activeProcessingBlocksConnectedToMachineComponent)
        {
            #region private static void WriteDynamicProcessings(XmlWriter writer, IEnumerable<Mpc4g2ProcessingBlock> activeProcessingBlocksConnectedToMachineComponent)

            writer.WriteStartElement("DynamicProcessings");
            {
                foreach (var shaftRelativeProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilShaftRelativeProcessingBlock>().ToArray())
                {
                    WriteForDevice(shaftRelativeProcessingBlock, writer);
                }
                foreach (var bearingProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilBearingAbsoluteVibrationProcessingBlock>().ToArray())
                {
                    WriteForDevice(bearingProcessingBlock, writer);
                }
                foreach (var combustionDynamicsProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilCombustionDynamicsProcessingBlock>().ToArray())
                {
                    WriteForDevice(combustionDynamicsProcessingBlock, writer);
                }
                // Air-gap blocks are written only when their channel is an Mpc4g2DynamicChannel;
                // the magnetic flux and dynamic custom loops below apply the same condition.
                foreach (var airGapProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilAirGapProcessingBlock>().Where(p=>p.Channel is Mpc4g2DynamicChannel).ToArray())
                {
                    WriteForDevice(airGapProcessingBlock, writer);
                }
                foreach (var airGapProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilMagneticFluxProcessingBlock>().Where(p => p.Channel is Mpc4g2DynamicChannel).ToArray())
                {
                    WriteForDevice(airGapProcessingBlock, writer);
                }
                foreach (var dynamicCustomProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2SilDynamicCustomProcessingBlock>().Where(p => p.Channel is Mpc4g2DynamicChannel).ToArray())
                {
                    WriteForDevice(dynamicCustomProcessingBlock, writer);
                }
            }
            writer.WriteEndElement();// DynamicProcessings

            #endregion
        }

        /// <summary>
        /// Writes every speed block and removes it from the caller's collection. The array copy
        /// allows Remove inside the loop, and the collection must be writable, since Remove on a
        /// read-only ICollection throws NotSupportedException.
        /// </summary>
        private static void WriteAuxiliaryProcessings(XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
        {
            #region private static void WriteAuxiliaryProcessings(XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)

            writer.WriteStartElement("AuxiliaryProcessings");
            {
                foreach (var speedProcessingBlock in activeProcessingBlocks.OfType<Mpc4g2SilSpeedProcessingBlock>().ToArray())
                {
                    WriteForDevice(speedProcessingBlock, writer);
                    activeProcessingBlocks.Remove(speedProcessingBlock);
                }
            }
            writer.WriteEndElement();// AuxiliaryProcessings 

            #endregion
        }

        /// <summary>
        /// Dual-shaft absolute blocks are written before dual-shaft relative blocks, each group in
        /// list order.
        /// </summary>
        private static void WriteMultiProcessings(XmlWriter writer, IReadOnlyCollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
        {
            #region private static void WriteMultiProcessings(XmlWriter writer, IReadOnlyCollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)

            writer.WriteStartElement("MultiProcessings");
            {
                foreach (var multiProcessingBlock in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftAbsoluteProcessingBlock>().ToArray())
                {
                    WriteForDevice(multiProcessingBlock, writer);
                }

                foreach (var multiProcessingBlock in activeProcessingBlocks.OfType<Mpc4g2SilDualShaftRelativeProcessingBlock>().ToArray())
                {
                    WriteForDevice(multiProcessingBlock, writer);
                }
            }
            writer.WriteEndElement();// MultiProcessings

            #endregion
        }

        /// <summary>
        /// Writes a MagneticFlux element with attributes only. ShortPageEnable joins the bandwidth
        /// value and unit symbol, for example 500 and Hz become "500Hz"; the invariant culture
        /// keeps "2.5" from turning into "2,5" on machines that use a comma as decimal separator.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilMagneticFluxProcessingBlock processingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilMagneticFluxProcessingBlock processingBlock, XmlWriter writer)

            writer.WriteStartElement("MagneticFlux");

            writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
            writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
            {
                var shortPageEnable = processingBlock.Monitoring.Bandwidth;
                writer.WriteAttributeString("ShortPageEnable", shortPageEnable.Value.ToString(CultureInfo.InvariantCulture) + shortPageEnable.Unit.Symbol);
            }
            // TachoIP is written only when the block has a speed reference; with none, the
            // attribute is omitted.
            var speedReference = processingBlock.Monitoring.SpeedReference;
            if (speedReference != null)
            {
                writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Writes a dynamic custom block as a NarrowBand element. The sampling summary comes first,
        /// then all attributes, then child content: the optional high-pass filter, the external
        /// speed measurement, and the data entities.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDynamicCustomProcessingBlock processingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilDynamicCustomProcessingBlock processingBlock, XmlWriter writer)

            // The summary goes out before NarrowBand is opened, so it precedes the element.
            // Sampling modes other than the two handled here produce no summary.
            switch (processingBlock.Monitoring.Sampling.Mode)
            {
                case SamplingMode.FixedFrequency:
                    {
                        WriteValuesInComment(new[]
                        {
                            GetValueText("FMax", processingBlock.Monitoring.FrequencySpanParameters.Bandwidth),
                        }, writer, "Narrow band definition method settings");
                        break;
                    }
                case SamplingMode.OrderTracked:
                    {
                        WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Monitoring)
                            .Select(v => GetValueText(v.Name, v.Value)).ToArray()
                            , writer, "Narrow band definition method settings");
                        break;
                    }
            }
            writer.WriteStartElement("NarrowBand");
            {
                writer.WriteAttributeString("IntegrationCount", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(processingBlock.Monitoring.IntegrationCount));
                writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
                writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
                writer.WriteAttributeString("NumberOfSpecFmax", processingBlock.Monitoring.LineCount);
                writer.WriteAttributeString("SpecAveragingMethod", processingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", processingBlock.Monitoring.SpectrumAverageNumber);
                var speedReference = processingBlock.Monitoring.SpeedReference;
                if (speedReference != null)
                {
                    writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
                }


                // Fixed-frequency sampling writes FMax as value plus unit symbol; order-tracked
                // sampling writes the order tracking attributes instead. Any other mode writes
                // neither.
                switch (processingBlock.Monitoring.Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        {
                            var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                            writer.WriteAttributeString("FMax", bandwidth.Value.ToString(CultureInfo.InvariantCulture) + bandwidth.Unit.Symbol);
                            break;
                        }
                    case SamplingMode.OrderTracked:
                        {
                            WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                            break;
                        }

                }

                // The high-pass filter is written only when it is enabled and sampling is
                // fixed-frequency; under order tracking it is skipped even when enabled. It must
                // follow every attribute, because it opens child content.
                if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled && processingBlock.Monitoring.Sampling.Mode == SamplingMode.FixedFrequency)
                {
                    WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                }
                // The speed reference is written as external, which gives its SpeedProcess element
                // the fixed OI 63.
                if (speedReference != null)
                {
                    WriteSpeedMeasurement(speedReference, true, writer);
                }
                // Entities are written grouped by domain in the order DC, time, frequency. An
                // entity whose DomainParameters is null matches none of the three filters and is
                // skipped.
                var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
            }
            writer.WriteEndElement();// NarrowBand

            #endregion
        }

        /// <summary>
        /// Writes a shaft-relative block as NarrowBand with the same summary and layout as the
        /// dynamic custom writer. It has no IntegrationCount, and it checks for the high-pass
        /// filter only inside the fixed-frequency case.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilShaftRelativeProcessingBlock processingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilShaftRelativeProcessingBlock processingBlock, XmlWriter writer)

            switch (processingBlock.Monitoring.Sampling.Mode)
            {
                case SamplingMode.FixedFrequency:
                    {
                        WriteValuesInComment(new[]
                        {
                            GetValueText("FMax", processingBlock.Monitoring.FrequencySpanParameters.Bandwidth),
                        }, writer, "Narrow band definition method settings");
                        break;
                    }
                case SamplingMode.OrderTracked:
                    {
                        WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Monitoring)
                            .Select(v => GetValueText(v.Name, v.Value)).ToArray()
                            , writer, "Narrow band definition method settings");
                        break;

                    }
            }

            // TachoIP is written before IP_Processing here; all attributes still come before any
            // child element.
            writer.WriteStartElement("NarrowBand");
            {
                writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
                writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
                writer.WriteAttributeString("NumberOfSpecFmax", processingBlock.Monitoring.LineCount);
                var speedReference = processingBlock.Monitoring.SpeedReference;
                if (speedReference != null)
                {
                    writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
                }
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
                writer.WriteAttributeString("SpecAveragingMethod", processingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", processingBlock.Monitoring.SpectrumAverageNumber);
                switch (processingBlock.Monitoring.Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                        writer.WriteAttributeString("FMax", bandwidth.Value.ToString(CultureInfo.InvariantCulture) + bandwidth.Unit.Symbol);
                        if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
                        {
                            WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                        }
                        break;

                    case SamplingMode.OrderTracked:
                        WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                        break;


                }

                // The external speed measurement comes before the DC, time and frequency entity
                // groups.
                if (speedReference != null)
                {
                    WriteSpeedMeasurement(speedReference, true, writer);
                }
                var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
            }
            writer.WriteEndElement();// NarrowBand

            #endregion
        }

        /// <summary>
        /// Writes a bearing block as NarrowBandAbsoluteVibrationNode. Children come in the order
        /// frequency-domain entities, external speed measurement, then time-domain entities; DC
        /// entities of this block are not written.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilBearingAbsoluteVibrationProcessingBlock processingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilBearingAbsoluteVibrationProcessingBlock processingBlock, XmlWriter writer)

            switch (processingBlock.Monitoring.Sampling.Mode)
            {
                case SamplingMode.FixedFrequency:
                    {
                        WriteValuesInComment(new[]
                        {
                            GetValueText("FMax", processingBlock.Monitoring.FrequencySpanParameters.Bandwidth),
                        }, writer, "Narrow band definition method settings");
                        break;
                    }
                case SamplingMode.OrderTracked:
                    {
                        WriteValuesInComment(GetOrderTrackingAttributePhysicalValues(processingBlock.Monitoring)
                            .Select(v => GetValueText(v.Name, v.Value)).ToArray()
                            , writer, "Narrow band definition method settings");
                        break;
                    }
            }
            writer.WriteStartElement("NarrowBandAbsoluteVibrationNode");
            {
                writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
                writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
                writer.WriteAttributeString("NumberOfSpecFmax", processingBlock.Monitoring.LineCount);
                var speedReference = processingBlock.Monitoring.SpeedReference;
                if (speedReference != null)
                {
                    writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
                }
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
                writer.WriteAttributeString("SpecAveragingMethod", processingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", processingBlock.Monitoring.SpectrumAverageNumber);
                // IntegrationCount is converted through ConvertIntegrationToDeviceValue, as in the
                // dynamic custom writer.
                writer.WriteAttributeString("IntegrationCount", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(processingBlock.Monitoring.IntegrationCount));

                // The high-pass filter is written only for fixed-frequency sampling with the
                // filter enabled.
                switch (processingBlock.Monitoring.Sampling.Mode)
                {
                    case SamplingMode.FixedFrequency:
                        var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                        writer.WriteAttributeString("FMax", bandwidth.Value.ToString(CultureInfo.InvariantCulture) + bandwidth.Unit.Symbol);
                        if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
                        {
                            WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                        }

                        break;
                    case SamplingMode.OrderTracked:
                        WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                        break;


                }

                var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
                foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }

                if (speedReference != null)
                {
                    WriteSpeedMeasurement(speedReference, true, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
             
            }
            writer.WriteEndElement();// NarrowBandAbsoluteVibrationNode

            #endregion
        }

        /// <summary>
        /// Writes a combustion dynamics block as MixedMode with no preceding summary. FMax is
        /// always taken from the bandwidth whatever the sampling mode, and the high-pass filter
        /// depends only on its enabled flag.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilCombustionDynamicsProcessingBlock processingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilCombustionDynamicsProcessingBlock processingBlock, XmlWriter writer)

            writer.WriteStartElement("MixedMode");
            {
                writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
                writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
                writer.WriteAttributeString("NumberOfSpecFmax", processingBlock.Monitoring.LineCount);
                var speedReference = processingBlock.Monitoring.SpeedReference;
                if (speedReference != null)
                {
                    writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
                }
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
                writer.WriteAttributeString("SpecAveragingMethod", processingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", processingBlock.Monitoring.SpectrumAverageNumber);
                var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                writer.WriteAttributeString("FMax", bandwidth.Value.ToString(CultureInfo.InvariantCulture) + bandwidth.Unit.Symbol);

                if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
                {
                    WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                }

                // Children follow the bearing writer's order: frequency entities, speed
                // measurement, time entities.
                var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
                if (speedReference != null)
                {
                    WriteSpeedMeasurement(speedReference, true, writer);
                }
                foreach (var dataEntity in dataEntities.Where(e=> e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
                {
                    WriteForDevice(dataEntity, writer);
                }
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Writes one SpeedMeasurement element per gear ratio, so a block with no gear ratios
        /// produces nothing. Each element carries the block's input channel and that ratio's
        /// multiplier and divider.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilSpeedProcessingBlock speedProcessingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilSpeedProcessingBlock speedProcessingBlock, XmlWriter writer)

            foreach (var gearRatio in speedProcessingBlock.Protection.GearRatios)
            {
                var speedDataEntity = gearRatio.SpeedDataEntity;
                writer.WriteStartElement("SpeedMeasurement");

                writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(speedProcessingBlock.InputChannel));
                // TachoIP points at the gear ratio's own speed entity rather than at another
                // block.
                writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedDataEntity)); // self reference
                writer.WriteAttributeString("Mult", gearRatio.TachoRatioMultiplier);
                writer.WriteAttributeString("Div", gearRatio.TachoRatioDivider);
                // The nested SpeedProcess is added only for an active entity, with its own output
                // number as OI.
                if (speedDataEntity.IsActive)
                {
                    WriteSpeedMeasurement(speedDataEntity, false, writer);
                }
                writer.WriteEndElement();
            }

            #endregion
        }

        /// <summary>
        /// Writes a dual-shaft absolute block as NarrowBandDualAbsoluteVibrationNode. The X and Y
        /// inputs come from the two underlying processing blocks, followed by averaging settings
        /// and then only the frequency-domain entities.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDualShaftAbsoluteProcessingBlock dualShaftAbsoluteProcessingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilDualShaftAbsoluteProcessingBlock dualShaftAbsoluteProcessingBlock, XmlWriter writer)

            writer.WriteStartElement("NarrowBandDualAbsoluteVibrationNode");
            {
                var yAbsoluteChannel = dualShaftAbsoluteProcessingBlock.Monitoring.YProcessingBlock.InputChannel;
                writer.WriteAttributeString("IN_Y_Abs_Signal", yAbsoluteChannel.InputId.GetReferenceDeviceValue());

                // True when the X and Y sensor orientations differ; two sensors with the same
                // orientation give false.
                var areOppositelyOriented = !dualShaftAbsoluteProcessingBlock.Monitoring.XProcessingBlock.InputChannel.SensorOrientation
                    .Equals(dualShaftAbsoluteProcessingBlock.Monitoring.YProcessingBlock.InputChannel.SensorOrientation);

                writer.WriteAttributeString("OppositeOrientation", areOppositelyOriented);
                writer.WriteAttributeString("IN_X_Abs_Signal", dualShaftAbsoluteProcessingBlock.Monitoring.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftAbsoluteProcessingBlock));
                writer.WriteAttributeString("SpecAveragingMethod", dualShaftAbsoluteProcessingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", dualShaftAbsoluteProcessingBlock.Monitoring.SpectrumAverageNumber);
                var dataEntities = dualShaftAbsoluteProcessingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>()
                    .Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain);
                foreach (var dataEntity in dataEntities)
                {
                    WriteForDevice(dataEntity, writer);
                }
            }
            writer.WriteEndElement();// DualShaftAbsoluteProcessingBlock

            #endregion
        }

        /// <summary>
        /// Writes a dual-shaft relative block as NarrowBandRelativeDualVibrationNode, with X and Y
        /// inputs, optional IntegrationCount, spectrum settings, and only its frequency-domain
        /// entities.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilDualShaftRelativeProcessingBlock dualShaftRelativeProcessingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilDualShaftRelativeProcessingBlock dualShaftRelativeProcessingBlock, XmlWriter writer)

            writer.WriteStartElement("NarrowBandRelativeDualVibrationNode");
            {
                writer.WriteAttributeString("IN_X_Abs_Signal", dualShaftRelativeProcessingBlock.Monitoring.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
                writer.WriteAttributeString("IN_Y_Abs_Signal", dualShaftRelativeProcessingBlock.Monitoring.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
                writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftRelativeProcessingBlock));
                // IntegrationCount appears only under order tracking and takes the larger of the
                // two waveform average numbers; for example, X at 4 and Y at 16 gives 16.
                if (dualShaftRelativeProcessingBlock.Monitoring.Sampling.Mode == SamplingMode.OrderTracked)
                {
                    var orderTrackingWaveformAverageNumber = Math.Max(dualShaftRelativeProcessingBlock.Monitoring.XProcessingBlock.Monitoring.WaveformAverageNumber,
                                                                      dualShaftRelativeProcessingBlock.Monitoring.YProcessingBlock.Monitoring.WaveformAverageNumber);
                    writer.WriteAttributeString("IntegrationCount", orderTrackingWaveformAverageNumber);
                }

                writer.WriteAttributeString("WindowType", dualShaftRelativeProcessingBlock.Monitoring.WindowType);
                writer.WriteAttributeString("NumberOfSpecFmax", dualShaftRelativeProcessingBlock.Monitoring.LineCount);
                writer.WriteAttributeString("SpecAveragingMethod", dualShaftRelativeProcessingBlock.Monitoring.SpectrumAveragingMethod);
                writer.WriteAttributeString("SpecAveraging", dualShaftRelativeProcessingBlock.Monitoring.SpectrumAverageNumber);
                var dataEntities = dualShaftRelativeProcessingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>()
                    .Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain);
                foreach (var dataEntity in dataEntities)
                {
                    WriteForDevice(dataEntity, writer);
                }
            }
            writer.WriteEndElement();// DualShaftRelativeProcessingBlock

            #endregion
        }

        /// <summary>
        /// Writes an AirGap element with attributes only, built the same way as MagneticFlux:
        /// input, processing id, bandwidth with unit symbol, and TachoIP when a speed reference
        /// exists.
        /// </summary>
        private static void WriteForDevice(Mpc4g2SilAirGapProcessingBlock airGapProcessingBlock, XmlWriter writer)
        {
            #region private static void WriteForDevice(Mpc4g2SilAirGapProcessingBlock airGapProcessingBlock, XmlWriter writer)

            writer.WriteStartElement("AirGap");
            writer.WriteAttributeString("IN_Input", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(airGapProcessingBlock.InputChannel));
            writer.WriteAttributeString("IP_Processing", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(airGapProcessingBlock));
            {
                var shortPageEnable = airGapProcessingBlock.Monitoring.Bandwidth;
                writer.WriteAttributeString("ShortPageEnable", shortPageEnable.Value.ToString(CultureInfo.InvariantCulture) + shortPageEnable.Unit.Symbol);
            }
            var speedReference = airGapProcessingBlock.Monitoring.SpeedReference;
            if (speedReference != null)
            {
                writer.WriteAttributeString("TachoIP", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Fills the already opened Alarming element; an inactive alarm leaves it empty.
        /// SeverityLevel goes first because it is an attribute, and the limit writers below add
        /// child content, after which no further attributes are accepted.
        /// </summary>
        private static void WriteAlarming(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
        {
            #region internal static void WriteAlarming(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)

            if (alarm.IsActive)
            {
                // The severity enum is written as its byte value.
                writer.WriteAttributeString("SeverityLevel", (byte)alarm.NormalSeverityLevel);

                #region Adaptive monitoring limits (alert/alarm/shutdown)

                // Adaptive limits and trip multiplier matrix limits are each written only when not
                // disabled, and both come before the fixed limits.
                if (!alarm.AdaptiveMonitoringDisabled)
                {
                    WriteAdaptiveMonitoringLimits(alarm, writer);
                }

                #endregion // Adaptive monitoring limits (alert/alarm/shutdown)

                #region Adaptive monitoring trip multiplier matrix limits (alert/alarm/shutdown)

                if (!alarm.AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled)
                {
                    WriteAdaptiveMonitoringTripMultiplierMatrixLimits(alarm, writer);
                }

                #endregion // Adaptive monitoring trip multiplier matrix limits (alert/alarm/shutdown)

                #region Non-adaptive monitoring limits Information(-) Information(+) Danger(-) Danger(+) OutOfRange(-) OutOfRange(+)
                // Fixed limits are written in the order Information, Alarm, Danger, OutOfRange,
                // minus before plus; each disabled limit is omitted.
                if (!alarm.InformationMinusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("InformationMinus", alarm.InformationMinusLimit, writer);
                }
                if (!alarm.InformationPlusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("InformationPlus", alarm.InformationPlusLimit, writer);
                }
                if (!alarm.AlarmMinusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("AlarmMinus", alarm.AlarmMinusLimit, writer);
                }
                if (!alarm.AlarmPlusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("AlarmPlus", alarm.AlarmPlusLimit, writer);
                }
                if (!alarm.DangerMinusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("DangerMinus", alarm.DangerMinusLimit, writer);
                }
                if (!alarm.DangerPlusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("DangerPlus", alarm.DangerPlusLimit, writer);
                }
                if (!alarm.OutOfRangeMinusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("OutOfRangeMinus", alarm.OutOfRangeMinusLimit, writer);
                }
                if (!alarm.OutOfRangePlusLimit.IsDisabled)
                {
                    WriteMonitoringAlarmingLimit("OutOfRangePlus", alarm.OutOfRangePlusLimit, writer);
                }

                #endregion // Non-adaptive monitoring limits Information(-) Information(+) Danger(-) Danger(+) OutOfRange(-) OutOfRange(+)
            }

            #endregion
        }

        /// <summary>
        /// Writes one protection threshold as an element whose name the caller chooses, preceded by
        /// a summary of its values.
        /// </summary>
        private static void WriteProtectionAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)
        {
            #region private static void WriteProtectionAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)

            var staticDataEntity = limit.Alarm.Entity;
            // The limit is first taken in the reference unit. When the entity has both a preferred
            // and a measured rectifier, the value is converted from the preferred rectifier to the
            // measured one; the summary still labels it with the reference unit.
            var physicalValue = limit.Limit.ConvertToReference();
            var limitValue = physicalValue.Value;
            if (staticDataEntity.PreferredRectifier != null && staticDataEntity.MeasuredDataRectifier != null)
            {
                limitValue = staticDataEntity.PreferredRectifier.ConvertTo(staticDataEntity.MeasuredDataRectifier, limitValue);
            }

            var hysteresis = limit.Hysteresis.ConvertToReference(false);
            // The delay is written as fractional seconds; for example, a 1500 ms TimeSpan gives
            // 1.5.
            var delaySeconds = limit.TimeDelay.TotalSeconds;
            WriteValuesInComment(new[]
            {
                GetValueText("Limit",           limitValue,    physicalValue.Unit),
                GetValueText("Hysteresis",      hysteresis),
                GetValueText("DelayInSeconds",  delaySeconds,     SystemUnitsProvider.Units.Second)
            }, writer, "Alarm settings");
            // Opened after the summary, so the summary sits directly ahead of this element inside
            // AlarmFixLimit.
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("Limit", limitValue);
            writer.WriteAttributeString("SeverityLevel", (byte)limit.SeverityLevel);
            writer.WriteAttributeString("Hysteresis", hysteresis.Value);
            writer.WriteAttributeString("DelayInSeconds", delaySeconds);
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Walks every block still in the list, then each protection data entity, then each scalar
        /// component. One AlarmFixLimit element is written for each component with an active alarm;
        /// speed blocks have already been removed by the auxiliary step.
        /// </summary>
        private static void WriteProtectionAlarmsList(XmlWriter writer, List<Mpc4g2ProcessingBlock> activeProcessingBlocks)
        {
            #region private static void WriteProtectionAlarmsList(XmlWriter writer, List<Mpc4g2ProcessingBlock> activeProcessingBlocks)

            foreach (var processingBlock in activeProcessingBlocks)
            {
                foreach (var dataEntity in processingBlock.GetProtectionSection().Mpc4g2StaticDataEntities)
                {
                    foreach (var scalarComponent in dataEntity.ScalarComponents)
                    {
                        if (scalarComponent.TryGetAlarm(out var alarm) && alarm.IsActive)
                        {
                            writer.WriteStartElement("AlarmFixLimit");
                            WriteProtectionAlarms(writer, alarm, scalarComponent, dataEntity);
                            writer.WriteEndElement();
                        }
                    }
                }
            }

            #endregion
        }

        /// <summary>
        /// Writes the identifying attributes first, because each limit writer that follows adds
        /// child content. Only the Information and OutOfRange limits appear in this protection
        /// list; Alarm and Danger limits are not written here.
        /// </summary>
        private static void WriteProtectionAlarms(XmlWriter writer, Mpc4g2FixedLimitsAlarm alarm, Mpc4g2ScalarComponent scalarComponent, IMpc4g2StaticDataEntity dataEntity)
        {
            #region internal static void WriteProtectionAlarms(XmlWriter writer, Mpc4g2FixedLimitsAlarm alarm, Mpc4g2ScalarComponent scalarComponent, IMpc4g2StaticDataEntity dataEntity)

            writer.WriteAttributeString("OI", dataEntity.MeasurementOutputNumber);
            writer.WriteAttributeString("Quantity", scalarComponent.Dimension);
            // DP_Data identifies the data entity that owns the alarmed scalar component.
            writer.WriteAttributeString("DP_Data", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dataEntity));

            // Information(-)
            if (!alarm.InformationMinusLimit.IsDisabled)
            {
                WriteProtectionAlarmingLimit("Thrs_InformationMinus", alarm.InformationMinusLimit, writer);
            }

            // Information(+)
            if (!alarm.InformationPlusLimit.IsDisabled)
            {
                WriteProtectionAlarmingLimit("Thrs_InformationPlus", alarm.InformationPlusLimit, writer);
            }

            // OutOfRange(-)
            if (!alarm.OutOfRangeMinusLimit.IsDisabled)
            {
                WriteProtectionAlarmingLimit("Thrs_OutOfRangeMinus", alarm.OutOfRangeMinusLimit, writer);
            }

            // OutOfRange(+)
            if (!alarm.OutOfRangePlusLimit.IsDisabled)
            {
                WriteProtectionAlarmingLimit("Thrs_OutOfRangePlus", alarm.OutOfRangePlusLimit, writer);
            }

            #endregion
        }


        /// <summary>
        /// Used by WriteAlarming for monitoring limits; converts the limit, hysteresis and delay
        /// exactly as the protection limit writer does, differing only in the element names its
        /// caller passes.
        /// </summary>
        private static void WriteMonitoringAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)
        {
            #region private static void WriteMonitoringAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)

            var staticDataEntity = limit.Alarm.Entity;
            var physicalValue = limit.Limit.ConvertToReference();
            var limitValue = physicalValue.Value;
            if (staticDataEntity.PreferredRectifier != null && staticDataEntity.MeasuredDataRectifier != null)
            {
                limitValue = staticDataEntity.PreferredRectifier.ConvertTo(staticDataEntity.MeasuredDataRectifier, limitValue);
            }

            var hysteresis = limit.Hysteresis.ConvertToReference(false);
            var delaySeconds = limit.TimeDelay.TotalSeconds;
            WriteValuesInComment(new[]
            {
                GetValueText("Limit",           limitValue,    physicalValue.Unit),
                GetValueText("Hysteresis",      hysteresis),
                GetValueText("DelayInSeconds",  delaySeconds,     SystemUnitsProvider.Units.Second)
            }, writer, "Alarm settings");
            writer.WriteStartElement(elementName);
            writer.WriteAttributeString("Limit", limitValue);
            writer.WriteAttributeString("SeverityLevel", (byte)limit.SeverityLevel);
            writer.WriteAttributeString("Hysteresis", hysteresis.Value);
            writer.WriteAttributeString("DelayInSeconds", delaySeconds);
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Writes one Output element whose Quantity is the converted dimension of the scalar
        /// component.
        /// </summary>
        private static void WriteOutput(Mpc4g2ScalarComponent scalarComponent, Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
        {
            #region internal static void WriteOutput(Mpc4g2ScalarComponent scalarComponent, Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)

            writer.WriteStartElement("Output");
            {
                writer.WriteAttributeString("Quantity", Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue(scalarComponent.Dimension));

                // Alarming is added only for a present and active alarm; WriteAlarming repeats the
                // active check itself.
                if (alarm != null && alarm.IsActive)
                {
                    writer.WriteStartElement("Alarming");
                    {
                        WriteAlarming(alarm, writer);
                    }
                    writer.WriteEndElement();
                }
            }
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Writes one Output per scalar component; when TryGetAlarm fails, null is passed and that
        /// Output gets no Alarming child.
        /// </summary>
        private static void WriteOutputs(IEnumerable<Mpc4g2ScalarComponent> entityScalarComponents, XmlWriter writer)
        {
            #region internal static void WriteOutputs(IEnumerable<Mpc4g2ScalarComponent> entityScalarComponents, XmlWriter writer)

            foreach (var scalarComponent in entityScalarComponents)
            {
                WriteOutput(scalarComponent,
                            scalarComponent.TryGetAlarm(out var alarm) ? alarm : null,
                            writer);
            }

            #endregion
        }

        /// <summary>
        /// Writes a HighPass12 element from three values. The cut-off comes from the span
        /// parameters in hertz; the attenuation is the first entry of
        /// PossibleCutOffFrequencyAttenuation in decibels, and the slope is DefaultFilterSlope in
        /// decibels per octave. Only the cut-off depends on the block.
        /// </summary>
        private static void WriteDigitalHighPassFilter(MonitoringFrequencySpanParameters frequencySpanParameters, XmlWriter writer)
        {
            #region private static void WriteDigitalHighPassFilter(MonitoringFrequencySpanParameters frequencySpanParameters, XmlWriter writer)

            var cutOffFrequency = frequencySpanParameters.HighPassCutOffFrequency.ConvertTo(SystemUnitsProvider.Units.Hertz);
            var cutOffFrequencyAttenuation = Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation.First().ConvertTo(SystemUnitsProvider.Units.Decibel);
            var filterSlope = Mpc4g2BandFiltering.DefaultFilterSlope.ConvertTo(SystemUnitsProvider.Units.DecibelPerOctave);
            // The summary carries the values with units, while the element attributes below
            // receive only their numeric values.
            WriteValuesInComment(new[]
            {
                GetValueText("Fc",                  cutOffFrequency),
                GetValueText("Att",                 cutOffFrequencyAttenuation),
                GetValueText("Slope",               filterSlope)
            }, writer, "Digital high pass filter configuration fixed to 12Dbs/Octave");
            writer.WriteStartElement("HighPass12");
            {
                writer.WriteAttributeString("Fc", cutOffFrequency.Value);
                writer.WriteAttributeString("Att", cutOffFrequencyAttenuation.Value);
                writer.WriteAttributeString("Slope", filterSlope.Value);
            }
            writer.WriteEndElement();// HighPass12

            #endregion
        }

        /// <summary>
        /// Writes a SpeedProcess element with caption, OI and amplitude Output; an inactive entity
        /// produces nothing.
        /// </summary>
        private static void WriteSpeedMeasurement(IMpc4g2StaticDataEntity dataEntity, bool isExternal, XmlWriter writer)
        {
            #region internal static void WriteSpeedMeasurement(IMpc4g2StaticDataEntity dataEntity, bool isExternal, XmlWriter writer)

            if (!dataEntity.IsActive)
            {
                return;
            }

            writer.WriteStartElement("SpeedProcess");
            writer.WriteAttributeString("Caption", dataEntity.Name);
            // An external speed reference always gets OI 63; an internal one uses the entity's own
            // output number.
            writer.WriteAttributeString("OI", isExternal ? 63 : dataEntity.MeasurementOutputNumber);
            WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);
            writer.WriteEndElement();

            #endregion
        }

        /// <summary>
        /// Writes one active DC-domain entity as a DC element with caption, OI, averaging, GAP
        /// offset, inversion flag and amplitude Output.
        /// </summary>
        private static void WriteDcDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
        {
            #region internal static void WriteDcDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)

            if (entity.IsActive)
            {
                // Hard cast; a DC-domain entity whose parameters are of another type throws
                // InvalidCastException.
                var dcDomainParameters = (DcDomainParameters)(entity.DomainParameters);
                // The offset comes from the base class helper and may be null.
                var offset = Mpc4g2SilDeviceConfigurationBase.CalculateOffset(dcDomainParameters);
                var averaging = DEFAULT_NUMBER_OF_AVERAGES;


                var enableAveraging = dcDomainParameters.Averaging;
                if (enableAveraging != null && enableAveraging.IsEnabled)
                {
                    averaging = dcDomainParameters.Averaging.Averages;
                }

                // The offset summary is written only when an offset exists, and before DC is
                // opened.
                if (offset != null)
                {
                    WriteValuesInComment(new[]
                    {
                        GetValueText("GAP",            offset)
                    }, writer, "Can be adjusted manually in the 'Source' tree node");
                }
                writer.WriteStartElement("DC");
                {
                    writer.WriteAttributeString("Caption", entity.Name);
                    writer.WriteAttributeString("OI", entity.MeasurementOutputNumber);
                    writer.WriteAttributeString("AveragingForProcess", averaging);
                    // Without an offset, GAP is written as 0.
                    writer.WriteAttributeString("GAP", offset != null ? offset.Value : 0);
                    writer.WriteAttributeString("Inv", dcDomainParameters.IsInverted);
                    WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                }
                writer.WriteEndElement();
            }

            #endregion
        }
    }
}
