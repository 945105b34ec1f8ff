// Stand-in for Arction LightningChart: an amplitude and angle axis of the polar view
using Arction.WinForms.Charting.Views.ViewPolar;

namespace Arction.WinForms.Charting.Axes
{
	public class AxisPolar : AxisPolarBase
	{
		public delegate void RangeChangedPolarEventHandler(object sender, RangeChangedPolarEventArgs e);

		public AxisPolar(ViewPolar owner)
			: base(owner)
		{
		}

		public bool UsePreviousAxisDiameter { get; set; }

		public bool AntiAliasing { get; set; }

		public double AmplitudeLabelsAngle { get; set; }

		public bool AmplitudeLabelsVisible { get; set; } = true;

		public bool AmplitudeAxisLineVisible { get; set; } = true;

		public bool AngularAxisCircleVisible { get; set; } = true;

		public bool AngularLabelsVisible { get; set; } = true;

		public bool AngularTicksVisible { get; set; } = true;

		public GridOptions GridAngular { get; set; } = new GridOptions();

		public int MajorDivCount { get; set; } = 8;

		public event RangeChangedPolarEventHandler RangeChanged;

		public event EventHandler<SupplyCustomAngleStringEventArgs> SupplyCustomAngleString;

		public event EventHandler<SupplyCustomAmplitudeStringEventArgs> SupplyCustomAmplitudeString;

		protected override void OnRangeChanged(double minimum, double maximum)
		{
			RangeChanged?.Invoke(this, new RangeChangedPolarEventArgs(this, minimum, maximum));
		}
	}
}
