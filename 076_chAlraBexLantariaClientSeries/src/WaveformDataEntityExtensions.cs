using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides extension methods for retrieving amplitude range information from waveform data entities.
/// </summary>
/// <remarks>
/// This class contains helper methods to access amplitude limit values from
/// different waveform data entity implementations, with automatic rectifier conversion
/// when a target rectifier is specified.
/// </remarks>
public static class WaveformDataEntityExtensions
{
    /// <summary>
    /// Gets the minimum and maximum amplitude values from the waveform data entity in the specified target rectifier.
    /// </summary>
    /// <remarks>
    /// This method automatically handles rectifier conversion from the preferred rectifier to the target rectifier.
    /// The values are converted to reference unit values before rectifier conversion is applied.
    /// </remarks>
    /// <param name="waveformDataEntity">The waveform data entity from which to retrieve the amplitude range.</param>
    /// <param name="targetRectifier">The target rectifier to convert the amplitude values to. Can be <see langword="null"/> to skip the rectifier conversion.</param>
    /// <param name="minFdsValue">When this method returns, contains the minimum amplitude value in the target rectifier format.</param>
    /// <param name="maxFsdValue">When this method returns, contains the maximum amplitude value in the target rectifier format.</param>
    public static void GetMinMaxAmplitudeFullDispayValues(this IWaveformDataEntity waveformDataEntity, Rectifier targetRectifier, out float minFdsValue, out float maxFsdValue)
    {
        // Both limits are taken in the reference unit before any rectifier step, since the
        // conversion expects reference values.
        minFdsValue = waveformDataEntity.MinFullDisplayValue.ConvertToReference().Value;
        maxFsdValue = waveformDataEntity.MaxFullDisplayValue.ConvertToReference().Value;
        Rectifier sourceRectifier = waveformDataEntity.PreferredRectifier;

        // A null target rectifier, or a null preferred rectifier, leaves the values in the
        // preferred rectifier unchanged.
        if (sourceRectifier != null && targetRectifier != null)
        {
            // Min and max are converted separately, so a non-linear rectifier mapping could
            // reorder them.
            minFdsValue = sourceRectifier.ConvertTo(targetRectifier, minFdsValue);
            maxFsdValue = sourceRectifier.ConvertTo(targetRectifier, maxFsdValue);
        }
    }
}
