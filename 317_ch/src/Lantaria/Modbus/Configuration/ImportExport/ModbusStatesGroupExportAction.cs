/*
 * Exports Modbus states groups to a CSV file, following the same pattern as the processing-block
 * export. A constructor stores either one states group or a device's active states groups, and the
 * base action reads them through StatesGroups. RunConfigurationCsvExporter passes that set to a
 * states-group CSV exporter.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Modbus.Client.Configuration.ImportExport.StatesGroup;

namespace Lantaria.Modbus.Configuration.ImportExport;

internal class ModbusStatesGroupExportAction : ExportStatesGroupTreeNodeAction
{
    private readonly IEnumerable<ModbusStatesGroup> _opcUaStatesGroups;

    protected override IEnumerable<IExportableStatesGroup> StatesGroups => _opcUaStatesGroups;

    /// <summary>
    /// The group's revision, rather than a device's, is handed to the base action when only this
    /// group is exported.
    /// </summary>
    public ModbusStatesGroupExportAction(Guid identifier, bool changeConfiguration, ModbusStatesGroup opcUaStatesGroup)
        : base(identifier, changeConfiguration, opcUaStatesGroup.Revision)
    {
        _opcUaStatesGroups = new ModbusStatesGroup[] { opcUaStatesGroup };
    }

    public ModbusStatesGroupExportAction(string identifier, bool changeConfiguration)
        : base(identifier, changeConfiguration)
    {
    }

    /// <summary>
    /// Passing the device's revision to the base action ties the export of all its groups to that
    /// device.
    /// </summary>
    public ModbusStatesGroupExportAction(Guid identifier, bool changeConfiguration, ModbusDevice opcUaDevice)
        : base(identifier, changeConfiguration, opcUaDevice.Revision)
    {
        _opcUaStatesGroups = opcUaDevice.StatesGroups.ActiveElements;
    }

    protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, 
        Encoding encoding = null)
    {
        using ModbusStatesGroupCsvExporter exporter = new ModbusStatesGroupCsvExporter(filePath, encoding);
        // The exporter is disposed at method exit by the using declaration, so the file is
        // released once Run completes.
        exporter.Run(projectInformation, _opcUaStatesGroups);
    }
}
