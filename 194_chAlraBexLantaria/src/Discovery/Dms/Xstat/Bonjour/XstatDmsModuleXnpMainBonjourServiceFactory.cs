using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xstat.Bonjour
{
    internal class XstatDmsModuleXnpMainBonjourServiceFactory : BonjourServiceFactory
    {
        private static XstatDmsModuleXnpMainBonjourServiceFactory _instance;

        public static XstatDmsModuleXnpMainBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XstatDmsModuleXnpMainBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XstatDmsModuleXnpMainBonjourService.SERVICE_TYPE;

        private XstatDmsModuleXnpMainBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XstatDmsModuleXnpMainBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XstatDmsModuleXnpMainBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
