using ch.AlraBex.Lantaria.Common.Configuration.Hardware;
using JetBrains.Annotations;

namespace ch.AlraBex.Lantaria.Configuration.Utils.Discovery
{
  /// <summary>
  /// Factory for creating <see cref="INetworkNodeService"/> instances.
  /// </summary>
  [PublicAPI]
  public interface INetworkNodeServiceFactory
  {
    /// <summary>
    /// Checks if the factory supports the specified device.
    /// </summary>
    /// <param name="device">The instance of <see cref="IDevice"/> whose network node service is to be created.</param>
    /// <returns><see langword="true"/> if device is supported by the factory.</returns>
    bool IsSupported(IDevice device);

    /// <summary>
    /// Creates new instance of <see cref="INetworkNodeService"/>.
    /// </summary>
    /// <returns>Instance of newly created <see cref="INetworkNodeService"/>.</returns>
    INetworkNodeService CreateNetworkNodeService();
  }
}
