/*
 * A shared factory that recognizes VM600 CPU configuration node types and devices and creates CPU
 * network node identifiers from serial numbers.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery
{
    /// <summary>
    ///   A factory to return instances of <see cref="CpuNetworkNodeIdentifier" />.
    /// </summary>
    public class CpuNetworkNodeIdentifierFactory : INetworkNodeIdentifierFactory
    {
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>
        /// The instance.
        /// </value>
        public static CpuNetworkNodeIdentifierFactory Instance { get; } = new CpuNetworkNodeIdentifierFactory();

        public bool IsSupported(ConfigurationNodeType configurationNodeType)
        {
            return configurationNodeType.Is(CpuConfigurationNodeTypeProvider.CpuDevice);
        }

        /// <summary>
        /// Delegates to the node-type overload with the device's type; a null device throws
        /// NullReferenceException.
        /// </summary>
        public bool IsSupported(IDevice device)
        {
            return IsSupported(device.Type);
        }

        /// <summary>
        /// Creates a new identifier on each call, with no check on the serial number.
        /// </summary>
        public INetworkNodeIdentifier CreateNetworkNodeIdentifier(string serialNumber)
        {
            return new CpuNetworkNodeIdentifier(serialNumber);
        }
    }
}
