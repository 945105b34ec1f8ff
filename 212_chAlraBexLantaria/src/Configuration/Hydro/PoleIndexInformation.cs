using ch.AlraBex.Lantaria.Common.Configuration;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Hydro
{
    /// <summary>
    /// Returns information about a full pole number 
    /// </summary>
    public class PoleIndexInformation
    {
        /// <summary>
        /// Orientation of the pole gap data (if one is increasing changes in rotor direction, pole numbers will stay the same.)
        /// </summary>
        public RotationDirection NumerotationDirection { get; }

        /// <summary>
        /// NDB index at which the waveform values that shows the electromagnetic effect of this pole started to be available.
        /// </summary>
        public float FirstDataIndex { get; }

        /// <summary>
        /// NDB index at which the waveform values that shows the electromagnetic effect of this pole stopped to be available.
        /// </summary>
        public float LastDataIndex { get; }

        /// <summary>
        /// Width in index: distance between <see cref="FirstDataIndex"/> and <see cref="LastDataIndex"></see>.
        /// </summary>
        public float WidthInIndex
        {
            get
            {
                // Zero when the first and last indexes coincide; GetPoleNumber divides by this
                // same difference, so such a pole yields infinity or NaN there.
                return LastDataIndex - FirstDataIndex;
            }
        }

        /// <summary>
        /// NDB index at which the gap between the probe and the rotor was supposed to be minimal within this pole.
        /// </summary>
        public float PoleCenterIndex { get; }

        /// <summary>
        /// NDB index at which the gap between the probe and the rotor is just below the <see cref="PoleCenterIndex"/>.
        /// </summary>
        public int PoleMinAmplitudeValueIndex { get; }

        /// <summary>
        /// Indicates if this pole information should be used to compute the min pole gap value.
        /// </summary>
        public bool CanBeUsedToDetermineMinAmplitudeValue { get; set; }

        /// <summary>
        /// Full pole number to which this information applies.
        /// </summary>
        public int PoleNumber { get; internal set; }

        /// <summary>
        /// Indicates if this pole information were computed according to pole information from another pole.
        /// </summary>
        public bool IsComputedAccordingToOtherPoleIndexInformation { get; set; }

        /// <summary>
        /// Relative configuration angle of the pole, i.e. the angle in degrees of this pole gap with respect to the pole gap of the other sensors of the layer.
        /// </summary>
        public float RelativeConfigurationAngle { get; internal set; }

        #region Internal properties

        internal int PolePositionInRawWaveform { get; }

        internal float IndexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole { get; }

        internal float IndexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole { get; }

        internal float IndexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole { get; }

        internal float IndexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole { get; }

        #endregion

        /// <summary>
        /// Constructor for the pole index information
        /// </summary>
        public PoleIndexInformation(float firstDataIndex, float lastDataIndex, int polePositionInRawWaveform, int poleMinAmplitudeValueIndex, float indexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole, float indexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole, float indexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole, float indexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole, bool canBeUsedToDetermineMinAmplitudeValue, RotationDirection numerotationDirection)
        {
            FirstDataIndex = firstDataIndex;
            LastDataIndex = lastDataIndex;
            PolePositionInRawWaveform = polePositionInRawWaveform;
            PoleMinAmplitudeValueIndex = poleMinAmplitudeValueIndex;
            IndexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole = indexAtLimitWhenPassingBelowTheLimitUsedToDetectBeginningOfPole;
            IndexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole = indexAtLimitWhenPassingAboveTheLimitUsedToDetectBeginningOfPole;
            IndexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole = indexAtLimitWhenPassingBelowTheLimitUsedToDetectEndOfPole;
            IndexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole = indexAtLimitWhenPassingAboveTheLimitUsedToDetectEndOfPole;
            CanBeUsedToDetermineMinAmplitudeValue = canBeUsedToDetermineMinAmplitudeValue;

            // Midpoint of the pole's data range, for example first 10 and last 30 give 20. It is
            // fixed at construction and ignores PoleMinAmplitudeValueIndex.
            PoleCenterIndex = FirstDataIndex + (LastDataIndex - FirstDataIndex) / 2;

            // Only the two concrete directions are accepted, so every stored instance has a
            // direction that GetPoleNumber can compare against.
            switch (numerotationDirection)
            {
                case RotationDirection.CounterClockwise:
                case RotationDirection.Clockwise:
                    NumerotationDirection = numerotationDirection;
                    break;
                default:
                    // Rejected before the object exists, which also stops any other enum value
                    // from being stored.
                    throw new NotSupportedException($"The method has not been implemented to support {nameof(RotationDirection)}={numerotationDirection}");
            }
        }

        /// <summary>
        /// Compute the full pole number for a specific value index of the NDB and a specific rotation direction of the shaft.
        /// </summary>
        /// <param name="valueIndex">Value index from the NDB.</param>
        /// <param name="rotationDirection">Rotation direction of the shaft.</param>
        /// <returns>The computed full pole number.</returns>
        /// <exception cref="System.NotSupportedException">Throw this exception if the rotation direction is not supported.</exception>
        public float GetPoleNumber(int valueIndex, RotationDirection rotationDirection)
        {
            switch (rotationDirection)
            {
                case RotationDirection.Clockwise:
                case RotationDirection.CounterClockwise:

                    // The fraction counts from the first index when numbering follows the shaft
                    // direction and from the last index otherwise, so pole numbers keep their
                    // order whichever way the rotor turns.
                    if (HydroMath.ArePolesValuesIncreasing(rotationDirection, NumerotationDirection))
                    {
                        // Position inside the pole scaled to 0..1, then shifted so the pole spans
                        // PoleNumber - 0.5 to PoleNumber + 0.5. For example first 10, last 30,
                        // index 20 and pole 5 give 0.5 + 5 - 0.5 = 5.
                        return (valueIndex - FirstDataIndex) / (LastDataIndex - FirstDataIndex) + PoleNumber - 0.5f /* This is the offset between the first data index for pole N and the first data index for pole N-1.*/;
                    }
                    else
                    {
                        // Mirror of the increasing case. With first 10, last 30, index 15 and pole
                        // 5 the result is 15 / 20 + 4.5 = 5.25.
                        return (LastDataIndex - valueIndex) / (LastDataIndex - FirstDataIndex) + PoleNumber - 0.5f /* This is the offset between the first data index for pole N and the first data index for pole N-1.*/;
                    }
                default:
                    // Reached for any direction other than the two concrete ones, since the
                    // numbering side cannot be chosen without one.
                    throw new NotSupportedException($"The method has not been implemented to support {nameof(RotationDirection)}={rotationDirection}. It is not possible to assume a pole index without knowing the rotation orientation." + " This error may be fixed by connecting the resolver monitoring block's output for the clockwise rotation direction to the Hydro block.");
            }
        }

        /// <inheritdoc />
        public override string ToString()
        {
            // Only the identifying and index fields appear; the limit-crossing indexes and flags
            // are left out.
            return $"{{PoleNumber={PoleNumber},FirstDataIndex={FirstDataIndex},LastDataIndex={LastDataIndex},PoleMinAmplitudeValueIndex={PoleMinAmplitudeValueIndex},PoleCenterIndex={PoleCenterIndex}}}";
        }
    }
}
