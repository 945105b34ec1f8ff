/*
 * Checks a device reached over an XNP socket for compatibility by passing the socket and four
 * fixed values to GetDeviceInfo.CheckCompatibility. The static Execute does the work, and
 * GetDeviceInformation wraps it for callers holding the single object from Instance.
 */
using ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;

namespace ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService.GetDeviceInfo
{
    public class Mpc4g2SilGetDeviceInfo : IGetDeviceInfo
    {
        private static IGetDeviceInfo _instance = null;

        public static IGetDeviceInfo Instance
        {
            get
            {
                // The object is built on the first read and reused on every later read.
                if (_instance == null)
                {
                    _instance = new Mpc4g2SilGetDeviceInfo();
                }

                return _instance;
            }
        }

        /// <summary>
        /// The private constructor means callers can only get an object through Instance.
        /// </summary>
        private Mpc4g2SilGetDeviceInfo()
        {
        }

        public static CompatibilityResult Execute(global::ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket)
        {
            return global::ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.DeviceInfo.GetDeviceInfo.CheckCompatibility(tcpSocket, 8u, 8u, 9, 5);
        }

        public void GetDeviceInformation(global::ch.AlraBex.Lantaria.Xnp.IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            compatibilityResult = Execute(tcpSocket);
        }
    }
}
