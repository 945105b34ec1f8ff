/*
 * Declares a listing of all configuration node factories and a lookup of one by node type that
 * reports success through its bool result and out parameter.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core.ConfigurationNodeComponents;

public interface IConfigurationNodeFactoryService
{
    IEnumerable<IConfigurationNodeFactory> GetFactories();

    bool TryGetFactory(ConfigurationNodeType configurationNodeType, out IConfigurationNodeFactory factory);
}
