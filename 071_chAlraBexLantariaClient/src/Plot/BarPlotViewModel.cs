/*
 * Serves as the view model for a bar plot, with zoom, panning, decimation display and the time
 * range controller switched off, and severity levels enabled. Its action bar view model is built
 * over the same BarPlotModel. A timestamp chosen on the action bar becomes the plot's
 * GlobalTimeRange, and quality results are worked out by QualityHelper in data-setting mode.
 * Setting the baseline acts only on visible active single-data items, and the plot action is fixed
 * to selection.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.DataHandling;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraEditors;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.Chart;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Client.Winform;


namespace ch.AlraBex.Lantaria.Client.Plot
{
	public class BarPlotViewModel : PlotViewModel, IPlotViewModelWithActionBar
	{
		#region Properties

		/// <summary>
		/// Casts the base PlotModel; the constructor passes a BarPlotModel to the base, which this
		/// cast expects.
		/// </summary>
		public BarPlotModel BarPlotModel => (BarPlotModel)PlotModel;

		public BarPlotActionBarViewModel BarPlotActionBarViewModel { get; }

		/// <inheritdoc />
		public IActionBarViewModel ActionBarViewModel => BarPlotActionBarViewModel;

		/// <inheritdoc />
		public override bool CanZoom => false;

		/// <inheritdoc />
		public override bool CanPan => false;

		/// <inheritdoc />
		public override bool DisplayDecimation => false;

		/// <inheritdoc />
		public override IPlotExporter PlotExporter => CustomPlotExporter<BarPlotExporter, BarPlot>.Instance;

		/// <inheritdoc />
		public override bool UseTimeRangeController => false;

		/// <inheritdoc />
		public override bool AllowSeverityLevel => true;
		
		/// <inheritdoc />
		public override bool UpdateQualityOnGlobalTimeRangeChange => true;

		#endregion //Properties

		#region Constructors & Destructors

		/// <inheritdoc />
		public BarPlotViewModel(PlotDataManager plotDataManager, bool useHardwareAcceleration, BarPlotModel plotModel) : base(plotDataManager,
		                                                                                                             useHardwareAcceleration, plotModel)
		{
			BarPlotActionBarViewModel = new BarPlotActionBarViewModel(plotModel);
			// The action bar reports timestamp picks through this event, which drives
			// GlobalTimeRange.
			BarPlotActionBarViewModel.SelectedTimestampChanged += OnActionBarSelectedTimestampChanged;
		}

		private void OnActionBarSelectedTimestampChanged(object sender, EventArgs<DateTime?> eventArgs)
		{
			// A picked timestamp becomes a zero-length range: 10:00 gives start 10:00 and end
			// 10:00. A cleared pick (null) sets GlobalTimeRange to null.
			GlobalTimeRange = eventArgs.Data.HasValue ? new Lantaria.Common.Configuration.Range.TimeRange(eventArgs.Data.Value, eventArgs.Data.Value) : null;
		}

		#endregion //Constructors & Destructors

		public override Dictionary<LantariaQuality, int> GetSeriesQualities(IDataSeries series)
		{
			return QualityHelper.GetSeriesQualitiesForDataSettingMode(series, this);
		}

		public override IEnumerable<string> GetGlobalQualityErrors()
		{
			return QualityHelper.GetGlobalQualityErrorsForDataSettingMode(this);
		}

		/// <inheritdoc />
		public override void SetBaseline()
		{
			// The visible items are copied with ToArray before SetBaseline runs on each one.
			// Hidden items keep their baseline.
			BarPlotModel.ActiveSingleData.Where(b => b.Visible).ToArray().ForEach(b => b.PlotMeasurement.SetBaseline());
		}

		/// <inheritdoc />
		public override PlotAction ActivePlotAction
		{
			get => PlotAction.Selection;
			// Reading always yields Selection, and any assignment throws.
			set => throw new NotSupportedException("Setting the plot action is not supported.");
		}
	}
}
