/*
 * Default factory that, on every call, builds and returns a new
 * TablePlotOrganisation_MeasurementMode over the given view model and bound row list.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class DefaultTablePlotOrganisationFactory:ITablePlotOrganisationFactory
    {
        #region ITablePlotOrganisationFactory Members

        public ITablePlotOrganisation CreateOrganisation(TablePlotViewModel tablePlotViewModel, 
            BindingList<TablePlotRow> tablePlotRows)
        {
            return new TablePlotOrganisation_MeasurementMode(tablePlotViewModel, tablePlotRows);
        }

        #endregion
    }
}
