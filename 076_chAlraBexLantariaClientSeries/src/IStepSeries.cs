/*
 * Series whose values in a given dimension form steps: step value ranges, a step size, and a
 * Try-style check of whether values increase.
 */
namespace ch.AlraBex.Lantaria.Client.Series
{
    public interface IStepSeries
    {
        #region Public Methods

        StepValueRange<T>[] GetStepValueRanges<T>(ISeriesDimension dimension);

        T GetStepSize<T>(ISeriesDimension dimension);

        bool TryGetAreValuesIncreasing(ISeriesDimension dimension, out bool areValuesIncreasing);

        #endregion
    }
}
