using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Demodulation.Configuration
{
	public interface IDemodulationStaticDataEntity : IDemodulationDataEntity, IStaticDataEntity
	{
	}
}
