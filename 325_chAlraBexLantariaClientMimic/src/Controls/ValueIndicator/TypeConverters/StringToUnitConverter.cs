using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator.TypeConverters
{
    /// <summary>
    /// Offers a drop-down of unit symbols for the unit properties of a value indicator. Which
    /// symbols appear depends on the property being edited and on the physical quantity of the
    /// configured node.
    /// </summary>
    public class StringToUnitConverter : TypeConverter
    {
        #region Fields

        /// <summary>
        ///     Maps a string (Symbol of the <see cref="Unit" />) to all <see cref="Unit" />s.
        /// </summary>
        private readonly Dictionary<string, Unit> _cache;

        #endregion

        #region Construction

        /// <summary>
        ///     Initializes a new instance of the <see cref="StringToUnitConverter" /> class.
        /// </summary>
        public StringToUnitConverter()
        {
            // The cache belongs to this converter instance. It is filled by GetStandardValues and
            // read by ConvertFrom, so a symbol resolves only after this instance has built the
            // list.
            _cache = new Dictionary<string, Unit>();
        }

        #endregion

        #region TypeConverter Members

        /// <summary>
        ///     Returns whether this object supports a standard set of values that can be
        ///     picked from a list, using a specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context, which can be used to extract additional information about
        ///     the environment from which this converter is invoked. This parameter or
        ///     properties of this parameter can be null if there is no additional context.
        /// </param>
        /// <returns>
        ///     True if <see cref="System.ComponentModel.TypeConverter.GetStandardValues" />
        ///     should be called to find a common set of values the object supports; otherwise, false.
        /// </returns>
        public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        ///     Returns whether the collection of standard values returned from
        ///     <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues" /> is an exclusive list.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context, which can be used to extract additional information about
        ///     the environment from which this converter is invoked. This parameter or
        ///     properties of this parameter can be null if there is no additional context.
        /// </param>
        /// <returns>
        ///     True if the <see cref="T:System.ComponentModel.TypeConverter.StandardValuesCollection" /> is an exclusive
        ///     list of possible values, using the <see cref="M:System.ComponentModel.TypeConverter.GetStandardValues" />
        ///     method; otherwise, false. The default is
        ///     false.
        /// </returns>
        public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
        {
            return true;
        }

        /// <summary>
        ///     Returns a collection of standard values valid for the data type, using the
        ///     specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context, which can be used to extract additional information about
        ///     the environment from which this converter is invoked. This parameter or
        ///     properties of this parameter can be null if there is no additional context.
        /// </param>
        /// <returns>
        ///     A <see cref="T:System.Collections.IList" /> that holds a standard set of valid values, or null if the data
        ///     type does not support a standard set of values.
        /// </returns>
        public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
        {
            // Context must not be null here, because Instance is read straight away.
            if (context.Instance is IList<MimicValueIndicatorTypeDescriptor>)
            {
                // This function will not support multiple selection of DynamicComponentTypeDescriptors.
                // Implementing this would mean providing a IList<Unit> instead of StandardValueCollection.
                return new StandardValuesCollection(new Dictionary<string, Unit>());
            }

            var descriptor = context.Instance as MimicValueIndicatorTypeDescriptor;

            PhysicalQuantity physicalQuantity = GetPhysicalQuantity(context, descriptor);
            if (physicalQuantity != null && descriptor != null)
            {
                IList<Unit> units = physicalQuantity.PreferredUnits;
                // The cache is rebuilt on every call, so ConvertFrom resolves only symbols from
                // the list shown last.
                _cache.Clear();
                if (units != null)
                {
                    // NOTE: In XCommunicator the unit-selection was not affected by the preferred channel-unit.
                    //       If a channel-unit is specified, we don't want to display other supported units. They
                    //       exist but do not really make sense here.
                    if (!((MimicValueIndicatorModel)descriptor.Control.Model).IsChannel)
                    {
                        // Symbols must be unique within PreferredUnits. Dictionary.Add throws
                        // ArgumentException on a duplicate key.
                        foreach (Unit unit in units)
                        {
                            _cache.Add(unit.Symbol, unit);
                        }
                    }
                    // The preferred-unit label maps to null, so picking it stores no explicit
                    // Unit. For a channel model this is the only entry offered. A unit whose
                    // symbol equals this label would make Add throw.
                    _cache.Add(Properties.Resources.StringToUnitConverterPreferredUnit, null);

                    return new StandardValuesCollection(_cache.Keys);
                }

                // When PreferredUnits is null, not even the preferred-unit entry is offered.
                return new StandardValuesCollection(new Dictionary<string, Unit>());
            }

            return new StandardValuesCollection(new Dictionary<string, Unit>());
        }

        /// <summary>
        ///     Returns whether this converter can convert an object of the given type to
        ///     the type of this converter, using the specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="sourceType">A <see cref="T:System.Type"></see> that represents the type you wish to convert from. </param>
        /// <returns>
        ///     True if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            if (sourceType == typeof(string))
            {
                return true;
            }

            return base.CanConvertFrom(context, sourceType);
        }

        /// <summary>
        ///     Converts the given object to the type of this converter, using the specified
        ///     context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="culture">
        ///     The <see cref="System.Globalization.CultureInfo" /> to use as the current
        ///     culture.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            var strVal = value as string;
            if (strVal != null)
            {
                try
                {
                    // Choosing the preferred-unit label returns null. Text missing from the cache
                    // raises KeyNotFoundException, and the catch turns it into an empty string
                    // rather than a Unit.
                    return _cache[strVal];
                }
                catch
                {
                    return string.Empty;
                }
            }

            return base.ConvertFrom(context, culture, value);
        }

        /// <summary>
        ///     Returns a collection of properties for the type of array specified by the
        ///     value parameter, using the specified context and attributes.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="value">
        ///     An <see cref="T:System.Object" /> that specifies the type of array for which
        ///     to get properties.
        /// </param>
        /// <param name="attributes">
        ///     An array of type <see cref="T:System.Attribute" /> that is used as a filter.
        /// </param>
        /// <returns>
        ///     A <see cref="T:System.ComponentModel.PropertyDescriptorCollection" /> with the properties that are exposed
        ///     for this data type, or null if there are no properties.
        /// </returns>
        public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
        {
            // An empty collection means the unit property has no expandable sub-properties in the
            // grid.
            return PropertyDescriptorCollection.Empty;
        }

        /// <summary>
        ///     Returns whether this converter can convert the object to the specified type,
        ///     using the specified context.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="destinationType">
        ///     A <see cref="T:System.Type" /> that represents the type you wish to convert
        ///     to.
        /// </param>
        /// <returns>
        ///     True if this converter can perform the conversion; otherwise, false.
        /// </returns>
        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            if (destinationType == typeof(string))
            {
                return true;
            }

            return base.CanConvertTo(context, destinationType);
        }

        /// <summary>
        ///     Converts the given value object to the specified type, using the specified
        ///     context and culture information.
        /// </summary>
        /// <param name="context">
        ///     An <see cref="System.ComponentModel.ITypeDescriptorContext" /> that provides
        ///     a format context.
        /// </param>
        /// <param name="culture">
        ///     A <see cref="System.Globalization.CultureInfo" />. If null is passed, the
        ///     current culture is assumed.
        /// </param>
        /// <param name="value">The <see cref="Object" /> to convert.</param>
        /// <param name="destinationType">The <see cref="System.Type" /> to convert the <paramref name="value" /> parameter to.</param>
        /// <returns>
        ///     An <see cref="Object" /> that represents the converted value.
        /// </returns>
        /// <exception cref="T:System.ArgumentNullException">
        ///     The <paramref name="destinationType" />
        ///     parameter is null.
        /// </exception>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            // Text that is already a string is returned unchanged.
            if (destinationType == typeof(string) && value is string)
            {
                return value;
            }

            // A Unit is shown by its symbol, whatever destinationType was requested.
            var unit = value as Unit;
            if (unit != null)
            {
                return unit.Symbol;
            }

            // Only a null value, which means the preferred unit, or an unrecognised object gets
            // this far. Context must not be null.
            var descriptors = context.Instance as IList<MimicValueIndicatorTypeDescriptor>;
            if (descriptors != null)
            {
                var physicalQuantities = new List<PhysicalQuantity>();
                foreach (MimicValueIndicatorTypeDescriptor descriptor in descriptors)
                {
                    PhysicalQuantity physicalQuantiy = GetPhysicalQuantity(context, descriptor);
                    physicalQuantities.Add(physicalQuantiy);
                }

                // Distinct uses PhysicalQuantity's default equality. For example, one selected
                // indicator with a quantity and one with null gives a count of 2, so an empty
                // field is shown.
                if (physicalQuantities.Distinct().Count() > 1)
                {
                    return string.Empty;
                }

                // At most one distinct quantity is left, so the first element stands for all of
                // them. An empty selection also lands here.
                if (physicalQuantities.FirstOrDefault() == null)
                {
                    return base.ConvertTo(context, culture, value, destinationType);
                }

                return Properties.Resources.StringToUnitConverterPreferredUnit;
            }

            // For a single selection, the preferred-unit label is shown only when the edited
            // property has a supported quantity.
            if (GetPhysicalQuantity(context, context.Instance as MimicValueIndicatorTypeDescriptor) == null)
            {
                return base.ConvertTo(context, culture, value, destinationType);
            }

            return Properties.Resources.StringToUnitConverterPreferredUnit;
        }
        #endregion

        #region Protected methods

        /// <summary>
        /// Returns null for a null context or descriptor, or when the node does not support the
        /// property's dimension. Context.PropertyDescriptor must be set.
        /// </summary>
        protected PhysicalQuantity GetPhysicalQuantity(ITypeDescriptorContext context, MimicValueIndicatorTypeDescriptor descriptor)
        {
            if (context == null || descriptor == null)
            {
                return null;
            }

            // Property names other than the three unit properties keep default(PhysicalDimension).
            var physicalDimension = default(PhysicalDimension);

            switch (context.PropertyDescriptor.Name)
            {
                case MimicValueIndicatorModel.UnitPropertyName:
                    physicalDimension = PhysicalDimension.Amplitude;
                    break;
                case MimicValueIndicatorModel.UnitProperty2Name:
                    physicalDimension = PhysicalDimension.Frequency;
                    break;
                case MimicValueIndicatorModel.UnitProperty3Name:
                    physicalDimension = PhysicalDimension.Phase;
                    break;
            }

            // CurrentConfigurationNode must implement IDataEntity, or this cast throws
            // InvalidCastException.
            var dataEntity = (IDataEntity)descriptor.Control.CurrentConfigurationNode;

            if (!MimicValueIndicatorUtils.IsPhysicalDimensionSupported(dataEntity, physicalDimension))
            {
                return null;
            }

            // The default unit is required by the call's signature but is not used here.
            var defaultUnit = default(Unit);
            return MimicValueIndicatorUtils.GetPhysicalQuantityAndDefaultUnit(dataEntity, physicalDimension, out defaultUnit);
        }
        #endregion
    }
}
