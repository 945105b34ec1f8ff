using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.StatesGroup;

namespace LantariaConfigurator.OpcUa.OpcUaDevice.TreeNodeActions;

/// <summary>
/// Exports OPC UA states groups to a CSV file, either one selected group or all active groups of a
/// device.
/// </summary>
internal class ExportOpcUaStatesGroupTreeNodeAction : ExportStatesGroupTreeNodeAction
{
    /// <summary>
    /// Opc-Ua states groups
    /// </summary>
    private readonly IEnumerable<OpcUaStatesGroup> _opcUaStatesGroups;

    /// <inheritdoc />
    protected override IEnumerable<IExportableStatesGroup> StatesGroups => _opcUaStatesGroups;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    /// <param name="opcUaStatesGroup">Selected Opc-Ua states group</param>
    public ExportOpcUaStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaStatesGroup opcUaStatesGroup) : base(identifier,
        changeConfiguration, opcUaStatesGroup.Revision)
    {
        // One selected group becomes a one-element array, so single and device-wide exports share
        // the same Run call.
        _opcUaStatesGroups = new[] { opcUaStatesGroup };
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    public ExportOpcUaStatesGroupTreeNodeAction(string identifier, bool changeConfiguration) : base(identifier, changeConfiguration)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    /// <param name="opcUaDevice">Opc-Ua device configuration</param>
    public ExportOpcUaStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice opcUaDevice) : base(identifier,
        changeConfiguration, opcUaDevice.Revision)
    {
        // Only the device's active states groups are exported, and the base receives the device
        // revision rather than a group revision.
        _opcUaStatesGroups = opcUaDevice.StatesGroups.ActiveElements;
    }

    /// <inheritdoc />
    protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, System.Text.Encoding? encoding = null)
    {
        // Disposal at method exit, also on exceptions, releases the output file; unlike the
        // processing block exporter, no flag argument is passed.
        using var opcUaStatesGroupCsvExporter = new OpcUaStatesGroupCsvExporter(filePath, encoding);
        // A null encoding is forwarded unchanged to the exporter.
        opcUaStatesGroupCsvExporter.Run(projectInformation, _opcUaStatesGroups);
    }
}
