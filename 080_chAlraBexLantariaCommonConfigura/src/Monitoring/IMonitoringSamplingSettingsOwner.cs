using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;

namespace ch.AlraBex.Lantaria.Common.Configuration.Monitoring
{
    public interface IMonitoringSamplingSettingsOwner : ISamplingSettingsOwner, IDataEntityDomainOwner
    {
    }
}
