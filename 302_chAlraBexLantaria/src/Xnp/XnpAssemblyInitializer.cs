/*
 * Registers the primary and then the secondary XNP socket factory singletons with
 * XnpSocketsProvider when the assembly is initialized.
 */
using System.Diagnostics.CodeAnalysis;
using System.Net.NetworkInformation;
using System.Net.Sockets;
using ch.AlraBex.Lantaria.Initialization;

namespace ch.AlraBex.Lantaria.Xnp
{
  /// <summary>
  /// Registers XNP socket factories.
  /// </summary>
  internal class XnpAssemblyInitializer : IAssemblyInitializer
  {
    public void InitializeAssembly()
    {
      XnpSocketsProvider.RegisterXnpSocketFactory(XnpPrimarySocketFactory.Instance);
      XnpSocketsProvider.RegisterXnpSocketFactory(XnpSecondarySocketFactory.Instance);
    }
  }
}
