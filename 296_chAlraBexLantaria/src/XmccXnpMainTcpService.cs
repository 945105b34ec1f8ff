/*
 * Represents one discovered _xnp-main._tcp service, passing domain, serial number, endpoints and
 * parameters unchanged to XmccCardXnpBonjourService.
 */
using ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour;
using System.Collections.Generic;
using System.Net;

internal class XmccXnpMainTcpService : XmccCardXnpBonjourService
{
	internal const string SERVICE_TYPE = "_xnp-main._tcp";
	public override string ServiceType => "_xnp-main._tcp";

	/// <summary>
	/// Matches a name like "VM XMC16 [A1]"; group 1 captures "A1", and empty brackets do not match.
	/// </summary>
	internal const string REGEX_SERVICE_NAME = "^VM XMC16 \\[(.+)\\]$";
	public XmccXnpMainTcpService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base("_xnp-main._tcp", domain, serialNumber, endpoints, parameters)
	{
	}
}
