/*
 * Circular axis system that reports PolarWaveformAxisSystem as its type and accepts only a
 * PolarWaveformPlotModel. Axis and curve handling are inherited unchanged.
 */
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class PolarWaveformAxisSystem : Circular2DAxisSystem
	{
		public override AxisSystemElementType Type
		{
			get
			{
				return AxisSystemElementType.PolarWaveformAxisSystem;
			}
		}

		public PolarWaveformAxisSystem(PolarWaveformPlotModel plotModel) : base(plotModel){}

		public PolarWaveformAxisSystem(PolarWaveformPlotModel plotModel, SubAreaComponentType subAreaComponentType)
			: base(plotModel, subAreaComponentType)
		{
		}
	}
}
