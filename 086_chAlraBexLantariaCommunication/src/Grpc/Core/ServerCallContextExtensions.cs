/*
 * Turns a gRPC call's peer string into an address and reports whether the caller is on this
 * machine. An IPv4 peer is local when any DNS name it resolves to maps to loopback or to one of
 * this host's own addresses. A peer named localhost maps to loopback.
 */
using System;
using System.Net;
using IPv4Address = System.Net.IPAddress;
 

#pragma warning disable IDE0130 // namespace does not match folder structure
namespace Grpc.Core;
#pragma warning restore IDE0130 // namespace does not match folder structure

public static class ServerCallContextExtensions
{
    public static string GetConnectedPeerAddress(this ServerCallContext callContext, out bool isLocalhost)
    {
        var Peer = callContext.Peer.Split(':');
        if (Peer.Length == 3 && Peer[0] == "ipv4" && IPv4Address.TryParse(Peer[1], out var PeerIpv4))
        {
            isLocalhost = false;
            var HostIPv4s = Dns.GetHostEntry(Dns.GetHostName());

            foreach (var RemoteIPv4 in Dns.GetHostEntry(PeerIpv4).AddressList)
            {
                if (IPv4Address.IsLoopback(RemoteIPv4) || Array.IndexOf(HostIPv4s.AddressList, RemoteIPv4) != -1)
                {
                    isLocalhost = true;

                    break;
                }
            }

            return PeerIpv4.ToString();
        }

        if (Peer.Length > 1 && Peer[1] == "localhost")
        {
            isLocalhost = true;

            return IPv4Address.Loopback.ToString();
        }

        isLocalhost = false;

        // Any other form returns its first colon-separated part as a non-local peer.
        return Peer[0];
    }
}
