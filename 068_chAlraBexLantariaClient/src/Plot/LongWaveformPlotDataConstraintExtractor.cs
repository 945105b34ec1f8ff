using ch.AlraBex.Lantaria.Common.Configuration.Filters;
using ch.AlraBex.Lantaria.Common.Configuration.Filters.Data;
using ch.AlraBex.Lantaria.Client.Series;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    /// <summary>
    /// Plot data constraints extractor for <see cref="LongWaveformPlotModel"/> (a 2D representation).
    /// </summary>
    public class LongWaveformPlotDataConstraintExtractor : Cartesian2DAxisSystemDataConstraintsExtractor
    {
        #region Constructor
        /// <summary>
        /// Constructor
        /// </summary>
        public LongWaveformPlotDataConstraintExtractor( IEnumerable< IDimensionDataConstraintExtractor > dataConstraintsExtractors )
         : base( dataConstraintsExtractors )
        {
        }
        #endregion

        #region Protected

        /// <summary>
        /// Create a data filter constraint from available x and y decimation range information
        /// </summary>
        /// <param name="xDecimationRangeInfo">X decimation range information</param>
        /// <param name="yDecimationRangeInfo">Y decimation range information</param>
        /// <param name="corrections">Serie modifications for the constraint</param>
        /// <param name="dataSeries">Data series that the constraint is extracted from</param>
        /// <returns>Extracted constraint</returns>
        protected override IDataFilterConstraint CreateConstraint( DimensionRangeInformation xDecimationRangeInfo,
                                                                   DimensionRangeInformation yDecimationRangeInfo,
                                                                   List< Decimation2DConstraint.Decimation2DCorrection > corrections,
                                                                   IDataSeries dataSeries )
        {
            // Only the x range is used; the y range, corrections and data series are ignored, so
            // the long waveform is reduced by prioritization along x rather than by 2D decimation.
            return PrioritizationConstraint.PrioritizationConstraint.CreateFromDimensionRangeInformation( xDecimationRangeInfo, true, true );
        }
        #endregion
    }
}
