/*
 * Shows XmcSamplingSettings as "Mode / Bandwidth" and expands it into exactly two child
 * properties, Mode followed by Bandwidth. CreateInstance builds a new XmcSamplingSettings from the
 * edited child values instead of changing the existing object. A read-only property is not
 * expanded.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Common.Configuration.SamplingSettings;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    public class XmcSamplingSettingsConverter : ExpandableObjectConverter
    {
        private const string BANDWIDTH = "Bandwidth";
        private const string MODE = "Mode";

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is XmcSamplingSettings)
            {
                XmcSamplingSettings samplingSettings = (XmcSamplingSettings)value;
                return samplingSettings.Mode + " / " + samplingSettings.Bandwidth;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            // A read-only property shows no child rows, so its mode and bandwidth cannot be edited
            // through expansion.
            if (context.PropertyDescriptor != null
                && context.PropertyDescriptor.IsReadOnly)
            {
                return false;
            }

            return base.GetPropertiesSupported(context);
        }

        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection initialProperties = base.GetProperties(context, value, attributes);
            PropertyDescriptorCollection properties = new PropertyDescriptorCollection(null);
            PropertyDescriptor descriptor = initialProperties.Find(MODE, false);

            // Find returns null for a missing name and Contains(null) is false, so a missing
            // property is skipped; all properties other than these two are dropped.
            if(initialProperties.Contains(descriptor))
            {
                properties.Add(descriptor);
            }

            descriptor = initialProperties.Find(BANDWIDTH, false);

            if (initialProperties.Contains(descriptor))
            {
                properties.Add(descriptor);
            }

            return properties;
        }

        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // A non-empty dictionary must hold both keys; Mode must be a boxed SamplingMode, while
            // Bandwidth can be any value Convert.ToSingle accepts.
            if(propertyValues.Count > 0)
            {
                SamplingMode mode = (SamplingMode)propertyValues[MODE];
                float bandwidth = Convert.ToSingle(propertyValues[BANDWIDTH]);
                return new XmcSamplingSettings(mode, bandwidth);
            }
            return base.CreateInstance(context, propertyValues);
        }

    }
}
