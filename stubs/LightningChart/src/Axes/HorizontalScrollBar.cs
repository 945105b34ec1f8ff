// Stand-in for Arction LightningChart: a horizontal scroll bar of the chart

namespace Arction.WinForms.Charting.Axes
{
	public class HorizontalScrollBar : ScrollBarBase
	{
		public HorizontalScrollBar(LightningChart owner)
			: base(owner)
		{
		}

		public HorizontalScrollBarAlignment Alignment { get; set; }
	}
}
