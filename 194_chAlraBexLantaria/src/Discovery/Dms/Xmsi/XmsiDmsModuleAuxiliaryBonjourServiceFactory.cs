using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleAuxiliaryBonjourServiceFactory : BonjourServiceFactory
    {
        private static XmsiDmsModuleAuxiliaryBonjourServiceFactory _instance;

        public static XmsiDmsModuleAuxiliaryBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmsiDmsModuleAuxiliaryBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XmsiDmsModuleAuxiliaryBonjourService.SERVICE_TYPE;

        private XmsiDmsModuleAuxiliaryBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XmsiDmsModuleAuxiliaryBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XmsiDmsModuleAuxiliaryBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
