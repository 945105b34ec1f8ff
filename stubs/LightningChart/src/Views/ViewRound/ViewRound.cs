// Stand-in for Arction LightningChart: the point and zoom setting of the round views

namespace Arction.WinForms.Charting.Views.ViewRound
{
	public struct PointUnitCircle : IPointRound
	{
		public double X;

		public double Y;

		public object Owner;

		public PointUnitCircle(double x, double y, object owner)
		{
			X = x;
			Y = y;
			Owner = owner;
		}
	}

	public enum RightToLeftZoomActionRound
	{
		ZoomXY
	}
}
