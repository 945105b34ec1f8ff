using System;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers;
using ch.AlraBex.Lantaria.Configuration.Utils.Helpers.PhysicalValueDecimals;

namespace ch.AlraBex.Lantaria.Common.Configuration.Items.Data
{
   /// <summary>
   /// Helper for static data item representation.
   /// </summary>
   public static class StaticDataItemHelper
   {
      /// <summary>
      /// Gets the text representation of the static data item.
      /// </summary>
      /// <param name="staticDataItem">The static data item.</param>
      /// <returns>Text representation of item.</returns>
      public static string GetTextRepresentation(this ILantariaStaticDataItem staticDataItem)
         => staticDataItem switch
         {
            ILantariaScalarDataItem scalarDataItem => scalarDataItem.GetTextRepresentation(),
            ILantariaPhasorDataItem phasorDataItem => phasorDataItem.GetTextRepresentation(),
            ILantariaVectorDataItem vectorDataItem => vectorDataItem.GetTextRepresentation(),
            ILantariaFrequencyLineDataItem frequencyLineDataItem => frequencyLineDataItem.GetTextRepresentation(),
            // this should never happen
            _ => throw new ArgumentOutOfRangeException(nameof(staticDataItem))
         };

      /// <summary>
      /// Gets the text representation of the scalar data item.
      /// </summary>
      /// <param name="scalarDataItem">The scalar data item.</param>
      /// <param name="amplitudeUnit">
      /// Optional unit change to apply to the amplitude before getting the text representation.
      /// If <c>null</c>, the unit of the configuration is used (<see cref="IDataEntity.DefaultUnit"/>).
      /// </param>
      /// <returns>Text representation of item.</returns>
      public static string GetTextRepresentation(this ILantariaScalarDataItem scalarDataItem, Unit amplitudeUnit = default)
         => GetAmplitudeText(scalarDataItem, amplitudeUnit);

      /// <summary>
      /// Gets the text representation of the vector data item.
      /// </summary>
      /// <param name="vectorDataItem">The vector data item.</param>
      /// <returns>Text representation of item.</returns>
      /// <remarks>
      /// The units used are the same as the ones for the actual displaying of the data items on averaging, limit or current value tables.
      /// </remarks>
      public static string GetTextRepresentation(this ILantariaVectorDataItem vectorDataItem)
         => GetAmplitudeText(vectorDataItem) + " | " + GetPhaseText(vectorDataItem);

      /// <summary>
      /// Gets the text representation of the frequency line data item.
      /// </summary>
      /// <param name="frequencyLineDataItem">The frequency line data item.</param>
      /// <returns>Text representation of item.</returns>
      public static string GetTextRepresentation(this ILantariaFrequencyLineDataItem frequencyLineDataItem)
         => GetAmplitudeText(frequencyLineDataItem) + " | " + GetFrequencyText(frequencyLineDataItem);

      /// <summary>
      /// Gets the text representation of the phasor data item.
      /// </summary>
      /// <param name="phasorDataItem">The phasor data item.</param>
      /// <returns>Text representation of item.</returns>
      /// <remarks>
      /// The units used are the same as the ones for the actual displaying of the data items on averaging, limit or current value tables.
      /// </remarks>
      public static string GetTextRepresentation(this ILantariaPhasorDataItem phasorDataItem)
         => $"{GetAmplitudeText(phasorDataItem)} | {GetPhaseText(phasorDataItem)} | {GetFrequencyText(phasorDataItem)}";

      /// <summary>
      /// Builds the amplitude text. The order is fixed: rectifier conversion, then unit conversion,
      /// then decimals, because ConvertFromReference expects a value in the reference unit.
      /// </summary>
      private static string GetAmplitudeText(ILantariaStaticDataItem staticDataItem, Unit unit = default)
      {
         // A null unit falls back to the configuration's default unit, so callers that pass no
         // unit get the same unit the tables use.
         if (unit == null)
         {
            unit = staticDataItem.Configuration.DefaultUnit;
         }

         var amplitude = staticDataItem.GetAmplitude();
         // The amplitude is converted only when both rectifiers are set and differ. If either one
         // is missing, the raw amplitude is kept and the preferred rectifier is still passed on to
         // the text.
         var measuredDataRectifier = staticDataItem.Configuration.MeasuredDataRectifier;
         var preferredRectifier = staticDataItem.Configuration.PreferredRectifier;

         // rectifier conversion
         if (measuredDataRectifier != null && preferredRectifier != null && !measuredDataRectifier.Equals(preferredRectifier))
         {
            amplitude = measuredDataRectifier.ConvertTo(preferredRectifier, amplitude);
         }

         amplitude = unit.ConvertFromReference(amplitude);

         // Configured decimals take priority. The display range is consulted only when nothing is
         // configured for this item.
         var physicalValueDecimalManager = PhysicalValueDecimalManager.Instance;

         // Get configured number of decimals.
         if (!physicalValueDecimalManager.TryGetNumberOfDecimals(staticDataItem, out var decimals))
         {
            // The range is converted into the same display unit as the value, so the decimal count
            // matches the number actually shown. Two decimals are used when there is no range or
            // it is invalid.
            decimals = TryGetAmplitudeFullDisplayRange(staticDataItem, unit, out var fullDisplayRange)
                          ? CalculationHelper.CalculateDecimalCount(fullDisplayRange!.Min, fullDisplayRange.Max)
                          : 2;
         }

         return ValueTextHelper.GetValueUnitAndRectifierText(amplitude, unit, preferredRectifier, decimals);
      }

      /// <summary>
      /// The phase has its own rectifier pair and always uses the phase quantity's default unit,
      /// not the amplitude unit passed by the caller.
      /// </summary>
      private static string GetPhaseText(ILantariaVectorDataItem vectorDataItem)
      {
         var phase = vectorDataItem.Value.Phase;
         var measuredDataRectifier = vectorDataItem.Configuration.PhaseMeasuredDataRectifier;
         var preferredRectifier = vectorDataItem.Configuration.PhasePreferredRectifier;
         var phaseUnit = vectorDataItem.Configuration.PhasePhysicalQuantity.DefaultUnit;

         // rectifier conversion
         if (measuredDataRectifier != null)
         {
            // Unlike the amplitude, this conversion runs whenever the measured rectifier is set,
            // even when the preferred rectifier is null or equal to it.
            phase = measuredDataRectifier.ConvertTo(preferredRectifier, phase);
         }

         phase = phaseUnit.ConvertFromReference(phase);

         // get default number of decimals
         const int decimals = 2;

         // Phase decimals are always fixed at two. No configured settings or display range are
         // used here.
         return ValueTextHelper.GetValueUnitAndRectifierText(phase, phaseUnit, preferredRectifier, decimals);
      }

      private static string GetFrequencyText(ILantariaFrequencyLineDataItem frequencyLineDataItem)
      {
         // The frequency has no rectifier, so only the unit conversion is applied and the text
         // carries a value and unit only.
         var frequency = frequencyLineDataItem.Value.Frequency;
         var frequencyUnit = frequencyLineDataItem.Configuration.FrequencyPhysicalQuantity.DefaultUnit;

         // Conversion to target unit
         frequency = frequencyUnit.ConvertFromReference(frequency);

         // Get number of decimals from the full display range.
         var decimals = TryGetFrequencyFullDisplayRange(frequencyLineDataItem, frequencyUnit, out var fullDisplayRange)
                           ? CalculationHelper.CalculateDecimalCount(fullDisplayRange!.Min, fullDisplayRange.Max)
                           : 2;

         // The frequency decimals come only from its full display range. There is no lookup of
         // configured decimals, as there is for the amplitude.
         return ValueTextHelper.GetValueAndUnitText(frequency, frequencyUnit, decimals);
      }

      /// <summary>
      /// Returns false when the configuration or either display bound is missing, when unit
      /// conversion throws, or when the resulting range is not valid. In every false case the out
      /// value is default.
      /// </summary>
      private static bool TryGetAmplitudeFullDisplayRange(
         ILantariaStaticDataItem staticDataItem,
         Unit unit,
         out FloatRange? fullDisplayRange)
      {
         var staticDataEntity = staticDataItem.Configuration;

         if (staticDataEntity is null ||
             staticDataEntity.MinFullDisplayValue == null || staticDataEntity.MaxFullDisplayValue == null)
         {
            fullDisplayRange = default;
            return false;
         }

         try
         {
            // Both bounds are converted into the target unit before the range is built, so the
            // decimal count fits the displayed magnitude. For example, a range stated in another
            // unit of the same quantity gives a different decimal count once converted.
            fullDisplayRange = new FloatRange(
               staticDataEntity.MinFullDisplayValue.ConvertTo(unit).Value,
               staticDataEntity.MaxFullDisplayValue.ConvertTo(unit).Value);

            // An invalid range is handed back but reported as false, so callers must not use it
            // and instead fall back to two decimals.
            return fullDisplayRange.IsValid;
         }
         catch
         {
            // conversion failed
            fullDisplayRange = default;
            // Any conversion exception is swallowed here, so a bad range configuration only
            // affects the decimals and never stops the text from being produced.
            return false;
         }
      }

      /// <summary>
      /// Same rules as for the amplitude range, but read from the frequency bounds of the
      /// configuration.
      /// </summary>
      private static bool TryGetFrequencyFullDisplayRange(
         ILantariaFrequencyLineDataItem frequencyLineDataItem,
         Unit unit,
         out FloatRange? fullDisplayRange)
      {
         var frequencyLineDataEntity = frequencyLineDataItem.Configuration;

         if (frequencyLineDataEntity is null ||
             frequencyLineDataEntity.FrequencyMinFullDisplayValue == null ||
             frequencyLineDataEntity.FrequencyMaxFullDisplayValue == null)
         {
            fullDisplayRange = default;
            return false;
         }

         try
         {
            fullDisplayRange = new FloatRange(
               frequencyLineDataEntity.FrequencyMinFullDisplayValue.ConvertTo(unit).Value,
               frequencyLineDataEntity.FrequencyMaxFullDisplayValue.ConvertTo(unit).Value);

            return fullDisplayRange.IsValid;
         }
         catch
         {
            // conversion failed
            fullDisplayRange = default;
            return false;
         }
      }
   }
}
