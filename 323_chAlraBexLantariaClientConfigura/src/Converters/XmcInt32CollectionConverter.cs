/*
 * Supplies the value lists and text conversion for integer properties of XMC channels, processing
 * blocks and cards in a property grid. Channel numbers and tacho bus lines are stored zero-based
 * but shown one-based. The constructor loads the allowed values from XmcConfiguratorConstants
 * shifted down by one. ConvertFrom subtracts one from typed text and ConvertTo adds one back when
 * formatting, for the same property names. GetInt32Values picks the value list from the
 * descriptor's component type and property name, and all three places must keep the same set of
 * property names or values will be off by one.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Globalization;
    using System.Linq;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;
    using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;
    using ch.AlraBex.Lantaria.Common.Configuration.Vm600;
    using ch.AlraBex.Lantaria.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Xmc;

    public class XmcInt32CollectionConverter : Int32CollectionConverter
    {
        private const string DYNAMIC_CHANNEL_NUMBERS = "InputId";
        private const string TACHO_BUS_LINES = "TachoBusLine";
        private const string INPUT_TACHO_BUS_LINE = "InputTachoBusLine";
        private const string TACHO_CHANNEL_NUMERS = "InputId";
        private const string WAVEFORM_SIZE = "PrincipalProcessing.WaveformSize";
        private const string INTEGRATIONCOUNT = "PrincipalProcessing.IntegrationCount";
        private const string SLOTNUMBER = "SlotNumber";
        /// <summary>
        /// Allowed values in stored, zero-based form, filled once in the constructor.
        /// GetInt32Values hands out these same list objects, so a caller that modifies a returned
        /// list changes it for all later calls on this converter.
        /// </summary>
        private readonly List<int> m_tachoInputChannelNumbers;
        private readonly List<int> m_tachoBusLineNumbers;
        private readonly List<int> m_dynamicInputChannelNumbers;

        public XmcInt32CollectionConverter()
            : base()
        {
            m_tachoInputChannelNumbers = new List<int>();
            m_tachoBusLineNumbers = new List<int>();
            m_dynamicInputChannelNumbers = new List<int>();

            // Each constant array holds one-based numbers, and UpdateList appends them minus one
            // so these lists match the values ConvertFrom stores.
            UpdateList(ref m_tachoInputChannelNumbers, XmcConfiguratorConstants.TachoInputChannelNumbers);
            UpdateList(ref m_tachoBusLineNumbers, XmcConfiguratorConstants.TachoBusLines);
            UpdateList(ref m_dynamicInputChannelNumbers, XmcConfiguratorConstants.DynamicInputChannelNumbers);
        }

        /// <summary>
        /// Returns the selectable stored values for the property in the descriptor. The branches
        /// form one else-if chain on the component type, so only the first type that matches is
        /// tried. A matching type with an unlisted property name, or a type that matches nothing,
        /// ends in NotSupportedException. A type check matches when the component type is the named
        /// class itself or one of its base types or interfaces.
        /// </summary>
        protected override List<int> GetInt32Values(PropertyDescriptor descriptor)
        {
            // Dynamic input
            if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicInputChannel)))
            {
                if (descriptor.Name.Equals("InputId"))
                {
                    return m_dynamicInputChannelNumbers;
                }
            }
            // Tacho Input
            else if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoInputChannel)))
            {
                if (descriptor.Name.Equals("TachoBusLine"))
                {
                    return m_tachoBusLineNumbers;
                }
                else if (descriptor.Name.Equals("InputId"))
                {
                    return m_tachoInputChannelNumbers;
                }
                else if (descriptor.Name.Equals("InputTachoBusLine"))
                {
                    return m_tachoBusLineNumbers;
                }
            }
            // Dynamic Processing
            else if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicProcessingBlock)))
            {
                if (descriptor.Name.Equals("PrincipalProcessing.WaveformSize"))
                {
                    // Unlike the channel lists, waveform sizes and integration counts are returned
                    // unshifted, as a new list on each call.
                    return XmcConfiguratorConstants.WaveformSize.ToList();
                }
                else if (descriptor.Name.Equals("PrincipalProcessing.IntegrationCount"))
                {
                    // Lists every XmcIntegrationCount member as its integer value, in the order
                    // Enum.GetValues returns them.
                    return new List<int>(Enum.GetValues(typeof(XmcIntegrationCount)).Cast<int>());
                }
            }
            else if (descriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoProcessingBlock)))
            {
                if (descriptor.Name.Equals("InputTachoBusLine"))
                {
                    return m_tachoBusLineNumbers;
                }
            }
            // Card Slot number
            else if ((descriptor.ComponentType.IsAssignableFrom(typeof(XmcCard))) && (descriptor.Name.Equals("SlotNumber")))
            {
                // Slot numbers are not shifted. Union merges the two slot sets, drops slots
                // present in both and keeps first-seen order.
                return Vm600Rack.SlimLineUsableSlots.Union(Vm600Rack.SystemUsableSlots).ToList();
            }

            throw new NotSupportedException(
                "Property: " + descriptor.ComponentType?.ToString() + "." + descriptor.Name + " not supported");
        }

        /// <summary>
        /// Parses typed text into the stored value. For the shifted channel and bus-line properties
        /// the parsed number is reduced by one: for example, "3" for a tacho InputId becomes 2.
        /// Other properties keep the parsed number. Text is parsed with Convert.ToInt32, not with
        /// the culture argument.
        /// </summary>
        public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
        {
            if (value is not null)
            {
                if (value is string)
                {
                    // Any failure in here is replaced by a NotSupportedException that quotes the
                    // input. This covers text that is not an integer, a number out of Int32 range
                    // and a null context.
                    try
                    {
                        var propertyDescriptor = context.PropertyDescriptor;

                        if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicInputChannel)))
                        {
                            if (propertyDescriptor.Name.Equals("InputId"))
                            {
                                return Convert.ToInt32(value) - 1;
                            }
                        }
                        else if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoInputChannel)))
                        {
                            if (propertyDescriptor.Name.Equals("TachoBusLine") ||
                                propertyDescriptor.Name.Equals("InputId") ||
                                propertyDescriptor.Name.Equals("InputTachoBusLine"))
                            {
                                return Convert.ToInt32(value) - 1;
                            }
                        }
                        else if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoProcessingBlock)))
                        {
                            if (propertyDescriptor.Name.Equals("InputTachoBusLine"))
                            {
                                return Convert.ToInt32(value) - 1;
                            }
                        }

                        return Convert.ToInt32(value);
                    }
                    catch
                    {
                        throw new NotSupportedException(
                        "Cannot convert '" + ((string)value) + "'. Please check your input.");
                    }
                }

                // Non-string values, and null below, are left to the base converter.
                return base.ConvertFrom(context, culture, value);
            }

            return base.ConvertFrom(context, culture, null);
        }

        /// <summary>
        /// Reverses ConvertFrom: an int going to string for one of the same shifted properties is
        /// formatted one higher, so stored 0 shows as "1" and a round trip returns the original
        /// number. Without a context or value, or for other source and destination types, the base
        /// converter handles it.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            if (context is not null && value is not null)
            {
                if (value is int && destinationType == typeof(string))
                {
                    try
                    {
                        PropertyDescriptor propertyDescriptor = context.PropertyDescriptor;

                        if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcDynamicInputChannel)))
                        {
                            if (propertyDescriptor.Name.Equals("InputId"))
                            {
                                return (Convert.ToInt32(value) + 1).ToString();
                            }
                        }
                        else if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoInputChannel)))
                        {
                            if (propertyDescriptor.Name.Equals("TachoBusLine") ||
                                propertyDescriptor.Name.Equals("InputId") ||
                                propertyDescriptor.Name.Equals("InputTachoBusLine"))
                            {
                                return (Convert.ToInt32(value) + 1).ToString();
                            }
                        }
                        else if (propertyDescriptor is not null && propertyDescriptor.ComponentType.IsAssignableFrom(typeof(XmcTachoProcessingBlock)))
                        {
                            if (propertyDescriptor.Name.Equals("InputTachoBusLine"))
                            {
                                return (Convert.ToInt32(value) + 1).ToString();
                            }
                        }
                        return value.ToString();
                    }
                    catch
                    {
                        throw new ArgumentException(
                        "Cannot convert '" + ((string)value) + "'. Please check your input.");
                    }
                }

                return base.ConvertTo(context, culture, value, destinationType);
            }
            return base.ConvertTo(context, culture, value, destinationType);
        }

        /// <summary>
        /// Appends each array entry minus one to the list without clearing it first; for example,
        /// {1, 2, 3} adds 0, 1, 2.
        /// </summary>
        private static void UpdateList(ref List<int> newList, int[] array)
        {
            int numberOfElements = array.Count();
            for (int i = 0; i < numberOfElements; i++)
            {
                newList.Add(array[i] - 1);
            }
        }
    }
}
