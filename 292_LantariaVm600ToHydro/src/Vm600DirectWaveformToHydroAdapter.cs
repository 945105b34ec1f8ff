/*
 * Converts a VM600 direct waveform data item into a hydro aggregated data item for a hydro shape
 * data entity. Other item types are declined, while a wrong source entity or a non-hydro probe
 * configuration throws. Samples are shifted by the base class's input-channel offset plus, for
 * rotor shapes, the sensor thickness, and sampling, speed, tacho and timing data are copied
 * across.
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

    public class Vm600DirectWaveformToHydroAdapter : Vm600ToHydroAdapter
    {
        public override bool TryCreateAggregatedItem(
            HydroShapeDataEntity dataEntity, ILantariaDataItem sourceDataItem, out AggregatedDataItem aggregatedItem)
        {
            var vm600DirectWaveformDataItem = sourceDataItem as IVm600DirectWaveFormDataItem;
            // Any other item type is declined with false and a null result rather than an
            // exception.
            if (vm600DirectWaveformDataItem == null)
            {
                aggregatedItem = null;
                return false;
            }

            // This check runs before the probe check, so an item from another source entity fails
            // on sourceDataItem.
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

            // Only Uncertain quality becomes a Warning flag; every other quality yields no flags.
            var hydroFlags = GetHydroDataFlags(vm600DirectWaveformDataItem.GetDataFlagsLantariaQuality());

            var inputChannel = (probe as IVm600ProcessingBlock)?.InputChannel as IVm600InputChannel;
            // Voltage channels give a zero base offset and current channels a negative one derived
            // from the 4 mA range minimum; non-rotor entities add no thickness, so a voltage
            // channel on a non-rotor shape leaves the samples unchanged.
            var amplitudeOffset = GetAmplitudeOffset(inputChannel) + ((dataEntity as HydroRotorShapeDataEntity)?.Probe.SensorThickness.ConvertToReference().Value ?? 0f);

            aggregatedItem = new AggregatedDataItem(
                dataEntity,
                vm600DirectWaveformDataItem.AmplitudeValues.Select(v => v + amplitudeOffset).ToArray(),
                sourceDataItem.TimeStamp,
                (uint)hydroFlags,
                new HydroSamplingSettings(
                    vm600DirectWaveformDataItem.SamplingSettings.Mode, vm600DirectWaveformDataItem.SamplingSettings.Bandwidth),
                vm600DirectWaveformDataItem.PointCountPerRotation,
                sourceDataItem.RotationDirection,
                sourceDataItem.IsSpeedAvailable,
                vm600DirectWaveformDataItem.StartSpeed,
                vm600DirectWaveformDataItem.EndSpeed,
                vm600DirectWaveformDataItem.TimeStamp - vm600DirectWaveformDataItem.StartDeltaTime,
                vm600DirectWaveformDataItem.TimeStamp - vm600DirectWaveformDataItem.EndDeltaTime,
                vm600DirectWaveformDataItem.TachoInformationValid,
                vm600DirectWaveformDataItem.TachoTimestamps);

            return true;
        }
    }
}
