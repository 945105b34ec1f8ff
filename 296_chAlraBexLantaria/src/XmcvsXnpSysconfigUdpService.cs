/*
 * Represents one discovered _xnp-sysconfig._udp service, handing domain, serial number, endpoints
 * and parameters unchanged to XmcvsCardXnpBonjourService.
 */
using ch.AlraBex.Lantaria.Discovery.Xmc.Bonjour;
using System.Collections.Generic;
using System.Net;

internal class XmcvsXnpSysconfigUdpService : XmcvsCardXnpBonjourService
{
	internal const string SERVICE_TYPE = "_xnp-sysconfig._udp";
	/// <summary>
	/// Same literal as SERVICE_TYPE and the base argument; only this suffix separates it from the
	/// TCP class.
	/// </summary>
	public override string ServiceType => "_xnp-sysconfig._udp";

	/// <summary>
	/// Group 1 takes everything between the brackets, e.g. "B 2" from "VM XMVS16 [B 2]".
	/// </summary>
	internal const string REGEX_SERVICE_NAME = "^VM XMVS16 \\[(.+)\\]$";
	public XmcvsXnpSysconfigUdpService(string domain, string serialNumber, IEnumerable<IPEndPoint> endpoints, Dictionary<string, string> parameters)
		: base("_xnp-sysconfig._udp", domain, serialNumber, endpoints, parameters)
	{
	}
}
