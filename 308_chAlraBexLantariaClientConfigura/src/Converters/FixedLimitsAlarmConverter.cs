using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration.Alarms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

public class FixedLimitsAlarmConverter : TypeConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return destinationType == typeof(string) || base.CanConvertTo(context, destinationType);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (destinationType == typeof(string))
		{
			switch (value)
			{
				case ILimitRegionContainer container:
					return string.Join("; ", container.Limits.Select(l => l.ToString(culture ?? CultureInfo.CurrentCulture)));
				case LimitCollection limits:
					return string.Join("; ", limits.Select(l => l.ToString(culture ?? CultureInfo.CurrentCulture)));
				case null:
					return string.Empty;
			}
		}
		return base.ConvertTo(context, culture, value, destinationType);
	}
}
