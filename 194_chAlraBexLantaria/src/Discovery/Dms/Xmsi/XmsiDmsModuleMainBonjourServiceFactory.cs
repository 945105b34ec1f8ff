using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleMainBonjourServiceFactory : BonjourServiceFactory
    {
        private static XmsiDmsModuleMainBonjourServiceFactory _instance;

        public static XmsiDmsModuleMainBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmsiDmsModuleMainBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XmsiDmsModuleMainBonjourService.SERVICE_TYPE;

        private XmsiDmsModuleMainBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XmsiDmsModuleMainBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XmsiDmsModuleMainBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
