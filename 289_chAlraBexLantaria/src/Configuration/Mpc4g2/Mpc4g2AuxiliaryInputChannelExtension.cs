/*
 * Extension methods that compute the full-scale display limits of an auxiliary channel. Each
 * method reads one end of the channel's engineering DC measurement range and passes it, with the
 * integration count and high-pass cut-off, to LantariaMath.GetIntegratedValue. A null channel
 * throws ArgumentNullException, while a missing range passes a null value on.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Helpers;
using System;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
   public static class Mpc4g2AuxiliaryInputChannelExtension
   {
      public static PhysicalValue GetMaxFullDisplayValue(this IMpc4g2AuxiliaryInputChannel auxiliaryInputChannel, int integrationCount, PhysicalValue highPassCutOffFrequency, bool convertToEngineeringUnit = true)
      {
         if (auxiliaryInputChannel == null)
         {
            throw new ArgumentNullException(nameof(auxiliaryInputChannel));
         }
         PhysicalValue maxFullDisplayValue = auxiliaryInputChannel.EngineeringDcMeasurementRange?.MaximumPhysicalValue;
         return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, maxFullDisplayValue);
      }

      public static PhysicalValue GetMinFullDisplayValue(this IMpc4g2AuxiliaryInputChannel auxiliaryInputChannel, int integrationCount, PhysicalValue highPassCutOffFrequency, Rectifier rectifier, bool convertToEngineeringUnit = true)
      {
         if (auxiliaryInputChannel == null)
         {
            throw new ArgumentNullException(nameof(auxiliaryInputChannel));
         }
         PhysicalValue minFullDisplayValue = auxiliaryInputChannel.EngineeringDcMeasurementRange?.MinimumPhysicalValue;
         // An RMS or peak-to-peak rectifier replaces the lower limit with zero in the same unit,
         // so a range of -10 to 10 V gives a minimum of 0 V before integration. A null rectifier
         // leaves the minimum unchanged.
         if (minFullDisplayValue != null && (Equals(SystemRectifierProvider.Family.Rms, rectifier?.Family)
            || Equals(SystemRectifierProvider.Family.PeakPeak, rectifier?.Family)))
         {
            minFullDisplayValue = new PhysicalValue((float)0.0, minFullDisplayValue.Unit, false);
         }
         return LantariaMath.GetIntegratedValue(integrationCount, highPassCutOffFrequency, minFullDisplayValue);
      }
   }
}
