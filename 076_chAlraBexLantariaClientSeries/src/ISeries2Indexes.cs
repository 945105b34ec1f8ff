/*
 * Defines a data series addressed by two indexes, built on IDataSeries. A position is a pair of
 * double indexes, and an ISeriesDimension argument picks which quantity is read. Reads come in
 * plain, Fsd, decibel and decibel Fsd forms, either as one value at a position or as an array at
 * one given index. GetIndexes turns two cursor data point values into an index and an IndexMode
 * for each axis. Other methods return quality, quality errors and machine unit states at a
 * position, and the minimum and maximum amplitude positions within dimension ranges.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Range;

namespace ch.AlraBex.Lantaria.Client.Series
{
    using ch.AlraBex.Lantaria;

    public interface ISeries2Indexes : IDataSeries
    {
        #region Public Properties

        SeriesDimensionType BaseDimensionType2 { get; }

        #endregion

        #region Public Methods

        int GetPointCountAtIndex2(int index2);

        int GetPointCountAtIndex1(int index1);

        bool IsValidPosition(double index1, double index2);

        /// <summary>
        /// Maps a dimension type to the index it runs along; None is among the possible results.
        /// </summary>
        IndexNumberForSeries2Indexes GetIndexNumberForDimensionType(SeriesDimensionType dimensionType);

        bool GetValue<T>(double index1, double index2, ISeriesDimension dimension, out T value);

        bool GetFsdValue(double index1, double index2, ISeriesDimension dimension, out float value);

        T[] GetValuesAtIndex1<T>(double index1, ISeriesDimension dimension);

        T[] GetValuesAtIndex2<T>(double index2, ISeriesDimension dimension);

        float[] GetFsdValuesAtIndex1(double index1, ISeriesDimension dimension);

        float[] GetFsdValuesAtIndex2(double index2, ISeriesDimension dimension);

        bool GetDecibelValue<T>(double index1, double index2, ISeriesDimension dimension, out T value);

        bool GetDecibelFsdValue(double index1, double index2, ISeriesDimension dimension, out float value);

        T[] GetDecibelValuesAtIndex1<T>(double index1, ISeriesDimension dimension);

        T[] GetDecibelValuesAtIndex2<T>(double index2, ISeriesDimension dimension);

        float[] GetDecibelFsdValuesAtIndex1(double index1, ISeriesDimension dimension);

        float[] GetDecibelFsdValuesAtIndex2(double index2, ISeriesDimension dimension);

        void GetIndexes(CursorDataPointValues cursorDataPointValues1,
                        CursorDataPointValues cursorDataPointValues2,
                        out IndexMode indexMode1,
                        out IndexMode indexMode2,
                        out double index1,
                        out double index2);

        LantariaQuality GetQuality(double index1, double index2);

        IEnumerable<string> GetQualityErrors(double index1, double index2);

        IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetMachineUnitStates(double index1, double index2, bool interpolate);

        /// <summary>
        /// Gives the minimum and maximum positions as integer index pairs, unlike the double
        /// positions the other methods take.
        /// </summary>
        bool TryGetIndexOfMinMaxAmplitudeInRange(IEnumerable<ISeriesDimensionRange> dimensionRanges,
            out int index1OfMin,
            out int index1OfMax,
            out int index2OfMin,
            out int index2OfMax);

        #endregion
    }
}
