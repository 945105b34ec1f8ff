using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class BonjourXtranDmsModuleMainServiceFactory : BonjourServiceFactory
    {
        private static BonjourXtranDmsModuleMainServiceFactory _instance;

        public static BonjourXtranDmsModuleMainServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BonjourXtranDmsModuleMainServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XtranDmsModuleXnpMainBonjourService.SERVICE_TYPE;

        private BonjourXtranDmsModuleMainServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XtranDmsModuleXnpMainBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XtranDmsModuleXnpMainBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
