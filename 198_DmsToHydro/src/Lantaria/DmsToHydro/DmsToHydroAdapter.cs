/*
 * Adapts DMS Xtran shaft-relative processing blocks and their dynamic input channels to the hydro
 * shape workflow, with the CA1416 platform-compatibility warning disabled for the whole file. The
 * query methods find waveforms and free input channels in a configuration and read coupling,
 * sensor orientation, sampling settings and speed reference from the shaft-relative block behind
 * each waveform. TryCreateAggregatedItem turns one DMS direct-data waveform item into an
 * aggregated item. It maps the DMS flags to hydro flags and shifts every amplitude by an offset
 * that depends on the channel's transmission mode and, for rotor jobs, on the sensor thickness.
 */
#pragma warning disable CA1416

using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Linq;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Data.Dms;
using ch.AlraBex.Lantaria.Data.Hydro;


namespace Lantaria.DmsToHydro;

public class DmsToHydroAdapter : IHydroAdapter
{
    /// <summary>
    /// The 4 mA lower end of the current-loop range; GetAmplitudeOffset uses it so that a reading
    /// at this minimum maps to zero amplitude.
    /// </summary>
    private static readonly PhysicalValue _airgapSensorMeasurementRangeMinValueForElectricalCurrent = new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, ignoreAutomaticMultiplierSelection: true);

    public IEnumerable<IWaveformDataEntity> GetCompatibleWaveforms(LantariaConfiguration configuration, IPoint inputChannel)
    {
        var dataEntities = new List<IWaveformDataEntity>();
        // Only the secondary path of each shaft-relative block is searched. Its direct data is
        // returned when that data's point equals inputChannel.
        foreach (var speedRelatedWaveformDataEntity in configuration
                                                       .GetProcessingBlocks<DmsXtranShaftRelativeProcessingBlock>()
                                                       .Select(pb => pb.SecondaryPath))
        {
            // A null DirectData or Point makes the comparison null, and null is not true, so such
            // paths are skipped.
            if (speedRelatedWaveformDataEntity.DirectData?.Point?.Equals(inputChannel) == true)
            {
                dataEntities.Add(speedRelatedWaveformDataEntity.DirectData);
            }
        }

        return dataEntities;
    }

    public IEnumerable<IPoint> GetCompatibleInputChannels(LantariaConfiguration configuration)
    {
        // Walks measurement blocks, then Xtran modules, then dynamic input channels, and keeps
        // only channels not yet tied to a machinery node; ToArray returns a snapshot rather than a
        // lazy query.
        return configuration.HardwareDevices.OfType<DmsMeasurementBlock>()
                            .SelectMany(r => r.Modules)
                            .OfType<DmsXtranModule>()
                            .SelectMany(c => c.InputChannels)
                            .OfType<DmsXtranDynamicInputChannel>()
                            .Where(c => c.AssociatedMachineryNode == null)
                            .ToArray();
    }

    public string GetInputChannelName(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return shaftRelative.SecondaryPath.Waveform.Name;
        }

        // Yields null for any waveform whose processing block is not shaft-relative.
        return default;
    }

    public bool IsInputChannelAcDc(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is not DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return false;
        }

        // A missing input channel gives a null coupling, which never equals DC, so the result is
        // false.
        var coupling = shaftRelative.InputChannel?.Coupling;
        return coupling == DynamicInputChannelCoupling.DC;
    }

    public bool IsInputChannelAc(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is not DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return false;
        }

        var coupling = shaftRelative.InputChannel?.Coupling;
        return coupling == DynamicInputChannelCoupling.AC;
    }

    public bool AreAllSamplingModeEquals(IEnumerable<IWaveformDataEntity> waveformDataEntities)
    {
        // Zero or one entity counts as equal even when its block is not shaft-relative. Count()
        // enumerates the sequence, and later steps enumerate it again.
        if (waveformDataEntities.Count() <= 1)
        {
            return true;
        }

        // Any entity without a shaft-relative block gives false. This check also keeps the
        // unchecked casts below from failing.
        if (waveformDataEntities.Select(w => w.ProcessingBlock as DmsXtranShaftRelativeProcessingBlock).Any(p => p is null))
        {
            return false;
        }

        var first = waveformDataEntities.First();
        var firstSamplingSettings = ((DmsXtranShaftRelativeProcessingBlock)first.ProcessingBlock).SamplingSettings;
        foreach (var others in waveformDataEntities.Skip(1))
        {
            var otherSamplingSettings = ((DmsXtranShaftRelativeProcessingBlock)others.ProcessingBlock).SamplingSettings;
            // Both the sampling settings (via Equals) and the point count must match the first
            // entity. For example, equal settings with 1024 and 2048 points still give false.
            if (!firstSamplingSettings.Equals(otherSamplingSettings) || first.PointCount != others.PointCount)
            {
                return false;
            }
        }

        return true;
    }

    public bool HaveSameReferenceSpeed(IEnumerable<IWaveformDataEntity> waveformDataEntities)
    {
        if (waveformDataEntities.Count() <= 1)
        {
            return true;
        }

        if (waveformDataEntities.Select(w => w.ProcessingBlock as DmsXtranShaftRelativeProcessingBlock).Any(p => p is null))
        {
            return false;
        }

        var first = (DmsXtranShaftRelativeProcessingBlock)waveformDataEntities.First().ProcessingBlock;
        foreach (var others in waveformDataEntities.Skip(1))
        {
            var otherProcessingBlock = (DmsXtranShaftRelativeProcessingBlock)others.ProcessingBlock;
            // Compared with !=, so entities that all lack a speed reference pass here;
            // HaveReferenceSpeedSet is the check for presence.
            if (first.SpeedReference != otherProcessingBlock.SpeedReference)
            {
                return false;
            }
        }

        return true;
    }

    public bool HaveReferenceSpeedSet(IEnumerable<IWaveformDataEntity> waveformDataEntities)
    {
        // Only an empty set passes without checks; unlike the two methods above, a single entity
        // is still examined.
        if (!waveformDataEntities.Any())
        {
            return true;
        }

        if (waveformDataEntities.Select(w => w.ProcessingBlock as DmsXtranShaftRelativeProcessingBlock).Any(p => p is null))
        {
            return false;
        }

        foreach (var dataEntity in waveformDataEntities)
        {
            if (((DmsXtranShaftRelativeProcessingBlock)dataEntity.ProcessingBlock).SpeedReference is null)
            {
                return false;
            }
        }

        return true;
    }

    public IScalarDataEntity? GetSpeedReference(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is not DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return default;
        }

        return shaftRelative.SpeedReference;
    }

    public AngleValue? GetInputChannelAngleValue(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is not DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return default;
        }

        return shaftRelative.InputChannel?.SensorOrientation;
    }

    public AngleValue? GetTachoInputChannelAngleValue(IWaveformDataEntity waveform)
    {
        if (waveform.ProcessingBlock is not DmsXtranShaftRelativeProcessingBlock shaftRelative)
        {
            return default;
        }

        // A tacho orientation exists only when the speed reference is produced by a tacho
        // processing block; any other source yields null.
        if (shaftRelative.SpeedReference?.ProcessingBlock is not DmsXtranTachoProcessingBlock tacho)
        {
            return default;
        }

        return tacho.InputChannel?.SensorOrientation;
    }

    /// <inheritdoc/>
    [SuppressMessage("Style", "IDE0060:Remove unused parameter", Justification = $"{nameof(sourceDataItem)} is checked in source. The netstandard2.1 compiler does not agree.")]
    public bool TryCreateAggregatedItem(
        HydroShapeDataEntity dataEntity,
        ILantariaDataItem sourceDataItem,
        [NotNullWhen(true)] out AggregatedDataItem? item)
    {
        // Items of any other type are not handled: item is set to null and false is returned
        // instead of throwing.
        if (sourceDataItem is not DmsDirectDataWaveformDataItem sourceWaveformDataItem)
        {
            item = null;
            return false;
        }

        // An item from a different entity is a caller error and throws, unlike the type mismatch
        // above.
        if (!sourceDataItem.EntityIdentifier.Equals(dataEntity.TypedSourceDataEntity.Identifier))
        {
            throw new ArgumentException("The source data item does not belong to the data entity.", nameof(sourceDataItem));
        }

        // The amplitude offset needs the channel's transmission mode and sensitivity, which only
        // DmsXtranDynamicInputChannel provides here.
        if (dataEntity.Probe.Waveform.Point is not DmsXtranDynamicInputChannel dynamicInputChannel)
        {
            throw new ArgumentException($"Only String.{nameof(DmsXtranDynamicInputChannel)} point types are supported  {dataEntity.Probe.Waveform.Point.GetType()} is not supported.", nameof(dataEntity));
        }

        var flags = GetHydroDataFlags(sourceWaveformDataItem.Flags);
        var amplitudeOffset = GetAmplitudeOffset(dynamicInputChannel);
        // for Rotor type jobs, we need to add the sensor thickness so that we get correct amplitudes
        if (dataEntity is HydroRotorShapeDataEntity rotorShapeDataEntity)
        {
            // The thickness is converted to its reference unit so it adds to the offset, which
            // GetAmplitudeOffset also returns in reference units.
            amplitudeOffset += rotorShapeDataEntity.Probe.SensorThickness.ConvertToReference().Value;
        }

        // Each amplitude gets the same offset. Start and end times are the item timestamp minus
        // the start and end delta times, and the flags enum is passed as its uint value.
        item = new AggregatedDataItem(dataEntity,
            sourceWaveformDataItem.AmplitudeValues.Select((v) => v + amplitudeOffset).ToArray(),
            sourceDataItem.TimeStamp,
            (uint)flags,
            new HydroSamplingSettings(sourceWaveformDataItem.SamplingSettings.Mode,
                sourceWaveformDataItem.SamplingSettings.Bandwidth),
            sourceWaveformDataItem.PointCountPerRotation,
            sourceWaveformDataItem.RotationDirection,
            sourceWaveformDataItem.IsSpeedAvailable,
            sourceWaveformDataItem.StartSpeed,
            sourceWaveformDataItem.EndSpeed,
            sourceWaveformDataItem.TimeStamp - sourceWaveformDataItem.StartDeltaTime,
            sourceWaveformDataItem.TimeStamp - sourceWaveformDataItem.EndDeltaTime,
            sourceWaveformDataItem.TachoInformationValid,
            sourceWaveformDataItem.TachoTimestamps);
        return true;
    }

    /// <summary>
    /// This aggregation takes place before `HydroAggregatedTranslator`, hence the flags are still from Dms. We have to convert to Hydro DataFlags.
    /// </summary>
    private DataFlags GetHydroDataFlags(DmsDataFlags dmsDataFlags)
    {
        // We are going to ignore others for now in the base aggregator.
        return dmsDataFlags.ToLantariaQuality() == LantariaQuality.Bad
            ? DataFlags.BadInputData
            : DataFlags.None;
    }

    /// <summary>
    /// Returns an additive offset in the reference unit of the channel's physical sensitivity unit:
    /// zero for voltage mode and a negative shift for current mode.
    /// </summary>
    private float GetAmplitudeOffset(DmsXtranDynamicInputChannel dynamicInputChannel)
    {
        // The base aggregator can only handle float arrays of amplitudes.
        // So we cannot change sensitivity to voltage and unit to mV in current mode.
        // Therefore we have to offset it.
        switch (dynamicInputChannel.SignalTransmissionMode)
        {
            case SignalTransmissionMode.Voltage:
                return 0;
            case SignalTransmissionMode.Current:
                // Sensitivity is electrical reference value per one physical unit in reference
                // terms. For example, 8 mA per mm gives 0.008 A / 0.001 m = 8 A/m, if the
                // reference units are amperes and metres.
                var sensitivityElectricalValue = dynamicInputChannel.SensitivityElectricalValue.ConvertToReference().Value;
                var sensitivityPhysicalValue = dynamicInputChannel.SensitivityPhysicalUnit.ConvertToReference(1);
                var sensitivity = sensitivityElectricalValue / sensitivityPhysicalValue;

                // Continuing the example, -0.004 A / 8 A/m = -0.0005 m, which is -0.5 mm in the
                // configured unit. Rounding happens in that configured unit, then the value is
                // converted back to reference.
                return new PhysicalValue(-_airgapSensorMeasurementRangeMinValueForElectricalCurrent.ConvertToReference().Value / sensitivity, // We need f(0)=0. So we subtract 4mA when computing in reference units.
                                         dynamicInputChannel.SensitivityPhysicalUnit.ReferenceUnit,
                                         ignoreAutomaticMultiplierSelection: true).ConvertTo(dynamicInputChannel.SensitivityPhysicalUnit)
                                                                  .RoundSignificantDigits()
                                                                  .ConvertToReference().Value;
            default:
                // Any other transmission mode throws NotSupportedException, which propagates out
                // of TryCreateAggregatedItem.
                throw new NotSupportedException();
        }
    }
}
