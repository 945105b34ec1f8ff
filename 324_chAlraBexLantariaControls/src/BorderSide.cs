/*
 * Flag bits for the four box sides, combinable by bitwise OR.
 */
using System;

namespace ch.AlraBex.Lantaria.Controls
{
	[Flags()]
	public enum BorderSide: short
	{
		Left = 0x0001,
		Right = 0x0002,
		Top = 0x0004,
		Bottom = 0x0008
	}
}
