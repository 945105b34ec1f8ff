/*
 * Maps an axis-system element type to a new axis system bound to the given plot model. The two
 * polar kinds cast the model to their specific plot model class, so passing any other model throws
 * an InvalidCastException. A type with no case throws NotSupportedException, with the type name
 * appended to a string-table message.
 */
using System;
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	internal static class AxisSystemElementFactory
	{
		internal static IAxisSystemElement CreateAxisSystemElement(AxisSystemElementType axisSystemType, PlotModel plotModel)
		{
			switch (axisSystemType)
			{
				case AxisSystemElementType.Cartesian2DAxisSystem:
					return new Cartesian2DAxisSystem(plotModel);
				case AxisSystemElementType.Cartesian3DAxisSystem:
					return new Cartesian3DAxisSystem(plotModel);
				case AxisSystemElementType.PolarAxisSystem:
					return new PolarAxisSystem((PolarPlotModel)plotModel);
				case AxisSystemElementType.PolarWaveformAxisSystem:
					return new PolarWaveformAxisSystem((PolarWaveformPlotModel)plotModel);
				case AxisSystemElementType.AxisSystemGroup:
					return new AxisSystemGroup(plotModel);
				case AxisSystemElementType.SpiderAxisSystem:
					return new SpiderAxisSystem(plotModel);
				default:
					throw new NotSupportedException($"{StringTable.Get(40261)}{axisSystemType}");
			}
		}
	}
}
