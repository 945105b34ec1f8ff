using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xmsi;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi;
using ch.AlraBex.Lantaria.Dms.Xnp.Xmsi.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

internal class ConfigureXmsiModuleTreeNodeActionBase : ConfigureModuleTreeNodeActionBase<DmsXmsiModule>
{
    public ConfigureXmsiModuleTreeNodeActionBase(DmsXmsiModule module)
        : base(module)
    {
    }

    protected override IXnpMessageFactory GetMessageFactory()
    {
        return XmsiMessageFactory.ResponseFactory;
    }

    protected override NetworkNodeProvider<DmsModuleNetworkNode> CreateNetworkNodeProvider()
    {
        return new XmsiDmsModuleNetworkNodeProvider();
    }

    protected override DmsModuleNetworkNodeIdentifier CreateNetworkNodeIdentifier()
    {
        return new XmsiDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
    }

    protected override int GetMainServicePort()
    {
        return XmsiPortNumber.MAIN_SERVICE;
    }

    protected override string WriteConfigurationForDevice()
    {
        return XmsiDeviceConfiguration.WriteForDevice(Module);
    }

    protected override bool ValidateConfiguration(XDocument document, out IEnumerable<string> validationResults)
    {
        return XmsiDeviceConfiguration.Instance.ValidateDeviceConfiguration(document, out validationResults);
    }
}
