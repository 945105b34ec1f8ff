/*
 * Plugs the Xtran device configuration writer and validator into
 * ExportDeviceConfigurationTreeNodeAction for DmsXtranModule. The writer streams to the given
 * Stream, and the validator returns its messages through result.
 */
using System.Collections.Generic;
using System.IO;
using System.Xml.Linq;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes;

internal class ConfigureXtranModuleConfirmationAction : ExportDeviceConfigurationTreeNodeAction<DmsXtranModule>
{
    public ConfigureXtranModuleConfirmationAction()
        : base("Ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.ConfigureIXDnmesModuleTreeNodeConfirmationActionBase")
    {
    }

    protected override void WriteForDevice(DmsXtranModule module, Stream stream)
    {
        XtranDeviceConfiguration.WriteForDevice(module, stream);
    }

    protected override void Validate(XDocument document, out IEnumerable<string> result)
    {
        XtranDeviceConfiguration.Instance.ValidateDeviceConfiguration(document, out result);
    }
}
