/*
 * Factory contract: a check against a configuration node type, plus creation of the requested dual
 * channel type or null.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;

public interface IDualChannelFactory
{
    bool IsApplicable(ConfigurationNodeType configurationNodeType);

    T? CreateDualChannel<T>() where T : class, IDualChannel;
}
