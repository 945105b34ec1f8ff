/*
 * Exposes a single input channel through a getter only, so callers can read it but cannot reassign
 * it.
 */
using System.Diagnostics.CodeAnalysis;

using ch.AlraBex.Lantaria.Common.Configuration.InputChannels;

namespace ch.AlraBex.Lantaria.Common.Configuration.DataEntities;

[SuppressMessage("ReSharper", "CheckNamespace")]
public interface IInputChannelOwner
{
    IInputChannel InputChannel { get; }
}
