using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Mpc4g2;
using ch.AlraBex.Lantaria.Configurators.Vm600.ChannelFactory.DualChannelFactory;

namespace ch.AlraBex.Lantaria.Configurators.Vm600.Mpc4g2;

public class Mpc4g2AuxiliaryDualChannelFactory : IDualChannelFactory
{
    public bool IsApplicable(ConfigurationNodeType configurationNodeType)
    {
        return configurationNodeType.Is(Mpc4g2ConfigurationNodeTypeProvider.Mpc4g2AuxiliaryDualChannel);
    }

    public T CreateDualChannel<T>() where T : class, IDualChannel
    {
        return (T)(object)new Mpc4g2AuxiliaryDualChannel() { IsAutoNaming = true };
    }
}
