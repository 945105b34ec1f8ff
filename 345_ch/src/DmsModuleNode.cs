/*
 * Base tree node for a DMS module. Its caption shows the serial number, plus the distinct IP
 * addresses of the module's services while at least one service is reachable, and only the serial
 * number otherwise. Subclasses add the node type, panes and actions.
 */
using System.Linq;
using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Client.SystemManager.Vm.Nodes;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;

internal abstract class DmsModuleNode : VmDeviceNode<DmsModuleNetworkNode>, RalvaNex.Dms.IDmsModuleNode
{
    private readonly DmsModuleNetworkNode m_networkNode;

    public override string Text
    {
        get
        {
            if (m_networkNode.NetworkNodeServices.Any(s => s.IsReachable()))
            {
                // Null endpoints are dropped, and Distinct lists an address shared by two services
                // only once.
                var addressesAsString = TcpUtil.GetIpAddressesAsString(m_networkNode.NetworkNodeServices.SelectMany(n => n.EndPoints).Where(ep => ep != null).Select(ep => ep.Address).Distinct());
                return string.Format(StringTable.Get(26764), m_networkNode.SerialNumber, addressesAsString);
            }
            return m_networkNode.SerialNumber;
        }
    }

    protected DmsModuleNode(DmsModuleNetworkNode networkNode, ISystemManagerNode parent)
        : base(networkNode, parent)
    {
        m_networkNode = networkNode;
    }

    DmsModuleNetworkNode RalvaNex.Dms.IDmsModuleNode.NetworkNode => base.NetworkNode;
}
