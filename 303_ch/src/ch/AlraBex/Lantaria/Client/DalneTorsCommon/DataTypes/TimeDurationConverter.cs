using System.ComponentModel;
using System.Globalization;

namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
	public class TimeDurationConverter : ExpandableObjectConverter
	{
		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			return sourceType == typeof(string) || base.CanConvertFrom(context, sourceType);
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string text)
			{
				string[] parts = text.Trim().Split(new char[1] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
				if (parts.Length == 0)
				{
					return new TimeDuration();
				}
				double number = double.Parse(parts[0], culture ?? CultureInfo.CurrentCulture);
				TimeUnit unit = parts.Length > 1 ? (TimeUnit)Enum.Parse(typeof(TimeUnit), parts[1], ignoreCase: true) : TimeUnit.Milisecond;
				return new TimeDuration(number, unit);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is TimeDuration duration)
			{
				return duration.Value.ToString(culture ?? CultureInfo.CurrentCulture) + " " + duration.Unit;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
