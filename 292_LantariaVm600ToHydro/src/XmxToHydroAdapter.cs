/*
 * Converts an XMx waveform data item into a hydro aggregated data item. It applies the same type,
 * source-entity and hydro-probe checks and the same amplitude offset as the VM600 direct adapter.
 * It differs in timing and flags. The start time is worked back from the end time using the
 * configured sampling rate and the point count. Tacho information is passed as valid, with the end
 * time where the direct adapter passes tacho timestamps, and flags go through a private overload
 * of GetHydroDataFlags.
 */
namespace Lantaria.Vm600ToHydro
{
    using System;
    using System.Linq;

    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;
    using ch.AlraBex.Lantaria.Vm600.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Xmx.Data;

    /// <summary>
    /// LANTARIA to Hydro adapter for XMx
    /// </summary>
    public class XmxToHydroAdapter : Vm600ToHydroAdapter
    {
        public override bool TryCreateAggregatedItem(HydroShapeDataEntity dataEntity, ILantariaDataItem sourceDataItem, out AggregatedDataItem aggregatedItem)
        {
            // Any other item type is declined with false and a null result.
            var xmxWaveformDataItem = sourceDataItem as XmxWaveformDataItem;
            if (xmxWaveformDataItem == null)
            {
                aggregatedItem = null;
                return false;
            }

            if (!sourceDataItem.EntityIdentifier.Equals(dataEntity.TypedSourceDataEntity.Identifier))
            {
                throw new ArgumentException(
                    "Data item must be created by the data entity referenced by the provided aggregated data entity.",
                    nameof(sourceDataItem));
            }

            if (!(dataEntity.Probe.Waveform.Point is IHydroDeviceProcessingBlock probe))
            {
                throw new ArgumentException("Data entity must be configured for hydro device.", nameof(dataEntity));
            }

            // This resolves to the private XmxDataFlags overload below, not the base LantariaQuality
            // one.
            var hydroFlags = GetHydroDataFlags(xmxWaveformDataItem.Flags);

            var inputChannel = (probe as IVm600ProcessingBlock)?.InputChannel as IVm600InputChannel;
            var amplitudeOffset = GetAmplitudeOffset(inputChannel) + ((dataEntity as HydroRotorShapeDataEntity)?.Probe.SensorThickness.ConvertToReference().Value ?? 0f);

            // The end time is the item timestamp minus its end delta; no start delta is read from
            // the item.
            var waveformEndTimestamp = xmxWaveformDataItem.TimeStamp - xmxWaveformDataItem.EndDeltaTime;
            // Duration in seconds is point count over sampling rate; for example, 2048 points at
            // 1024 per second give 2 s, so the start lands 2 s before the end.
            var duration = 1 / dataEntity.Sampling.Rate * xmxWaveformDataItem.PointCount;
            var waveformStartTimestamp = waveformEndTimestamp.AddSeconds(-duration);

            aggregatedItem = new AggregatedDataItem(
                dataEntity,
                xmxWaveformDataItem.AmplitudeValues.Select(v => v + amplitudeOffset).ToArray(),
                sourceDataItem.TimeStamp,
                (uint)hydroFlags,
                new HydroSamplingSettings(
                    xmxWaveformDataItem.SamplingSettings.Mode, xmxWaveformDataItem.SamplingSettings.Bandwidth),
                xmxWaveformDataItem.PointCountPerRotation,
                sourceDataItem.RotationDirection,
                sourceDataItem.IsSpeedAvailable,
                xmxWaveformDataItem.StartSpeed,
                xmxWaveformDataItem.EndSpeed,
                waveformStartTimestamp,
                waveformEndTimestamp,
                true,
                waveformEndTimestamp);

            return true;
        }

        private static DataFlags GetHydroDataFlags(XmxDataFlags xmxDataFlags)
        {
            const XmxDataFlags AllowedXmxDataFlags = XmxDataFlags.WfmFout | XmxDataFlags.ProcessingWarning | XmxDataFlags.InvalidTachoInformation | XmxDataFlags.InvalidCarrierFrequencyInformation;

            // Any bit outside the allowed set gives Warning; for example, ProcessingWarning alone
            // gives no flags, while ProcessingWarning plus any unlisted bit gives Warning.
            return (xmxDataFlags & ~AllowedXmxDataFlags) == 0 ? 0 : DataFlags.Warning;
        }
    }
}
