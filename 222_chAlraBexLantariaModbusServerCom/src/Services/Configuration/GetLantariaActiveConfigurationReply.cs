/*
 * Reply message carrying a ConfigurationWrapper in field 1, set only through the public
 * constructor or, via the private one, by deserialization.
 */
using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ProtoContract]
public class GetLantariaActiveConfigurationReply
{
    [ProtoMember(1)]
    public ConfigurationWrapper Configuration { get; private set; }

    private GetLantariaActiveConfigurationReply()
    {
    }

    public GetLantariaActiveConfigurationReply(ConfigurationWrapper configuration)
    {
        this.Configuration = configuration;
    }
}
