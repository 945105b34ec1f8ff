using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;
using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Discovery.Dms.Xmsi
{
    internal class XmsiDmsModuleSysConfigBonjourServiceFactory : BonjourServiceFactory
    {
        private static XmsiDmsModuleSysConfigBonjourServiceFactory _instance;

        public static XmsiDmsModuleSysConfigBonjourServiceFactory Instance
        {
            get
            {
                if (_instance == null)
                {
                    _instance = new XmsiDmsModuleSysConfigBonjourServiceFactory();
                }
                return _instance;
            }
        }

        public override string ServiceType => XmsiDmsModuleSysConfigBonjourService.SERVICE_TYPE;

        private XmsiDmsModuleSysConfigBonjourServiceFactory()
        {
        }

        public override bool TryCreate(string serviceName, IEnumerable<IPEndPoint> endPoints, string hostName, Dictionary<string, string> parameters, uint interfaceIndex, out BonjourService networkService)
        {
            Match match = Regex.Match(serviceName, XmsiDmsModuleSysConfigBonjourService.REGEX_SERVICE_NAME);
            if (match.Success)
            {
                networkService = new XmsiDmsModuleSysConfigBonjourService(Domain, match.Groups[1].Value, endPoints, parameters);
                return true;
            }
            networkService = null;
            return false;
        }
    }
}
