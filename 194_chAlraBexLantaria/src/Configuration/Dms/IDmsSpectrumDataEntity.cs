using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsSpectrumDataEntity : ISpectrumDataEntity
	{
		DmsSamplingSettings Sampling { get; }
	}
}
