/*
 * Carries a configuration and its identifier across a protobuf channel by storing the
 * configuration as a zipped byte array. The container wrapper pairs the identifier with a
 * ConfigurationWrapper, and the inner wrapper keeps only the bytes from ToZippedBinary, turning
 * them back into a configuration with FromZippedBinary when asked.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;

using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Data;

[ProtoContract]
public class ConfigurationContainerWrapper
{

    [ProtoMember(1)]
    public LantariaConfigurationIdentifier Identifier { get; set; }

    [ProtoMember(2)]
    [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "Protobuf serialization")]
    public ConfigurationWrapper Configuration { get; set; }

    /// <summary>
    /// Empty constructor lets protobuf create the instance and then set the members, so
    /// Configuration stays null until they are filled.
    /// </summary>
    public ConfigurationContainerWrapper()
    {
    }

    public ConfigurationContainerWrapper(LantariaConfigurationIdentifier identifier, LantariaConfiguration configuration)
    {
        Identifier = identifier;
        Configuration = new ConfigurationWrapper(configuration);
    }

    public ConfigurationContainerWrapper(LantariaConfigurationContainer configurationContainer)
    {
        Identifier = configurationContainer.Identifier;
        Configuration = new ConfigurationWrapper(configurationContainer.Configuration);
    }

    public LantariaConfigurationContainer GetConfigurationContainer()
    {
        return new LantariaConfigurationContainer(Identifier, Configuration.GetConfiguration());
    }

}

[ProtoContract]
public class ConfigurationWrapper
{
    [ProtoMember(1)]
    [SuppressMessage("ReSharper", "AutoPropertyCanBeMadeGetOnly.Global", Justification = "Protobuf serialization")]
    public byte[] Configuration { get; set; }

    public ConfigurationWrapper()
    {
    }

    public ConfigurationWrapper(LantariaConfiguration configuration)
    {
        Configuration = configuration.ToZippedBinary();
    }

    /// <summary>
    /// Decodes the stored bytes again on every call rather than keeping a decoded copy.
    /// </summary>
    public LantariaConfiguration GetConfiguration()
    {
        return Configuration.FromZippedBinary<LantariaConfiguration>();
    }

}
