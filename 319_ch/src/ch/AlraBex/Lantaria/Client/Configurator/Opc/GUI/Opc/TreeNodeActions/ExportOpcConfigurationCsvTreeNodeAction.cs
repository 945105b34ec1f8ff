/*
 * Exports OPC processing blocks to a CSV file as a configurator tree node action. The constructors
 * fill one stored block sequence, either from a single block or from a device's active blocks, and
 * pass that source's revision to the base class. The same sequence is exposed to the base through
 * ProcessingBlocks and handed to the CSV exporter.
 */
using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Opc;
using ch.AlraBex.Lantaria.Configuration.Opc.ImportExport;

namespace ch.AlraBex.Lantaria.Client.Configurator.Opc.GUI.Opc.TreeNodeActions;

internal class ExportOpcConfigurationCsvTreeNodeAction : ExportProcessingBlockTreeNodeAction
{
    #region Constructors

    public ExportOpcConfigurationCsvTreeNodeAction(Guid identifier, bool changeConfiguration, OpcProcessingBlock opcProcessingBlock) 
        : base(identifier, changeConfiguration, opcProcessingBlock.Revision)
    {
        // A single block is wrapped in a one-element array so both sources share the sequence
        // type.
        m_opcProcessingBlocks = new[] { opcProcessingBlock };
    }

    public ExportOpcConfigurationCsvTreeNodeAction(string identifier, bool changeConfiguration)
        : base(identifier, changeConfiguration)
    {
    }

    public ExportOpcConfigurationCsvTreeNodeAction(Guid identifier, bool changeConfiguration, OpcDevice opcDevice)
        : base(identifier, changeConfiguration, opcDevice.Revision)
    {
        m_opcProcessingBlocks = opcDevice.ProcessingBlocks.ActiveElements;
    }

    #endregion

    #region Properties

    private readonly IEnumerable<OpcProcessingBlock> m_opcProcessingBlocks;

    /// <summary>
    /// OpcProcessingBlock values are returned here as IExportableProcessingBlock.
    /// </summary>
    protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks => m_opcProcessingBlocks;

    #endregion

    #region Methods

    protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, Encoding encoding = default)
    {
        // The using declaration disposes the exporter when the method returns, after Run has
        // finished or thrown.
        using var exporter = new OpcConfigurationCsvExporter(filePath, false, encoding);
        exporter.Run(projectInformation, m_opcProcessingBlocks);
    }

    #endregion
}
