/*
 * Adapts a waveform series so it can be plotted against a chosen x dimension. When that dimension
 * is Pole, GetValues and GetFsdValues read the amplitude and pole values, reorder them together by
 * pole, and keep the resulting index map in m_poleIndexMap. GetCurveIndex and TryGetSeriesIndex
 * then translate between series indices and positions in that order, so in pole mode they work
 * only after one of those reads. For any other x dimension, every call passes to the base adapter.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Series.SeriesConfiguration;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class WaveformCurveSeriesAdapter : CurveSeries1IndexAdapter, IWaveformCurveSeriesAdapter
    {
        /// <summary>
        /// Key phaser marks are offered for every x dimension except Pole.
        /// </summary>
        public Boolean DisplayKeyPhaserMarks { get { return !m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole); } }

        public WaveformCurveSeriesAdapter(ISeries1Index series, SeriesDimensionType xSeriesDimensionType) : base(series)
        {
            m_xSeriesDimensionType = xSeriesDimensionType;
        }

        public override Double GetCurveIndex(Double seriesIndex)
        {
            // Equals, unlike ==, matches NaN.
            if (seriesIndex.Equals(Double.NaN))
                return Double.NaN;

            if (!m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole))
                return base.GetCurveIndex(seriesIndex);

            // Until a pole-ordered read has filled the map, there is no pole position to return.
            if (m_poleIndexMap == null || m_poleIndexMap.Count == 0)
                return Double.NaN;
            var index = base.GetCurveIndex(seriesIndex);
            // The index is compared with the map size and then truncated. IndexOf gives its
            // position in pole order, or -1 when the truncated index is absent from the map.
            if (index > (m_poleIndexMap.Count - 1))
                return Double.NaN;
            return m_poleIndexMap.IndexOf((Int32)index);
        }

        public override Boolean TryGetSeriesIndex(Double curveIndex, out Double seriesIndex)
        {
            if (curveIndex.Equals(Double.NaN))
            {
                seriesIndex = Double.NaN;
                return false;
            }

            // In pole mode this reads m_poleIndexMap directly. It returns false if no values have been
            // read yet or if the index is out of range.
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole) &&
                (m_poleIndexMap == null || (Int32)curveIndex < 0 || (Int32)curveIndex >= m_poleIndexMap.Count))
            {
                seriesIndex = Double.NaN;
                return false;
            }
            // In pole mode the curve index is a position in pole order, truncated to pick the
            // series index stored there; otherwise it passes through unchanged.
            var index = m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole) ? m_poleIndexMap[(Int32)curveIndex] : curveIndex;

            return base.TryGetSeriesIndex(index, out seriesIndex);
        }

        public override T[] GetValues<T>(ISeriesDimension seriesDimension)
        {
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole))
            {
                // Amplitude and Pole requests both read the same pair of arrays, and ReorderValues
                // picks which sorted array to return and refreshes the map. Other dimensions are
                // not reordered.
                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude) || seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole))
                {
                    //return the amplitudeValues sorted
                    var dimensionFromWhichGetValues = Series[SeriesDimensionType.Amplitude];
                    var poleDimension = Series[SeriesDimensionType.Pole];
                    var dimensionFromWhichGetValuesValues = base.GetValues<Single>(dimensionFromWhichGetValues);
                    var poleValues = base.GetValues<Single>(poleDimension);
                    return ReorderValues(seriesDimension, poleValues, dimensionFromWhichGetValuesValues).Cast<T>().ToArray();
                }
            }
            return base.GetValues<T>(seriesDimension);
        }

        public override Single[] GetFsdValues(ISeriesDimension seriesDimension)
        {
            if (m_xSeriesDimensionType.Equals(SeriesDimensionType.Pole))
            {
                if (seriesDimension.DimensionType.Equals(SeriesDimensionType.Amplitude) || seriesDimension.DimensionType.Equals(SeriesDimensionType.Pole))
                {
                    //return the amplitudeValues sorted
                    var dimensionFromWhichGetValues = Series[SeriesDimensionType.Amplitude];
                    var poleDimension = Series[SeriesDimensionType.Pole];
                    // Amplitude is read as FSD, while the pole values stay plain.
                    var dimensionFromWhichGetFsdValues = base.GetFsdValues(dimensionFromWhichGetValues);
                    var poleValues = base.GetValues<Single>(poleDimension);
                    return ReorderValues(seriesDimension, poleValues, dimensionFromWhichGetFsdValues);
                }
            }
            return base.GetFsdValues(seriesDimension);
        }
        private Single[] ReorderValues(ISeriesDimension seriesDimension, Single[] poleValues, Single[] amplitudeValues)
        {
            // The series configuration must expose pole numbering; otherwise NotSupportedException
            // is thrown.
            var poleSeriesConfiguration = seriesDimension.Series.SeriesConfiguration as ISeriesConfigurationWithPole;
            if (poleSeriesConfiguration == null)
                throw new NotSupportedException(Resources.LantariaErrorNotRotorSeries);

            Single[] poleValuesSorted;
            Single[] amplitudeSorted;

            // True when numbering is counter-clockwise and rotation is clockwise, or when
            // numbering is not counter-clockwise and rotation is not clockwise. The flag is passed
            // to the reordering.
            var isTheSameClockwiseDir = (poleSeriesConfiguration.PolesNumerotationDirection == RotationDirection.CounterClockwise) ==
                                        (seriesDimension.Series.SeriesConfiguration.RotationDirection == RotationDirection.Clockwise);

            // Overwrites m_poleIndexMap on every call, including calls for Pole requests.
            PoleValueOrdering.ReorderPoleAndAmplitudeValues(isTheSameClockwiseDir, poleValues, amplitudeValues, out poleValuesSorted, out amplitudeSorted, out m_poleIndexMap);

            switch (seriesDimension.DimensionType)
            {
                case SeriesDimensionType dimensionType when dimensionType.Equals(SeriesDimensionType.Amplitude):
                    return amplitudeSorted;
                case SeriesDimensionType dimensionType when dimensionType.Equals(SeriesDimensionType.Pole):
                    return poleValuesSorted;
                default:
                    throw new NotSupportedException(Resources.LantariaCurveInvalidDimensionType);
            }
        }

        /// <summary>
        /// Null until the first pole-ordered read, then set by ReorderValues.
        /// </summary>
        private List<Int32> m_poleIndexMap;
        private readonly SeriesDimensionType m_xSeriesDimensionType;
    }
}
