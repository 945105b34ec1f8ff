/*
 * Defines whether an input channel is owned or referenced.
 */
namespace ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

public enum InputChannelMode
{
    OwnInputChannel,
    ReferencedInputChannel
}
