using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.ModbusServer.NodeProviders
{
    public class ModbusServerManagementProviderFactory : IHostChildNodeProviderFactory
    {
        public void Initialize()
        {
            HostNode.RegisterHostChildNodeProviderFactory(this);
        }

        public IHostChildNodeProvider CreateProvider(HostNode hostNode)
        {
            return new ModbusServerManagementProvider(hostNode);
        }

        public void Dispose()
        {
        }
    }
}
