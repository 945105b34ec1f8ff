/*
 * Represents one discovered _xnp-sysconfig._tcp service, handing domain, serial number, endpoints
 * and parameters unchanged to XmcvsCardXnpBonjourService.
 */
using ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour;
using System.Collections.Generic;
using System.Net;

internal class XmcvsXnpSysconfigTcpService : XmcvsCardXnpBonjourService
{
	internal const string SERVICE_TYPE = "_xnp-sysconfig._tcp";
	/// <summary>
	/// SERVICE_TYPE, this override and the base constructor argument carry one literal and must
	/// stay equal.
	/// </summary>
	public override string ServiceType => "_xnp-sysconfig._tcp";

	/// <summary>
	/// Anchored at both ends: "VM XMVS16 [x]" yields "x", while trailing text fails.
	/// </summary>
	internal const string REGEX_SERVICE_NAME = "^VM XMVS16 \\[(.+)\\]$";
	public XmcvsXnpSysconfigTcpService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base("_xnp-sysconfig._tcp", domain, serialNumber, endpoints, parameters)
	{
	}
}
