using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    internal class RedboxDmsModuleSysConfigServiceFactory : BonjourServiceFactory
    {
        private static RedboxDmsModuleSysConfigServiceFactory _instance;

        public static RedboxDmsModuleSysConfigServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RedboxDmsModuleSysConfigServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => RedboxDmsModuleSysConfigBonjourService.SERVICE_TYPE;

        private RedboxDmsModuleSysConfigServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, RedboxDmsModuleSysConfigBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new RedboxDmsModuleSysConfigBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
