/*
 * Turns a discovered Bonjour service of the SysConfig-over-UDP type into a network service that
 * carries the device serial number. The serial number comes from the square-bracketed part of the
 * service name. Service names without brackets yield false and a null service. The class is
 * internal, so only its own assembly can reach Instance, and the private constructor leaves
 * Instance as the way to obtain it. The host name and interface index passed to TryCreate are not
 * used.
 */
using System.Collections.Generic;
using System.Net;
using System.Text.RegularExpressions;

using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;

using Lantaria.Discovery.Bonjour.Discover;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Bonjour network service factory for SysConfig over UDP
    /// </summary>
    internal class XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory : BonjourServiceFactory
    {
        /// <summary>
        /// Greedy: with two bracketed parts, the match spans from the first opening bracket to the
        /// last closing one.
        /// </summary>
        private const string REGEX_SERIAL_MATCH = @"\[(.+)\]";

        private static XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory _instance;
        /// <summary>
        /// Get the Instance
        /// </summary>
        public static XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory Instance
        {
            get { if (_instance == null) { _instance = new XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory(); } return _instance; }
        }

        /// <summary>
        /// Returns the supported service type
        /// </summary>
        public override string ServiceType
        {
            get { return XmxHardwareScanner.HardwareScanner.DEVICE_SYSCONFIG_UDP_TYPE; }
        }
        private XmvsDeviceSysConfigUdpBonjourNetworkServiceFactory() { }

        public override bool TryCreate(string serviceName,
            IEnumerable<IPEndPoint> endPoints,
            string hostName,
            Dictionary<string, string> parameters,
            uint interfaceIndex,
            out BonjourService networkService)
        {
            // A null service name makes Regex.IsMatch throw ArgumentNullException instead of
            // returning false.
            if (Regex.IsMatch(serviceName, REGEX_SERIAL_MATCH))
            {
                Match match = Regex.Match(serviceName, REGEX_SERIAL_MATCH);
                if (match.Success)
                {
                    // The matched value still has its brackets: "Unit [7F3]" gives "[7F3]" (length
                    // 5), and Substring(1, 3) yields "7F3".
                    string serialNumber = match.Value.Substring(1, match.Value.Length -2);
                    networkService = new XmvsDeviceSysConfigUdpXnpBonjourNetworkNetworkService(Domain, serialNumber, endPoints, parameters);
                    return true;
                }
            }
            networkService = null;
            return false;
        }
    }
}
