using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.Shared;

public static class ProjectSharedComparer
{
    public static readonly DefaultConfigurationNodeComparer DefaultConfigurationNodeComparer = new DefaultConfigurationNodeComparer();
}
