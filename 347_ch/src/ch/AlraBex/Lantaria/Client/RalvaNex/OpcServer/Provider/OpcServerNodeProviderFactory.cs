/*
 * Plugs the OPC server provider into host nodes. Initialize registers this factory with HostNode,
 * and CreateProvider then builds a new provider bound to whichever host node it is given.
 */
using ch.AlraBex.Lantaria.Client.SystemManager.Standard;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Nodes;
using ch.AlraBex.Lantaria.Client.SystemManager.Standard.Providers;

namespace ch.AlraBex.Lantaria.Client.RalvaNex.OpcServer.Provider
{
    public class OpcServerNodeProviderFactory : IHostChildNodeProviderFactory
    {      
        public void Initialize()
        {
            HostNode.RegisterHostChildNodeProviderFactory(this);
        }
        
        public IHostChildNodeProvider CreateProvider(HostNode hostNode)
        {
            return new OpcServerHostServiceProvider(hostNode); 
        }

        public void Dispose()
        {
        }
    }
}
