/*
 * Registry contract: providers are added with RegisterProvider, and GetProvider picks the provider
 * that matches a given device owner.
 */
using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Measurements
{
    public interface ITimeDomainRectifiersGroupDefinitionProviderService
    {
        void RegisterProvider(ITimeDomainRectifiersGroupDefinitionProvider provider);

        ITimeDomainRectifiersGroupDefinitionProvider GetProvider(IDataEntityOwner device);
    }
}
