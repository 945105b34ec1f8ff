/*
 * Represents one discovered _xnp-main._tcp service, handing domain, serial number, endpoints and
 * parameters unchanged to XmcvCardXnpBonjourService.
 */
using ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour;
using System.Collections.Generic;
using System.Net;

internal class XmcvXnpMainTcpService : XmcvCardXnpBonjourService
{
	internal const string SERVICE_TYPE = "_xnp-main._tcp";
	public override string ServiceType => "_xnp-main._tcp";

	/// <summary>
	/// Differs from the XMC16 pattern only in the prefix; "VM XMV16 [A1]" captures "A1", and an
	/// empty bracket pair fails.
	/// </summary>
	internal const string REGEX_SERVICE_NAME = "^VM XMV16 \\[(.+)\\]$";
	public XmcvXnpMainTcpService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base("_xnp-main._tcp", domain, serialNumber, endpoints, parameters)
	{
	}
}
