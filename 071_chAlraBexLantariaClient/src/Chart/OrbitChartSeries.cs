/*
 * Declares a chart series type that adds no members of its own, so all its behaviour comes from
 * Cartesian2DChartSeriesFloat.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Chart;

public class OrbitChartSeries : Cartesian2DChartSeriesFloat
{
	/// <summary>
	/// Passes the chart, curve, x and y dimensions and baseline mode to the base constructor
	/// unchanged and in the same order.
	/// </summary>
	public OrbitChartSeries(Cartesian2DChart chart, Curve curve, CurveValueDimension xCurveDimension, CurveValueDimension yCurveDimension, ChartSeriesBaselineMode baselineMode) : base(chart, curve, xCurveDimension, yCurveDimension, baselineMode)
	{
	}
}
