/*
 * Extends the base validator, which is built from a configuration id, with a static helper that
 * reads the amplitude conversion offset for an MPC4G2 data entity.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Configuration;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;
using ch.AlraBex.Lantaria.Xnp;
namespace ch.AlraBex.Lantaria.Vm600.Driver.Mpc4g2;

internal class Mpc4g2ConfigIdValidator : ConfigIdValidator
{
	public Mpc4g2ConfigIdValidator(int configId)
		: base(configId)
	{
	}

	public static float GetAmplitudeConversionOffset(IMpc4g2DataEntity dataEntity)
	{
		Mpc4g2ProcessingBlock processingBlock = dataEntity.ProcessingBlock;
		// A missing processing block or input channel gives an offset of 0.
		if (processingBlock?.InputChannel != null)
		{
            // Only the second out value, b, is used as the offset; the first is discarded.
            processingBlock.InputChannel.SensitivityPhysicalUnit.GetConversionToReferenceParameters(out var _, out var b);
			return b;
		}
		return 0f;
	}
}
