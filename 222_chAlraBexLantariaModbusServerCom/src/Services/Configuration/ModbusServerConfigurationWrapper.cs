/*
 * Follows the same pattern as ConfigurationWrapper but for a ModbusServer object: field 1 holds
 * the bytes from ToZippedBinary, and GetConfiguration turns them back with FromZippedBinary.
 */
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.ModbusServer.Communication.Common.Services.Configuration;

[ProtoContract]
public class ModbusServerConfigurationWrapper
{
    [ProtoMember(1)]
    public byte[] Configuration { get; set; }

    public ModbusServerConfigurationWrapper()
    {
    }

    public ModbusServerConfigurationWrapper(ModbusServer configuration)
    {
        this.Configuration = configuration.ToZippedBinary();
    }

    public ModbusServer GetConfiguration() => this.Configuration.FromZippedBinary<ModbusServer>();
}
