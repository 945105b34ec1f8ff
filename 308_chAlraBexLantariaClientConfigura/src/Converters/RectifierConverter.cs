using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
	public abstract class RectifierConverter : TypeConverter
	{
		private readonly bool m_includeNone;

		protected RectifierConverter(bool includeNone)
		{
			m_includeNone = includeNone;
		}

		protected abstract IEnumerable<Rectifier> GetSupportedRectifiers(ITypeDescriptorContext context);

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
				if (string.IsNullOrEmpty(text) && m_includeNone)
				{
					return null;
				}
				Rectifier rectifier = GetSupportedRectifiers(context).FirstOrDefault(r => r.Name == text || r.Abbreviation == text || r.SystemName == text);
				if (rectifier != null)
				{
					return rectifier;
				}
				throw new FormatException(text);
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return value is Rectifier rectifier ? rectifier.Name : string.Empty;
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
			List<Rectifier> rectifiers = new List<Rectifier>();
			if (m_includeNone)
			{
				rectifiers.Add(null);
			}
			rectifiers.AddRange(GetSupportedRectifiers(context));
			return new StandardValuesCollection(rectifiers);
		}
	}
}
