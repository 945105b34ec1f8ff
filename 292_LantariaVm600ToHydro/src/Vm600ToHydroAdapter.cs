namespace Lantaria.Vm600ToHydro
{
    using System;
    using System.Collections.Generic;
    using System.Linq;

    using ch.AlraBex.Lantaria;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
    using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
    using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;
    using ch.AlraBex.Lantaria.Common.Configuration.Items;
    using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
    using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
    using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
    using ch.AlraBex.Lantaria.Configuration.Hydro;
    using ch.AlraBex.Lantaria.Data.Hydro;
    using ch.AlraBex.Lantaria.Vm600.Configuration;
    using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;

    /// <summary>
    /// LANTARIA to Hydro adapter for VM600
    /// </summary>
    public abstract class Vm600ToHydroAdapter : IHydroAdapter
    {
        /// <summary>
        /// 4 mA is the lower end of a current-loop sensor's range. GetAmplitudeOffset maps this
        /// current to a physical offset.
        /// </summary>
        private static readonly PhysicalValue _airgapSensorMeasurementRangeMinValueForElectricalCurrent = new PhysicalValue(4, SystemUnitsProvider.Units.Milliampere, true);

        /// <summary>
        /// Tries to the create hydro aggregated data item.
        /// </summary>
        /// <param name="dataEntity">The data entity for which to create an item.</param>
        /// <param name="sourceDataItem">The source data item.</param>
        /// <param name="aggregatedItem">If true is returned the created aggregated data item, otherwise undefined.</param>
        /// <returns>True if the data item has been created, otherwise false.</returns>
        public abstract bool TryCreateAggregatedItem(
            HydroShapeDataEntity dataEntity, ILantariaDataItem sourceDataItem, out AggregatedDataItem aggregatedItem);

        /// <summary>
        /// Gets the name of the input channel.
        /// </summary>
        /// <param name="waveform">The waveform data entity.</param>
        /// <returns>The name of the input channel if found, otherwise null</returns>
        public string GetInputChannelName(IWaveformDataEntity waveform)
        {
            var probe = waveform.ProcessingBlock as IVm600ProcessingBlock;
            return probe?.InputChannel.Name;
        }

        /// <summary>
        /// Determines whether input channel is acdc.
        /// </summary>
        /// <param name="waveform">The waveform data entity.</param>
        /// <returns>True if the input channel is acdc, otherwise false.</returns>
        public bool IsInputChannelAcDc(IWaveformDataEntity waveform)
        {
            var probe = waveform.ProcessingBlock as IVm600ProcessingBlock;
            return (probe as IProcessingBlock)?.Coupling == SignalCoupling.AcDc;
        }

        /// <summary>
        /// Determines whether input channel is ac.
        /// </summary>
        /// <param name="waveform">The waveform data entity.</param>
        /// <returns>True if the input channel is ac, otherwise false.</returns>
        public bool IsInputChannelAc(IWaveformDataEntity waveform)
        {
            var probe = waveform.ProcessingBlock as IVm600ProcessingBlock;
            return (probe as IProcessingBlock)?.Coupling == SignalCoupling.Ac;
        }

        /// <summary>
        /// Gets the compatible waveforms for the given input channel.
        /// </summary>
        /// <param name="configuration">The configuration on which this function operates.</param>
        /// <param name="inputChannel">The input channel.</param>
        /// <returns>An enumeration of compatible waveforms.</returns>
        public IEnumerable<IWaveformDataEntity> GetCompatibleWaveforms(LantariaConfiguration configuration, IPoint inputChannel)
        {
            return Enumerable.Empty<IWaveformDataEntity>();
        }

        /// <summary>
        /// Gets the compatible input channels.
        /// </summary>
        /// <param name="configuration">The configuration.</param>
        /// <returns>An enumeration of all compatible input channels.</returns>
        public IEnumerable<IPoint> GetCompatibleInputChannels(LantariaConfiguration configuration)
        {
            return Enumerable.Empty<IPoint>();
        }

        /// <summary>
        /// Determines whether all sampling mode equals.
        /// </summary>
        /// <param name="waveformDataEntities">The waveform data entities.</param>
        /// <returns>True if the sampling mode and point count of all waveform data entities are equal, otherwise false.</returns>
        public bool AreAllSamplingModeEquals(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            // Zero or one waveform counts as consistent. This is checked before the
            // processing-block test, so a single non-hydro waveform still passes.
            if (waveformDataEntities.Count() <= 1)
            {
                return true;
            }

            // A single non-hydro waveform makes the whole set incompatible, even when its sampling
            // would match.
            if (waveformDataEntities.Select(w => w.ProcessingBlock as IHydroDeviceProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            var firstWaveformDataEntity = waveformDataEntities.First();
            var firstSampling = firstWaveformDataEntity.Sampling;
            foreach (var waveformDataEntity in waveformDataEntities.Skip(1))
            {
                var otherSampling = waveformDataEntity.Sampling;
                // Sampling and point count must both match the first waveform. Equal sampling with
                // different lengths still fails.
                if (!firstSampling.Equals(otherSampling) || firstWaveformDataEntity.PointCount != waveformDataEntity.PointCount)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether the tacho input channel for the given waveforms is the same.
        /// </summary>
        /// <param name="waveformDataEntities">The waveform data entities.</param>
        /// <returns>True if the same input channel, otherwise false.</returns>
        public bool HaveSameReferenceSpeed(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            // Zero or one waveform has nothing to compare against and counts as sharing one speed
            // reference.
            if (waveformDataEntities.Count() <= 1)
            {
                return true;
            }

            if (waveformDataEntities.Select(w => w.ProcessingBlock as IHydroDeviceProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            var firstWaveformDataEntity = waveformDataEntities.First();
            var firstTachoInputChannel = ((IHydroDeviceProcessingBlock)firstWaveformDataEntity.ProcessingBlock).GetSourceTachoInputChannel();
            foreach (var waveformDataEntity in waveformDataEntities.Skip(1))
            {
                var otherSampling = ((IHydroDeviceProcessingBlock)waveformDataEntity.ProcessingBlock).GetSourceTachoInputChannel();
                // object.Equals is used so that two waveforms with no tacho channel (both null)
                // count as the same reference.
                if (!object.Equals(firstTachoInputChannel, otherSampling))
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Determines whether all waveforms have reference speeds.
        /// </summary>
        /// <param name="waveformDataEntities">The waveform data entities.</param>
        /// <returns>True if all waveform have reference speeds, otherwise false.</returns>
        public static bool HaveReferenceSpeedSet(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            // Unlike the two checks above, a single waveform is not let through here: it must have
            // a speed reference too. Only an empty set passes without any check.
            if (!waveformDataEntities.Any())
            {
                return true;
            }

            if (waveformDataEntities.Select(w => w.ProcessingBlock as IHydroDeviceProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            foreach (var waveformDataEntity in waveformDataEntities)
            {
                var processingBlock = (IHydroDeviceProcessingBlock)waveformDataEntity.ProcessingBlock;
                if (processingBlock.SpeedReference == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <summary>
        /// Gets the speed reference.
        /// </summary>
        /// <param name="waveform">The waveform data entity.</param>
        /// <returns>The speed reference.</returns>
        public IScalarDataEntity GetSpeedReference(IWaveformDataEntity waveform)
        {
            var probe = waveform.ProcessingBlock as IHydroDeviceProcessingBlock;
            return probe?.SpeedReference;
        }

        public AngleValue GetInputChannelAngleValue(IWaveformDataEntity waveform)
        {
            return (waveform.ProcessingBlock as IVm600ProcessingBlock)?.InputChannel?.SensorOrientation;
        }

        /// <summary>
        /// Gets the angle value information for the input channel of the underlying tacho device.
        /// </summary>
        /// <param name="waveform">The waveform data entity.</param>
        /// <returns>The angle value information for the given input channel.</returns>
        public AngleValue GetTachoInputChannelAngleValue(IWaveformDataEntity waveform)
        {
            return (waveform.ProcessingBlock as IHydroDeviceProcessingBlock)?.GetSourceTachoInputChannel()?.SensorOrientation;
        }

        protected static DataFlags GetHydroDataFlags(LantariaQuality lantariaQuality)
        {
            // Only Warning becomes a flag. Every other quality, including worse ones, maps to no
            // flags.
            return lantariaQuality == LantariaQuality.Uncertain ? DataFlags.Warning : 0;
        }

        /// <summary>
        /// Returns the value to add to each amplitude, in the physical reference unit. Voltage
        /// sensors need no offset. Current sensors subtract the physical equivalent of the 4 mA
        /// zero point. Any other mode throws.
        /// </summary>
        protected static float GetAmplitudeOffset(IVm600InputChannel dynamicInputChannel)
        {
            switch (dynamicInputChannel.SignalTransmissionMode)
            {
                case SignalTransmissionMode.Voltage:
                    return  0f;
                case SignalTransmissionMode.Current:
                    // Sensitivity in electrical reference units per one physical unit. For
                    // example, 16 mA per 2 mm gives 0.016 A / 0.002 m = 8 A/m.
                    var electricalToPhysical = dynamicInputChannel.SensitivityElectricalValue.ConvertToReference().Value / dynamicInputChannel.SensitivityPhysicalUnit.ConvertToReference(1, false);
                    // Offset = -4 mA / sensitivity. For example, -0.004 A / 8 A/m = -0.5 mm. The
                    // value is rounded in the configured unit, then converted back to reference,
                    // so the result matches the configured unit's significant digits.
                    return new PhysicalValue(-(_airgapSensorMeasurementRangeMinValueForElectricalCurrent.ConvertToReference().Value) / electricalToPhysical, dynamicInputChannel.SensitivityPhysicalUnit.ReferenceUnit, true)
                        .ConvertTo(dynamicInputChannel.SensitivityPhysicalUnit, false)
                        .RoundSignificantDigits()
                        .ConvertToReference()
                        .Value;
                default:
                    throw new NotSupportedException();
            }
        }
    }
}
