using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public abstract class PlotPropertiesPane : XtraUserControl, IPlotPropertiesPane
    {
        public abstract IPlotPropertiesController Controller { get; }
    }
}
