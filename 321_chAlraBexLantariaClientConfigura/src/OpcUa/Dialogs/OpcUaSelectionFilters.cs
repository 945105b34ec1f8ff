using System;
using ch.AlraBex.Lantaria.OpcUa.Utils;
using Opc.Ua;

namespace ch.AlraBex.Lantaria.Client.Configurator.OpcUa.Dialogs
{
    internal static class OpcUaSelectionFilters
    {
        public static readonly Func<OpcUaNodeInfo, bool> DataEntitiesSelectionFilter = nodeInfo => nodeInfo.ReferenceDescription.NodeClass == NodeClass.Variable;

        public static readonly Func<OpcUaNodeInfo, bool> StateEntitiesSelectionFilter = nodeInfo => nodeInfo.ReferenceDescription.NodeClass == NodeClass.Variable;
    }
}
