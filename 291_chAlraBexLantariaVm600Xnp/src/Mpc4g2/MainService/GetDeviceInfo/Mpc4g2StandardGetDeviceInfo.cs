/*
 * Checks an XNP-connected device for compatibility by handing the socket and four fixed values to
 * GetDeviceInfo.CheckCompatibility. Callers take the single object from Instance and call
 * GetDeviceInformation, which routes through the static Execute.
 */
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetDeviceInfo
{
    public class Mpc4g2StandardGetDeviceInfo : IGetDeviceInfo
    {
        private static IGetDeviceInfo _instance = null;

        public static IGetDeviceInfo Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new Mpc4g2StandardGetDeviceInfo();
                }

                return _instance;
            }
        }

        private Mpc4g2StandardGetDeviceInfo()
        {
        }

        public static CompatibilityResult Execute(global::ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket)
        {
            // Passes the same four values as Mpc4g2SilGetDeviceInfo, so both classes give the same
            // result for the same socket.
            return global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo.GetDeviceInfo.CheckCompatibility(tcpSocket, 8u, 8u, 9, 5);
        }

        public void GetDeviceInformation(global::ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            // Hands back Execute's result unchanged through the out parameter.
            compatibilityResult = Execute(tcpSocket);
        }
    }
}
