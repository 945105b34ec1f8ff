/*
 * Reply message carrying a System.Version in field 1, set through the public constructor or by
 * deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

[ProtoContract]
public class GetInterfaceVersionReply
{
    [ProtoMember(1)]
    public System.Version Version { get; private set; }

    private GetInterfaceVersionReply()
    {
    }

    public GetInterfaceVersionReply(System.Version version)
    {
        Version = version;
    }
}
