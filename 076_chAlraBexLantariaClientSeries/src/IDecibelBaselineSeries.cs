using System;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines the decibel baseline series.
    /// </summary>
    public interface IDecibelBaselineSeries : IBaselineSeries, ISeries1Index, IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable
    {
        /// <summary>
        /// Gets the decibel baseline value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="value">The decibel baseline value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDecibelBaselineValue(double index, ISeriesDimensionFloat dimension, out float value);

        /// <summary>
        /// Gets the decibel baseline FSD value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="value">The decibel baseline value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDecibelBaselineFsdValue(double index, ISeriesDimensionFloat dimension, out float value);

        /// <summary>
        /// Gets all the decibel baseline value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <returns>The decibel baseline values.</returns>
        float[] GetDecibelBaselineValues(ISeriesDimensionFloat dimension);

        /// <summary>
        /// Gets all the decibel baseline FSD value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <returns>The decibel baseline values.</returns>
        float[] GetDecibelBaselineFsdValues(ISeriesDimensionFloat dimension);

        /// <summary>
        /// Gets the decibel baseline deviation value in amplitude at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation value.</param>
        /// <param name="value">The decibel baseline deviation value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDecibelBaselineDeviationValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value);

        /// <summary>
        /// Gets the decibel baseline deviations value, in amplitude, for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation values.</param>
        /// <returns>The decibel baseline deviation values.</returns>
        float[] GetDecibelBaselineDeviationValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        /// <summary>
        /// Gets the decibel baseline deviation FSD value at a given <paramref name="index"/> for a specific dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation value.</param>
        /// <param name="value">The decibel baseline deviation FSD value.</param>
        /// <returns><c>True</c>, on success; otherwise, <c>False</c>.</returns>
        bool GetDecibelBaselineDeviationFsdValue(double index, ISeriesDimensionFloat dimension, ISeriesDimension baseDimension, out float value);

        /// <summary>
        /// Gets the decibel baseline deviations FSD value for a specific dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="baseDimension">The dimension to use for conputing the deviation values.</param>
        /// <returns>The decibel baseline deviation FSD values.</returns>
        float[] GetDecibelBaselineDeviationFsdValues(ISeriesDimensionFloat dimension, ISeriesDimension baseDimension);

        /// <summary>
        /// Tries to get the baseline deviation amplitude in decibels at the specified index.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="baseDimension">The series dimension.</param>
        /// <param name="decibelAmplitudeValue">The amplitude value in decibels.</param>
        /// <returns><c>true</c> if the deviation value could be computed; otherwise, <c>false</c>.</returns>
        bool TryGetDecibelBaselineDeviationAmplitude(int index, ISeriesDimension baseDimension, out float decibelAmplitudeValue);

        /// <summary>
        /// Determines the data range in decibels of the specified dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value in decibels.</param>
        /// <param name="maxValue">The maximum data bounds value in decibels.</param>
        /// <returns><c>true</c> if the data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetDecibelBaselineValueRange(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data FSD range in decibels of the specified dimension.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value in decibels.</param>
        /// <param name="maxValue">The maximum data bounds value in decibels.</param>
        /// <returns><c>true</c> if the FSD data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetDecibelBaselineValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data range in decibels of the specified dimension for the decibel deviation values.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value in decibels.</param>
        /// <param name="maxValue">The maximum data bounds value in decibels.</param>
        /// <returns><c>true</c> if the data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetDecibelBaselineDeviationValueRange(ISeriesDimension dimension, out float minValue, out float maxValue);

        /// <summary>
        /// Determines the data FSD range in decibels of the specified dimension for the decibel deviation values.
        /// </summary>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="minValue">The minimum data bounds value in decibels.</param>
        /// <param name="maxValue">The maximum data bounds value in decibels.</param>
        /// <returns><c>true</c> if the FSD data values could be determined; otherwise, <c>false</c>.</returns>
        bool GetDecibelBaselineDeviationValueRangeFsd(ISeriesDimension dimension, out float minValue, out float maxValue);
    }
}
