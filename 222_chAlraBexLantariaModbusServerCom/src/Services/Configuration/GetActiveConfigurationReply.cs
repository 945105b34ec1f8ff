/*
 * Reply message holding a ModbusServerConfigurationWrapper in field 1. The private constructor
 * serves deserialization, so other code must pass a wrapper, and the property cannot be reassigned
 * from outside.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ProtoContract]
public class GetActiveConfigurationReply
{
    [ProtoMember(1)]
    public ModbusServerConfigurationWrapper ModbusServerWrappedConfiguration { get; private set; }
    
    private GetActiveConfigurationReply()
    {
    }

    public GetActiveConfigurationReply(ModbusServerConfigurationWrapper modbusServerWrappedConfiguration)
    {
        ModbusServerWrappedConfiguration = modbusServerWrappedConfiguration;
    }
}
