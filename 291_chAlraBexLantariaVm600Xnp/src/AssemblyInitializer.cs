/*
 * Registers this assembly's XNP factories with their shared managers when the assembly is
 * initialized. It adds one locate-service factory for MPC4G2 devices and three device-connector
 * factories: MPC4G2 standard, MPC4G2 SIL and CPU.
 */
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Standard;
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.Mpc4g2Sil;
using ch.AlraBex.Lantaria.Vm600.Xnp.Cpu;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Vm600.Xnp
{
  /// <summary>
  /// Assembly initializer
  /// </summary>
  public class AssemblyInitializer : IAssemblyInitializer
  {
    /// <summary>
    /// Register all Xnp factories
    /// </summary>
    public void InitializeAssembly()
    {
      // Register locate service factory
      XnpDeviceLocateServiceManager.RegisterFactory( new Mpc4g2LocateServiceFactory() );

      // Register Device connector factories
      DeviceConnectorFactoryManager.RegisterFactory( new Mpc4g2StandardDeviceConnectorFactory());
      // The standard and SIL MPC4G2 variants each get their own connector factory, next to the CPU
      // one below.
      DeviceConnectorFactoryManager.RegisterFactory( new Mpc4g2SilDeviceConnectorFactory());
      DeviceConnectorFactoryManager.RegisterFactory( new CpuDeviceConnectorFactory() );
    }
  }
}
