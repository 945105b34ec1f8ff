/*
 * Adapts the generic processing-block export action to CsvGateway configuration. The constructors
 * fix which blocks are exported (one block, or a whole gateway's blocks) and pass the matching
 * revision to the base class. The CSV export override then writes those blocks through a
 * CsvGatewayConfigurationCsvExporter.
 */
using System;
using System.Collections.Generic;
using ch.AlraBex.Lantaria.CsvGateway.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard.Services
{
    /// <summary>
    /// Configuration export action for CsvGateway
    /// </summary>
    internal class ExportProcessingBlockTreeNodeActionWrapper : ExportProcessingBlockTreeNodeAction
    {
        private readonly IEnumerable<CsvGatewayProcessingBlock> _csvGatewayProcessingBlocks;

        /// <summary>
        /// The base action reads the blocks to export through this property.
        /// </summary>
        protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks { get { return _csvGatewayProcessingBlocks; } }

        public ExportProcessingBlockTreeNodeActionWrapper(Guid identifier, bool changeConfiguration, CsvGatewayProcessingBlock opcProcessingBlock) 
            : base(identifier, changeConfiguration, opcProcessingBlock.Revision)
        {
            // Wrapping the single block in a one-element array lets it be exported the same way as
            // a gateway's block list.
            _csvGatewayProcessingBlocks =new CsvGatewayProcessingBlock[] { opcProcessingBlock } ;
        }

        /// <summary>
        /// This constructor leaves the block field unset, so ProcessingBlocks and the exporter
        /// receive null.
        /// </summary>
        public ExportProcessingBlockTreeNodeActionWrapper(string identifier, bool changeConfiguration) 
            : base(identifier, changeConfiguration)
        {
        }


        public ExportProcessingBlockTreeNodeActionWrapper(Guid identifier, bool changeConfiguration, Lantaria.CsvGateway.Configuration.CsvGateway csvGateway) 
            :base(identifier, changeConfiguration, csvGateway.Revision)
        {
            _csvGatewayProcessingBlocks = csvGateway.ProcessingBlocks;
        }

        protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation,  System.Text.Encoding encoding = null)
        {
            // The using block disposes the exporter even when Run throws. A null encoding is
            // passed on unchanged.
            using (var exporter = new CsvGatewayConfigurationCsvExporter(filePath, encoding))
            {
               exporter.Run(projectInformation, _csvGatewayProcessingBlocks);
            }
        }
    }
}
