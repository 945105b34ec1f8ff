/*
 * Lets the discovery framework ask whether a node type, device, node or identifier belongs to the
 * VM600 CPU, and get a CpuNetworkNodeProvider for it.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery
{
    internal class CpuNetworkNodeProviderFactory : INetworkNodeProviderFactory
    {
        public static CpuNetworkNodeProviderFactory Instance { get; } = new CpuNetworkNodeProviderFactory();

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Is(CpuConfigurationNodeTypeProvider.CpuDevice);
        }

        /// <summary>
        /// A null device throws NullReferenceException.
        /// </summary>
        public bool IsSupported(IDevice device)
        {
            return IsSupported(device.Type);
        }

        /// <summary>
        /// Matches by runtime type, so subclasses of CpuNetworkNode also count, and null returns
        /// false.
        /// </summary>
        public bool IsSupported(INetworkNode networkNode)
        {
            return networkNode is CpuNetworkNode;
        }

        public bool IsSupported(INetworkNodeIdentifier networkNodeIdentifier)
        {
            return networkNodeIdentifier is CpuNetworkNodeIdentifier;
        }

        /// <summary>
        /// Each call creates a new provider with its own Bonjour browser.
        /// </summary>
        public INetworkNodeProvider<INetworkNode> CreateNetworkNodeProvider()
        {
            return new CpuNetworkNodeProvider();
        }
    }
}
