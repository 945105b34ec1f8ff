/*
 * Declares measured signal dimensions and the four Modbus read operations.
 */
namespace ch.AlraBex.Lantaria.Common.Configuration.Modbus
{
	public enum Dimension
	{
		Amplitude = 1,
		Phase = 2,
		Frequency = 3,
		X = 4,
		Y = 5,
		Orientation = 6
	}

	public enum ModbusFunction
	{
		/// <summary>
		/// Values equal the standard Modbus function codes.
		/// </summary>
		ReadCoils = 1,
		ReadDiscreteInputs = 2,
		ReadHoldingRegisters = 3,
		ReadInputRegisters = 4,
	}
}
