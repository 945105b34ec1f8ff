/*
 * Bundles a series with two parallel lists, Y dimension types and sub-area component types, plus
 * an optional adapter. The separated axis system manager turns each bundle into curves, reading
 * both lists at the same index and taking the first sub-area component for a new axis system.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CurveInfo
    {
        public ISeries Series { get; }

        public CurveSeries1IndexAdapter CurveSeriesAdapter { get; }

        public IList<SeriesDimensionType> YSeriesDimensionTypes { get; }

        public IList<SubAreaComponentType> SubAreaComponentTypes { get; }

        /// <summary>
        /// A null series or list throws ArgumentNullException. Both lists are stored by reference
        /// and their lengths are never compared, so SubAreaComponentTypes must hold at least as
        /// many entries as YSeriesDimensionTypes.
        /// </summary>
        public CurveInfo( ISeries series, IList<SeriesDimensionType> ySeriesDimensionTypes, IList<SubAreaComponentType> subAreaComponentTypes, CurveSeries1IndexAdapter curveSeriesAdapter = null )
        {
            if ( series == null )
            {
                throw new ArgumentNullException( nameof( series ) );
            }

            if ( ySeriesDimensionTypes == null )
            {
                throw new ArgumentNullException( nameof( ySeriesDimensionTypes ) );
            }

            if ( subAreaComponentTypes == null )
            {
                throw new ArgumentNullException( nameof( subAreaComponentTypes ) );
            }

            Series                 = series;
            YSeriesDimensionTypes  = ySeriesDimensionTypes;
            SubAreaComponentTypes  = subAreaComponentTypes;
            CurveSeriesAdapter     = curveSeriesAdapter;
        }
    }
}
