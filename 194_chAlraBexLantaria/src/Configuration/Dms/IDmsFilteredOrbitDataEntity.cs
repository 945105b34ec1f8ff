using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsFilteredOrbitDataEntity : IFilteredOrbitDataEntity
	{
		DmsSamplingSettings Sampling { get; }

		PhysicalValue GetXVectorFrequency(float speed);

		PhysicalValue GetYVectorFrequency(float speed);
	}
}
