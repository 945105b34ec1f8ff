/*
 * Pairs datagram bytes with a remote IP endpoint, both as settable properties.
 */
using System.Net;

namespace ch.AlraBex.Lantaria.Xnp;

internal class UdpDatagram
{
	public IPEndPoint RemoteEndPoint { get; set; }

	public byte[] Datagram { get; set; }
}
