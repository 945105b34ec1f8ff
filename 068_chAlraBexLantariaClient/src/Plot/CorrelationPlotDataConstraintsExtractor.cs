/*
 * Takes part in Cartesian 2D constraint extraction and decides which data entity a series'
 * constraints belong to. A series carrying a correlation identifier uses that identifier's YId,
 * and any other series falls back to the base lookup.
 */
using ch.AlraBex.Lantaria.Client.Series;
using System;
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class CorrelationPlotDataConstraintsExtractor : Cartesian2DAxisSystemDataConstraintsExtractor
    {
        public CorrelationPlotDataConstraintsExtractor(IEnumerable<IDimensionDataConstraintExtractor> dataConstraintsExtractors) : base(dataConstraintsExtractors) { }

        protected override bool TryGetDataEntityId(IDataSeries series, out Guid dataEntityId)
        {
            if (series.DataIdentifier is CorrelationSeriesDataIdentifier dataIdentifier)
            {
                // The Y side of the correlation is chosen as the entity, and the X id is ignored.
                dataEntityId = dataIdentifier.YId;
                return true;
            }
            return base.TryGetDataEntityId(series, out dataEntityId);
        }
    }
}
