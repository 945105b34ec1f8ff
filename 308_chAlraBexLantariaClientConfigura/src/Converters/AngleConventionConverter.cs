using System;
using System.ComponentModel;
using System.Globalization;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
    public class AngleConventionConverter : TypeConverter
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
                AngleConvention convention = AngleConvention.AllConventions.FirstOrDefault(c => c.Name == text || c.Abbreviation == text);
                if (convention == null)
                {
                    throw new FormatException(text);
                }
                return convention;
            }
            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is AngleConvention convention)
            {
                return convention.Name;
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
            return new StandardValuesCollection(AngleConvention.StandardConventions.ToArray());
        }
    }
}
