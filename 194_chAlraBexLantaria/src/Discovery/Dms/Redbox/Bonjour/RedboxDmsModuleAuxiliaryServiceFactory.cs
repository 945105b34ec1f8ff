using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Redbox.Bonjour
{
    internal class RedboxDmsModuleAuxiliaryServiceFactory : BonjourServiceFactory
    {
        private static RedboxDmsModuleAuxiliaryServiceFactory _instance;

        public static RedboxDmsModuleAuxiliaryServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new RedboxDmsModuleAuxiliaryServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => RedboxDmsModuleAuxiliaryBonjourService.SERVICE_TYPE;

        private RedboxDmsModuleAuxiliaryServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, RedboxDmsModuleAuxiliaryBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new RedboxDmsModuleAuxiliaryBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
