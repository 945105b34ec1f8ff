// Stand-in for Arction LightningChart: the arguments of a scroll bar scroll

namespace Arction.WinForms.Charting
{
	public class ScrollEventArgs : EventArgs
	{
		public ScrollEventArgs(ScrollBarScrollType type, double newValue)
		{
			Type = type;
			NewValue = newValue;
		}

		public ScrollBarScrollType Type { get; }

		public double NewValue { get; }
	}
}
