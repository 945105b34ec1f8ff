using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xtran.Bonjour
{
    internal class BonjourAuxiliaryXtranDmsModuleTcpServiceFactory : BonjourServiceFactory
    {
        private static BonjourAuxiliaryXtranDmsModuleTcpServiceFactory _instance;

        public static BonjourAuxiliaryXtranDmsModuleTcpServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new BonjourAuxiliaryXtranDmsModuleTcpServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XtranDmsModuleXnpAuxiliaryTcpBonjourService.SERVICE_TYPE;

        private BonjourAuxiliaryXtranDmsModuleTcpServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XtranDmsModuleXnpAuxiliaryTcpBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XtranDmsModuleXnpAuxiliaryTcpBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
