/*
 * Selects which value a baseline selector shows: data, baseline or delta; ValueTypeTypeConverter
 * handles its conversions.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.BaselineSelector
{
	[TypeConverter(typeof(ValueTypeTypeConverter))]
	public enum ValueType
	{
		Data,
		Baseline,
		Delta
	}
}
