// Stand-in for Arction LightningChart: an X axis of the XY view
using Arction.WinForms.Charting.Views.ViewXY;

namespace Arction.WinForms.Charting.Axes
{
	public class AxisX : AxisXYBase
	{
		public AxisX(ViewXY owner)
			: base(owner)
		{
		}

		public XAxisScrollMode ScrollMode { get; set; }

		protected override bool IsHorizontal => true;

		public override Rectangle GetActiveAxisArea()
		{
			Rectangle area = GraphArea;
			return new Rectangle(area.Left, area.Bottom, area.Width, (int)Math.Ceiling(AxisThickness));
		}
	}
}
