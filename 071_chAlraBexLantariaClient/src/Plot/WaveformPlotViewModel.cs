/*
 * Drives a waveform plot: it wraps a WaveformPlotModel, builds its action bar from that model and
 * turns off decimation display and severity levels. It also reports where the waveform starts in
 * time and resets baselines on the series that are shown.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common;
using ch.AlraBex.Lantaria.Extension;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class WaveformPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
    {
        public override bool DisplayDecimation => false;
        public override bool AllowSeverityLevel => false;

        /// <summary>
        /// A direct cast, so this throws InvalidCastException instead of returning null when the
        /// model has another type.
        /// </summary>
        public WaveformPlotModel WaveformPlotModel => (WaveformPlotModel)this.PlotModel;

        public WaveformPlotActionBarViewModel WaveformPlotActionBarViewModel { get; }
        public IActionBarViewModel ActionBarViewModel => WaveformPlotActionBarViewModel;
        public override IPlotExporter PlotExporter => WaveformPlotExporter.Instance;

        public WaveformPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, WaveformPlotModel plotModel) :
            base(plotDataManager, useHardwareAcceleration, plotModel)
        {
            this.WaveformPlotActionBarViewModel = new WaveformPlotActionBarViewModel(plotModel);
        }

        public override string GlobalTimeRangeAdditionalInformation {
            get {
                float xOffset = 0;

                // This is true once any active element holds at least one axis system, even one
                // whose Axes collection is empty.
                if (this.PlotModel.ActiveAxisSystemElements.SelectMany(e => e.AxisSystems).Select(c => c.Axes).Any()) {
                    float duration;
                    // The offset is read in milliseconds, and the duration output is not used.
                    xOffset = ((IWaveformBasedPlotModel)this.PlotModel).GetWaveformXOffset(SeriesDimensionType.Duration, SystemUnitsProvider.Units.Millisecond, out duration);
                }

                // A zero offset gives an empty string. An offset of 1500 gives the resource text,
                // then a localized 1.5 seconds, then ".".
                if (!xOffset.Equals(0f))
                    return global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.WaveformPlotViewModel_GlobalTimeRangeAdditionalInformation_Waveform_start_at_ + TimeSpan.FromMilliseconds(xOffset).ToLocalizedString() + ".";
                return string.Empty;
            }
        }

        public override void SetBaseline()
        {
            // The visible series that have data are copied to an array first. Each one that
            // implements IBaselineSeries then gets its baseline set to 0.
            ch.AlraBex.Lantaria.EnumerableExtension.ForEach(this.WaveformPlotModel.DataSeries.Where(s => s.Visible && s.HasData).ToArray().OfType<IBaselineSeries>(), s => s.SetBaseline(0));
        }
    }
}
