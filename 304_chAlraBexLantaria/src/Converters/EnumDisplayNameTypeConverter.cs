using System;
using System.ComponentModel;
using System.Globalization;
using System.Reflection;

namespace ch.AlraBex.Lantaria.Converters
{
	public class EnumDisplayNameTypeConverter : EnumConverter
	{
		public EnumDisplayNameTypeConverter(Type type)
			: base(type)
		{
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value != null && EnumType.IsInstanceOfType(value))
			{
				FieldInfo field = EnumType.GetField(Enum.GetName(EnumType, value) ?? string.Empty, BindingFlags.Public | BindingFlags.Static);
				if (field != null)
				{
					return GetDisplayName(field);
				}
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string text)
			{
				foreach (FieldInfo field in EnumType.GetFields(BindingFlags.Public | BindingFlags.Static))
				{
					if (GetDisplayName(field) == text)
					{
						return field.GetValue(null);
					}
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		private static string GetDisplayName(FieldInfo field)
		{
			LocalizedDisplayNameAttribute attribute = field.GetCustomAttribute<LocalizedDisplayNameAttribute>(false);
			return attribute != null ? attribute.DisplayName : field.Name;
		}
	}
}
