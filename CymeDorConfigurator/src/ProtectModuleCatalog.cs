using ch.AlraBex.Lantaria.Configurators.Common.HdaGateway;
using ch.AlraBex.Lantaria.Configurators.Protect.Services;
using ch.AlraBex.Lantaria.Configurators.Services.Core;
using ch.AlraBex.Lantaria.Configurators.Services.UserInterface;
using ch.AlraBex.Lantaria.Configurators.Vm600;
using ch.AlraBex.Lantaria.Configurators.Vm600.Xmx;
using ch.AlraBex.Lantaria.Services;
using Lantaria.Configurators.Common;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Protect.Client;

public class ProtectModuleCatalog : ModuleCatalog
{
    public ProtectModuleCatalog()
    {
        AddModule(typeof(CommonServicesModule));
        AddModule(typeof(UserInterfaceServicesModule));
        AddModule(typeof(CoreServicesModule));
        AddModule(typeof(ProtectServicesModule));
        AddModule(typeof(CommonModule));
        AddModule(typeof(HdaGatewayModule));
        AddModule(typeof(Vm600Module));
        AddModule(typeof(Mpc4g2Module));
        AddModule(typeof(Rlc16Module));
        AddModule(typeof(XmxModule));
    }
}
