/*
 * Common base for the three XMV Bonjour services. The constructor wraps the serial number in an
 * XmvDeviceNetworkNodeIdentifier, so every service carries a node identifier that compares by
 * serial and device GUID. The static helpers build the advertised name from a serial.
 */
using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Base class for Bonjour networks services of XMX device
    /// </summary>
    public abstract class XmvDeviceXnpBonjourNetworkService : XmxDeviceXnpBonjourNetworkService
    {
        #region Public methods

        public static string CreateServiceName(XmxDeviceNetworkNodeIdentifier identifier)
        {
            // Uses the identifier's serial number, which is the service name the identifier was
            // created with.
            return CreateServiceName(identifier.SerialNumber);
        }

        public static string CreateServiceName(string serialNumber)
        {
            // For example, serial 1234 gives VM XMV16 [1234], which the subclasses' name pattern
            // matches with 1234 captured.
            return string.Format(SERVICE_NAME_FORMAT, serialNumber);
        }

        #endregion Public methods

        #region Internal constructors

        protected XmvDeviceXnpBonjourNetworkService(
            string serviceName,
            string domain,
            string serialNumber,
            IEnumerable<IPEndPoint> endpoints,
            Dictionary<string, string> parameters)
            : base(new XmvDeviceNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        #endregion Internal constructors

        #region Private fields

        private const string SERVICE_NAME_FORMAT = "VM XMV16 [{0}]";

        #endregion Private fields
    }
}
