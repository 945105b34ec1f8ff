/*
 * Derives the full-scale display limits of an auxiliary input channel from its engineering DC
 * measurement range. The chosen bound goes with the integration count and the high-pass cut-off
 * frequency to LantariaMath.GetIntegratedValue. For RMS and peak-to-peak rectifiers the minimum is
 * first clamped to zero, because such readings cannot be negative.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
    public static class XmxAuxiliaryInputChannelExtension
    {
        /// <summary>
        /// A missing engineering range passes null on to LantariaMath.GetIntegratedValue, which decides
        /// the result.
        /// </summary>
        public static PhysicalValue GetMaxFullDisplayValue(this IXmxAuxiliaryInputChannel auxiliaryInputChannel, int integrationCount, PhysicalValue highPassCutOffFrequency)
        {
            // Only the channel is checked; the other arguments go on unchecked.
            if (auxiliaryInputChannel == null)
            {
                throw new ArgumentNullException("auxiliaryInputChannel");
            }
            var engineeringMaxValue = auxiliaryInputChannel.EngineeringDcMeasurementRange?.MaximumPhysicalValue;
            return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, engineeringMaxValue);
        }

        public static PhysicalValue GetMinFullDisplayValue(this IXmxAuxiliaryInputChannel auxiliaryInputChannel, int integrationCount, PhysicalValue highPassCutOffFrequency, Rectifier rectifier)
        {
            if (auxiliaryInputChannel == null)
            {
                throw new ArgumentNullException("auxiliaryInputChannel");
            }
            var engineeringMinValue = auxiliaryInputChannel.EngineeringDcMeasurementRange?.MinimumPhysicalValue;
            if (engineeringMinValue != null)
            {
                // A null rectifier makes the family null, so neither test matches and the minimum
                // stays as configured.
                if (SystemRectifierProvider.Family.Rms.Equals(rectifier?.Family) ||
                    SystemRectifierProvider.Family.PeakPeak.Equals(rectifier?.Family))
                {
                    // For example, a range of -10 V to 10 V with an RMS rectifier gives a minimum
                    // of 0 V, keeping the range's unit.
                    engineeringMinValue = new PhysicalValue(0, engineeringMinValue.Unit, false);
                }
            }
            return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, engineeringMinValue);
        }
    }
}
