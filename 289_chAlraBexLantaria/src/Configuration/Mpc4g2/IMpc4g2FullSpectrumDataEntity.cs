using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Configuration.Mpc4g2
{
	public interface IMpc4g2FullSpectrumDataEntity : IMpc4g2DataEntity, IFullSpectrumDataEntity
	{
	}
}
