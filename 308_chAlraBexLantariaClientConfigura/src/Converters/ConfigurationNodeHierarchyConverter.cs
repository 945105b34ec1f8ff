/*
 * Formats configuration nodes as text for property grids. Conversion is offered only toward
 * string, and ConvertTo returns the node's hardware-view string hierarchy. Any value that is not
 * an IConfigurationNode throws NotSupportedException.
 */
using System;
using System.ComponentModel;
using System.Globalization;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

public class ConfigurationNodeHierarchyConverter : TypeConverter
{
	public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
	{
		return destinationType == typeof(string);
	}

	public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
	{
		if (value is IConfigurationNode configurationNode)
		{
			return configurationNode.GetStringHierarchy(ConfigurationView.Hardware, true, false, false, out var _);
		}
		throw new NotSupportedException();
	}
}
