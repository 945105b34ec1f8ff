using System;
using System.ComponentModel;
using System.Globalization;

namespace ch.AlraBex.Lantaria
{
	public class SeverityLevelTypeConverter : TypeConverter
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
				if (SeverityLevel.TryParse(text, out SeverityLevel severityLevel))
				{
					return severityLevel;
				}
				throw new FormatException(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is SeverityLevel severityLevel)
			{
				return severityLevel.GetName(false);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}
	}
}
