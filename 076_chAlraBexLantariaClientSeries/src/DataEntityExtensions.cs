using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Series;

/// <summary>
/// Provides extension methods for retrieving amplitude range information from data entities.
/// </summary>
/// <remarks>
/// This class contains helper methods to access amplitude limit values from
/// <see cref="IStaticDataEntity"/> implementations, converting them to the entity's measured data rectifier.
/// </remarks>
public static class DataEntityExtensions
{
    /// <summary>
    /// Attempts to get the min and max full display values from the speed reference data entity of the specified static data entity.
    /// </summary>
    /// <param name="staticDataEntity">The static data entity from which to retrieve the amplitude range.</param>
    /// <param name="minFdsValue">When this method returns, contains the minimum amplitude value in the measured rectifier format.</param>
    /// <param name="maxFsdValue">When this method returns, contains the maximum amplitude value in the measured rectifier format.</param>
    /// <returns><c>true</c> if the amplitude range was successfully retrieved; otherwise, <c>false</c>.</returns>
    public static bool TryGetMinMaxRotationSpeedFullDispayValuesInMeasuredRectifier(this IDataEntity staticDataEntity, out float minFdsValue, out float maxFsdValue)
    {
        // Only the speed reference entity's range is used, not the range of the entity passed in.
        IScalarDataEntity speedReferenceDataEntity = staticDataEntity.SpeedReference;
        if (speedReferenceDataEntity == null)
        {
            // Without a speed reference both outputs are NaN and the method returns false.
            minFdsValue = float.NaN;
            maxFsdValue = float.NaN;
            return false;
        }

        // The source and target rectifier are both the speed reference's own, so any rectifier
        // conversion happens within that one entity.
        speedReferenceDataEntity.GetMinMaxAmplitudeFullDispayValues(speedReferenceDataEntity.MeasuredDataRectifier, out minFdsValue, out maxFsdValue);
        return true;
    }
}
