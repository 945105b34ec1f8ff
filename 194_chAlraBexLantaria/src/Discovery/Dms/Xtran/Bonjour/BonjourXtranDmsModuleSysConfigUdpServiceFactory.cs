using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class BonjourXtranDmsModuleSysConfigUdpServiceFactory : BonjourServiceFactory
    {
        private static BonjourXtranDmsModuleSysConfigUdpServiceFactory _instance;

        public static BonjourXtranDmsModuleSysConfigUdpServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BonjourXtranDmsModuleSysConfigUdpServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XtranDmsModuleXnpSysConfigUdpBonjourService.SERVICE_TYPE;

        private BonjourXtranDmsModuleSysConfigUdpServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XtranDmsModuleXnpSysConfigUdpBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XtranDmsModuleXnpSysConfigUdpBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
