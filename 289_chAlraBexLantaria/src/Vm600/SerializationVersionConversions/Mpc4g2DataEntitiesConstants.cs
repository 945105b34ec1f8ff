using ch.AlraBex.Lantaria.Configuration.Mpc4g2;

namespace ch.AlraBex.Lantaria.Vm600.SerializationVersionConversions;

internal static class Mpc4g2DataEntitiesConstants
{
	public const string MPC4G2_SCALAR_DATA_ENTITY_TYPENAME = "Lantaria.Mpc4g2." + nameof(Mpc4g2ScalarDomainDataEntity);

	public const string MPC4G2_DEVICE_SCALAR_DATA_ENTITY_TYPENAME = "Lantaria.Mpc4g2." + nameof(Mpc4g2DeviceScalarDataEntity);
}
