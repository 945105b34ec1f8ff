using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsScalarDataEntity : IScalarDataEntity, IDmsStaticDataEntity
	{
	}
}
