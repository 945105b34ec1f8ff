using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2VectorDataEntity : IMpc4g2StaticDataEntity, IVectorDataEntity
	{
	}
}
