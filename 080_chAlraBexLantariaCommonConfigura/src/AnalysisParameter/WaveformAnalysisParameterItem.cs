/*
 * Represents one waveform as a dynamic analysis parameter that can be tacho-synchronized: an
 * amplitude array with its unit and rectifier, a start x value for each sampling mode and a tacho
 * index, serialized by protobuf member number. It compares by value, clones with a fresh time
 * stamp, and rewrites itself into another waveform's amplitude unit, rectifier and speed unit.
 * GetTimeValues picks the start value for the requested mode and hands the rest of the axis to a
 * shared math helper, together with the sampling settings, synchronization index and speed.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Data;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using JetBrains.Annotations;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    [ProtoContract]
    public class WaveformAnalysisParameterItem : DynamicAnalysisParameterItem, ITachoSynchronizableItem
    {
        public override AnalysisParameterType Type => AnalysisParameterType.Waveform;

        /// <inheritdoc />
        [ProtoMember(1)]
        public float[] AmplitudeValues { get; set; }

        /// <inheritdoc />
        [ProtoMember(2)]
        public Unit AmplitudeUnit { get; set; }

        /// <summary>
        /// During conversion it is replaced by the base item's rectifier, together with the unit,
        /// when both rectifiers are set.
        /// </summary>
        [ProtoMember(3)]
        public Rectifier AmplitudeRectifier { get; set; }

        /// <summary>
        /// Start of the x axis for order-tracked output; InitialFixedFrequencyXValue serves
        /// fixed-frequency output.
        /// </summary>
        [ProtoMember(4)]
        public float InitialOrderTrackedXValue { get; set; }

        [ProtoMember(5)]
        public float InitialFixedFrequencyXValue { get; set; }

        /// <summary>
        /// Kept apart from the inherited SynchronizationIndex; both take part in equality and
        /// cloning.
        /// </summary>
        [ProtoMember(6)]
        public int TachoSynchronizationIndex { get; set; }

        /// <summary>
        /// Uses the same layout as the spectrum text, with the word for points; null parts print as
        /// zero or as empty text.
        /// </summary>
        public override string TextualValue =>
            $"{AmplitudeValues?.Length ?? 0} {ch.AlraBex.Lantaria.Properties.Resources.Word_Points} ({AmplitudeUnit?.Symbol ?? string.Empty}, {AmplitudeRectifier?.Abbreviation ?? string.Empty}";

        public override int PointCount => AmplitudeValues?.Length ?? 0;

        public WaveformAnalysisParameterItem()
        {
        }

        public WaveformAnalysisParameterItem(
            [NotNull] Guid configurationNodeId,
            [NotNull] Guid definitionId,
            DateTime timeStamp) : base(configurationNodeId, definitionId, timeStamp)
        {
        }

        /// <summary>
        /// Ids and time stamp are not compared. A null AmplitudeValues equals only a null one.
        /// </summary>
        public override bool ValueEquals(IAnalysisParameterItem other)
        {
            // The start values are compared through boxed float Equals and the array through
            // SequenceEqual, so NaN start values count as equal.
            return other is WaveformAnalysisParameterItem item &&
                   Equals(SpeedValue, item.SpeedValue) &&
                   Equals(SpeedRectifier, item.SpeedRectifier) &&
                   Equals(AmplitudeUnit, item.AmplitudeUnit) &&
                   Equals(AmplitudeRectifier, item.AmplitudeRectifier) &&
                   Equals(SynchronizationIndex, item.SynchronizationIndex) &&
                   Equals(SamplingSettings, item.SamplingSettings) &&
                   Equals(InitialFixedFrequencyXValue, item.InitialFixedFrequencyXValue) &&
                   Equals(InitialOrderTrackedXValue, item.InitialOrderTrackedXValue) &&
                   Equals(TachoSynchronizationIndex, item.TachoSynchronizationIndex) &&
                   (AmplitudeValues == item.AmplitudeValues || (AmplitudeValues != null && item.AmplitudeValues != null && AmplitudeValues.SequenceEqual(item.AmplitudeValues)));
        }

        /// <summary>
        /// The amplitude array and SpeedValue are copied, while the unit, rectifiers and
        /// SamplingSettings are assigned directly. The ids are kept and the time stamp is the
        /// current environment time.
        /// </summary>
        public override IAnalysisParameterItem Clone()
        {
            return new WaveformAnalysisParameterItem(
                ConfigurationNodeId,
                DefinitionId,
                LantariaEnvironment.Instance.Now)
            {
                AmplitudeValues = (float[]) AmplitudeValues?.Clone(),
                AmplitudeUnit = AmplitudeUnit,
                AmplitudeRectifier = AmplitudeRectifier,
                InitialFixedFrequencyXValue = InitialFixedFrequencyXValue,
                InitialOrderTrackedXValue = InitialOrderTrackedXValue,
                SpeedValue = SpeedValue?.Clone(),
                SpeedRectifier = SpeedRectifier,
                SamplingSettings = SamplingSettings,
                SynchronizationIndex = SynchronizationIndex,
                TachoSynchronizationIndex = TachoSynchronizationIndex
            };
        }

        /// <summary>
        /// Only the amplitude must be convertible: unless both units are set and in one units
        /// group, the call throws. The speed conversion that follows is optional and is skipped
        /// without error when either side lacks a speed.
        /// </summary>
        public override void ConvertToSameUnitAndRectifier(IAnalysisParameterItem baseItem)
        {
            if (baseItem == null)
            {
                throw new ArgumentNullException(nameof(baseItem));
            }

            if (!(baseItem is WaveformAnalysisParameterItem item))
            {
                throw new InvalidOperationException();
            }

            if (AmplitudeUnit != null && item.AmplitudeUnit != null &&
                AmplitudeUnit.UnitsGroup.Equals(item.AmplitudeUnit.UnitsGroup))
            {
                if (AmplitudeValues != null)
                {
                    if (AmplitudeRectifier != null && item.AmplitudeRectifier != null)
                    {
                        // The values pass through the reference unit only when the units differ;
                        // the rectifier conversion then works on values in the base unit.
                        var refAmplitudeValues = AmplitudeUnit.Equals(item.AmplitudeUnit)
                            ? AmplitudeValues
                            : item.AmplitudeUnit.ConvertFromReference(AmplitudeUnit.ConvertToReference(AmplitudeValues));
                        AmplitudeValues = AmplitudeRectifier.ConvertTo(item.AmplitudeRectifier, refAmplitudeValues);
                        AmplitudeRectifier = item.AmplitudeRectifier;
                    }
                    else
                    {
                        // Without both rectifiers only the unit changes, and this item's own
                        // rectifier is kept.
                        AmplitudeValues = item.AmplitudeUnit.ConvertFromReference(
                            AmplitudeUnit.ConvertToReference(AmplitudeValues));
                    }
                }

                // The unit is taken over even when AmplitudeValues is null.
                AmplitudeUnit = item.AmplitudeUnit;
            }
            else
            {
                throw new InvalidOperationException();
            }

            // Same rule as for the spectrum: both speeds must exist, and the rectifier follows
            // only when both are set.
            if (item.SpeedValue != null && SpeedValue != null)
            {
                if (SpeedRectifier != null && item.SpeedRectifier != null)
                {
                    SpeedValue = SpeedValue.ConvertTo(item.SpeedValue.Unit, SpeedRectifier, item.SpeedRectifier);
                    SpeedRectifier = item.SpeedRectifier;
                }
                else
                {
                    SpeedValue = SpeedValue.ConvertTo(item.SpeedValue.Unit);
                }
            }
        }

        /// <inheritdoc />
        public float[] GetTimeValues(SamplingMode samplingMode)
        {
            // The start of the axis is chosen by the requested mode, as in the spectrum.
            float initialValue;
            switch (samplingMode)
            {
                case SamplingMode.FixedFrequency:
                    initialValue = InitialFixedFrequencyXValue;
                    break;
                case SamplingMode.OrderTracked:
                    initialValue = InitialOrderTrackedXValue;
                    break;
                // Any mode other than the two above is refused before the helper is called.
                default:
                    throw new NotSupportedException(
                        "Can't generate X values for spectrum that have different sampling mode then FixedFrequecy or Order Tracked");
            }

            // When SpeedValue is null, the null-conditional operator skips the whole call,
            // argument included, so the helper receives a null speed instead of a converted value.
            return LantariaMath.CalculateWaveformElapsedTimeValues(samplingMode, AmplitudeValues.Length, SamplingSettings,
                SynchronizationIndex, SpeedValue?.Unit.ConvertToReference(SpeedValue.Value), initialValue);
        }
    }
}
