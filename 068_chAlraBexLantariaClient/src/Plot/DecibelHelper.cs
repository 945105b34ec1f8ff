/*
 * Supplies the manual decibel reference level that spectrum series start with. It looks up a level
 * configured for the entity's physical quantity in the shared plot settings and re-expresses it in
 * the requested unit. Without a quantity or a matching entry it returns 1.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Plot.Settings;
using ch.AlraBex.Lantaria.Settings;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public static class DecibelHelper
    {
        public const float DEFAULT_DECIBEL_MANUAL_REFERENCE = 1f;
        public const float DEFAULT_DECIBEL_AUTO_REFERENCE = 1f;

        public static float GetDefaultDecibelManualReferenceLevel(PhysicalQuantity physicalQuantity, Unit unit)
        {
            if (physicalQuantity == null)
                return DEFAULT_DECIBEL_MANUAL_REFERENCE;
            var referenceLevel = GeneralPlotSettings.Instance.ReferenceLevels.ManualReferenceLevels.FirstOrDefault(l => l.PhysicalQuantity == physicalQuantity);
            if (referenceLevel != null)
            {
                // The stored value is first converted into the reference unit and then into the
                // caller's unit, so a level kept in one unit comes back in the unit the series
                // uses.
                var dataReference = referenceLevel.Unit.ConvertToReference(referenceLevel.Value);
                return unit.ConvertFromReference(dataReference);
            }
            return DEFAULT_DECIBEL_MANUAL_REFERENCE;
        }
    }
}
