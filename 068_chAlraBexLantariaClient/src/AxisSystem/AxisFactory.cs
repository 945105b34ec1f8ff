/*
 * Creates an axis of the requested type from only the plot model, leaving any type-specific
 * settings at their constructor defaults.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Axis_System.Axis;
namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	internal static class AxisFactory
	{
		public static Axis CreateAxis(AxisType axisType, PlotModel plotModel)
		{
			switch (axisType)
			{
			case AxisType.TimeAxis:
				return new TimeAxis(plotModel);
			case AxisType.ValueAxis:
				return new ValueAxis(plotModel);
			case AxisType.DecibelValueAxis:
				return new DecibelValueAxis(plotModel);
			case AxisType.AngularValueAxis:
				return new AngularValueAxis(plotModel);
			case AxisType.WaveformXAxis:
				// The model must implement IWaveformBasedPlotModel, otherwise the cast throws
				// InvalidCastException.
				return new WaveformXAxis((IWaveformBasedPlotModel)plotModel);
			case AxisType.StateAxis:
				return new StateAxis(plotModel);
			default:
				// Any type not listed above throws.
				throw new NotSupportedException($"Axis type {axisType} is not supported");
			}
		}
	}
}
