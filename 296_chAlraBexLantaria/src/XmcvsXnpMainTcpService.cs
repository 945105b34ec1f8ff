/*
 * Represents one discovered _xnp-main._tcp service, handing domain, serial number, endpoints and
 * parameters unchanged to XmcvsCardXnpBonjourService.
 */
using ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour;
using System.Collections.Generic;
using System.Net;

internal class XmcvsXnpMainTcpService : XmcvsCardXnpBonjourService
{
	internal const string SERVICE_TYPE = "_xnp-main._tcp";
	public override string ServiceType => "_xnp-main._tcp";

	/// <summary>
	/// Requires the XMVS16 prefix exactly; "VM XMVS16 [A1]" captures "A1", while "VM XMV16 [A1]"
	/// does not match.
	/// </summary>
	internal const string REGEX_SERVICE_NAME = "^VM XMVS16 \\[(.+)\\]$";
	public XmcvsXnpMainTcpService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base("_xnp-main._tcp", domain, serialNumber, endpoints, parameters)
	{
	}
}
