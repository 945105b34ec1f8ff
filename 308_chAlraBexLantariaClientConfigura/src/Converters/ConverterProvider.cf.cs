using System;
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Converters;

public static partial class ConverterProvider
{
	private static Attribute[] GetPropertyEditorAttribute(Type converterType)
	{
		return new Attribute[1]
		{
			new TypeConverterAttribute(converterType)
		};
	}
}
