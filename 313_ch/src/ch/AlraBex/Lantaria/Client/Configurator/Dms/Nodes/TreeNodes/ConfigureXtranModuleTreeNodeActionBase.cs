/*
 * Supplies the Xtran specifics to the generic module configuration workflow. These are the Xtran
 * response message factory for the socket, the fixed main service port 30740 used when connecting
 * by host name or address, and the device configuration writer with its validator. A module that
 * is a DmsXstatModule gets the Xstat discovery provider and identifier instead of the Xtran ones,
 * and both identifiers are keyed by serial number.
 */
using System.Collections.Generic;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Configuration.Utils.Discovery;
using ch.AlraBex.Lantaria.Discovery.Dms;
using ch.AlraBex.Lantaria.Discovery.Dms.Xstat;
using ch.AlraBex.Lantaria.Discovery.Dms.Xtran;
using ch.AlraBex.Lantaria.Dms.Xnp.Xtran.MainService;
using ch.AlraBex.Lantaria.Xnp;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

internal class ConfigureXtranModuleTreeNodeActionBase : ConfigureModuleTreeNodeActionBase<DmsXtranModule>
{
    public ConfigureXtranModuleTreeNodeActionBase(DmsXtranModule module)
        : base(module)
    {
    }

    protected override IXnpMessageFactory GetMessageFactory()
    {
        return XtranMessageFactory.ResponseFactory;
    }

    /// <summary>
    /// The base constructor calls this after Module is set, so the type check already sees the
    /// module.
    /// </summary>
    protected override NetworkNodeProvider<DmsModuleNetworkNode> CreateNetworkNodeProvider()
    {
        if (Module is DmsXstatModule)
        {
            return new XstatDmsModuleNetworkNodeProvider();
        }
        return new XtranDmsModuleNetworkNodeProvider();
    }

    protected override DmsModuleNetworkNodeIdentifier CreateNetworkNodeIdentifier()
    {
        if (Module is DmsXstatModule)
        {
            return new XstatDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
        }
        return new XtranDmsModuleNetworkNodeIdentifier(Module.SerialNumber);
    }

    protected override int GetMainServicePort()
    {
        return 30740;
    }

    protected override string WriteConfigurationForDevice()
    {
        return XtranDeviceConfiguration.WriteForDevice(Module);
    }

    protected override bool ValidateConfiguration(XDocument document, out IEnumerable<string> validationResults)
    {
        return XtranDeviceConfiguration.Instance.ValidateDeviceConfiguration(document, out validationResults);
    }
}
