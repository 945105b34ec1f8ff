/*
 * Combines a domain owner with a static data entity owner and adds defaults for the time domain.
 */
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

public interface IDataEntityTimeDomainOwner : IDataEntityDomainOwner, IStaticDataEntityOwner
{
    PhysicalQuantity TimeDomainPhysicalQuantity { get; }

    TimeDomainParameters GetDefaultTimeDomainParameters();

    /// <summary>
    /// Returns whether a default output type exists for the given domain, so check the result
    /// before using the out value.
    /// </summary>
    bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType);
}
