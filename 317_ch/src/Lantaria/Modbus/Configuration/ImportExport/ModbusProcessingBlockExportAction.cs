/*
 * Exports Modbus processing blocks to a CSV file as a configurator tree-node action. Each
 * constructor fixes the set of blocks up front and passes the owner's revision to the base action.
 * The set is either one block or a device's active blocks. The base action reads that set through
 * ProcessingBlocks. RunConfigurationCsvExporter hands the same set, with the project information,
 * to a CSV exporter for the given path and encoding.
 */
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Modbus;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using System;
using System.Collections.Generic;
using System.Text;

namespace Lantaria.Modbus.Configuration.ImportExport;

internal class ModbusProcessingBlockExportAction : ExportProcessingBlockTreeNodeAction
{
    private readonly IEnumerable<ModbusProcessingBlock> m_modbusProcessingBlocks;

    protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks => m_modbusProcessingBlocks;

    public ModbusProcessingBlockExportAction(Guid identifier, bool changeConfiguration, ModbusProcessingBlock modbusProcessingBlock)
        : base(identifier, changeConfiguration, modbusProcessingBlock.Revision)
    {
        // Wrapping the single block in a one-element array lets it share the enumerable field used
        // for a whole device's blocks.
        m_modbusProcessingBlocks = new ModbusProcessingBlock[] { modbusProcessingBlock };
    }

    public ModbusProcessingBlockExportAction(string identifier, bool changeConfiguration)
        : base(identifier, changeConfiguration)
    {
    }

    public ModbusProcessingBlockExportAction(Guid identifier, bool changeConfiguration, ModbusDevice modbusDevice)
        : base(identifier, changeConfiguration, modbusDevice.Revision)
    {
        // For a whole device, the export set is the device's active processing blocks.
        m_modbusProcessingBlocks = modbusDevice.ProcessingBlocks.ActiveElements;
    }

    protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation,
        Encoding encoding = null)
    {
        using ModbusProcessingBlockCsvExporter exporter = new ModbusProcessingBlockCsvExporter(filePath, encoding);
        // The using declaration disposes the exporter when the method returns, after Run has
        // written the blocks.
        exporter.Run(projectInformation, m_modbusProcessingBlocks);
    }
}
