/*
 * Wraps one LantariaConfigurationIdentifier in a protobuf-net message under field tag 1.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration;
using ProtoBuf;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.ServerInformation;

[ProtoContract]
public class SetConfigurationIdentifierRequest
{
    [ProtoMember(1)]
    public LantariaConfigurationIdentifier ConfigurationIdentifier { get; private set; }

    // ReSharper disable once UnusedMember.Local
    private SetConfigurationIdentifierRequest() { }

    public SetConfigurationIdentifierRequest (LantariaConfigurationIdentifier configurationIdentifier)
    {
        // A null identifier throws here; the parameterless constructor used when deserializing
        // skips this check.
        ConfigurationIdentifier = configurationIdentifier ?? throw new ArgumentNullException(nameof(configurationIdentifier));
    }
}
