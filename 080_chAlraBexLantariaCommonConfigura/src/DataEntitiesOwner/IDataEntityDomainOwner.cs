using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

public interface IDataEntityDomainOwner : IStaticDataEntityOwner
{
    IEnumerable<IDomainStaticDataEntity> DomainStaticDataEntities { get; }
}
