/*
 * Reads aggregate data for one series dimension: its minimum and maximum values, plain or Fsd,
 * plus a call that forces values to be recalculated.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface ISeriesDimensionExtractor
    {
        #region Public Properties

        ISeriesDimension SeriesDimension { get; }

        #endregion

        #region Public Methods

        bool GetValueRange<T>(out T minValue, out T maxValue);

        bool GetValueRangeFsd(out float minValue, out float maxValue);

        void ForceRecalculateValues();

        #endregion
    }
}
