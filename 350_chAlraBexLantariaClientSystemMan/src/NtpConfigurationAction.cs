/*
 * Reads and writes the NTP server list of a device over an XNP TCP connection. Subclasses provide
 * the endpoint and message factory; each get or set opens its own socket, connects, runs one
 * MainService command and disposes the socket.
 */
using System;
using System.Collections.Generic;
using System.Net;
using System.Threading;

using ch.AlraBex.Lantaria.Client.SystemManager;
using ch.AlraBex.Lantaria.Xnp;

using MainService = ch.AlraBex.Lantaria.Vm600.Xnp.Mpc4g2.MainService;

internal abstract class NtpConfigurationAction : ch.AlraBex.Lantaria.Client.SystemManager.Vm.Actions.NtpConfiguration.NtpConfigurationAction
{
	/// <summary>
	/// Subclasses resolve where the node's main service listens.
	/// </summary>
	protected abstract IPEndPoint GetEndPoint(ISystemManagerNode node);
	protected abstract IXnpMessageFactory GetMessageFactory();

	protected NtpConfigurationAction(ISystemManagerNode[] devices)
		: base(devices)
	{
	}

	protected override NtpConfiguration GetNtpConfiguration(ISystemManagerNode node)
	{
		using (var socket = new XnpTcpSocket(this.GetMessageFactory()))
		{
            // A default CancellationToken cannot be cancelled, so the connect is not aborted from
            // here.
            socket.Connect(this.GetEndPoint(node), new CancellationToken());
			return MainService.GetNtpConfiguration.Execute(socket);
		}
	}

	protected override void SetNtpConfiguration(ISystemManagerNode node, IEnumerable<IPAddress> ipAddresses)
	{
		using (var socket = new XnpTcpSocket(this.GetMessageFactory()))
		{
            socket.Connect(this.GetEndPoint(node), new CancellationToken());
            // Writing requires a pairing request first, identifying this machine and user; reading
            // does not pair.
            if (!MainService.RequestPairing.Execute(socket, "MachineName: " + Environment.MachineName + "-UserName: " + Environment.UserName, out String xnpPairingErrorMessage))
            {
				throw new InvalidOperationException("XNP Pairing error: " + xnpPairingErrorMessage);
            }
            
			// The configuration is sent only after pairing succeeded; on failure the method throws
			// before this line.
			MainService.SetNtpConfiguration.Execute(socket, new NtpConfiguration(ipAddresses, false));
		}
	}
}
