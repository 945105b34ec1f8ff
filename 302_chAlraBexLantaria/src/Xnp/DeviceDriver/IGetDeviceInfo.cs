/*
 * Defines a query of a device over an Xnp socket that reports compatibility through an out result.
 */
namespace ch.AlraBex.Lantaria.Xnp.DeviceDriver
{
    public interface IGetDeviceInfo
    {
        void GetDeviceInformation(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult);
    }
}
