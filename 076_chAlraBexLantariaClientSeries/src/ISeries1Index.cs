using System;
using System.Collections.Generic;

using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;

namespace ch.AlraBex.Lantaria.Client.Series
{
    /// <summary>
    /// Defines a series that can be ordered by a number index.
    /// </summary>
    public interface ISeries1Index : IDataSeries, IEquatable<IDataSeries>, ISeries, IDisposable
    {
        /// <summary>
        /// Carries the indices of the points that changed. AllPointsUpdated and AllPointsRemoved
        /// cover whole-series changes without listing indices.
        /// </summary>
        event EventHandler<MultipleOrderedItemsEventsArgs<int>> PointsChanged;

        event EventHandler AllPointsUpdated;

        event EventHandler AllPointsRemoved;

        /// <summary>
        /// Gets the count of points.
        /// </summary>
        int PointCount { get; }

        /// <summary>
        /// Gets the <see cref="ISeriesDimension"/> value of the data point at the specified index.
        /// The index has the possibility to use the decimal part to represent the next sample.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="value">The value.</param>
        /// <returns></returns>
        bool GetValue<T>(double index, ISeriesDimension dimension, out T value);

        /// <summary>
        /// Gets the <see cref="ISeriesDimension"/> value of the data point at the specified index within a given range of indexes.
        /// The index has the possibility to use the decimal part to represent the next sample.
        /// </summary>
        /// <typeparam name="T">The type of the value.</typeparam>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="beginIndex">The begin index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <param name="value">The value.</param>
        /// <returns><c>true</c>, if the data point could be found within the given range of indexes; otherwise, <c>false</c>.</returns>
        bool GetValue<T>(double index, ISeriesDimension dimension, int beginIndex, int endIndex, out T value);

        /// <summary>
        /// Gets the <see cref="ISeriesDimension"/> values.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="dimension">The series dimension.</param>
        /// <returns>An array of values.</returns>
        T[] GetValues<T>(ISeriesDimension dimension);

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> value as Full Scale Display of the value at the specified index.
        /// The index has the possibility to use the decimal part to represent the next sample.
        /// </summary>        
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="fsdValue">The FSD value.</param>
        /// <returns></returns>
        bool GetFsdValue(double index, ISeriesDimension dimension, out float fsdValue);

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> value as Full Scale Display of the value at the specified index within a given range of indexes.
        /// The index has the possibility to use the decimal part to represent the next sample.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="beginIndex">The begin index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <param name="fsdValue">The FSD value.</param>
        /// <returns><c>true</c>, if the data point could be found within the given range of indexes; otherwise, <c>false</c>.</returns>
        bool GetFsdValue(double index, ISeriesDimension dimension, int beginIndex, int endIndex, out float fsdValue);

        /// <summary>
        /// Gets the <see cref="ISeriesDimensionFloat"/> values as Full Scale Display of a given dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>An array of values.</returns>
        float[] GetFsdValues(ISeriesDimension dimension);

        /// <summary>
        /// Maps cursor values to a fractional index. The returned IndexMode tells how the index was
        /// resolved.
        /// </summary>
        IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, out double index);

        /// <summary>
        /// Same as above, but the search is limited to the indices from beginIndex to endIndex.
        /// </summary>
        IndexMode GetIndex(CursorDataPointValues cursorDataPointValues, int beginIndex, int endIndex, out double index);

        /// <summary>
        /// Gets a decibel value of the data point at the specified index within a given dimension.
        /// </summary>
        /// <typeparam name="T">The value type</typeparam>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="decibelValue">The value in decibels.</param>
        /// <returns><c>true</c>, on success; otherwise, <c>false</c>.</returns>
        bool GetDecibelValue<T>(double index, ISeriesDimension dimension, out T decibelValue);

        /// <summary>
        /// Gets decibel values of a dimension.
        /// </summary>
        /// <typeparam name="T">The value type.</typeparam>
        /// <param name="dimension">The dimension.</param>
        /// <returns>An array of values.</returns>
        T[] GetDecibelValues<T>(ISeriesDimension dimension);

        /// <summary>
        /// Gets the full scale display (FSD) decibel value at the specified index on the specified dimension.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="dimension">The series dimension.</param>
        /// <param name="decibelFsdValue">The value in decibels.</param>
        /// <returns><c>true</c>, on success; otherwise, <c>false</c>.</returns>
        bool GetDecibelFsdValue(double index, ISeriesDimension dimension, out float decibelFsdValue);

        /// <summary>
        /// Gets all full scale display (FSD) decibel values for the specified dimension.
        /// </summary>
        /// <param name="dimension">The dimension.</param>
        /// <returns>An array of values.</returns>
        float[] GetDecibelFsdValues(ISeriesDimension dimension);

        /// <summary>
        /// Computes the amplitude at a given index.
        /// </summary>
        /// <param name="index">The element's index.</param>
        /// <param name="amplitudeValue">The calculated amplitude in the actual dimension Y-unit.</param>
        /// <returns>True if the amplitude could be calculated; otherwise, false.</returns>
        bool TryGetAmplitude(int index, out float amplitudeValue);

        /// <summary>
        /// The quality at a fractional index, which GetQualityErrors can explain.
        /// </summary>
        LantariaQuality GetQuality(double index);

        IEnumerable<string> GetQualityErrors(double index);

        /// <summary>
        /// States at a single index. The overload with two indices covers the interval between
        /// them.
        /// </summary>
        IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates(double index, bool interpolate);

        IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates(double index1, double index2, bool interpolate);

        /// <summary>
        /// Checks a fractional index against the given lower and upper limits. Navigation methods
        /// below take the same limits.
        /// </summary>
        bool IsIndexInRange(double index, double lowerIndexLimit, double upperIndexLimit);

        /// <summary>
        /// Try to retrieve the artifitial delta values, i.e. the min- and max-index between all dimensions.
        /// </summary>
        /// <param name="dimensionRanges">The dimension ranges.</param>
        /// <param name="indexOfMin">The index of min.</param>
        /// <param name="indexOfMax">The index of max.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetIndexOfMinMaxAmplitudeInRange(IEnumerable<ISeriesDimensionRange> dimensionRanges, out int indexOfMin, out int indexOfMax);

        /// <summary>
        /// Try to retrieve the min- and max-index within a dimension-specific range.
        /// </summary>
        /// <param name="begin">The begin of the range (x-value).</param>
        /// <param name="end">The end of the range (x-value).</param>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="indexOfMin">The index of min.</param>
        /// <param name="indexOfMax">The index of max.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetIndexOfMinMaxInRange(float begin, float end, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax);

        /// <summary>
        /// Try to retrieve the min- and max-index within a dimension-specific range.
        /// </summary>
        /// <param name="begin">The begin of the range (x-value).</param>
        /// <param name="end">The end of the range (x-value).</param>
        /// <param name="beginIndex">The start index.</param>
        /// <param name="endIndex">The end index.</param>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="indexOfMin">The index of min.</param>
        /// <param name="indexOfMax">The index of max.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetIndexOfMinMaxInRange(float begin, float end, int beginIndex, int endIndex, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax);

        /// <summary>
        /// Try to retrieve the min- and max-index for the specified time dimension.
        /// </summary>
        /// <param name="begin">The begin timestamp of the range (x-value).</param>
        /// <param name="end">The end timestamp of the range (x-value).</param>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="indexOfMin">The index of min.</param>
        /// <param name="indexOfMax">The index of max.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetIndexOfMinMaxInRange(DateTime begin, DateTime end, SeriesDimensionType seriesDimensionType, out int indexOfMin, out int indexOfMax);

        /// <summary>
        /// Determines whether the Y value at the specified index is in series dimension range.
        /// </summary> 
        /// <param name="index">The index.</param>
        /// <param name="seriesDimensionRange">The series dimension range.</param>
        /// <returns>
        /// <c>true</c> if the value at the specified index is in series dimension range; otherwise, <c>false</c>.
        /// </returns>
        bool IsValueAtIndexInSeriesDimensionRange(int index, ISeriesDimensionRange seriesDimensionRange);

        /// <summary>
        /// Returns a value indicating whether the cursor for the specified dimension is at the beginning of valid indices.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="index">The index.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <returns><c>true</c> if the cursor for the specified dimension is at the beginning of valid indices; otherwise, <c>false</c></returns>
        bool IsIndexAtBeginning(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit);

        /// <summary>
        /// Returns a value indicating whether the cursor for the specified dimension is at the end of valid indices.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="index">The index.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <returns><c>true</c> if the cursor for the specified dimension is at the end of valid indices; otherwise, <c>false</c></returns>
        bool IsIndexAtEnd(SeriesDimensionType seriesDimensionType, double index, double lowerIndexLimit, double upperIndexLimit);

        /// <summary>
        /// Try to get the beginning index of all dimensions.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <param name="beginningIndex">The beginning index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetBeginningIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double beginningIndex);

        /// <summary>
        /// Try to get the end index of all dimensions.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <param name="endIndex">The end index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetEndIndex(SeriesDimensionType seriesDimensionType, double lowerIndexLimit, double upperIndexLimit, out double endIndex);

        /// <summary>
        /// Try to get the next index of the dimension to be moved.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="currentIndex">The current index.</param>
        /// <param name="nextIndex">The next index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double nextIndex);

        /// <summary>
        /// Try to get the next index of the dimension to be moved.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="currentIndex">The current index.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <param name="nextIndex">The next index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetNextIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double nextIndex);

        /// <summary>
        /// Try to get the previous index of the dimension to be moved.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="currentIndex">The current index.</param>
        /// <param name="previousIndex">The previous index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, out double previousIndex);

        /// <summary>
        /// Try to get the previous index of the dimension to be moved.
        /// </summary>
        /// <param name="seriesDimensionType">The series dimension.</param>
        /// <param name="currentIndex">The current index.</param>
        /// <param name="lowerIndexLimit">The lower index limit.</param>
        /// <param name="upperIndexLimit">The upper index limit.</param>
        /// <param name="previousIndex">The previous index.</param>
        /// <returns>True, on success; otherwise, false.</returns>
        bool TryGetPreviousIndex(SeriesDimensionType seriesDimensionType, double currentIndex, double lowerIndexLimit, double upperIndexLimit, out double previousIndex);
    }
}
