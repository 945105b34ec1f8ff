/*
 * Supplies network node services for CPU devices through the single Instance. IsSupported accepts
 * only CpuDevice instances, and each CreateNetworkNodeService call returns a new
 * CpuNetworkNodeService.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Vm600.Cpu.Configuration;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery
{
    internal class CpuNetworkNodeServiceFactory : INetworkNodeServiceFactory
    {
        public static CpuNetworkNodeServiceFactory Instance { get; } = new CpuNetworkNodeServiceFactory();

        #region Implementation of INetworkNodeServiceFactory

        public bool IsSupported(IDevice device)
        {
            return device is CpuDevice;
        }

        public INetworkNodeService CreateNetworkNodeService()
        {
            return new CpuNetworkNodeService();
        }

        #endregion
    }
}
