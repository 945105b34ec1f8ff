using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory : BonjourServiceFactory
    {
        private static XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory _instance;

        public static XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XstatDmsModuleXnpSysConfigUdpBonjourService.SERVICE_TYPE;

        private XstatDmsModuleXnpSysConfigUdpBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XstatDmsModuleXnpSysConfigUdpBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XstatDmsModuleXnpSysConfigUdpBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
