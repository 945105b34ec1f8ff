/*
 * Checks compatibility for the Xtran service by calling the shared GetDeviceInfo routine with
 * version 2 for both version arguments, and returns its result through the out parameter.
 */
using ch.AlraBex.Lantaria.Dms.Xnp.Common.GetDeviceInfo;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Dms.Xnp.Xtran.TcpSysConfigService.GetDeviceInfo
{
    public class GetDeviceInfo
    {
        private const uint COMPATIBLE_VERSION_NUMBER = 2;
        
        public static void Execute(XnpTcpSocket tcpSocket, out CompatibilityResult compatibilityResult)
        {
            compatibilityResult = Common.GetDeviceInfo.GetDeviceInfo.Execute(tcpSocket, COMPATIBLE_VERSION_NUMBER, COMPATIBLE_VERSION_NUMBER);
        }
    }
}
