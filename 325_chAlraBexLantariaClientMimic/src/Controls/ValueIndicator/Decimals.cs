/*
 * Decimal places shown by a value indicator, where each member's number equals its count, so Two
 * is 2; Automatic is -1, outside the 0 to 10 range.
 */
using System.ComponentModel;
using ch.AlraBex.Lantaria.Client.Mimic.Common.Base;

namespace ch.AlraBex.Lantaria.Client.Mimic.Controls.ValueIndicator
{
	[TypeConverter(typeof(DecimalsConverter))]
	public enum Decimals
	{
		Automatic = -1,
		Zero = 0,
		One = 1,
		Two = 2,
		Three = 3,
		Four = 4,
		Five = 5,
		Six = 6,
		Seven = 7,
		Eight = 8,
		Nine = 9,
		Ten = 10
	}
}
