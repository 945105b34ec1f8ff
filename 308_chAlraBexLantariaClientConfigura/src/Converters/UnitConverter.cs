using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
	public class UnitConverter : TypeConverter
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
				PhysicalQuantity physicalQuantity = GetPhysicalQuantity(context);
				if (physicalQuantity != null)
				{
					Unit unit = physicalQuantity.Units.FirstOrDefault(u => u.Symbol == text || u.Name == text);
					if (unit != null)
					{
						return unit;
					}
				}
				throw new FormatException(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string) && value is Unit unit)
			{
				return unit.Symbol;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return GetPhysicalQuantity(context) != null;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			PhysicalQuantity physicalQuantity = GetPhysicalQuantity(context);
			return new StandardValuesCollection(physicalQuantity == null ? new Unit[0] : physicalQuantity.PreferredUnits.ToArray());
		}

		protected virtual PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
		{
			return null;
		}
	}
}
