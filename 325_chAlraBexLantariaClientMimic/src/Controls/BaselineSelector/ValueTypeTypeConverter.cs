/*
 * Converts ValueType to and from the same localized captions that the selector's combo box lists,
 * so the property grid shows those captions and accepts them as input. Any string that is not one
 * of the three captions, any destination other than string, and any value outside Data, Baseline
 * and Delta is passed on to EnumConverter, which works with enum member names.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Properties;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector
{
    public class ValueTypeTypeConverter : EnumConverter
    {
        public ValueTypeTypeConverter() : base(typeof(ValueType))
        {

        }

        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // String sources are accepted outright; EnumConverter decides for every other source
            // type.
            if (sourceType == TypeCache.StringType)
                return true;

            return base.CanConvertFrom(context, sourceType);
        }

        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var stringValue = value as string;
            if (stringValue != null)
            {
                // Matching is exact and case-sensitive, and the culture argument is ignored. A
                // string that matches no caption goes on to EnumConverter, so enum member names
                // are still accepted.
                if (stringValue == Properties.Resources.ValueTypeSelection_Data)
                    return ValueType.Data;
                if (stringValue == Properties.Resources.ValueTypeSelection_Baseline)
                    return ValueType.Baseline;
                if (stringValue == Properties.Resources.ValueTypeSelection_Delta)
                    return ValueType.Delta;
            }

            return base.ConvertFrom(context, culture, value);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {

            if (destinationType == typeof(string))
            {
                // The direct cast needs a boxed ValueType, so null or a value of another type
                // throws here instead of reaching the base converter.
                var typedValue = (ValueType) value;

                switch (typedValue)
                {
                    case ValueType.Data:
                        return Properties.Resources.ValueTypeSelection_Data;
                    case ValueType.Baseline:
                        return Properties.Resources.ValueTypeSelection_Baseline;
                    case ValueType.Delta:
                        return Properties.Resources.ValueTypeSelection_Delta;
                }
            }

            // Values outside the three members, and destinations other than string, are converted
            // by EnumConverter.
            return base.ConvertTo(context, culture, value, destinationType);
        }
    }
}
