/*
 * Pairs a received mDNS message with the source it came from; ToString renders it as "<source>
 * says <message>".
 */
using NetMulticastDNS.Messages;

namespace Lantaria.Discovery.Bonjour.MDns.Data;

public class Response
{
    public Message Message { get; set; }
    public Source Source { get; set; }


    public override string ToString()
    {
        return $"{Source} says {Message}";
    }
}
