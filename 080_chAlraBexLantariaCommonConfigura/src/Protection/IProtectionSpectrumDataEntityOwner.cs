using ch.AlraBex.Lantaria.Common.Configuration.DataEntitiesOwner;
using ch.AlraBex.Lantaria.Common.Configuration.FrequencySpan;

namespace ch.AlraBex.Lantaria.Common.Configuration.Protection
{
    public interface IProtectionSpectrumDataEntityOwner : ISpectrumDataEntityOwner, ISamplingSettingsOwner, IDataEntityDomainOwner, IProtectionFrequencySpanParametersOwner
    {
    }
}
