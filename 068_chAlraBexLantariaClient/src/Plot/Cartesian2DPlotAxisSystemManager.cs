/*
 * Base for managers of 2D Cartesian plots, holding a plot model that the constructor requires to
 * be non-null. One GetXAxis overload asks the model for an x axis whose type follows the
 * dimension; the other returns a CartesianX value axis from GetValueAxis.
 */
using ch.AlraBex.Lantaria.Client.AxisSystem;
using ch.AlraBex.Lantaria.Client.Series;

namespace ch.AlraBex.Lantaria.Client.Plot
{
	public abstract class Cartesian2DPlotAxisSystemManager : AxisSystemManagerBase
	{
		protected readonly Cartesian2DPlotModel _cartesian2DPlotModel;

		protected Cartesian2DPlotAxisSystemManager(Cartesian2DPlotModel cartesian2DPlotModel)
		{
			if (cartesian2DPlotModel == null)
			{
				throw new System.ArgumentNullException(nameof(cartesian2DPlotModel));
			}
			
			_cartesian2DPlotModel = cartesian2DPlotModel;
		}

		protected virtual Axis GetXAxis(YAxisMode yAxisMode, SeriesDimensionType xSeriesDimensionType, SubAreaComponentType subAreaComponentType)
		{
			// Time gives a TimeAxis and every other dimension type a ValueAxis, so Amplitude
			// yields ValueAxis.
			var axisType = xSeriesDimensionType.Equals(SeriesDimensionType.Time) ? AxisType.TimeAxis : AxisType.ValueAxis;

			return _cartesian2DPlotModel.GetAxis(yAxisMode, AxisId.CartesianX, subAreaComponentType, axisType);
		}

		protected ValueAxis GetXAxis(AxisSystem.AxisSystem axisSystem, YAxisMode yAxisMode, CurveValueDimension curveValueDimension, 
                                     SubAreaComponentType subAreaComponentType)
		{
			// Always a value axis, whatever the dimension, placed under CartesianX.
			return GetValueAxis(axisSystem, yAxisMode, curveValueDimension, subAreaComponentType, AxisId.CartesianX, AxisType.ValueAxis);
		}
	}
}
