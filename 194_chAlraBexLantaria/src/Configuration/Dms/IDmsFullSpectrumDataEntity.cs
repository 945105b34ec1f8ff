using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Units;

namespace ch.AlraBex.Lantaria.Configuration.Dms
{
	public interface IDmsFullSpectrumDataEntity : IFullSpectrumDataEntity
	{
		AngleValue XSensorOrientation { get; }

		AngleValue YSensorOrientation { get; }
	}
}
