/*
 * Serializes the monitoring configuration of one Mpc4g2StandardDevice into an indented XML string
 * with no declaration, built in a StringBuilder. The public entry points accept any IXnpDevice and
 * throw NotSupportedException for any other device type. One path writes the device document,
 * using the caller's config id or a random one; the other hands off to
 * WriteCymeDorReadbackConfiguration. The device document is a root element with three sections
 * written in fixed order: Inputs, Processings (auxiliary, dynamic, multi) and Alarms, each filled
 * by type-filtered loops over the device's active channels and blocks. The list of active
 * processing blocks is shared by the Processings and Alarms steps and is changed by the auxiliary
 * step, so the call order matters.
 */
namespace ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.SerializationForDevice;

using static ch.AlraBex.Lantaria.SystemRectifierProvider.TimeDomain;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;

/// <summary>
/// The device monitoring configuration for VM600 MPC4 slots.
/// </summary>
public class Mpc4g2StandardDeviceMonitoringConfiguration : Mpc4g2StandardDeviceConfigurationBase
{
    /// <summary>
    /// Backing field for the lazily created single instance. The constructor is private, so
    /// Instance is the only way to obtain one.
    /// </summary>
    private static Mpc4g2StandardDeviceMonitoringConfiguration _instance;

    /// <summary>
    /// The first read creates the instance through ??=; later reads return that same object.
    /// </summary>
    public static Mpc4g2StandardDeviceMonitoringConfiguration Instance => _instance ??= new ();

    /// <summary>
    /// Written as the SchemaVersion attribute of the root element in every device document.
    /// </summary>
    public const int MONITORING_SCHEMA_VERSION = 5;

    public const string FILE_NAMESPACE = "ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Mpc4g2Standard.SerializationForDevice.Mpc4g2StandardDeviceMonitoringConfiguration.xsd";
    public const string SCHEMA_NAMESPACE = "ui5:ch.AlraBex.VM600.MPSG2.Configuration";

    public override string SchemaNamespace => SCHEMA_NAMESPACE;
    public override string FileNamespace => FILE_NAMESPACE;

    /// <summary>
    /// Averaging count used when a DC entity has no enabled averaging; it is also passed to the
    /// readback writer as its averaging count.
    /// </summary>
    private const int DEFAULT_NUMBER_OF_AVERAGES = 1;

    private Mpc4g2StandardDeviceMonitoringConfiguration()
    {
    }

    /// <summary>
    /// The type guard runs before any writing, so a wrong device type produces no partial output.
    /// </summary>
    public override string WriteForDevice(IXnpDevice device, DateTime activationDateTime, int? configId = null)
    {
        if (device is not Mpc4g2StandardDevice mpc4G2Device)
        {
            throw new NotSupportedException();
        }

        return WriteForDevice(mpc4G2Device, configId);
    }

    /// <summary>
    /// Uses the same type guard as WriteForDevice. Here the activation time is forwarded to the
    /// readback writer.
    /// </summary>
    public override string WriteForCymeDor(IXnpDevice device, DateTime activationDateTime)
    {
        if (device is not Mpc4g2StandardDevice mpc4G2Device)
        {
            throw new NotSupportedException();
        }

        return WriteForCymeDor(mpc4G2Device, activationDateTime);
    }

    /// <summary>
    /// Builds the whole document in memory with indentation, no XML declaration and each attribute
    /// on its own line. When configId is null, the helper generates a random id, so repeated calls
    /// without an id get independently generated ConfigId values.
    /// </summary>
    private static string WriteForDevice(Mpc4g2StandardDevice device, int? configId)
    {
        var settings = new XmlWriterSettings
                           {
                               Indent = true,
                               OmitXmlDeclaration = true,
                               NewLineOnAttributes = true
                           };

        var stringBuilder = new StringBuilder();
        // The using declaration disposes the writer only when the method ends, after ToString has
        // already been evaluated. The returned text therefore depends on the Flush at the end of
        // the inner writer.
        using var xmlWriter = XmlWriter.Create(stringBuilder, settings);
        WriteForDevice(device, xmlWriter, configId ?? Mpc4g2SerializationHelper.GenerateRandomConfigId());

        return stringBuilder.ToString();
    }

    private static string WriteForCymeDor(Mpc4g2StandardDevice device, DateTime activationDateTime)
    {
        var settings = new XmlWriterSettings
                           {
                               Indent = true,
                               OmitXmlDeclaration = true,
                               NewLineOnAttributes = true
                           };

        var stringBuilder = new StringBuilder();
        using var xmlWriter = XmlWriter.Create(stringBuilder, settings);
        // The readback writer receives the fixed averaging count of 1 from
        // DEFAULT_NUMBER_OF_AVERAGES.
        WriteCymeDorReadbackConfiguration(
            xmlWriter,
            device,
            activationDateTime,
            DEFAULT_NUMBER_OF_AVERAGES);

        return stringBuilder.ToString();
    }

    /// <summary>
    /// Writes the root element and its three sections. WriteAuxiliaryProcessings removes speed
    /// blocks from activeProcessingBlocks. The Alarms section is built from that same list
    /// afterwards, so it contains no alarms from speed blocks.
    /// </summary>
    private static void WriteForDevice(Mpc4g2StandardDevice device, XmlWriter writer, int configId)
    {
        writer.WriteStartElement("Mpc4g2StandardMonitoring");
        writer.WriteAttributeString("ConfigId", configId);
        writer.WriteAttributeString("SlotNumber", device.SlotNumber);
        writer.WriteAttributeString("SerialNumber", device.SerialNumber);
        writer.WriteAttributeString("SchemaVersion", MONITORING_SCHEMA_VERSION);
        // The helper converts the update rate into the device's representation before it is
        // written.
        writer.WriteAttributeString("UpdateRate", Mpc4g2SerializationHelper.ToDeviceUpdateRate(device.MonitoringUpdateRate));

        // inputs
        writer.WriteStartElement("Inputs");
        // Only active input channels of active single channels are candidates, and dynamic input
        // channel references are excluded. A channel that none of the three loops below matches is
        // never written.
        List<IMpc4g2InputChannel> inputChannelList = device.Channels.ActiveElements.OfType<Mpc4g2SingleChannel>().Select(m => m.InputChannel).Where(c => c.IsActive && !(c is Mpc4g2DynamicInputChannelReference)).ToList();

        // Dynamic inputs come first, sorted by InputId. ToArray takes a snapshot, so removing from
        // inputChannelList inside the loop does not disturb the enumeration.
        foreach (var inputChannel in inputChannelList.OfType<Mpc4g2DynamicInputChannel>().OrderBy(c => c.InputId).ToArray())
        {
            WriteForDevice(inputChannel, writer);
            inputChannelList.Remove(inputChannel);
        }

        // A tacho input is written only when its channel's processing block is a speed block.
        // Tacho inputs that feed other blocks stay out of the Inputs section.
        foreach (var inputChannel in inputChannelList.OfType<Mpc4g2TachoInputChannel>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToArray())
        {
            WriteForDevice(inputChannel, writer);
            inputChannelList.Remove(inputChannel);
        }

        // Tacho references follow the same speed-block rule and are written after the tacho inputs
        // themselves.
        foreach (var inputChannel in inputChannelList.OfType<Mpc4g2TachoInputChannelReference>().Where(c => c.Channel.ProcessingBlock is Mpc4g2SpeedProcessingBlock).ToArray())
        {
            WriteForDevice(inputChannel, writer);
            inputChannelList.Remove(inputChannel);
        }

        writer.WriteEndElement();

        // processings
        writer.WriteStartElement("Processings");
        // Both lists are built before any processing is written. The connected subset is taken
        // before WriteAuxiliaryProcessings shrinks activeProcessingBlocks, so it still holds speed
        // blocks; the dynamic and multi writers ignore those by type.
        var activeProcessingBlocks = device.UserProcessingBlocks.Where(pb => pb.IsActive).ToList();
        // A block counts as connected when AssociatedMachineryNode is not null. Blocks without a
        // node are skipped by the dynamic and multi sections but still reach the auxiliary step
        // and the alarm list.
        var activeProcessingBlocksConnectedToMachineComponent = activeProcessingBlocks.Where(pb => pb is { AssociatedMachineryNode: not null }).ToList();
        // Receives the List itself rather than a copy, and removes each speed block it writes.
        WriteAuxiliaryProcessings(writer, activeProcessingBlocks);
        WriteDynamicProcessings(writer, activeProcessingBlocksConnectedToMachineComponent);
        WriteMultiProcessings(writer, activeProcessingBlocksConnectedToMachineComponent);

        writer.WriteEndElement();

        // Alarms
        writer.WriteStartElement("Alarms");
        // Sees activeProcessingBlocks only after the speed blocks have been removed.
        WriteProtectionAlarmsList(writer, activeProcessingBlocks);
        writer.WriteEndElement();

        writer.WriteEndElement();
        // Needed because the caller reads the StringBuilder before the writer is disposed. Without
        // it, buffered output could be missing from the returned string.
        writer.Flush();
    }

    /// <summary>
    /// Inactive entities produce no element. Averaging is 1 unless averaging is present and
    /// enabled: enabled with Averages 8 writes Averaging="8", disabled writes "1". The rectifier
    /// then selects exactly one child element, which holds a single Output.
    /// </summary>
    private static void WriteTimeDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
    {
        if (entity.IsActive)
        {
            writer.WriteStartElement("TimeDomain");
            writer.WriteAttributeString("Name", entity.Name);
            // The attribute is named OutputNumber here, while the speed and DC elements write the
            // same kind of value as OutputChannel.
            writer.WriteAttributeString("OutputNumber", entity.MeasurementOutputNumber);

            // A direct cast, so DomainParameters of any other type throws InvalidCastException.
            var timeDomainParameters = (TimeDomainParameters)entity.DomainParameters;
            var averaging = 1;
            if (timeDomainParameters.Averaging is { IsEnabled: true })
            {
                averaging = timeDomainParameters.Averaging.Averages;
            }

            writer.WriteAttributeString("Averaging", averaging);

            // RMS is matched by definition group rather than by identity, so any rectifier in the
            // RMS group is accepted. Its Family is written as the Integration value.
            if (TrueRms.Rms.Definition.Group.Equals(entity.MeasuredDataRectifier.Definition.Group))
            {
                writer.WriteStartElement("Rms");
                writer.WriteAttributeString("Integration", ToDeviceValue(entity.MeasuredDataRectifier.Family));
                WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                writer.WriteEndElement(); // Rms
            }
            else if (entity.MeasuredDataRectifier == TruePeak.Peak)
            {
                writer.WriteStartElement("Peak");
                WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                writer.WriteEndElement(); // Peak
            }
            else if (entity.MeasuredDataRectifier == TrueAverage.Average)
            {
                writer.WriteStartElement("AverageMeasurement");
                WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                writer.WriteEndElement(); // AverageMeasurement
            }
            else if (entity.MeasuredDataRectifier == TruePeakPeak.PeakPeak)
            {
                writer.WriteStartElement("PeakPeak");
                WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);
                writer.WriteEndElement(); // PeakPeak
            }
            else
            {
                // The exception propagates out of the string-returning writer before ToString
                // runs, so no partial document is returned.
                throw new ArgumentOutOfRangeException(nameof(entity.MeasuredDataRectifier), "Time domain data entity not supported");
            }

            writer.WriteEndElement(); // TimeDomain
        }
    }

    /// <summary>
    /// Inactive entities are skipped. SingleFrequency writes Forward or Inverse, Band writes Band,
    /// Gap writes Sidebands, and any other method throws. Each child then gets one Output per
    /// scalar component.
    /// </summary>
    private static void WriteFrequencyDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
    {
        if (entity.IsActive)
        {
            // Cast first to the base frequency parameters and then, inside each case, to a
            // method-specific type. A parameter object that does not match its CalculationMethod
            // throws InvalidCastException.
            var frequencyDomainParameters = (FrequencyDomainParameters)entity.DomainParameters;
            writer.WriteStartElement("FrequencyDomain");
            writer.WriteAttributeString("Name", entity.Name);
            writer.WriteAttributeString("OutputNumber", entity.MeasurementOutputNumber);
            var averaging = 1;
            if (frequencyDomainParameters.Averaging is { IsEnabled: true })
            {
                averaging = frequencyDomainParameters.Averaging.Averages;
            }

            writer.WriteAttributeString("Averaging", averaging);
            switch (frequencyDomainParameters.CalculationMethod)
            {
                case FrequencyDomainCalculationMethod.SingleFrequency:
                {
                    var sideBinsNumber = GetSideBinsNumber(entity);
                    var frequencyParameters = (FrequencyDomainFrequencyParameters)frequencyDomainParameters;
                    // The inverted form omits the FrequencyDomainRectifier attribute that the
                    // forward form carries.
                    if (frequencyParameters.IsInverted)
                    {
                        writer.WriteStartElement("Inverse");
                        // Frequencies are converted to their reference unit before the numeric
                        // value is written.
                        writer.WriteAttributeString("Frequency", frequencyParameters.Frequency.ConvertToReference().Value);
                        writer.WriteAttributeString("SideBins", sideBinsNumber);
                        WriteOutputs(entity.ScalarComponents, writer);
                        writer.WriteEndElement(); // Inverse
                    }
                    else
                    {
                        writer.WriteStartElement("Forward");
                        writer.WriteAttributeString("Frequency", frequencyParameters.Frequency.ConvertToReference().Value);
                        writer.WriteAttributeString("SideBins", sideBinsNumber);
                        // The rectifier is converted through Mpc4g2DeviceReference, not through
                        // the Family mapping used for RMS time-domain output.
                        writer.WriteAttributeString("FrequencyDomainRectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));

                        WriteOutputs(entity.ScalarComponents, writer);
                        writer.WriteEndElement(); // Forward
                    }

                    break;
                }

                case FrequencyDomainCalculationMethod.Band:
                {
                    // Band carries only the range limits, with no rectifier attribute, unlike
                    // Sidebands below.
                    var bandsParameters = (FrequencyDomainBandsParameters)frequencyDomainParameters;
                    writer.WriteStartElement("Band");

                    writer.WriteAttributeString("MinFrequency", bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference().Value);
                    writer.WriteAttributeString("MaxFrequency", bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference().Value);

                    WriteOutputs(entity.ScalarComponents, writer);
                    writer.WriteEndElement(); // Band
                    break;
                }

                case FrequencyDomainCalculationMethod.Gap:
                {
                    // Gap reads the same band parameters as Band, but writes them as Sidebands and
                    // adds the rectifier.
                    var bandsParameters = (FrequencyDomainBandsParameters)frequencyDomainParameters;
                    writer.WriteStartElement("Sidebands");

                    writer.WriteAttributeString("MinFrequency", bandsParameters.BandRange.MinimumPhysicalValue.ConvertToReference().Value);
                    writer.WriteAttributeString("MaxFrequency", bandsParameters.BandRange.MaximumPhysicalValue.ConvertToReference().Value);
                    writer.WriteAttributeString("FrequencyDomainRectifier", Mpc4g2DeviceReference.ConvertToDeviceValue(entity.MeasuredDataRectifier));

                    WriteOutputs(entity.ScalarComponents, writer);
                    writer.WriteEndElement(); // Sidebands
                    break;
                }

                default:
                    throw new ArgumentOutOfRangeException();
            }

            writer.WriteEndElement(); // FrequencyDomain
        }
    }

    /// <summary>
    /// Dispatches one static entity on its DataEntityDomain. Speed entities go through
    /// WriteSpeedMeasurement as internal, so they keep their own output number. Any other domain
    /// throws ArgumentOutOfRangeException.
    /// </summary>
    private static void WriteForDevice(Mpc4g2StaticDomainDataEntity dataEntity, XmlWriter writer)
    {
        switch (dataEntity.DataEntityDomain)
        {
            case DataEntityDomain.TimeDomain:
                WriteTimeDomainEntityForDevice(dataEntity, writer);
                break;
            case DataEntityDomain.FrequencyDomain:
                WriteFrequencyDomainEntityForDevice(dataEntity, writer);
                break;
            case DataEntityDomain.DcDomain:
                WriteDcDomainEntityForDevice(dataEntity, writer);
                break;
            case DataEntityDomain.Speed:
                WriteSpeedMeasurement(dataEntity, false, writer);
                break;
            default:
                throw new ArgumentOutOfRangeException(nameof(dataEntity.DataEntityDomain));
        }
    }

    /// <summary>
    /// Writes blocks grouped by type in a fixed order: shaft relative, bearing absolute vibration,
    /// combustion dynamics, air gap, magnetic flux, dynamic custom. The last three are written only
    /// when the block's Channel is an Mpc4g2DynamicChannel; the first three have no such filter.
    /// </summary>
    private static void WriteDynamicProcessings(XmlWriter writer, IEnumerable<Mpc4g2ProcessingBlock> activeProcessingBlocksConnectedToMachineComponent)
    {
        writer.WriteStartElement("DynamicProcessings");

        foreach (var standardShaftRelativeProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative.Mpc4g2StandardShaftRelativeProcessingBlock>().ToArray())
        {
            WriteForDevice(standardShaftRelativeProcessingBlock, writer);
        }

        foreach (var standardBearingAbsoluteVibrationProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration.Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock>().ToArray())
        {
            WriteForDevice(standardBearingAbsoluteVibrationProcessingBlock, writer);
        }

        foreach (var standardCombustionDynamicsProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics.Mpc4g2StandardCombustionDynamicsProcessingBlock>().ToArray())
        {
            WriteForDevice(standardCombustionDynamicsProcessingBlock, writer);
        }

        foreach (var standardAirGapProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap.Mpc4g2StandardAirGapProcessingBlock>().Where(p => p.Channel is Mpc4g2DynamicChannel).ToArray())
        {
            WriteForDevice(standardAirGapProcessingBlock, writer);
        }

        foreach (var standardMagneticFluxProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux.Mpc4g2StandardMagneticFluxProcessingBlock>().Where(p => p.Channel is Mpc4g2DynamicChannel).ToArray())
        {
            WriteForDevice(standardMagneticFluxProcessingBlock, writer);
        }

        foreach (var standardDynamicCustomProcessingBlock in activeProcessingBlocksConnectedToMachineComponent.OfType<Mpc4g2StandardDynamicCustomProcessingBlock>().Where(p => p.Channel is Mpc4g2DynamicChannel).ToArray())
        {
            WriteForDevice(standardDynamicCustomProcessingBlock, writer);
        }

        writer.WriteEndElement(); // DynamicProcessings
    }

    /// <summary>
    /// Writes every active speed block and removes it from the caller's collection. ToArray takes a
    /// snapshot of the matches, so removing during the loop is allowed. Because the collection is
    /// the shared list, later steps no longer see these blocks.
    /// </summary>
    private static void WriteAuxiliaryProcessings(XmlWriter writer, ICollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
        writer.WriteStartElement("AuxiliaryProcessings");

        foreach (var standardSpeedProcessingBlock in activeProcessingBlocks.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed.Mpc4g2StandardSpeedProcessingBlock>().ToArray())
        {
            WriteForDevice(standardSpeedProcessingBlock, writer);
            activeProcessingBlocks.Remove(standardSpeedProcessingBlock);
        }

        writer.WriteEndElement(); // AuxiliaryProcessings
    }

    /// <summary>
    /// Dual shaft absolute blocks are written before dual shaft relative ones. The parameter is
    /// read-only, and nothing is removed here.
    /// </summary>
    private static void WriteMultiProcessings(XmlWriter writer, IReadOnlyCollection<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
        writer.WriteStartElement("MultiProcessings");

        foreach (var standardDualShaftAbsoluteProcessingBlock in activeProcessingBlocks.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute.Mpc4g2StandardDualShaftAbsoluteProcessingBlock>().ToArray())
        {
            WriteForDevice(standardDualShaftAbsoluteProcessingBlock, writer);
        }

        foreach (var standardDualShaftRelativeProcessingBlock in activeProcessingBlocks.OfType<global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative.Mpc4g2StandardDualShaftRelativeProcessingBlock>().ToArray())
        {
            WriteForDevice(standardDualShaftRelativeProcessingBlock, writer);
        }

        writer.WriteEndElement(); // MultiProcessings
    }

    /// <summary>
    /// Writes a childless element holding the input and processing channel ids, the bandwidth and
    /// an optional speed reference; no measurement elements follow.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.MagneticFlux.Mpc4g2StandardMagneticFluxProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("MagneticFluxMonitoring");
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));

        var bandwidth = processingBlock.Monitoring.Bandwidth;
        // Value and unit symbol are joined using the invariant culture. For example, 2.5 with
        // symbol Hz gives "2.5Hz" whatever the current culture's decimal separator.
        writer.WriteAttributeString("Bandwidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");

        var speedReference = processingBlock.Monitoring.SpeedReference;
        if (speedReference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(speedReference));
        }

        writer.WriteEndElement(); // MagneticFluxMonitoring
    }

    /// <summary>
    /// All attributes are written before the first child element, as XmlWriter requires, which is
    /// why the high-pass filter and the speed measurement come after the sampling-mode switch.
    /// Children follow in this order: high-pass filter, external speed measurement, then DC, time
    /// and frequency entities.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DynamicCustom.Mpc4g2StandardDynamicCustomProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("DynamicCustomMonitoring");
        writer.WriteAttributeString("Integration", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(processingBlock.Monitoring.IntegrationCount));
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
        writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
        writer.WriteAttributeString("LineCount", processingBlock.Monitoring.LineCount);
        writer.WriteAttributeString("SpectrumAveraging", processingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", processingBlock.Monitoring.SpectrumAverageNumber);

        var reference = processingBlock.Monitoring.SpeedReference;
        if (reference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(reference));
        }

        // FixedFrequency writes BandWidth and OrderTracked delegates to the order-tracking
        // attribute writer. Any other mode writes neither.
        switch (processingBlock.Monitoring.Sampling.Mode)
        {
            case SamplingMode.FixedFrequency:
            {
                var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                writer.WriteAttributeString("BandWidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");
                break;
            }

            case SamplingMode.OrderTracked:
                WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                break;
        }

        // The filter is written only for fixed-frequency sampling; with order-tracked sampling,
        // HighPassEnabled has no effect here.
        if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled && processingBlock.Monitoring.Sampling.Mode == SamplingMode.FixedFrequency)
        {
            WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
        }

        if (reference != null)
        {
            // The speed reference is written as an external measurement, so its OutputChannel is
            // the fixed 63 rather than its own output number.
            WriteSpeedMeasurement(reference, true, writer);
        }

        // A deferred sequence that each of the three loops below enumerates again, filtering by
        // domain. Entities whose DomainParameters is null match none of the filters and are
        // skipped.
        var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Uses the dynamic custom layout without Integration. The high-pass filter sits inside the
    /// fixed-frequency case, right after BandWidth, so no attribute is ever written after a child
    /// element.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.ShaftRelative.Mpc4g2StandardShaftRelativeProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("ShaftRelativeMonitoring");
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
        writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
        writer.WriteAttributeString("LineCount", processingBlock.Monitoring.LineCount);

        var reference = processingBlock.Monitoring.SpeedReference;
        if (reference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(reference));
        }

        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
        writer.WriteAttributeString("SpectrumAveraging", processingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", processingBlock.Monitoring.SpectrumAverageNumber);

        // Assigned only after the switch and used solely by the DC, time and frequency loops.
        IEnumerable<Mpc4g2StaticDomainDataEntity> dataEntities;
        switch (processingBlock.Monitoring.Sampling.Mode)
        {
            case SamplingMode.FixedFrequency:
            {
                var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                writer.WriteAttributeString("BandWidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");
                if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
                {
                    WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                }

                break;
            }

            case SamplingMode.OrderTracked:
                WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                break;
        }

        if (reference != null)
        {
            WriteSpeedMeasurement(reference, true, writer);
        }

        dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.DcDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Adds Integration to the shaft-relative attribute set. The children differ in order and
    /// content: frequency entities, then the external speed measurement, then time entities. DC
    /// entities are not written for this block type.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.BearingAbsoluteVibration.Mpc4g2StandardBearingAbsoluteVibrationProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("BearingAbsoluteVibrationMonitoring");
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
        writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
        writer.WriteAttributeString("LineCount", processingBlock.Monitoring.LineCount);

        var reference = processingBlock.Monitoring.SpeedReference;
        if (reference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(reference));
        }

        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
        writer.WriteAttributeString("SpectrumAveraging", processingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", processingBlock.Monitoring.SpectrumAverageNumber);
        writer.WriteAttributeString("Integration", Mpc4g2DeviceReference.ConvertIntegrationToDeviceValue(processingBlock.Monitoring.IntegrationCount));

        IEnumerable<Mpc4g2StaticDomainDataEntity> dataEntities;

        switch (processingBlock.Monitoring.Sampling.Mode)
        {
            case SamplingMode.FixedFrequency:
            {
                var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
                writer.WriteAttributeString("BandWidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");
                if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
                {
                    WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
                }

                break;
            }

            case SamplingMode.OrderTracked:
                WriteOrderTrackingAttributes(processingBlock.Monitoring, writer);
                break;
        }

        dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        if (reference != null)
        {
            WriteSpeedMeasurement(reference, true, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// BandWidth is always written, whatever the sampling mode, and order-tracking attributes never
    /// are. Children follow the bearing pattern: optional high-pass filter, frequency entities,
    /// external speed measurement, time entities.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.CombustionDynamics.Mpc4g2StandardCombustionDynamicsProcessingBlock processingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("CombustionDynamicsMonitoring");
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
        writer.WriteAttributeString("WindowType", Mpc4g2DeviceReference.GetWindowTypeDeviceValue(processingBlock.Monitoring.WindowType));
        writer.WriteAttributeString("LineCount", processingBlock.Monitoring.LineCount);

        var reference = processingBlock.Monitoring.SpeedReference;
        if (reference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(reference));
        }

        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(processingBlock));
        writer.WriteAttributeString("SpectrumAveraging", processingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", processingBlock.Monitoring.SpectrumAverageNumber);

        var bandwidth = processingBlock.Monitoring.FrequencySpanParameters.Bandwidth;
        writer.WriteAttributeString("BandWidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");
        if (processingBlock.Monitoring.FrequencySpanParameters.HighPassEnabled)
        {
            WriteDigitalHighPassFilter(processingBlock.Monitoring.FrequencySpanParameters, writer);
        }

        var dataEntities = processingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        if (reference != null)
        {
            WriteSpeedMeasurement(reference, true, writer);
        }

        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.TimeDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes one GearRatio element per gear ratio, with no wrapping element. Each one references
    /// the block's input channel and the processing channel of that ratio's own speed entity. An
    /// empty GearRatios collection writes nothing.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.Speed.Mpc4g2StandardSpeedProcessingBlock processingBlock, XmlWriter writer)
    {
        foreach (var gearRatio in processingBlock.Protection.GearRatios)
        {
            var dataEntity = gearRatio.SpeedDataEntity;

            writer.WriteStartElement("GearRatio");
            writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(processingBlock.InputChannel));
            writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dataEntity));
            writer.WriteAttributeString("TachoRatio1", gearRatio.TachoRatioMultiplier);
            writer.WriteAttributeString("TachoRatio2", gearRatio.TachoRatioDivider);

            // An inactive speed entity still gets its GearRatio element, only without a Speed
            // child; WriteSpeedMeasurement would skip it as well.
            if (dataEntity.IsActive)
            {
                WriteSpeedMeasurement(dataEntity, false, writer);
            }

            writer.WriteEndElement(); // GearRatio
        }
    }

    /// <summary>
    /// Describes a pair of X and Y processing blocks. Only frequency-domain entities are written as
    /// children, and YInputChannel comes before XInputChannel.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftAbsolute.Mpc4g2StandardDualShaftAbsoluteProcessingBlock dualShaftAbsoluteProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("DualShaftAbsoluteMonitoring");
        writer.WriteAttributeString("YInputChannel", dualShaftAbsoluteProcessingBlock.Monitoring.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

        // True when the X and Y input channels report equal sensor orientations, false otherwise.
        var dualOrientation = dualShaftAbsoluteProcessingBlock.Monitoring.XProcessingBlock.InputChannel.SensorOrientation.Equals(dualShaftAbsoluteProcessingBlock.Monitoring.YProcessingBlock.InputChannel.SensorOrientation);
        writer.WriteAttributeString("DualOrientation", dualOrientation);

        writer.WriteAttributeString("XInputChannel", dualShaftAbsoluteProcessingBlock.Monitoring.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

        // The processing channel identifies the dual block itself, not either of its axes.
        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftAbsoluteProcessingBlock));
        writer.WriteAttributeString("SpectrumAveraging", dualShaftAbsoluteProcessingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", dualShaftAbsoluteProcessingBlock.Monitoring.SpectrumAverageNumber);

        var dataEntities = dualShaftAbsoluteProcessingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Follows the absolute variant but writes X before Y, and adds window, line count and, for
    /// order-tracked sampling only, waveform averages.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.DualShaftRelative.Mpc4g2StandardDualShaftRelativeProcessingBlock dualShaftRelativeProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("DualShaftRelativeMonitoring");
        writer.WriteAttributeString("XInputChannel", dualShaftRelativeProcessingBlock.Monitoring.XProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());
        writer.WriteAttributeString("YInputChannel", dualShaftRelativeProcessingBlock.Monitoring.YProcessingBlock.InputChannel.InputId.GetReferenceDeviceValue());

        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dualShaftRelativeProcessingBlock));
        if (dualShaftRelativeProcessingBlock.Monitoring.Sampling.Mode == SamplingMode.OrderTracked)
        {
            // Takes the larger waveform average count of the two axes; for example, X at 4 and Y
            // at 8 writes WaveformAverages="8".
            var averages = Math.Max(dualShaftRelativeProcessingBlock.Monitoring.XProcessingBlock.Monitoring.WaveformAverageNumber, dualShaftRelativeProcessingBlock.Monitoring.YProcessingBlock.Monitoring.WaveformAverageNumber);
            writer.WriteAttributeString("WaveformAverages", averages);
        }

        writer.WriteAttributeString("WindowType", dualShaftRelativeProcessingBlock.Monitoring.WindowType);
        writer.WriteAttributeString("LineCount", dualShaftRelativeProcessingBlock.Monitoring.LineCount);
        writer.WriteAttributeString("SpectrumAveraging", dualShaftRelativeProcessingBlock.Monitoring.SpectrumAveragingMethod);
        writer.WriteAttributeString("SpectrumAverages", dualShaftRelativeProcessingBlock.Monitoring.SpectrumAverageNumber);

        var dataEntities = dualShaftRelativeProcessingBlock.Monitoring.GetDataEntities().OfType<Mpc4g2StaticDomainDataEntity>();
        foreach (var dataEntity in dataEntities.Where(e => e.DomainParameters?.DataEntityDomain == DataEntityDomain.FrequencyDomain))
        {
            WriteForDevice(dataEntity, writer);
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a childless element with the same layout as magnetic flux monitoring.
    /// </summary>
    private static void WriteForDevice(global::ch.AlraBex.Lantaria.Vm600.Mpc4g2.Configuration.AirGap.Mpc4g2StandardAirGapProcessingBlock airGapProcessingBlock, XmlWriter writer)
    {
        writer.WriteStartElement("AirGapMonitoring");
        writer.WriteAttributeString("InputChannel", Mpc4g2DeviceReference.GetInputChannelIdDeviceValue(airGapProcessingBlock.InputChannel));
        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(airGapProcessingBlock));

        var bandwidth = airGapProcessingBlock.Monitoring.Bandwidth;
        writer.WriteAttributeString("Bandwidth", $"{bandwidth.Value.ToString(CultureInfo.InvariantCulture)}{bandwidth.Unit.Symbol}");

        var reference = airGapProcessingBlock.Monitoring.SpeedReference;
        if (reference != null)
        {
            writer.WriteAttributeString("SpeedReference", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(reference));
        }

        writer.WriteEndElement();
    }

    /// <summary>
    /// Fills an Alarm element, and writes nothing for an inactive alarm. Otherwise it writes the
    /// NormalSeverityLevel attribute first, then the optional adaptive monitoring parts. After
    /// those it writes one child per enabled fixed limit, from information through alarm and danger
    /// to out-of-range, minus before plus.
    /// </summary>
    private static void WriteAlarming(Mpc4g2FixedLimitsAlarm alarm, XmlWriter writer)
    {
        if (alarm.IsActive)
        {
            // Severity levels are cast to byte, so they are written as numbers rather than names.
            writer.WriteAttributeString("NormalSeverityLevel", (byte)alarm.NormalSeverityLevel);
            if (!alarm.AdaptiveMonitoringDisabled)
            {
                WriteAdaptiveMonitoringLimits(alarm, writer);
            }

            if (!alarm.AdaptiveMonitoringTripMultiplierMatrix.TripMultiplierMatrixDisabled)
            {
                WriteAdaptiveMonitoringTripMultiplierMatrixLimits(alarm, writer);
            }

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
        }
    }

    /// <summary>
    /// Converts the limit to the reference unit. When the entity has both a preferred and a
    /// measured rectifier, the value is also converted from the preferred rectifier to the measured
    /// one. Hysteresis is converted with false as its argument, and the delay is written in seconds
    /// as a float; for example, 1500 ms becomes 1.5.
    /// </summary>
    private static void WriteProtectionAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)
    {
        var alarmEntity = limit.Alarm.Entity;
        var deviceValue = limit.Limit.ConvertToReference().Value;

        if (alarmEntity.PreferredRectifier != null && alarmEntity.MeasuredDataRectifier != null)
        {
            deviceValue = alarmEntity.PreferredRectifier.ConvertTo(alarmEntity.MeasuredDataRectifier, deviceValue);
        }

        writer.WriteStartElement(elementName);
        writer.WriteAttributeString("Limit", deviceValue);
        writer.WriteAttributeString("SeverityLevel", (byte)limit.SeverityLevel);
        writer.WriteAttributeString("Hysteresis", limit.Hysteresis.ConvertToReference(false).Value);
        writer.WriteAttributeString("TimeDelay", (float)limit.TimeDelay.TotalSeconds);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Visits every block still in the list, every static entity of its protection section and
    /// every scalar component. An Alarm element is written only when the component has an alarm and
    /// that alarm is active.
    /// </summary>
    private static void WriteProtectionAlarmsList(XmlWriter writer, List<Mpc4g2ProcessingBlock> activeProcessingBlocks)
    {
        foreach (var blocks in activeProcessingBlocks)
        {
            foreach (var dataEntity in blocks.GetProtectionSection().Mpc4g2StaticDataEntities)
            {
                foreach (var scalarComponent in dataEntity.ScalarComponents)
                {
                    if (scalarComponent.TryGetAlarm(out var fixedLimitsAlarm) && fixedLimitsAlarm.IsActive)
                    {
                        writer.WriteStartElement("Alarm");
                        WriteProtectionAlarms(writer, fixedLimitsAlarm, scalarComponent, dataEntity);
                        writer.WriteEndElement(); // Alarm
                    }
                }
            }
        }
    }

    /// <summary>
    /// Writes only the information and out-of-range limits, so alarm and danger limits never appear
    /// in this section. Each enabled limit becomes a child element after the three identifying
    /// attributes.
    /// </summary>
    private static void WriteProtectionAlarms(XmlWriter writer, Mpc4g2FixedLimitsAlarm alarm, Mpc4g2ScalarComponent scalarComponent, IMpc4g2StaticDataEntity dataEntity)
    {
        writer.WriteAttributeString("OutputChannel", dataEntity.MeasurementOutputNumber);
        writer.WriteAttributeString("ScalarComponent", scalarComponent.Dimension);
        writer.WriteAttributeString("ProcessingChannel", Mpc4g2DeviceReference.GetProcessingChannelIdDeviceValue(dataEntity));
        if (!alarm.InformationMinusLimit.IsDisabled)
        {
            WriteProtectionAlarmingLimit("InformationMinus", alarm.InformationMinusLimit, writer);
        }

        if (!alarm.InformationPlusLimit.IsDisabled)
        {
            WriteProtectionAlarmingLimit("InformationPlus", alarm.InformationPlusLimit, writer);
        }

        if (!alarm.OutOfRangeMinusLimit.IsDisabled)
        {
            WriteProtectionAlarmingLimit("OutOfRangeMinus", alarm.OutOfRangeMinusLimit, writer);
        }

        if (!alarm.OutOfRangePlusLimit.IsDisabled)
        {
            WriteProtectionAlarmingLimit("OutOfRangePlus", alarm.OutOfRangePlusLimit, writer);
        }
    }

    /// <summary>
    /// Uses the same conversion and attributes as WriteProtectionAlarmingLimit, for limits nested
    /// under Output elements in the Processings section.
    /// </summary>
    private static void WriteMonitoringAlarmingLimit(string elementName, Mpc4g2FixedLimitsAlarmLimit limit, XmlWriter writer)
    {
        var alarmEntity = limit.Alarm.Entity;
        var deviceValue = limit.Limit.ConvertToReference().Value;

        if (alarmEntity.PreferredRectifier != null && alarmEntity.MeasuredDataRectifier != null)
        {
            deviceValue = alarmEntity.PreferredRectifier.ConvertTo(alarmEntity.MeasuredDataRectifier, deviceValue);
        }

        writer.WriteStartElement(elementName);
        writer.WriteAttributeString("Limit", deviceValue);
        writer.WriteAttributeString("SeverityLevel", (byte)limit.SeverityLevel);
        writer.WriteAttributeString("Hysteresis", limit.Hysteresis.ConvertToReference(false).Value);
        writer.WriteAttributeString("TimeDelay", (float)limit.TimeDelay.TotalSeconds);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Every Output gets its Dimension. The Alarm child appears only for an active alarm, so a null
    /// or inactive alarm yields an Output with no children.
    /// </summary>
    private static void WriteOutput(Mpc4g2ScalarComponent scalarComponent, Mpc4g2FixedLimitsAlarm? alarm, XmlWriter writer)
    {
        writer.WriteStartElement("Output");
        writer.WriteAttributeString("Dimension", Mpc4g2DeviceReference.GetScalarComponentDimensionDeviceValue(scalarComponent.Dimension));
        if (alarm != null && alarm.IsActive)
        {
            writer.WriteStartElement("Alarm");
            WriteAlarming(alarm, writer);
            writer.WriteEndElement(); // Alarm
        }

        writer.WriteEndElement(); // Output
    }

    /// <summary>
    /// Writes one Output per scalar component, in the collection's order.
    /// </summary>
    private static void WriteOutputs(IEnumerable<Mpc4g2ScalarComponent> entityScalarComponents, XmlWriter writer)
    {
        foreach (var scalarComponent in entityScalarComponents)
        {
            // Reset to null when TryGetAlarm fails, so WriteOutput never receives whatever value
            // the out parameter was left with.
            if (!scalarComponent.TryGetAlarm(out var alarm))
            {
                alarm = null;
            }

            WriteOutput(scalarComponent, alarm, writer);
        }
    }

    /// <summary>
    /// Only the cutoff, converted to hertz, comes from the configuration. Attenuation is the first
    /// entry of the possible attenuations and the slope is the default slope, both converted to
    /// their units.
    /// </summary>
    private static void WriteDigitalHighPassFilter(MonitoringFrequencySpanParameters frequencySpanParameters, XmlWriter writer)
    {
        writer.WriteStartElement("DigitalHighPassFilter");
        writer.WriteAttributeString("CutoffFrequency", frequencySpanParameters.HighPassCutOffFrequency.ConvertValueTo(SystemUnitsProvider.Units.Hertz));
        writer.WriteAttributeString("Attenuation", Mpc4g2BandFiltering.PossibleCutOffFrequencyAttenuation.First().ConvertValueTo(SystemUnitsProvider.Units.Decibel));
        writer.WriteAttributeString("FilterSlope", Mpc4g2BandFiltering.DefaultFilterSlope.ConvertValueTo(SystemUnitsProvider.Units.DecibelPerOctave));
        writer.WriteEndElement();
    }

    /// <summary>
    /// Inactive entities write nothing. isExternal replaces the output number with 63. Block
    /// writers pass true for a block's speed reference, while gear ratios and the domain dispatcher
    /// pass false.
    /// </summary>
    private static void WriteSpeedMeasurement(IMpc4g2StaticDataEntity dataEntity, bool isExternal, XmlWriter writer)
    {
        if (!dataEntity.IsActive)
        {
            return;
        }

        writer.WriteStartElement("Speed");
        writer.WriteAttributeString("Name", dataEntity.Name);
        writer.WriteAttributeString("OutputChannel", isExternal ? 63 : dataEntity.MeasurementOutputNumber);
        WriteOutput(dataEntity.AmplitudeScalarComponent, dataEntity.AmplitudeFixedLimitsAlarm, writer);
        writer.WriteEndElement();
    }

    /// <summary>
    /// Writes a DirectCurrent element for an active DC entity, with averaging, offset and inversion
    /// attributes and one Output. Inactive entities produce nothing.
    /// </summary>
    private static void WriteDcDomainEntityForDevice(Mpc4g2StaticDomainDataEntity entity, XmlWriter writer)
    {
        if (entity.IsActive)
        {
            writer.WriteStartElement("DirectCurrent");
            writer.WriteAttributeString("Name", entity.Name);
            writer.WriteAttributeString("OutputChannel", entity.MeasurementOutputNumber);
            var timeDomainParameters = (DcDomainParameters)entity.DomainParameters;
            // Stays at 1 unless averaging is present and enabled, in which case the configured
            // Averages value is used.
            var averaging = DEFAULT_NUMBER_OF_AVERAGES;
            if (timeDomainParameters.Averaging is { IsEnabled: true })
            {
                averaging = timeDomainParameters.Averaging.Averages;
            }

            writer.WriteAttributeString("Averaging", averaging);
            // The offset is computed from the DC parameters by CalculateOffset rather than read
            // from a single property.
            writer.WriteAttributeString("Offset", CalculateOffset(timeDomainParameters));
            writer.WriteAttributeString("Invert", timeDomainParameters.IsInverted);

            WriteOutput(entity.AmplitudeScalarComponent, entity.AmplitudeFixedLimitsAlarm, writer);

            writer.WriteEndElement(); // DirectCurrent
        }
    }
}
