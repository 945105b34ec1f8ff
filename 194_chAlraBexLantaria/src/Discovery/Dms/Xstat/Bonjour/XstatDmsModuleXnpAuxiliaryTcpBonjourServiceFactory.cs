using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory : BonjourServiceFactory
    {
        private static XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory _instance;

        public static XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XstatDmsModuleXnpAuxiliaryTcpBonjourService.SERVICE_TYPE;

        private XstatDmsModuleXnpAuxiliaryTcpBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XstatDmsModuleXnpAuxiliaryTcpBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XstatDmsModuleXnpAuxiliaryTcpBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
