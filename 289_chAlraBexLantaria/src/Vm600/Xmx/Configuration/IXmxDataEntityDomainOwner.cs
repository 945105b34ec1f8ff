using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Configuration
{
	public interface IXmxDataEntityDomainOwner : IXmxDataEntityOwner, IDataEntityDomainOwner
	{
	}
}
