using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Common.Shared;

public static class ProjectSharedComparer
{
    public static IComparer<IConfigurationNode> DefaultConfigurationNodeComparer { get; } = new global::ch.AlraBex.Lantaria.Configuration.Utils.Helpers.Utils.ConfigurationNodeNameComparer<IConfigurationNode>();
}
