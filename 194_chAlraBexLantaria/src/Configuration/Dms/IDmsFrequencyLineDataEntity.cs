using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsFrequencyLineDataEntity : IFrequencyLineDataEntity, IDmsStaticDataEntity
	{
		IDmsScalarComponent FrequencyScalarComponent { get; }
	}
}
