/*
 * Exposes a ConfigurationFacade through IDataHandlingConfigurationProvider by passing the
 * configuration operations and the active-configuration lookup, with its result infos, straight
 * through. Dispose is empty because the wrapper subscribes to no facade events.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.DataInterfaces;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Core;
#nullable enable

public class ConfigurationFacadeWrapper(
    ConfigurationFacade configurationFacade) : 
    IDataHandlingConfigurationProvider,
    IDisposable
{
    private readonly ConfigurationFacade _configurationFacade = configurationFacade;

    public IEnumerable<IOperationInfo> GettingConfigurationOperations => _configurationFacade.GettingConfigurationOperations;

    public LantariaConfiguration GetActiveConfiguration(out IEnumerable<ResultInfo> results)
    {
        return _configurationFacade.GetActiveConfiguration(out results);
    }

    public void Dispose()
    {
    }
}
