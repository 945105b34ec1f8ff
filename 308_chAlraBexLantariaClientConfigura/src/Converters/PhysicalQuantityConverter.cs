using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
	public abstract class PhysicalQuantityConverter : TypeConverter
	{
		protected abstract IEnumerable<PhysicalQuantity> GetPhysicalQuantities(ITypeDescriptorContext context);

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
				PhysicalQuantity physicalQuantity = GetPhysicalQuantities(context).FirstOrDefault(q => q.Name == text);
				if (physicalQuantity != null)
				{
					return physicalQuantity;
				}
				throw new FormatException(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return value is PhysicalQuantity physicalQuantity ? physicalQuantity.Name : string.Empty;
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(GetPhysicalQuantities(context).ToList());
		}
	}
}
