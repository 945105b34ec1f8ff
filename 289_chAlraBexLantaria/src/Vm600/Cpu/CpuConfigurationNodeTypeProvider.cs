/*
 * Defines the VM600 CPU device and CPU fieldbus configuration node types and makes this assembly's
 * CPU resources available to the shared resource helper, all from one static constructor that runs
 * on first use of the class.
 */
#region using

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Resources;
using System.Resources;

#endregion

namespace ch.AlraBex.Lantaria.Vm600.Cpu
{
    /// <summary>
    /// Provides VM600 CPU configuration node types
    /// </summary>
    public static class CpuConfigurationNodeTypeProvider
    {
        static CpuConfigurationNodeTypeProvider()
        {
            CpuDevice = new ConfigurationNodeType("Cpu", new[] {ConfigurationNodeTypeProvider.RackCompatibleCard});
            CpuFieldbusConfiguration = new ConfigurationNodeType("CpuFieldbusConfiguration", new[] { ConfigurationNodeTypeProvider.CommunicationInterfaceConfiguration });

            // The manager reads resources named after this class in its assembly; one instance is
            // registered under three keys, so a lookup by any of them reaches the same resource
            // set.
            ResourceManager resourceManager = new ResourceManager(typeof(CpuConfigurationNodeTypeProvider));

            LantariaResourceHelper.RegisterResourceProvider("bcs", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("Vm600Bcs", resourceManager);
            LantariaResourceHelper.RegisterResourceProvider("VM600.Cpu", resourceManager);
        }

        /// <summary>
        /// Calling it forces the static constructor to run first, which creates the node types and
        /// registers the resources.
        /// </summary>
        internal static void Register()
        { }

        /// <summary>
        ///   A VM600 CPU.
        /// </summary>
        public static readonly ConfigurationNodeType CpuDevice;

        /// <summary>
        /// The VM600 CPU fieldbus configuration.
        /// </summary>
        public static readonly ConfigurationNodeType CpuFieldbusConfiguration;
    }
}
