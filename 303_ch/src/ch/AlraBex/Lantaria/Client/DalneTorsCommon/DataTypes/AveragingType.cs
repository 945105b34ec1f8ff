/*
 * Averaging choices: none, algebraic or complex, with None as zero.
 */
namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.DataTypes
{
	public enum AveragingType
	{
		None,
		Algebraic,
		Complex
	}
}
