/*
 * Reads a rotor entity's minimum and maximum full-display amplitudes in the reference unit, then
 * converts both from the entity's preferred rectifier to the caller's target rectifier.
 */
using global::ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

internal static class RotorDataEntityExtensions
{
    public static void GetMinMaxAmplitudeFullDispayValues(this IRotorDataEntity rotorDataEntity, Rectifier targetRectifier, out float minFdsValue, out float maxFsdValue)
    {
        minFdsValue = rotorDataEntity.MinFullDisplayValue.ConvertToReference().Value;
        maxFsdValue = rotorDataEntity.MaxFullDisplayValue.ConvertToReference().Value;

        Rectifier sourceRectifier = rotorDataEntity.PreferredRectifier;
        // If either rectifier is null, the two outputs are returned as the unconverted
        // reference-unit values.
        if (sourceRectifier != null && targetRectifier != null) {
            minFdsValue = sourceRectifier.ConvertTo(targetRectifier, minFdsValue);
            maxFsdValue = sourceRectifier.ConvertTo(targetRectifier, maxFsdValue);
        }
    }
}
