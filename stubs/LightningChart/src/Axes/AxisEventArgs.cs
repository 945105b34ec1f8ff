// Stand-in for Arction LightningChart: the arguments of the axis events

namespace Arction.WinForms.Charting.Axes
{
	public class RangeChangedEventArgs : EventArgs
	{
		public RangeChangedEventArgs(AxisBase axis, double newMin, double newMax)
		{
			Axis = axis;
			NewMin = newMin;
			NewMax = newMax;
		}

		public AxisBase Axis { get; }

		public double NewMin { get; }

		public double NewMax { get; }

		public bool CancelRendering { get; set; }
	}

	public class RangeChangedPolarEventArgs : EventArgs
	{
		public RangeChangedPolarEventArgs(AxisPolar axis, double newMin, double newMax)
		{
			Axis = axis;
			NewMin = newMin;
			NewMax = newMax;
		}

		public AxisPolar Axis { get; }

		public double NewMin { get; }

		public double NewMax { get; }
	}

	public class FormatValueLabelEventArgs : EventArgs
	{
		public FormatValueLabelEventArgs(double value)
		{
			Value = value;
		}

		public double Value { get; }
	}

	public class SupplyCustomAngleStringEventArgs : EventArgs
	{
		public SupplyCustomAngleStringEventArgs(double angle)
		{
			Angle = angle;
			AngleAsString = angle.ToString();
		}

		public double Angle { get; }

		public string AngleAsString { get; set; }
	}

	public class SupplyCustomAmplitudeStringEventArgs : EventArgs
	{
		public SupplyCustomAmplitudeStringEventArgs(double value, string valueAsString)
		{
			Value = value;
			ValueAsString = valueAsString;
		}

		public double Value { get; }

		public string ValueAsString { get; set; }
	}
}
