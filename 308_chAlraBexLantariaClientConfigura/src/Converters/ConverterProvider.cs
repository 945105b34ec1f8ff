/*
 * Maps a property type to property-editor attributes. Only PhysicalValue resolves to a converter,
 * and every other type yields an empty array.
 */
using System;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

public static partial class ConverterProvider
{
	public static Attribute[] GetStandardPropertyEditorAttribute(Type type)
	{
		Type type2 = null;
		if (type.Equals(typeof(PhysicalValue)))
		{
			type2 = typeof(PhysicalValueConverter);
		}
		if (type2 != null)
		{
			return GetPropertyEditorAttribute(type2);
		}
		return new Attribute[0];
	}
}
