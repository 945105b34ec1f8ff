namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines an extractor of series dimensions for series with a fixed step between the indices and the corresponding values.
    /// </summary>
    public interface IFixedStepSeriesSeriesDimensionExtractor : IStepSeriesSeriesDimensionExtractor
    {
        /// <summary>
        /// Gets the step size.
        /// </summary>
        /// <typeparam name="T">The type of the step.</typeparam>
        /// <returns>The step size.</returns>
        T GetStepSize<T>();

        /// <summary>
        /// Returns a value indicating whether the X- values increase or decrease for increasing indices.
        /// </summary>
        bool AreValuesIncreasing();
    }
}
