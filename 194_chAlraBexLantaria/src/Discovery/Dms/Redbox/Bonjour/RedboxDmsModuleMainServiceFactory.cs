using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    internal class RedboxDmsModuleMainServiceFactory : BonjourServiceFactory
    {
        private static RedboxDmsModuleMainServiceFactory _instance;

        public static RedboxDmsModuleMainServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RedboxDmsModuleMainServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => RedboxDmsModuleMainBonjourService.SERVICE_TYPE;

        private RedboxDmsModuleMainServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, RedboxDmsModuleMainBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new RedboxDmsModuleMainBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
