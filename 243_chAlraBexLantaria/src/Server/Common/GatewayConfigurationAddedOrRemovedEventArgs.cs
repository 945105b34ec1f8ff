using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Common;

public class GatewayConfigurationAddedOrRemovedEventArgs : EventArgs
{
    public IEnumerable<LantariaConfigurationIdentifier> AddedConfigurations { get; }

    public IEnumerable<LantariaConfigurationIdentifier> RemovedConfigurations { get; }

    public GatewayConfigurationAddedOrRemovedEventArgs(IEnumerable<LantariaConfigurationIdentifier> addedConfigurations, IEnumerable<LantariaConfigurationIdentifier> removedConfigurations)
    {
        AddedConfigurations = addedConfigurations ?? throw new ArgumentNullException(nameof(addedConfigurations));
        RemovedConfigurations = removedConfigurations ?? throw new ArgumentNullException(nameof(removedConfigurations));
    }
}
