/*
 * Builds the CPU system-configuration UDP Bonjour service from a discovered name, through the
 * single Instance. TryCreate requires a full match of the inherited CPU name pattern, then
 * extracts the bracketed serial. The host name and interface index are not used. When either check
 * fails, it returns false with a null service.
 */
using System.Collections.Generic;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Cpu.Discovery.Bonjour
{
    internal class CpuSysConfigUdpBonjourServiceFactory : BonjourServiceFactory
    {
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        public static CpuSysConfigUdpBonjourServiceFactory Instance { get; } =
            new CpuSysConfigUdpBonjourServiceFactory();

        #region Overrides of BonjourServiceFactory

        public override string ServiceType
        {
            get { return CpuSysConfigUdpXnpBonjourService.SERVICE_TYPE; }
        }

        public override bool TryCreate(string serviceName, IEnumerable<System.Net.IPEndPoint> endPoints, string hostName,
            Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            // This is the same inherited pattern used by the main and TCP factories. Only
            // ServiceType distinguishes which factory handles a given announcement.
            if (Regex.IsMatch(serviceName, CpuSysConfigUdpXnpBonjourService.REGEX_SERVICE_NAME))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // Removes the surrounding brackets from the match. For "VM CPUM [ab12]", the
                    // match "[ab12]" gives the serial "ab12".
                    var serialNumber = match.Value.Substring(1, match.Value.Length - 2);

                    networkService = new CpuSysConfigUdpXnpBonjourService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }

            networkService = null;
            return false;
        }

        #endregion

        #region Constructor

        private CpuSysConfigUdpBonjourServiceFactory()
        {
        }

        #endregion
    }
}
