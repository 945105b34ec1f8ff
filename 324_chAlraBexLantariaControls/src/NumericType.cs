/*
 * Names five numeric types, with default values counting from zero.
 */
namespace ch.AlraBex.Lantaria.Controls
{
	public enum NumericType
	{
		Int32,
		Single,
		Double,
		UInt16,
		Byte
	}
}
