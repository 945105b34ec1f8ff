/*
 * Reads the configured minimum and maximum full-display frequencies of a frequency-line entity,
 * each converted to its reference unit, with no rectifier step.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

internal static class FrequencyLineDataEntityExtensions
{
    public static void GetMinMaxFrequencyFullDispayValues(this IFrequencyLineDataEntity frequencyLineDataEntity, out float minFdsValue, out float maxFsdValue)
    {
        minFdsValue = frequencyLineDataEntity.FrequencyMinFullDisplayValue.ConvertToReference().Value;
        maxFsdValue = frequencyLineDataEntity.FrequencyMaxFullDisplayValue.ConvertToReference().Value;
    }
}
