/*
 * Factory contract: a check against a configuration node type, plus creation of the requested quad
 * channel type or null.
 */
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.QuadChannelFactory;

public interface IQuadChannelFactory
{
    bool IsApplicable(ConfigurationNodeType configurationNodeType);

    T? CreateQuadChannel<T>() where T : class, IQuadChannel;
}
