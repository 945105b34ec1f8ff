/*
 * Pairs an outgoing mDNS message with the local interface addresses it is meant to go out on.
 */
using System.Net;
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class MessageToSend
{
    public Message Message { get; set; }
    public List<IPAddress> InterfacesToUse { get; set; }


    public MessageToSend()
    {
    }
}
