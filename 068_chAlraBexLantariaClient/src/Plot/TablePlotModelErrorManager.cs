/*
 * Error manager for table plots; its UpdateErrorList returns at once, so it neither clears nor
 * adds any series error.
 */
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class TablePlotModelErrorManager : SeriesDocumentModelErrorManager
    {
        internal TablePlotModelErrorManager(TablePlotModel model)
            : base(model)
        {
        }


        protected override void UpdateErrorList(ISeries series)
        {
            return;
        }
    }
}
