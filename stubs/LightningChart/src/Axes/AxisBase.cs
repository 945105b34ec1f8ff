// Stand-in for Arction LightningChart: the base of all axes, holding the range, the value type and the label settings
using System.Windows.Forms;


namespace Arction.WinForms.Charting.Axes
{
	public abstract class AxisBase : ChartNode
	{
		public delegate void RangeChangedEventHandler(object sender, RangeChangedEventArgs e);

		public delegate string FormatValueLabelEventHandler(object sender, FormatValueLabelEventArgs e);

		private double m_minimum;

		private double m_maximum = 10.0;

		protected AxisBase()
		{
		}

		public double Minimum
		{
			get => m_minimum;
			set => SetRange(value, m_maximum);
		}

		public double Maximum
		{
			get => m_maximum;
			set => SetRange(m_minimum, value);
		}

		public DateTime MinimumDateTime
		{
			get => AxisValueToDateTime(m_minimum);
			set => Minimum = DateTimeToAxisValue(value);
		}

		public DateTime MaximumDateTime
		{
			get => AxisValueToDateTime(m_maximum);
			set => Maximum = DateTimeToAxisValue(value);
		}

		public AxisValueType ValueType { get; set; }

		public ScaleType ScaleType { get; set; }

		public LogLabelsType LogLabelsType { get; set; }

		public bool Reversed { get; set; }

		public Color AxisColor { get; set; } = Color.Black;

		public double AxisThickness { get; set; } = 1.0;

		public Color LabelsColor { get; set; } = Color.Black;

		public Font LabelsFont { get; set; } = SystemFonts.DefaultFont;

		public string LabelsNumberFormat { get; set; } = "0.0";

		public bool LabelsVisible { get; set; } = true;

		public double LabelTicksGap { get; set; }

		public bool AutoFormatLabels { get; set; } = true;

		public bool AllowScaling { get; set; } = true;

		public bool AllowScrolling { get; set; } = true;

		public GridOptions MajorGrid { get; set; } = new GridOptions();

		public GridOptions MinorGrid { get; set; } = new GridOptions { Visible = false };

		public AxisTickStyle MajorDivTickStyle { get; set; } = new AxisTickStyle();

		public AxisTickStyle MinorDivTickStyle { get; set; } = new AxisTickStyle();

		public event FormatValueLabelEventHandler FormatValueLabel;

		public bool SetRange(double minimum, double maximum)
		{
			if (m_minimum == minimum && m_maximum == maximum)
			{
				return false;
			}
			m_minimum = minimum;
			m_maximum = maximum;
			OnRangeChanged(minimum, maximum);
			return true;
		}

		public bool SetDateTimeRange(DateTime minimum, DateTime maximum)
		{
			return SetRange(DateTimeToAxisValue(minimum), DateTimeToAxisValue(maximum));
		}

		public double DateTimeToAxisValue(DateTime dateTime)
		{
			return dateTime.ToOADate();
		}

		public DateTime AxisValueToDateTime(double axisValue)
		{
			if (double.IsNaN(axisValue) || axisValue < -657434.0 || axisValue > 2958465.99999999)
			{
				return axisValue < 0.0 ? DateTime.MinValue : DateTime.MaxValue;
			}
			return DateTime.FromOADate(axisValue);
		}

		public string FormatValue(double value)
		{
			FormatValueLabelEventHandler handler = FormatValueLabel;
			if (handler != null)
			{
				return handler(this, new FormatValueLabelEventArgs(value));
			}
			return ValueType == AxisValueType.Number ? value.ToString(LabelsNumberFormat) : AxisValueToDateTime(value).ToString();
		}

		protected abstract void OnRangeChanged(double minimum, double maximum);
	}
}
