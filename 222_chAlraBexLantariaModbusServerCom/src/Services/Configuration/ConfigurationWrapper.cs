/*
 * Wraps a LantariaConfiguration for protobuf transport as a single byte array in field 1: the
 * constructor encodes it with ToZippedBinary, and GetConfiguration decodes it with
 * FromZippedBinary.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ProtoContract]
public class ConfigurationWrapper
{
    [ProtoMember(1)]
    public byte[] Configuration { get; set; }

    /// <summary>
    /// The parameterless constructor lets the serializer create an instance before it fills
    /// Configuration.
    /// </summary>
    public ConfigurationWrapper()
    {
    }

    public ConfigurationWrapper(LantariaConfiguration configuration)
    {
        this.Configuration = configuration.ToZippedBinary();
    }
    
    public LantariaConfiguration GetConfiguration() => this.Configuration.FromZippedBinary<LantariaConfiguration>();
}
