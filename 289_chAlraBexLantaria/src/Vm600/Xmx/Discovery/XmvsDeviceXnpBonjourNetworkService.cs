using System.Collections.Generic;
using System.Net;

namespace ch.AlraBex.Lantaria.Vm600.Xmx.Discovery
{
    /// <summary>
    /// Base network service supporting <see cref="Lantaria.Xnp.Bonjour"/> functionality.
    /// </summary>
    public abstract class XmvsDeviceXnpBonjourNetworkService : XmxDeviceXnpBonjourNetworkService
    {
        /// <summary>
        /// Must stay in step with the REGEX_SERVICE_NAME patterns; for serial "1234" this gives "VM
        /// XMVS16 [1234]", which the pattern matches with "1234" captured.
        /// </summary>
        private const string SERVICE_NAME_FORMAT = "VM XMVS16 [{0}]";

        /// <summary>
        /// Initializes a new instance of the <see cref="XmvsDeviceXnpBonjourNetworkService"/> class.
        /// </summary>
        /// <param name="serviceName">The name of the service.</param>
        /// <param name="domain">The domain in which this service is registered.</param>
        /// <param name="serialNumber">The SN of the device providing this service.</param>
        /// <param name="endpoints">The endpoints through which this service is accessible.</param>
        /// <param name="parameters">A list of name/value pairs.</param>
        protected XmvsDeviceXnpBonjourNetworkService(string serviceName, string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
            : base(new XmvsDeviceNetworkNodeIdentifier(serialNumber), serviceName, domain, endpoints, parameters)
        {
        }

        /// <summary>
        /// Constructs a service name from the provided XmxNetworkNodeIdentifier.
        /// </summary>
        /// <param name="identifier">XNP device identifier.</param>
        /// <returns></returns>
        public static string CreateServiceName(XmxDeviceNetworkNodeIdentifier identifier)
        {
            // Only the serial number is used, so identifiers with the same serial produce the same
            // service name.
            return string.Format(SERVICE_NAME_FORMAT, identifier.SerialNumber);
        }
    }
}
