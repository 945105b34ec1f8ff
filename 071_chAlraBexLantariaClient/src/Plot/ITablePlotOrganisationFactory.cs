/*
 * Creates an organisation bound to a view model and its row list.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public interface ITablePlotOrganisationFactory
    {
        ITablePlotOrganisation CreateOrganisation(
            TablePlotViewModel tablePlotViewModel,
            BindingList<TablePlotRow> tablePlotRows);
    }
}
