using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.DataTypes;
using ch.AlraBex.Lantaria.Common.Configuration.Measurements;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

public interface IDataEntityFrequencyDomainOwner : IDataEntityDomainOwner, IStaticDataEntityOwner
{
    PhysicalQuantity FrequencyDomainPhysicalQuantity { get; }

    FrequencyDomainParameters GetDefaultFrequencyDomainParameters(FrequencyDomainCalculationMethod calculationMethod);

    bool TryGetDefaultOutputType(DataEntityDomain domain, out DataAndOutputType outputType);
}
