using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.OpcUa;
using ch.AlraBex.Lantaria.OpcUa.Client.Configuration.ImportExport.ProcessingBlock;

namespace LantariaConfigurator.OpcUa.OpcUaDevice.TreeNodeActions;

/// <summary>
/// This class performs generating .csv export file
/// </summary>
internal class ExportOpcUaProcessingBlockTreeNodeAction : ExportProcessingBlockTreeNodeAction
{
    /// <summary>
    /// Opc-Ua processing blocks
    /// </summary>
    private readonly IEnumerable<OpcUaProcessingBlock> _opcUaProcessingBlocks;

    /// <inheritdoc />
    protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks => _opcUaProcessingBlocks;

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    /// <param name="opcUaProcessingBlock">Selected Opc-Ua processing block</param>
    public ExportOpcUaProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, OpcUaProcessingBlock opcUaProcessingBlock) : base(
        identifier, changeConfiguration, opcUaProcessingBlock.Revision)
    {
        // A single selected block is wrapped in a one-element array so it goes through the same
        // exporter path as a whole device.
        _opcUaProcessingBlocks = new[] { opcUaProcessingBlock };
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    public ExportOpcUaProcessingBlockTreeNodeAction(string identifier, bool changeConfiguration) : base(identifier, changeConfiguration)
    {
    }

    /// <summary>
    /// Constructor
    /// </summary>
    /// <param name="identifier">Current Lantaria application identifier</param>
    /// <param name="changeConfiguration">Set the flag for changing configuration during import</param>
    /// <param name="opcUaDevice">Opc-Ua device configuration</param>
    public ExportOpcUaProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, ch.AlraBex.Lantaria.Configuration.OpcUa.OpcUaDevice opcUaDevice) : base(identifier,
        changeConfiguration, opcUaDevice.Revision)
    {
        // Only the device's active processing blocks are exported, taken from the device at
        // construction time. The revision passed to the base is the device's, not a block's.
        _opcUaProcessingBlocks = opcUaDevice.ProcessingBlocks.ActiveElements;
    }

    /// <inheritdoc />
    protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, System.Text.Encoding? encoding = null)
    {
        // The using declaration disposes the exporter when the method returns, including when Run
        // throws, so the file at filePath is released either way.
        using var opcUaProcessingBlockCsvExporter = new OpcUaProcessingBlockCsvExporter(filePath, false, encoding);
        // Passing null encoding leaves the choice of text encoding to the exporter.
        opcUaProcessingBlockCsvExporter.Run(projectInformation, _opcUaProcessingBlocks);
    }
}
