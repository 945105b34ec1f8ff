/*
 * Contract for a registry that collects rectifier group definition providers and picks the one
 * that fits a data entity owner.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements;

public interface ITimeDomainRectifiersGroupDefinitionProviderService
{
    void RegisterProvider(ITimeDomainRectifiersGroupDefinitionProvider provider);

    ITimeDomainRectifiersGroupDefinitionProvider GetProvider(IDataEntityOwner dataEntityOwner);
}
