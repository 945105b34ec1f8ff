/*
 * Represents the CPU system-configuration service reached over TCP, advertised as
 * _xnp-sysconfig._tcp and named "CPU-SysConfigTcp". Naming and the serial-based identifier come
 * from CpuXnpBonjourService.
 */
using System.Collections.Generic;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery.Bonjour
{
    internal class CpuSysConfigTcpXnpBonjourService : CpuXnpBonjourService
    {
        #region Constants

        internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";

        #endregion

        #region Properties

        public override string ServiceType
        {
            get { return SERVICE_TYPE; }
        }

        #endregion

        #region Constructor

        public CpuSysConfigTcpXnpBonjourService(string domain, string serialNumber,
            IEnumerable<System.Net.IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base("CPU-SysConfigTcp", domain, serialNumber, endpoints, parameters)
        {
        }

        #endregion
    }
}
