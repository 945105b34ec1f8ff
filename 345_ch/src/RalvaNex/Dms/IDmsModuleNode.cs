/*
 * Adds a read-only Dms module network node to the system manager node contract.
 */
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Discovery.Dms;

namespace RalvaNex.Dms
{
    internal interface IDmsModuleNode : ISystemManagerNode
    {
        DmsModuleNetworkNode NetworkNode { get; }
    }
}
