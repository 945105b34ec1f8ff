/*
 * Builds the error list for correlation plots, which hold single-channel and dual-channel series
 * linked through their data identifiers. A full refresh covers every series of both kinds.
 * Refreshing one series also takes in the linked series of the other kind, so the errors of
 * related series are rebuilt together. The combined set is cleared and checked for missing and
 * filtered data. When the trend X dimension is rotation speed, the series that have data are also
 * checked for speed information.
 */
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using System;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public class CorrelationPlotModelErrorManager : PlotModelErrorManager
    {
        private readonly CorrelationPlotModel m_model;

        internal CorrelationPlotModelErrorManager(CorrelationPlotModel model)
            : base(model)
        {
            m_model = model;
        }

        protected override void UpdateErrorList(ISeries series)
        {
            IEnumerable<SingleChannelCorrelationSeries> singleChannelCorrelationSeriesList;
            IEnumerable<DualChannelCorrelationSeries> dualChannelCorrelationSeriesList;

            // Null selects every series of both kinds. ToArray fixes the model's current series
            // for the checks below.
            if (series == null)
            {
                singleChannelCorrelationSeriesList = m_model.Series.OfType<SingleChannelCorrelationSeries>().ToArray();
                dualChannelCorrelationSeriesList = m_model.Series.OfType<DualChannelCorrelationSeries>().ToArray();
            }
            else if (series is SingleChannelCorrelationSeries)
            {
                var singleChannelCorrelationSeries = (SingleChannelCorrelationSeries)series;

                singleChannelCorrelationSeriesList = new[] { singleChannelCorrelationSeries };
                // Also refreshes each dual-channel series whose correlation identifier contains
                // this single channel's data identifier. This filter is not materialised, so it
                // runs again each time the list is enumerated.
                dualChannelCorrelationSeriesList = m_model.Series.OfType<DualChannelCorrelationSeries>().
                                                    Where(s => s.CorrelationSeriesDataIdentifier.ContainsData(singleChannelCorrelationSeries.DataIdentifier, true));
            }
            else if (series is DualChannelCorrelationSeries)
            {
                var dualChannelCorrelationSeries = (DualChannelCorrelationSeries)series;

                dualChannelCorrelationSeriesList = new[] { dualChannelCorrelationSeries };
                // This is the reverse link: it takes each single-channel series whose data
                // identifier is contained in this dual-channel series' identifier.
                singleChannelCorrelationSeriesList = m_model.Series.OfType<SingleChannelCorrelationSeries>().
                                                    Where(s => dualChannelCorrelationSeries.DataIdentifier.ContainsData(s.DataIdentifier, true));
            }
            else
            {
                // Any other series type is rejected, so only the two correlation kinds may reach
                // this manager.
                throw new NotSupportedException();
            }

            // Union removes duplicates, so a series that appears in both lists is cleared and
            // checked only once.
            var correlationSeriesList = singleChannelCorrelationSeriesList.Cast<IDataSeries>().Union(dualChannelCorrelationSeriesList);

            // With no correlation series to check, it makes one ClearSeriesInfo(null) call and
            // returns before any check runs.
            if (!correlationSeriesList.Any())
            {
                ClearSeriesInfo(null);
                return;
            }

            correlationSeriesList.ForEach(ClearSeriesInfo);

            CheckAndAddNoDataError(correlationSeriesList);

            CheckAndAddFilteredDataError(correlationSeriesList);

            // Only series that have data get the speed error.
            if (m_model.TrendXDimensionType == SeriesDimensionType.RotationSpeed)
            {
                singleChannelCorrelationSeriesList.Where(s => s.HasData && !s.IsRotationSpeedDimensionAvailable).ForEach(s =>
                {
                    AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable);
                });

                dualChannelCorrelationSeriesList.Where(s => s.HasData && !s.IsRotationSpeedDimensionAvailable).ForEach(s =>
                {
                    AddError(s, Resources.ErrorManager_NoSpeedInformationAvailable);
                });
            }
        }
    }
}
