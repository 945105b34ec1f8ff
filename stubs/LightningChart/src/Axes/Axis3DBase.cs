// Stand-in for Arction LightningChart: the base of the 3D view axes
using Arction.WinForms.Charting.Titles;
using Arction.WinForms.Charting.Views.View3D;

namespace Arction.WinForms.Charting.Axes
{
	public abstract class Axis3DBase : AxisBase
	{
		protected Axis3DBase(View3D owner)
		{
			OwnerView = owner;
		}

		public View3D OwnerView { get; }

		public AxisTitle3D Title { get; set; } = new AxisTitle3D();

		public AxisTitle3D Units { get; set; } = new AxisTitle3D();

		public AxisAlignment3D CornerAlignment { get; set; }

		public event RangeChangedEventHandler RangeChanged;

		protected override void OnRangeChanged(double minimum, double maximum)
		{
			RangeChanged?.Invoke(this, new RangeChangedEventArgs(this, minimum, maximum));
		}
	}

	public class AxisX3D : Axis3DBase
	{
		public AxisX3D(View3D owner)
			: base(owner)
		{
		}
	}

	public class AxisY3D : Axis3DBase
	{
		public AxisY3D(View3D owner)
			: base(owner)
		{
		}
	}

	public class AxisZ3D : Axis3DBase
	{
		public AxisZ3D(View3D owner)
			: base(owner)
		{
		}
	}
}
