/*
 * Type converters that let a property grid show PhysicalValue and AngleValue as one-line text and
 * expand them into editable sub-properties, building a new instance from the edited values. Each
 * GetProperties puts a nested unit converter on the "Unit" sub-property, and for angles a
 * convention converter on "Convention", through ObjectPropertiesHelper.AddAttribute.
 * PhysicalValueConverter hands its quantity to QuantityUnitConverter through a static field that
 * GetProperties sets, so GetProperties must run before the unit converter is asked for its
 * quantity.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters
{
    using System;
    using System.Collections;
    using System.ComponentModel;
    using System.Globalization;

    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;

    public class PhysicalValueConverter : ExpandableObjectConverter
    {
        /// <summary>
        /// Static, so every PhysicalValueConverter and subclass shares it; the most recent
        /// GetProperties call sets the quantity that all QuantityUnitConverter instances see.
        /// </summary>
        private static PhysicalQuantity m_physicalQuantity;

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is PhysicalValue)
            {
                var val = (PhysicalValue)value;
                // A value of 2.5 whose unit symbol is "m" gives "2.5 m"; concatenation formats the
                // float with the current culture, not the culture argument.
                return val.Value + " " + val.Unit.Symbol;
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }

        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor != null)
            {
                // A read-only property is not expanded, so the grid shows only the summary string.
                if (context.PropertyDescriptor.IsReadOnly)
                {
                    return false;
                }
            }
            return base.GetPropertiesSupported(context);
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // In this class the call returns null unless a subclass overrides GetPhysicalQuantity,
            // and that null then reaches QuantityUnitConverter.
            m_physicalQuantity = GetPhysicalQuantity(context);
            PropertyDescriptorCollection propertyDescriptorCollection = base.GetProperties(context, value, attributes);

            PropertyDescriptorCollection newCollection = ObjectPropertiesHelper.AddAttribute(propertyDescriptorCollection, "Unit", new TypeConverterAttribute(typeof(QuantityUnitConverter)));

            // When AddAttribute yields null, the unmodified base collection is returned instead.
            if (newCollection != null)
            {
                return newCollection;
            }

            return propertyDescriptorCollection;
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // Both keys must be present with exact types; a Value boxed as double or int fails the
            // float check and falls through to the base implementation.
            if (propertyValues.Contains("Value") && propertyValues.Contains("Unit") && propertyValues["Unit"] is Unit && propertyValues["Value"] is float)
            {
                return new PhysicalValue((float)propertyValues["Value"], (Unit)propertyValues["Unit"], true);
            }

            return base.CreateInstance(context, propertyValues);
        }

        /// <summary>
        /// Subclasses override this to choose the quantity whose units the Unit sub-property
        /// offers.
        /// </summary>
        protected virtual PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
        {
            return null;
        }

        internal class QuantityUnitConverter : UnitConverter
        {
            protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
            {
                // Reads the shared static field rather than anything in its own context.
                return m_physicalQuantity;
            }
        }
    }
    public class AngleValueConverter : ExpandableObjectConverter
    {
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (destinationType == typeof(string) && value is AngleValue)
            {
                return ((AngleValue)value).ToString(true);
            }

            return base.ConvertTo(context, culture, value, destinationType);
        }
        public override bool GetPropertiesSupported(ITypeDescriptorContext context)
        {
            if (context.PropertyDescriptor != null)
            {
                if (context.PropertyDescriptor.IsReadOnly)
                {
                    return false;
                }
            }
            return base.GetPropertiesSupported(context);
        }
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            PropertyDescriptorCollection propertyDescriptorCollection = base.GetProperties(context, value, attributes);
            PropertyDescriptorCollection newCollection = ObjectPropertiesHelper.AddAttribute(propertyDescriptorCollection, "Unit", new TypeConverterAttribute(typeof(AngleUnitConverter)));
            // The Convention attribute is added to the collection that already carries the Unit
            // attribute.
            newCollection = ObjectPropertiesHelper.AddAttribute(newCollection, "Convention", new TypeConverterAttribute(typeof(AngleConventionConverter)));

            if (newCollection != null)
            {
                return newCollection;
            }

            return propertyDescriptorCollection;
        }
        public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
        {
            return true;
        }
        public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
        {
            // All three keys must be present with exact types, otherwise the base implementation
            // handles the request.
            if (propertyValues.Contains("Unit") && propertyValues.Contains("Value") && propertyValues.Contains("Convention") && propertyValues["Unit"] is Unit && propertyValues["Value"] is float && propertyValues["Convention"] is AngleConvention)
            {
                return new AngleValue((float)propertyValues["Value"], (Unit)propertyValues["Unit"], (AngleConvention)propertyValues["Convention"], true);
            }

            return base.CreateInstance(context, propertyValues);
        }

        internal class AngleUnitConverter : UnitConverter
        {
            protected override PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context)
            {
                // Unlike QuantityUnitConverter, this ignores the context and always offers the
                // angle quantity.
                return SystemUnitsProvider.PhysicalQuantities.Angle;
            }
        }
    }
}
