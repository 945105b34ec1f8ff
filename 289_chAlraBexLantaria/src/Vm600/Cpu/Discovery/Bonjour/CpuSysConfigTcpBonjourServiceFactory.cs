/*
 * Builds the CPU system-configuration TCP Bonjour service from a discovered name, through the
 * single Instance. Unlike the main and UDP factories, this class is public. The name must fully
 * match the CPU name pattern before the bracketed serial is extracted. The host name and interface
 * index are not used. A failed match leaves the out value null and returns false.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery.Bonjour
{
    public class CpuSysConfigTcpBonjourServiceFactory : BonjourServiceFactory
    {
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static CpuSysConfigTcpBonjourServiceFactory Instance { get; } = new CpuSysConfigTcpBonjourServiceFactory();

        #region Overrides of BonjourServiceFactory

        public override string ServiceType
        {
            get { return CpuSysConfigTcpXnpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            // This pattern is inherited from CpuXnpBonjourService. The same "VM CPUM [serial]"
            // names are therefore accepted as by the main and UDP factories, and the factory's
            // ServiceType is what sets them apart.
            if (Regex.IsMatch(serviceName, CpuSysConfigTcpXnpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // Removes the first and last characters of the bracketed match. For example,
                    // "[77]" becomes "77".
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new CpuSysConfigTcpXnpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            networkService = null;
            return false;
        }

        #endregion

        #region Constructor

        private CpuSysConfigTcpBonjourServiceFactory()
        {
        }

        #endregion
    }
}
