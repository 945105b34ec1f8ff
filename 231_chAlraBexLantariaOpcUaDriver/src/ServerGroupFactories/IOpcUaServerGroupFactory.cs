using System.Collections.Generic;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils.DataHandling;
using ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroups;
using Calrito.Opc.Ua.Client;

namespace ch.AlraBex.Lantaria.OpcUa.Driver.ServerGroupFactories
{
    internal interface IOpcUaServerGroupFactory
    {
        IOpcUaServerGroup CreateOpcUaGroup(
            ClientSession session,
            IReadOnlyDictionary<ILantariaEntityIdentifier, IDataProviderEntityController> entityControllerByEntityIdentifier);
    }
}
