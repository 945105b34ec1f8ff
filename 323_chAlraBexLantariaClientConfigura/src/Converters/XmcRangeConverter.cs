/*
 * Offers a fixed list of measurement ranges for a dynamic input channel and converts between range
 * strings and PhysicalValue. GetStandardValues calls GetRangeValues, which chooses a table by the
 * channel's transmission mode and coupling; FillCache then turns each table entry into a
 * PhysicalValue keyed by its "value symbol" text. ConvertFrom only looks strings up in that cache,
 * so it finds a value only after GetStandardValues has filled the cache for the matching channel.
 * ConvertTo builds strings in the same format as the cache keys.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Xmc;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
using ch.AlraBex.Lantaria.Client.Configurator.Xmc.Utils;

namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Converters
{
	public class XmcRangeConverter : TypeConverter
	{
		/// <summary>
		/// Keyed by display text and rebuilt on every GetStandardValues call, so it always holds
		/// only the most recently generated list.
		/// </summary>
		private readonly Dictionary<string, PhysicalValue> m_cache;

		public XmcRangeConverter()
		{
			m_cache = new Dictionary<string, PhysicalValue>();
		}

		public override bool GetStandardValuesSupported(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool GetStandardValuesExclusive(ITypeDescriptorContext context)
		{
			return true;
		}

		public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
		{
			if (sourceType == typeof(string))
			{
				return true;
			}
			return base.CanConvertFrom(context, sourceType);
		}

		public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
		{
			if (value is string)
			{
				try
				{
					// A string that is not a key of the current list, such as one from a different
					// channel's table, is reported as NotSupportedException.
					return m_cache[(string)value];
				}
				catch
				{
					throw new NotSupportedException("Invalid range: " + (string)value);
				}
			}
			return base.ConvertFrom(context, culture, value);
		}

		public override PropertyDescriptorCollection GetProperties(ITypeDescriptorContext context, object value, Attribute[] attributes)
		{
			return PropertyDescriptorCollection.Empty;
		}

		public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
		{
			if (destinationType == typeof(string))
			{
				return true;
			}
			return base.CanConvertTo(context, destinationType);
		}

		public override StandardValuesCollection GetStandardValues(ITypeDescriptorContext context)
		{
			return new StandardValuesCollection(GetRangeValues(context));
		}

		public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
		{
			if (value != null && value is PhysicalValue)
			{
				PhysicalValue physicalValue = (PhysicalValue)value;
				// Uses the same format as the keys in FillCache, so a value shown here can be
				// looked up again by ConvertFrom when it comes from the current list.
				return string.Format("{0} {1}", physicalValue.Value, physicalValue.Unit.Symbol);
			}
			return base.ConvertTo(context, culture, value, destinationType);
		}

		private List<string> GetRangeValues(ITypeDescriptorContext context)
		{
			IConfigurationNode configurationNode = null;
			// In a multi-selection, every selected node must be a dynamic input channel, or no
			// ranges are offered at all; the last node in the collection decides the list. An
			// empty collection leaves the node null and ends in the "No configuration node"
			// exception.
			if (context.Instance is ICollection<MultiEditConfigurationNodeWrapper>)
			{
				foreach (MultiEditConfigurationNodeWrapper item in (ICollection<MultiEditConfigurationNodeWrapper>)context.Instance)
				{
					configurationNode = item.ConfigurationNode;
					if (configurationNode is XmcDynamicInputChannel)
					{
						continue;
					}
					return new List<string>();
				}
			}
			else
			{
				configurationNode = ((MultiEditConfigurationNodeWrapper)context.Instance).ConfigurationNode;
			}
			if (configurationNode is XmcDynamicInputChannel)
			{
				XmcDynamicInputChannel inputChannel = configurationNode as XmcDynamicInputChannel;
				GenerateRangeValues(inputChannel);
				return m_cache.Keys.ToList();
			}
			if (configurationNode != null)
			{
				throw new NotSupportedException("Cannot support the specified node type: " + configurationNode.GetType());
			}
			throw new NotSupportedException("No configuration node is specified by the context!");
		}

		private void GenerateRangeValues(XmcDynamicInputChannel inputChannel)
		{
			// Mode and coupling together select the table and unit; for example, Current with DC
			// coupling uses AcdcRangeCurrentMode in milliampere.
			switch (inputChannel.SignalTransmissionMode)
			{
			case SignalTransmissionMode.Voltage:
				switch (inputChannel.Coupling)
				{
				case DynamicInputChannelCoupling.AC:
					FillCache(XmcConfiguratorConstants.AcRangeVoltageMode, SystemUnitsProvider.Units.Volt);
					break;
				case DynamicInputChannelCoupling.DC:
					FillCache(XmcConfiguratorConstants.AcdcRangeVoltageMode, SystemUnitsProvider.Units.Volt);
					break;
				default:
					throw new NotSupportedException("Cannot support the specified channel coupling: " + inputChannel.Coupling);
				}
				break;
			case SignalTransmissionMode.Current:
				switch (inputChannel.Coupling)
				{
				case DynamicInputChannelCoupling.AC:
					FillCache(XmcConfiguratorConstants.AcRangeCurrentMode, SystemUnitsProvider.Units.Milliampere);
					break;
				case DynamicInputChannelCoupling.DC:
					FillCache(XmcConfiguratorConstants.AcdcRangeCurrentMode, SystemUnitsProvider.Units.Milliampere);
					break;
				default:
					throw new NotSupportedException("Cannot support the specified channel coupling: " + inputChannel.Coupling);
				}
				break;
			default:
				throw new NotSupportedException("Cannot support the specified channel mode: " + inputChannel.SignalTransmissionMode);
			}
		}

		private void FillCache(float[] values, Unit unit)
		{
			// Cleared first so that entries from an earlier channel's table do not stay
			// selectable; Add throws if two table entries format to the same text.
			m_cache.Clear();
			for (int i = 0; i < values.Length; i++)
			{
				// Table entries are in the unit's reference unit and are converted to the display
				// unit before being stored and used as keys.
				PhysicalValue physicalValue = new PhysicalValue(values[i], unit.ReferenceUnit, true).ConvertTo(unit);
				m_cache.Add(string.Format("{0} {1}", physicalValue.Value, physicalValue.Unit.Symbol), physicalValue);
			}
		}
	}
}
