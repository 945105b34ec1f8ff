/*
 * Adapts the shared plot view model to spectrum plots, with its own action bar and exporter.
 * Decimation display and severity levels are off. Baselines are reset to zero instead of being
 * taken from the data cursor.
 */
using System.Linq;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class SpectrumPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        /// <summary>
        /// Uses 'as', so this returns null rather than throwing when the base model is not a
        /// spectrum model.
        /// </summary>
        public SpectrumPlotModel SpectrumPlotModel => PlotModel as SpectrumPlotModel;

        public SpectrumPlotActionBarViewModel SpectrumPlotActionBarViewModel { get; }

        public IActionBarViewModel ActionBarViewModel => SpectrumPlotActionBarViewModel;

        public override bool DisplayDecimation => false;

        #region PlotViewModel member overrides

        public override bool AllowSeverityLevel => false;

        public override IPlotExporter PlotExporter => SpectrumPlotExporter.Instance;

        #endregion

        #region Constructor

        public SpectrumPlotViewModel(PlotDataManager plotDataManager,
                                     bool useHardwareAcceleration,
                                     SpectrumPlotModel plotModel)
            : base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            SpectrumPlotActionBarViewModel = new SpectrumPlotActionBarViewModel(plotModel);
        }

        #endregion Constructor

        #region PlotViewModel member overrides

        public override void SetBaseline()
        {
            // No cursor is involved. Every visible series with data that accepts a baseline gets
            // the value 0.0, and the ToArray snapshot keeps the loop off the live collection.
            PlotModel.DataSeries
                      .Where(s => s.Visible && s.HasData)
                      .ToArray()
                      .OfType<IBaselineSeries>()
                      .ForEach(s => s.SetBaseline(0.0));
        }

        #endregion PlotViewModel member overrides
    }
}
