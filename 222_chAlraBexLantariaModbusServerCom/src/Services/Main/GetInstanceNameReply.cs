/*
 * Reply message carrying an instance name string in field 1, set through the public constructor or
 * by deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Main;

[ProtoContract]
public class GetInstanceNameReply
{
    [ProtoMember(1)]
    public string InstanceName { get; private set; }

    private GetInstanceNameReply()
    {
    }

    public GetInstanceNameReply(string instanceName)
    {
        InstanceName = instanceName;
    }
}
