/*
 * View model for the orbit plot. It hides decimation and severity levels, uses the shared orbit
 * exporter, and builds an action bar over its model. It warns when series are shifted in time
 * against each other, using the waveform X offset in milliseconds. Its baseline command zeroes the
 * baseline of every visible series that has data.
 */
using System;
using System.Linq;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Extension;
using static ch.AlraBex.Lantaria.SystemUnitsProvider;

namespace ch.AlraBex.Lantaria.Client.Plot;
using Units = ch.AlraBex.Lantaria.SystemUnitsProvider.Units;

public class OrbitPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
{
    #region Properties

    /// <summary>
    /// Uses as, so this is null rather than throwing when PlotModel is another model type.
    /// </summary>
    public OrbitPlotModel OrbitPlotModel => PlotModel as OrbitPlotModel;

    public OrbitPlotActionBarViewModel OrbitPlotActionBarViewModel { get; }

    public IActionBarViewModel ActionBarViewModel => OrbitPlotActionBarViewModel;

    public override bool DisplayDecimation => false;

    public override bool AllowSeverityLevel => false;

    public override IPlotExporter PlotExporter => OrbitPlotExporter.Instance;

    #endregion

    //==CODE=============================================================================

    #region Constructor

    public OrbitPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration,
                              OrbitPlotModel plotModel)
        : base(plotDataManager, useHardwareAcceleration, plotModel)
    {
        OrbitPlotActionBarViewModel = new OrbitPlotActionBarViewModel(plotModel);
    }

    #endregion

    /// <summary>
    /// Empty unless some active axis system exists and the computed offset is non-zero. For
    /// example, an offset of 2.5 gives a message quoting TimeSpan.FromMilliseconds(2.5) in
    /// localized long form.
    /// </summary>
    public override string GlobalTimeRangeAdditionalInformation
    {
        get
        {
            float waveformXOffset = 0f;
            if (PlotModel.ActiveAxisSystemElements.SelectMany(c => c.AxisSystems).Any())
            {
                // The offset is asked for in milliseconds, which is the unit
                // TimeSpan.FromMilliseconds expects below.
                waveformXOffset = ((IWaveformBasedPlotModel) PlotModel).GetWaveformXOffset(SeriesDimensionType.Duration, Units.Millisecond, out _);
            }

            // Compares the boxed float exactly, so any non-zero offset, however small, produces
            // the message.
            if (!object.Equals(waveformXOffset, 0f))
            {
                return $@"All series have not been acquired in synchronous start mode{Environment.NewLine}and some of them may have a shift of {TimeSpan.FromMilliseconds(waveformXOffset).ToLocalizedLongString(true)}.";
            }

            return string.Empty;
        }
    }

    /// <summary>
    /// Unlike a computed baseline, every visible series with data gets 0; ToArray takes a snapshot
    /// of them before the baselines change.
    /// </summary>
    public override void SetBaseline()
    {
        // Set the offset always to 0
        PlotModel.Series.OfType<IBaselineSeries>()
                                         .Where(s => s.Visible && s.HasData)
                                         .ToArray()
                                         .ForEach(s => s.SetBaseline(0d));
    }
}
