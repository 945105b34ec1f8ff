#region using


using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Xnp;
using ch.AlraBex.Lantaria.Xnp.DeviceDriver;
using IGetDeviceInfo = ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.IGetDeviceInfo;

#endregion

namespace ch.AlraBex.Lantaria.Dms.Xnp.Redbox.MainService
{
    /// <summary>
    /// Provides access to Xnp interface methods for commands "SoftwareID","VersionParser", "FPGAVersion"
    /// "HardwarePID" and commands "SID","FSP","SENSORS","NSENSORS"
    /// (starting with DMS Software version 6.6.5.0).
    /// </summary>
    public class RedboxGetDeviceInfo : IGetDeviceInfo
    {
        /// <summary>
        /// Both bounds are 4, so by default only a device reporting version 4 passes the check.
        /// </summary>
        private const uint MIN_COMPATIBLE_VERSION_NUMBER = 4;
        private const uint MAX_COMPATIBLE_VERSION_NUMBER = 4;

        private static IGetDeviceInfo _instance;

        /// <summary>
        /// Gets the instance of the parser.
        /// </summary>
        public static IGetDeviceInfo Instance
        {
            get
            {
                // Created on first read and reused afterwards; the private constructor makes this
                // the only way to obtain an instance.
                if (_instance == null)
                {
                    _instance = new RedboxGetDeviceInfo();
                }
                return _instance;
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="RedboxGetDeviceInfo" /> class.
        /// </summary>
        private RedboxGetDeviceInfo()
        {
        }

        /// <summary>
        /// Executes the specified TCP socket.
        /// </summary>
        /// <param name="tcpSocket">The TCP socket.</param>
        /// <param name="compatibilityResult">The compatibility result.</param>
        public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            // Written in full because both a namespace and a class carry the name GetDeviceInfo.
            compatibilityResult = ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.GetDeviceInfo.Execute(tcpSocket, MIN_COMPATIBLE_VERSION_NUMBER, MAX_COMPATIBLE_VERSION_NUMBER);
        }


        /// <summary>
        /// Executes the specified TCP socket.
        /// </summary>
        /// <param name="tcpSocket">The TCP socket.</param>
        /// <param name="compatibilityResult">The compatibility result.</param>
        /// <param name="minCompatibleVersion">The minimum compatible version. This will be the minimum version of product the DMS tool will accept</param>
        public static void Execute(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult, uint minCompatibleVersion)
        {
            // Only the lower bound is replaced; the upper bound stays
            // MAX_COMPATIBLE_VERSION_NUMBER. A value above it yields a lower bound greater than
            // the upper one, which GetDeviceInfo.Execute must handle.
            compatibilityResult = ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo.GetDeviceInfo.Execute(tcpSocket, minCompatibleVersion, MAX_COMPATIBLE_VERSION_NUMBER);
        }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="tcpSocket">The TCP socket.</param>
        /// <param name="compatibilityResult">The compatibility result.</param>
        public void GetDeviceInformation(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            // Forwards to the static overload so callers through IGetDeviceInfo and static callers
            // check the same range.
            Execute(tcpSocket, out compatibilityResult);
        }

        /// <summary>
        /// Gets the device information.
        /// </summary>
        /// <param name="tcpSocket">The TCP socket.</param>
        /// <param name="compatibilityResult">The compatibility result.</param>
        /// <param name="minCompatibleVersion">The minimum compatible version. This will be the minimum version of product the DMS tool will accept</param>
        public void GetDeviceInformation(IXnpSocket tcpSocket, out CompatibilityResult compatibilityResult, uint minCompatibleVersion)
        {
            Execute(tcpSocket, out compatibilityResult, minCompatibleVersion);
        }

    }
}
