using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Configuration.Generic
{
	public interface IGenericShaftRelativeDataEntity : IDataEntity
	{
		IConfigurationNode Parent { get; }
	}
}
