/*
 * Extends a scalar data entity so that configuration nodes can be associated with it, one per
 * call.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Vm600.Vm600.Configuration
{
    public interface IVm600DeviceScalarDataEntity : IScalarDataEntity
    {
        void AddAssociatedConfigurationNode(IConfigurationNode configurationNode);
    }
}
