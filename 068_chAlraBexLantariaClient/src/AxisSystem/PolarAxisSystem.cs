/*
 * Polar axis system that reports PolarAxisSystem as its type and takes a PolarPlotModel. All axis
 * and curve handling comes from the circular base.
 */
using ch.AlraBex.Lantaria.Client.Plot;

namespace ch.AlraBex.Lantaria.Client.AxisSystem
{
	public class PolarAxisSystem : Circular2DAxisSystem
	{
		public override AxisSystemElementType Type
		{
			get
			{
				return AxisSystemElementType.PolarAxisSystem;
			}
		}

		public PolarAxisSystem(PolarPlotModel plotModel) : base(plotModel){}

		public PolarAxisSystem(PolarPlotModel plotModel, SubAreaComponentType subAreaComponentType)
			: base(plotModel, subAreaComponentType)
		{
		}
	}
}
