using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
	public interface IDataEntityDcDomainOwner : IDataEntityDomainOwner, IStaticDataEntityOwner
	{
		PhysicalQuantity DcDomainPhysicalQuantity { get; }

		IEnumerable<IDomainStaticDataEntity> DcDomainDataEntities { get; }

		DcDomainParameters GetDefaultDcDomainParameters();

		bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType);
	}
}
