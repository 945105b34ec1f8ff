/*
 * Declares a single-channel factory chosen by node type together with channel properties; it can
 * also test an existing channel for compatibility, and creation may return null.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configurators.Services.Definitions.Core;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.SingleChannelFactory;

public interface ISingleChannelFactory
{
    bool IsApplicable(ConfigurationNodeType configurationNodeType, SingleChannelProperties singleChannelProperties);

    bool IsCompatible(ISingleChannel singleChannel);

    ISingleChannel? CreateSingleChannel();
}
