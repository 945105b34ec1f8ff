/*
 * Adapts configuration and waveform data from XMC-V cards to the hydro post-processing interface.
 * The configuration queries find dynamic processing blocks on XMC-V cards and the dynamic input
 * channels of VM600 racks that are not yet tied to a machinery node. Most per-waveform queries go
 * through the waveform's processing block and return false or null when it is not an
 * XmcDynamicProcessingBlock. The consistency checks compare every waveform against the first one.
 * TryCreateAggregatedItem converts an XmcWaveformDataItem into an AggregatedDataItem: it maps the
 * flags, shifts the amplitudes by an offset and derives the start and end timestamps of the
 * acquisition from the sampling rate and the point count.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
using ch.AlraBex.Lantaria.Common.PostProcessing.WaveformAggregator;
using ch.AlraBex.Lantaria.Configuration.Hydro;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Data;
using ch.AlraBex.Lantaria.Data.Hydro;
using ch.AlraBex.Lantaria.Data.Xmc;

namespace Lantaria.XmcToHydro
{

    public class XmcToHydroAdapter : IHydroAdapter
    {
        /// <inheritdoc />
        public IEnumerable<IWaveformDataEntity> GetCompatibleWaveforms(LantariaConfiguration configuration,
            IPoint inputChannel)
        {
            List<IWaveformDataEntity> waveforms = new List<IWaveformDataEntity>();
            // Only blocks whose card is an XmcvCard are considered; blocks on other card types
            // never contribute waveforms.
            foreach (XmcDynamicProcessingBlock processingBlock in configuration
                .GetProcessingBlocks<XmcDynamicProcessingBlock>()
                .Where(pb => pb.Card is XmcvCard))
            {
                // The null-conditional chain compared with true means a block with no waveform or
                // no point is skipped instead of throwing.
                if (processingBlock.PrincipalProcessing.Waveform?.Point?.Equals(inputChannel) == true)
                {
                    waveforms.Add(processingBlock.PrincipalProcessing.Waveform);
                }
            }
            return waveforms;
        }

        /// <inheritdoc />
        public IEnumerable<IPoint> GetCompatibleInputChannels(LantariaConfiguration configuration)
        {
            // A channel qualifies only while its AssociatedMachineryNode is null. ToArray
            // materialises the result, so later configuration changes do not alter a list that has
            // already been returned.
            return configuration.HardwareDevices
                .OfType<Vm600Rack>()
                .SelectMany(r => r.Cards.OfType<XmcvCard>())
                .SelectMany(c => c.InputChannels)
                .OfType<XmcDynamicInputChannel>()
                .Where(c => c.AssociatedMachineryNode == null)
                .ToArray();
        }

        /// <inheritdoc />
        public string GetInputChannelName(IWaveformDataEntity waveform)
        {
            // Returns null for blocks of another type; InputChannel itself is not null-checked.
            return (waveform.ProcessingBlock as XmcDynamicProcessingBlock)?.InputChannel.Name;
        }

        /// <inheritdoc />
        public bool IsInputChannelAcDc(IWaveformDataEntity waveform)
        {
            if (!(waveform.ProcessingBlock is XmcDynamicProcessingBlock processingBlock))
            {
                return false;
            }
            // Returns true only for DC coupling; AC and any other coupling give false.
            return processingBlock.InputChannel.Coupling == DynamicInputChannelCoupling.DC;
        }

        /// <inheritdoc />
        public bool IsInputChannelAc(IWaveformDataEntity waveform)
        {
            if (!(waveform.ProcessingBlock is XmcDynamicProcessingBlock processingBlock))
            {
                return false;
            }
            return processingBlock.InputChannel.Coupling == DynamicInputChannelCoupling.AC;
        }

        /// <inheritdoc />
        public bool AreAllSamplingModeEquals(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            // The sequence is enumerated several times (Count, Any, First, Skip), so callers must
            // pass one that yields the same items on each pass.
            if (waveformDataEntities.Count() <= 1)
            {
                // No need to check for 0 or only one waveform
                return true;
            }
            // A single waveform from a non-XMC block makes the whole set incompatible; this check
            // also guarantees that the direct casts below succeed.
            if (waveformDataEntities.Select(w => w.ProcessingBlock as XmcDynamicProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            IWaveformDataEntity firstElement = waveformDataEntities.First();

            XmcSamplingSettings? firstElementSamplingSettings =
                ((XmcDynamicProcessingBlock)firstElement.ProcessingBlock).SamplingSettings;

            foreach (IWaveformDataEntity waveformDataEntity in waveformDataEntities.Skip(1))
            {
                XmcSamplingSettings? samplingSettings = ((XmcDynamicProcessingBlock)waveformDataEntity.ProcessingBlock).SamplingSettings;
                // Both the sampling settings and the point count must match the first waveform.
                // For example, identical settings with 1024 and 2048 points gives false. Because
                // the settings are nullable, two waveforms without settings compare as equal.
                if (!firstElementSamplingSettings.Equals(samplingSettings)
                    ||
                    firstElement.PointCount != waveformDataEntity.PointCount)
                {
                    return false;
                }
            }
            return true;
        }

        /// <inheritdoc />
        public bool HaveSameReferenceSpeed(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            if (waveformDataEntities.Count() <= 1)
            {
                // No need to check for 0 or only one waveform
                return true;
            }

            if (waveformDataEntities
                .Select(w => w.ProcessingBlock as XmcDynamicProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            XmcDynamicProcessingBlock firstDynamicProcessingBlock =
                (XmcDynamicProcessingBlock) waveformDataEntities.First().ProcessingBlock;

            foreach (IWaveformDataEntity waveformDataEntity in waveformDataEntities.Skip(1))
            {
                XmcDynamicProcessingBlock dynamicProcessingBlock =
                    (XmcDynamicProcessingBlock) waveformDataEntity.ProcessingBlock;
                // This is identity comparison: two distinct speed-reference objects with the same
                // content count as different, while two null references count as the same.
                if (!ReferenceEquals(firstDynamicProcessingBlock.SpeedReference, dynamicProcessingBlock.SpeedReference))
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        public bool HaveReferenceSpeedSet(IEnumerable<IWaveformDataEntity> waveformDataEntities)
        {
            // Unlike the other checks, only an empty set short-circuits; a single waveform is
            // still checked for a speed reference.
            if (!waveformDataEntities.Any())
            {
                return true;
            }

            if (waveformDataEntities
                .Select(w => w.ProcessingBlock as XmcDynamicProcessingBlock).Any(p => p == null))
            {
                return false;
            }

            foreach (IWaveformDataEntity dataEntity in waveformDataEntities)
            {
                if (((XmcDynamicProcessingBlock) dataEntity.ProcessingBlock).SpeedReference == null)
                {
                    return false;
                }
            }

            return true;
        }

        /// <inheritdoc />
        public IScalarDataEntity GetSpeedReference(IWaveformDataEntity waveform)
        {
            return (waveform.ProcessingBlock as XmcDynamicProcessingBlock)?.SpeedReference;
        }

        /// <inheritdoc />
        public AngleValue GetInputChannelAngleValue(IWaveformDataEntity waveform)
        {
            // The orientation comes from the point of the parent probe's waveform, not from the
            // processing block. The probe's Waveform is not null-guarded, but every other link
            // yields null.
            return (((waveform as HydroDynamicDataEntity)?.Parent as IHydroProbeBase)?.Waveform.Point as
                XmcDynamicInputChannel)?.SensorOrientation;
        }

        /// <inheritdoc />
        public AngleValue GetTachoInputChannelAngleValue(IWaveformDataEntity waveform)
        {
            // Yields an orientation only when the speed reference is produced by an
            // XmcTachoProcessingBlock; otherwise it is null.
            return ((waveform.ProcessingBlock as XmcDynamicProcessingBlock)?.SpeedReference
                ?.ProcessingBlock as XmcTachoProcessingBlock)?.InputChannel?.SensorOrientation;
        }

        /// <inheritdoc />
        public bool TryCreateAggregatedItem(HydroShapeDataEntity dataEntity, ILantariaDataItem sourceDataItem,
            out AggregatedDataItem item)
        {
            // A data item of another type is rejected without an exception, with item set to null.
            if (!(sourceDataItem is XmcWaveformDataItem waveformDataItem))
            {
                item = null;
                return false;
            }

            // Throws instead of returning false, because the item has the right type but belongs
            // to a different source entity.
            if (!sourceDataItem.EntityIdentifier.Equals(dataEntity.TypedSourceDataEntity.Identifier))
            {
                throw new ArgumentException(
                    $"{nameof(sourceDataItem)}'s entity identifier is ambiguous with the {nameof(dataEntity)}'s source data entity identifier.", nameof(sourceDataItem));
            }

            // The shape entity's probe must sample an XMC dynamic input channel, because that
            // channel's transmission mode determines the amplitude offset.
            if (!(dataEntity.Probe.Waveform.Point is XmcDynamicInputChannel dynamicInputChannel))
            {
                throw new ArgumentException($"Waveform's point is incompatible with an {nameof(XmcInputChannel)}", nameof(sourceDataItem));
            }

            DataFlags hydroDataFlags = GetHydroDataFlags(waveformDataItem.Flags);

            // Both supported transmission modes give 0, so the offset is the probe's sensor
            // thickness (converted to the reference unit) for rotor shapes and 0 for other shapes.
            float amplitudeOffset = GetAmplitudeOffset(dynamicInputChannel) + (dataEntity is HydroRotorShapeDataEntity rotorShapeDataEntity
                ? rotorShapeDataEntity.Probe.SensorThickness.ConvertToReference().Value
                : 0);

            // The end of the acquisition is the item's timestamp moved back by EndDeltaTime.
            DateTime timestamp = waveformDataItem.TimeStamp - waveformDataItem.EndDeltaTime;
            // The duration is the point count divided by the rate. For example, a rate of 1024
            // with 2048 points gives 1/1024 × 2048 = 2 seconds, so the start is 2 seconds before
            // the end timestamp.
            float acquisitionDuration = 1 / dataEntity.Sampling.Rate * waveformDataItem.PointCount;
            DateTime startTimestamp = timestamp.AddSeconds(-acquisitionDuration);

            // The raw TimeStamp is passed alongside the derived start and end times, and the tacho
            // is always reported as present.
            item = new AggregatedDataItem(dataEntity,
                waveformDataItem.AmplitudeValues.Select(v => v + amplitudeOffset).ToArray(),
                waveformDataItem.TimeStamp, (uint) hydroDataFlags,
                new HydroSamplingSettings(waveformDataItem.SamplingSettings.Mode,
                    waveformDataItem.SamplingSettings.Bandwidth),
                waveformDataItem.PointCountPerRotation, waveformDataItem.RotationDirection,
                waveformDataItem.IsSpeedAvailable,
                waveformDataItem.StartSpeed, waveformDataItem.EndSpeed, startTimestamp, timestamp, tachoPresent: true,
                timestamp);
            return true;
        }

        private DataFlags GetHydroDataFlags(XmcDataFlags xmcDataFlags)
        {
            // Flag bits inside this mask are disregarded; any other bit set marks the hydro data
            // as BadInputData. For example, 0x001 maps to no flags and 0x004 maps to BadInputData.
            const int ignoredFlags = 0x423;
            return ((int)xmcDataFlags & ~ignoredFlags) != 0
                ? DataFlags.BadInputData
                : 0;
        }

        private float GetAmplitudeOffset(XmcDynamicInputChannel dynamicInputChannel)
        {
            // Only the two current modes are supported, both with zero offset. Any other mode
            // throws NotSupportedException, which propagates out of TryCreateAggregatedItem.
            switch (dynamicInputChannel.SignalTransmissionMode)
            {
                case SignalTransmissionMode.Current: return 0.0f;
                case SignalTransmissionMode.CurrentSsi: return 0.0f;
                default: throw new NotSupportedException();
            }
        }

    }

}
