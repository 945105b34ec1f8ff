/*
 * Returns a static entity's minimum and maximum full-display amplitudes in the reference unit,
 * converted from its preferred rectifier to the requested target rectifier.
 */
using global::ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

internal static class StaticDataEntityExtensions
{
    public static void GetMinMaxAmplitudeFullDispayValues(this IStaticDataEntity staticDataEntity, Rectifier targetRectifier, out float minFdsValue, out float maxFsdValue)
    {
        minFdsValue = staticDataEntity.MinFullDisplayValue.ConvertToReference().Value;
        maxFsdValue = staticDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

        Rectifier sourceRectifier = staticDataEntity.PreferredRectifier;
        // Conversion is skipped when either rectifier is null, leaving the plain reference-unit
        // values in both outputs.
        if (sourceRectifier != null && targetRectifier != null) {
            minFdsValue = sourceRectifier.ConvertTo(targetRectifier, minFdsValue);
            maxFsdValue = sourceRectifier.ConvertTo(targetRectifier, maxFsdValue);
        }
    }
}
