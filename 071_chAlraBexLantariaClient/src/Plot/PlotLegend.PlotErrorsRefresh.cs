using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class PlotLegend
    {
        private void OnPlotModelErrorManagerPlotErrorsChanged(object sender, EventArgs<ISeries> e)
        {
            this.InvokeIfRequired(() => _gridControlLegend.RefreshDataSource());
        }
    }
}
