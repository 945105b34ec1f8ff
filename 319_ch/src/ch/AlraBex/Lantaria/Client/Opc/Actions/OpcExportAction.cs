using System;
using System.Collections.Generic;
using System.Text;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Configuration.Opc;

namespace ch.AlraBex.Lantaria.Client.Opc.Actions
{
    /// <summary>
    /// Export action for Opc Configuration.
    /// </summary>
    internal class OpcExportAction
        : ExportConfigurationTreeNodeAction
    {
        /// <summary>
        /// OPC processing block list.
        /// </summary>
        private readonly IEnumerable<ch.AlraBex.Lantaria.Configuration.Opc.OpcProcessingBlock> m_opcProcessingBlocks;


        /// <summary>
        /// Gets the processing block list.
        /// </summary>
        protected override IEnumerable<IExportableProcessingBlock> ProcessingBlocks =>  m_opcProcessingBlocks;


        /// <summary>
        /// Instantiate a new OpcExportAction for export of the opc processing block configuration.
        /// </summary>
        /// <param name="identifier">The device guid.</param>
        /// <param name="changeConfiguration">Does the action change the configuration.</param>
        /// <param name="opcProcessingBlock">The processing block to export.</param>
        public OpcExportAction(Guid identifier, bool changeConfiguration, OpcProcessingBlock opcProcessingBlock) : base(identifier, changeConfiguration, opcProcessingBlock.Revision)
        {
            // Wrapped in a one-element array so that a single block goes through the same exporter
            // path as a whole device. Only this block is written, and the revision recorded is the
            // block's own revision, not the device's.
            m_opcProcessingBlocks = new[] { opcProcessingBlock };
        }


        /// <summary>
        /// Instantiate a new OpcExportAction for export of the opc configuration. Used for onexport on specific channel.
        /// </summary>
        /// <param name="identifier">Channel identifier.</param>
        /// <param name="changeConfiguration">Does the action change the configuration.</param>
        public OpcExportAction(string identifier, bool changeConfiguration) : base(identifier, changeConfiguration)
        {
            m_opcProcessingBlocks = new ch.AlraBex.Lantaria.Configuration.Opc.OpcProcessingBlock[0];
        }


        /// <summary>
        /// Instantiate a new OpcExportAction for export of the Opc configuration.
        /// </summary>
        /// <param name="identifier">The Opc device guid.</param>
        /// <param name="changeConfiguration">Does the action change the configuration.</param>
        /// <param name="opcDevice">The device to export.</param>
        public OpcExportAction(Guid identifier, bool changeConfiguration, ch.AlraBex.Lantaria.Configuration.Opc.OpcDevice opcDevice) : base(identifier, changeConfiguration, opcDevice.Revision)
        {
            // Keeps the device's own sequence as it is, so the blocks exported are whatever that
            // sequence holds when the export runs. The recorded revision is the device revision
            // passed to the base constructor.
            m_opcProcessingBlocks = opcDevice.ProcessingBlocks;
        }


        /// <summary>
        /// Runs the configuration exporter.
        /// </summary>
        /// <param name="filePath">The file path where the configuration will be exported.</param>
        /// <param name="projectInformation">The project information.</param>
        /// <param name="encoding">The encoding.</param>
        protected override void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, Encoding encoding = null)
        {
            //The using assures to release the ressource in all situation.
            using (OpcConfigurationCsvExporter exporter = new OpcConfigurationCsvExporter(filePath, encoding))
            {
                //Perform the export.
                exporter.Run(projectInformation, m_opcProcessingBlocks);
            }
        }
    }
}
