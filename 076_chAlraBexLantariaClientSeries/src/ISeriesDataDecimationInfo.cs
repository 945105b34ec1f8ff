/*
 * Reports a series' point count before and after decimation, and whether decimation applied.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface ISeriesDataDecimationInfo
    {
        #region Public Properties

        int DecimatedCount { get; }

        int UndecimatedCount { get; }

        bool IsDataDecimated { get; }

        #endregion
    }
}
