using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines the baseline series.
    /// </summary>
    public interface IBaselineSeries : ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable
    {
        /// <summary>
        /// Will occur when the baseline data has updated.
        /// </summary>
        event EventHandler<IBaselineSeries, System.EventArgs> BaselineDataChanged;

        /// <summary>
        /// Gets a value indicating if the baseline is defined or not.
        /// </summary>
        bool IsBaselineDefined { get; }

        /// <summary>
        /// Gets the baseline value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="value">The baseline value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetBaselineValue(double index, ISeriesDimensionFloat dimension, out float value);

        /// <summary>
        /// Gets the baseline FSD value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="value">The baseline value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value);

        /// <summary>
        /// Gets all the baseline value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <returns>The baseline value.</returns>
        float[] GetBaselineValues(ISeriesDimensionFloat dimension);

        /// <summary>
        /// Gets all the baseline FSD value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <returns>The baseline value.</returns>
        float[] GetBaselineFsdValues(ISeriesDimensionFloat dimension);

        /// <summary>
        /// Gets the baseline deviation value in amplitude at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation value.</param>
        /// <param name="value">The baseline deviation value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value);

        /// <summary>
        /// Gets the baseline deviations value, in amplitude, for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation values.</param>
        /// <returns>The baseline deviation values.</returns>
        float[] GetBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        /// <summary>
        /// Gets the baseline deviation FSD value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation value.</param>
        /// <param name="value">The baseline deviation FSD value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value);

        /// <summary>
        /// Gets the baseline deviations FSD value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation values.</param>
        /// <returns>The baseline deviation FSD values.</returns>
        float[] GetBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        /// <summary>
        /// Tries to get the baseline deviation amplitude at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="baseDimension">The series dimension.</param>
        /// <param name="amplitudeValue">The amplitude value.</param>
        /// <returns><c>true</c> if the deviation value could be computed; otherwise, <c>false</c>.</returns>
        bool TryGetBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float amplitudeValue);

        /// <summary>
        /// Determines the data range of the specified dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value.</param>
        /// <param name="maxValue">The maximum data bounds value.</param>
        /// <returns><c>true</c> if the data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data FSD range of the specified dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value.</param>
        /// <param name="maxValue">The maximum data bounds value.</param>
        /// <returns><c>true</c> if the FSD data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data range of the specified dimension for the deviation values.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value.</param>
        /// <param name="maxValue">The maximum data bounds value.</param>
        /// <returns><c>true</c> if the data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data FSD range of the specified dimension for the deviation values.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value.</param>
        /// <param name="maxValue">The maximum data bounds value.</param>
        /// <returns><c>true</c> if the FSD data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Updates the baseline value for the ordered element at a given <paramref name="index"/>
        /// </summary>
        /// <param name="index">The index.</param>
        void SetBaseline(double index);

        /// <summary>
        /// Gets a value indicating if the baseline deviation is available for a specific <paramref name="displayMode"/>.
        /// </summary>
        /// <param name="displayMode">The display mode.</param>
        /// <returns><c>True</c>, when available; otherwise, <c>False</c>.</returns>
        bool IsBaselineDeviationAvailable(Common.Configuration.SamplingMode displayMode);

        /// <summary>
        /// Determines whether the units group for the baseline data and the units group of the data item are equal..
        /// </summary>
        /// <returns><c>true</c> if the items are equal, <c>false</c> otherwise.</returns>
        bool AreBaselineUnitsGroupAndDataEntityUnitsGroupEqual();
    }
}
