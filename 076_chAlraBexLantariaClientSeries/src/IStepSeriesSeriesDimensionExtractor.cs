/*
 * Extractor form of GetStepValueRanges, which takes no dimension argument.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IStepSeriesSeriesDimensionExtractor
    {
        #region Public Methods

        StepValueRange<T>[] GetStepValueRanges<T>();

        #endregion
    }
}
