using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot;

internal abstract class OneAxisCoupleAxisSystemManagerBase : Cartesian2DPlotAxisSystemManager
{
	protected OneAxisCoupleAxisSystemManagerBase(Cartesian2DPlotModel cartesian2DPlotModel)
		: base(cartesian2DPlotModel)
	{
	}

	public override void HandleBeforeAllSeriesRemoved()
	{
	}

	public override void HandleAllSeriesRemoved()
	{
		_cartesian2DPlotModel.RemoveAllOverlaidAxisSystemElements(YAxisMode.Single, true);
	}

	public override void HandleBeforeDataCursorChanged()
	{
	}

	public override void HandleDataCursorChanged()
	{
	}

	protected void HandleSeriesRemoved(PlotModel plotModel, IEnumerable<ISeries> seriesList, YAxisMode yAxisMode)
	{
		AxisSystemHelper.HandleSeriesRemoved(plotModel, seriesList, yAxisMode);
		AxisSystemHelper.CheckAxisSystemGrouping(plotModel, yAxisMode);
	}
}
