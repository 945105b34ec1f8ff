/*
 * Represents one spectrum as a dynamic analysis parameter: amplitude and phase arrays with their
 * units and rectifiers, a start frequency and a start order, and a full-spectrum flag, all
 * serialized with protobuf by member number. Besides value comparison and cloning, it can rewrite
 * itself into another spectrum's units and rectifiers, and it builds the x axis for either
 * sampling mode. The axis methods read SamplingSettings and AmplitudeValues, and they need
 * SpeedValue whenever the requested mode differs from the stored one.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter.AnalysisParameterValidatorFactory;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using ch.AlraBex.Lantaria.Common.Configuration.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;
using ch.AlraBex.Lantaria.Common.Configuration.Serialization;
using JetBrains.Annotations;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter
{
    [ProtoContract]
    public class SpectrumAnalysisParameterItem : DynamicAnalysisParameterItem
    {
        public override AnalysisParameterType Type => AnalysisParameterType.Spectrum;

        /// <summary>
        /// Holds one value per line; its length gives PointCount, the line count in TextualValue
        /// and the length of the x axis.
        /// </summary>
        [ProtoMember(1)]
        public float[] AmplitudeValues { get; set; }

        [ProtoMember(2)]
        public Unit AmplitudeUnit { get; set; }

        [ProtoMember(3)]
        public Rectifier AmplitudeRectifier { get; set; }

        /// <summary>
        /// Plays no part in the axis length; axis generation relies on AmplitudeValues alone.
        /// </summary>
        [ProtoMember(4)]
        public float[] PhaseValues { get; set; }

        [ProtoMember(5)]
        public Unit PhaseUnit { get; set; }

        [ProtoMember(6)]
        public Rectifier PhaseRectifier { get; set; }

        /// <summary>
        /// Start of the axis when fixed-frequency values are requested; InitialOrderValue is the
        /// start for order-tracked values.
        /// </summary>
        [ProtoMember(7)]
        public float InitialFrequencyValue { get; set; }

        [ProtoMember(8)]
        public float InitialOrderValue { get; set; }

        /// <summary>
        /// When set, it doubles the spacing between axis points through FULLSPECTRUM_STEP_FACTOR.
        /// </summary>
        [ProtoMember(9)]
        public bool IsFullSpectrum { get; set; }

        /// <summary>
        /// Null parts render as a zero count or as empty text instead of throwing.
        /// </summary>
        public override string TextualValue =>
            $"{AmplitudeValues?.Length ?? 0} {Properties.Resources.Word_Lines} ({AmplitudeUnit?.Symbol ?? string.Empty}, {AmplitudeRectifier?.Abbreviation ?? string.Empty}";

        public override int PointCount => AmplitudeValues?.Length ?? 0;

        private const int SPECTRUM_STEP_FACTOR = 1;

        private const int FULLSPECTRUM_STEP_FACTOR = 2;

        public SpectrumAnalysisParameterItem()
        {
        }

        public SpectrumAnalysisParameterItem(
            [NotNull] Guid configurationNodeId,
            [NotNull] Guid definitionId,
            DateTime timeStamp) : base(configurationNodeId, definitionId, timeStamp)
        {
        }

        /// <summary>
        /// Compares values only; node id, definition id and time stamp are not part of the
        /// comparison. A null array equals only a null array.
        /// </summary>
        public override bool ValueEquals(IAnalysisParameterItem other)
        {
            // Float arrays are compared element by element with SequenceEqual, so two distinct
            // arrays with equal contents match. Units, rectifiers, speed and sampling settings are
            // compared through their own Equals.
            return other is SpectrumAnalysisParameterItem item &&
                   Equals(SpeedValue, item.SpeedValue) &&
                   Equals(SpeedRectifier, item.SpeedRectifier) &&
                   Equals(AmplitudeUnit, item.AmplitudeUnit) &&
                   Equals(AmplitudeRectifier, item.AmplitudeRectifier) &&
                   Equals(PhaseUnit, item.PhaseUnit) &&
                   Equals(PhaseRectifier, item.PhaseRectifier) &&
                   Equals(SynchronizationIndex, item.SynchronizationIndex) &&
                   Equals(SamplingSettings, item.SamplingSettings) &&
                   InitialFrequencyValue.Equals(item.InitialFrequencyValue) &&
                   InitialOrderValue.Equals(item.InitialOrderValue) &&
                   IsFullSpectrum.Equals(item.IsFullSpectrum) &&
                   (AmplitudeValues == item.AmplitudeValues || (AmplitudeValues != null && item.AmplitudeValues != null && AmplitudeValues.SequenceEqual(item.AmplitudeValues))) &&
                   (PhaseValues == item.PhaseValues || (PhaseValues != null && item.PhaseValues != null && PhaseValues.SequenceEqual(item.PhaseValues)));
        }

        /// <summary>
        /// Both arrays and SpeedValue are copied, so editing the clone's values leaves this item
        /// untouched; units, rectifiers and SamplingSettings are assigned directly. The clone keeps
        /// the ids but takes the current environment time as its time stamp.
        /// </summary>
        public override IAnalysisParameterItem Clone()
        {
            return new SpectrumAnalysisParameterItem(
                ConfigurationNodeId,
                DefinitionId,
                LantariaEnvironment.Instance.Now)
            {
                AmplitudeValues = (float[])AmplitudeValues?.Clone(),
                AmplitudeUnit = AmplitudeUnit,
                AmplitudeRectifier = AmplitudeRectifier,
                PhaseValues = (float[])PhaseValues?.Clone(),
                PhaseUnit = PhaseUnit,
                PhaseRectifier = PhaseRectifier,
                SpeedValue = SpeedValue?.Clone(),
                SpeedRectifier = SpeedRectifier,
                SamplingSettings = SamplingSettings,
                InitialFrequencyValue = InitialFrequencyValue,
                InitialOrderValue = InitialOrderValue,
                IsFullSpectrum = IsFullSpectrum,
                SynchronizationIndex = SynchronizationIndex
            };
        }

        /// <summary>
        /// Rewrites this spectrum in the base spectrum's amplitude unit, phase unit and rectifiers,
        /// and in its speed unit. Amplitude is handled first, then phase, then speed, so a failed
        /// phase check throws after the amplitude fields have already changed.
        /// </summary>
        public override void ConvertToSameUnitAndRectifier(IAnalysisParameterItem baseItem)
        {
            if (baseItem == null)
            {
                throw new ArgumentNullException(nameof(baseItem));
            }

            // Only another spectrum can serve as the base.
            if (!(baseItem is SpectrumAnalysisParameterItem item))
            {
                throw new InvalidOperationException();
            }

            // Both units must be set and belong to one units group; otherwise there is no
            // conversion path and the call throws.
            if (AmplitudeUnit != null && item.AmplitudeUnit != null &&
                AmplitudeUnit.UnitsGroup.Equals(item.AmplitudeUnit.UnitsGroup))
            {
                if (AmplitudeValues != null)
                {
                    if (AmplitudeRectifier != null && item.AmplitudeRectifier != null)
                    {
                        // Values go through the reference unit only when the units differ. The
                        // rectifier conversion then runs on values already in the target unit.
                        var refAmplitudeValues = AmplitudeUnit.Equals(item.AmplitudeUnit)
                            ? AmplitudeValues
                            : item.AmplitudeUnit.ConvertFromReference(AmplitudeUnit.ConvertToReference(AmplitudeValues));
                        AmplitudeValues = AmplitudeRectifier.ConvertTo(item.AmplitudeRectifier, refAmplitudeValues);
                        AmplitudeRectifier = item.AmplitudeRectifier;
                    }
                    else
                    {
                        // Without both rectifiers only the unit changes, and the current rectifier
                        // is kept even if the base uses another.
                        AmplitudeValues = item.AmplitudeUnit.ConvertFromReference(AmplitudeUnit.ConvertToReference(AmplitudeValues));
                    }
                }
                // The unit is taken over even when there are no values to convert.
                AmplitudeUnit = item.AmplitudeUnit;
            }
            else
            {
                throw new InvalidOperationException();
            }

            if (PhaseUnit != null && item.PhaseUnit != null && PhaseUnit.UnitsGroup.Equals(item.PhaseUnit.UnitsGroup))
            {
                if (PhaseValues != null)
                {
                    if (PhaseRectifier != null && item.PhaseRectifier != null)
                    {
                        var refPhaseValues = PhaseUnit.Equals(item.PhaseUnit)
                            ? PhaseValues
                            : item.PhaseUnit.ConvertFromReference(PhaseUnit.ConvertToReference(PhaseValues));
                        PhaseValues = PhaseRectifier.ConvertTo(item.PhaseRectifier, refPhaseValues);
                        PhaseRectifier = item.PhaseRectifier;
                    }
                    else
                    {
                        PhaseValues = item.PhaseUnit.ConvertFromReference(PhaseUnit.ConvertToReference(PhaseValues));
                    }
                }
                PhaseUnit = item.PhaseUnit;
            }
            else
            {
                throw new InvalidOperationException();
            }

            // Speed is optional: if either item lacks it, nothing is converted and no error is
            // raised.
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

        /// <summary>
        /// Gets the frequency or order (depending on the requested sampling mode) values
        /// </summary>
        /// <param name="samplingMode">Targeted sampling mode</param>
        /// <returns>Array of frequency or order values, one for each amplitude and phase pair, stored in the base item</returns>
        public float[] GetFrequencyValues(SamplingMode samplingMode)
        {
            // For the stored mode, the private overload builds the axis directly; only a change of
            // mode needs SpeedValue.
            if (SamplingSettings.Mode == samplingMode)
            {
                return GetFrequencyValues();
            }
            if (SpeedValue == null)
            {
                throw new InvalidOperationException(
                    "The spectrum item can't convert frequency values that have different sampling mode, Speed value is missing. Please fill the missing value.");
            }
            // The start value and the step both follow the requested mode.
            var initialValue = samplingMode == SamplingMode.FixedFrequency
                ? InitialFrequencyValue
                : InitialOrderValue;

            // Full spectra space their points twice as far apart. Example: start 0 and step 2 give
            // 0, 2, 4 for a plain spectrum and 0, 4, 8 for a full one.
            var stepFactor = IsFullSpectrum ? FULLSPECTRUM_STEP_FACTOR : SPECTRUM_STEP_FACTOR;

            // For mode pairs that GetFrequencyStep does not handle, the step is NaN, and so is
            // every value, the first one included, since 0 times NaN is NaN.
            var step = GetFrequencyStep(samplingMode);
            // AmplitudeValues must be set; the axis has exactly one point per amplitude.
            var freqValues = new float[AmplitudeValues.Length];
            for (var i = 0; i < freqValues.Length; i++)
            {
                freqValues[i] = initialValue + (i * step * stepFactor);
            }
            return freqValues;
        }

        /// <summary>
        /// Builds the axis in the stored mode with a step of Bandwidth divided by the point count.
        /// Example: bandwidth 800 and 400 lines give a step of 2, so a plain spectrum starting at 0
        /// runs 0, 2, ..., 798.
        /// </summary>
        private float[] GetFrequencyValues()
        {
            var initialValue = SamplingSettings.Mode == SamplingMode.FixedFrequency
               ? InitialFrequencyValue
               : InitialOrderValue;

            var stepFactor = IsFullSpectrum ? FULLSPECTRUM_STEP_FACTOR : SPECTRUM_STEP_FACTOR;

            var step = SamplingSettings.Bandwidth / AmplitudeValues.Length;
            var pointCount = AmplitudeValues.Length;
            var freqValues = new float[pointCount];
            for (var i = 0; i < pointCount; i++)
            {
                freqValues[i] = initialValue + (i * step * stepFactor);
            }
            return freqValues;
        }

        /// <summary>
        /// Returns the axis spacing in the requested mode. Across modes, the speed scales the
        /// bandwidth and the divisor is the point count minus one.
        /// </summary>
        private float GetFrequencyStep(SamplingMode samplingMode)
        {
            var actualSamplingMode = SamplingSettings.Mode;

            if (SamplingSettings.Mode == samplingMode)
            {
                return SamplingSettings.Bandwidth / AmplitudeValues.Length;
            }

            if (SpeedValue == null)
            {
                throw new InvalidOperationException(
                       "The spectrum item can't convert frequency step that have different sampling mode, speed value is null. Please fill the missing value.");
            }

            // Speed is brought to its reference unit before it scales the bandwidth.
            var speed = SpeedValue.Unit.ConvertToReference(SpeedValue.Value);
            switch (actualSamplingMode)
            {
                case SamplingMode.FixedFrequency:
                    switch (samplingMode)
                    {
                        case SamplingMode.OrderTracked:
                            // Example: bandwidth 800, 401 lines and speed 50 give 800 / (400 * 50)
                            // = 0.04.
                            return SamplingSettings.Bandwidth / ((AmplitudeValues.Length - 1) * speed);
                    }
                    break;

                case SamplingMode.OrderTracked:
                    switch (samplingMode)
                    {
                        case SamplingMode.FixedFrequency:
                            // Example: bandwidth 20, speed 50 and 401 lines give 20 * 50 / 400 =
                            // 2.5.
                            return SamplingSettings.Bandwidth * speed / (AmplitudeValues.Length - 1);
                    }
                    break;
            }
            // Any other pair of modes yields NaN rather than an exception.
            return float.NaN;
        }
    }
}
