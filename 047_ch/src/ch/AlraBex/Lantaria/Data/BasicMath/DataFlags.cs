using System;

namespace ch.AlraBex.Lantaria.Data.BasicMath
{
	[Flags]
	public enum DataFlags : uint
	{
		None = 0x00U,
		NoFlag = None,
		MissingInputVariable = 0x01U,
		CalculationFailure = 0x02U,
		BadInputVariable = 0x04U,
		UncertainInputVariable = 0x08U,
		NotEnoughDataToBeComputed = 0x10U
	}
}
