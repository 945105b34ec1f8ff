// Stand-in for Arction LightningChart: a vertical scroll bar of the chart

namespace Arction.WinForms.Charting.Axes
{
	public class VerticalScrollBar : ScrollBarBase
	{
		public VerticalScrollBar(LightningChart owner)
			: base(owner)
		{
		}

		public VerticalScrollBarAlignment Alignment { get; set; }
	}
}
