using ch.AlraBex.Lantaria.Configurators.Capture.Demodulation;
using ch.AlraBex.Lantaria.Configurators.Capture.OpcUa.Device;
using ch.AlraBex.Lantaria.Configurators.Capture.Services;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600;
using ch.AlraBex.Lantaria.Configurators.Capture.Vm600.Xmx;
using ch.AlraBex.Lantaria.Configurators.Common.HdaGateway;
using ch.AlraBex.Lantaria.Configurators.Services.Core;
using ch.AlraBex.Lantaria.Configurators.Services.UserInterface;
using ch.AlraBex.Lantaria.Configurators.Vm600;
using ch.AlraBex.Lantaria.Services;
using Lantaria.Configurators.Capture.Hydro;
using Lantaria.Configurators.Capture.Opc;
using Lantaria.Configurators.Common;
using Prism.Modularity;

namespace ch.AlraBex.Lantaria.Configurators.Capture.Client;

public class CaptureModuleCatalog : ModuleCatalog
{
    public CaptureModuleCatalog()
    {
        AddModule(typeof(CommonServicesModule));
        AddModule(typeof(UserInterfaceServicesModule));
        AddModule(typeof(CoreServicesModule));
        AddModule(typeof(CaptureServicesModule));
        AddModule(typeof(CommonModule));
        AddModule(typeof(HdaGatewayModule));
        AddModule(typeof(Vm600Module));
        AddModule(typeof(DemodulationModule));
        AddModule(typeof(CaptureHydroModule));
        AddModule(typeof(CaptureOpcModule));
        AddModule(typeof(CaptureOpcUaModule));
        AddModule(typeof(CaptureVm600Module));
        AddModule(typeof(CaptureXmxModule));
    }
}
