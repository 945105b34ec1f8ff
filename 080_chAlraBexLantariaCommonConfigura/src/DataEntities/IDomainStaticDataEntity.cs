/*
 * Numbered static data entity with alarms, an owner, a domain and settable domain parameters.
 * Output type and integration count are read-only, and a default physical quantity can be queried.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.DataTypes;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities
{
    public interface IDomainStaticDataEntity : IAlarmStaticDataEntity, INumberedStaticDataEntity
    {
        IStaticDataEntityOwner EntityOwner { get; }
        DataEntityDomain DataEntityDomain { get; }
        IDomainParameters DomainParameters { get; set; }
        DataAndOutputType OutputType { get; }
        int IntegrationCount { get; }
        PhysicalQuantity GetDefaultPhysicalQuantity();
    }
}
