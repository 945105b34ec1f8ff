/*
 * Groups a component's backward and forward connection mappings; both sequences are stored as
 * passed, without copying, and may be empty, as in AddSquare, which supplies none on either side.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Configurators.Common.Views.Machinery.Components.Connections;

public class ConnectionDescriptorMappings
{
    public IEnumerable<ConnectionDescriptorMapping> BackwardConnections { get; }
    public IEnumerable<ConnectionDescriptorMapping> ForwardConnections { get; }

    public ConnectionDescriptorMappings(IEnumerable<ConnectionDescriptorMapping> backwardConnections,
        IEnumerable<ConnectionDescriptorMapping> forwardConnections)
    {
        BackwardConnections = backwardConnections;
        ForwardConnections = forwardConnections;
    }
}
