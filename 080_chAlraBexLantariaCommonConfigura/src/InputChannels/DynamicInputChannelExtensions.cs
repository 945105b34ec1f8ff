/*
 * Derives the upper and lower full display values of a dynamic input channel from one of its four
 * measurement ranges (AC or DC, in engineering or electrical units) and passes the chosen bound to
 * LantariaMath.GetIntegratedValue with the integration count and high-pass cutoff. Both methods
 * pick the range the same way. Only the minimum gets a further step: it is set to zero for RMS and
 * peak-to-peak rectifier families.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;

namespace ch.AlraBex.Lantaria.Common.Configuration.InputChannels
{
    public static class DynamicInputChannelExtensions
    {
        /// <summary>
        /// Picks the top of the AC or DC measurement range, in engineering or electrical units, and
        /// passes it through LantariaMath.GetIntegratedValue for the requested integration count and
        /// high-pass cutoff.
        /// </summary>
        public static PhysicalValue GetMaxFullDisplayValue(this IDynamicInputChannel dynamicInputChannel,
            int integrationCount, PhysicalValue highPassCutOffFrequency, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            if (dynamicInputChannel == null)
            {
                throw new ArgumentNullException(nameof(dynamicInputChannel));
            }

            // The AC bound is read first and is replaced when the DC range is requested. Because
            // of the null-conditional access, a missing range leaves null, and GetIntegratedValue
            // receives that null as is.
            var maxMeasuredValue = convertToEngineeringUnit ? dynamicInputChannel.EngineeringAcMeasurementRange?.MaximumPhysicalValue : dynamicInputChannel.ElectricalAcMeasurementRange?.MaximumPhysicalValue;
            if (!useAcMeasurementRange)
            {
                maxMeasuredValue = convertToEngineeringUnit ? dynamicInputChannel.EngineeringDcMeasurementRange?.MaximumPhysicalValue : dynamicInputChannel.ElectricalDcMeasurementRange?.MaximumPhysicalValue;
            }

            return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, maxMeasuredValue);
        }

        /// <summary>
        /// Chooses the lower bound the same way GetMaxFullDisplayValue chooses the upper one, then
        /// applies a rectifier-dependent clamp before integration.
        /// </summary>
        public static PhysicalValue GetMinFullDisplayValue(this IDynamicInputChannel dynamicInputChannel, int integrationCount, PhysicalValue highPassCutOffFrequency,
            Rectifier rectifier, bool useAcMeasurementRange = true, bool convertToEngineeringUnit = true)
        {
            if (dynamicInputChannel == null)
            {
                throw new ArgumentNullException(nameof(dynamicInputChannel));
            }

            var minMeasuredValue = convertToEngineeringUnit ? dynamicInputChannel.EngineeringAcMeasurementRange?.MinimumPhysicalValue : dynamicInputChannel.ElectricalAcMeasurementRange?.MinimumPhysicalValue;
            if (!useAcMeasurementRange)
            {
                minMeasuredValue = convertToEngineeringUnit ? dynamicInputChannel.EngineeringDcMeasurementRange?.MinimumPhysicalValue : dynamicInputChannel.ElectricalDcMeasurementRange?.MinimumPhysicalValue;
            }

            // A null bound skips the clamp, so the rectifier cannot turn a missing range into a
            // zero value.
            if (minMeasuredValue != null)
            {
                // A null rectifier or family matches neither case and keeps the range minimum. RMS
                // and peak-to-peak families replace it with zero in the same unit; for example, a
                // range of -10..10 gives a minimum of 0 instead of -10.
                if (Equals(SystemRectifierProvider.Family.Rms, rectifier?.Family) ||
                    Equals(SystemRectifierProvider.Family.PeakPeak, rectifier?.Family))
                {
                    minMeasuredValue = new PhysicalValue(0, minMeasuredValue.Unit, false);
                }
            }

            return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, minMeasuredValue);
        }
    }
}
