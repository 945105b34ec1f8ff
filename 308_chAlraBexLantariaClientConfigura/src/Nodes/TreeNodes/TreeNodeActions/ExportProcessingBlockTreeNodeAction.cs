/*
 * Base for tree-node actions that export a set of processing blocks to a CSV file the user picks.
 * Execute asks for a target path and builds project information from the stored revision, the
 * executing assembly's file version and the machine name. It hands the path and that information
 * to the subclass's exporter. It then counts blocks and entities from ProcessingBlocks and reports
 * the totals, or reports an IOException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.ImportExport;
using ch.AlraBex.Lantaria.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions
{
    using Resources = ch.AlraBex.Lantaria.Client.Configurator.Common.Properties.Resources;
    public abstract class ExportProcessingBlockTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        /// <summary>
        /// Revision written into the exported project information; stays 0 when the
        /// string-identifier constructor is used.
        /// </summary>
        private readonly int m_revision;


        protected ExportProcessingBlockTreeNodeAction(string identifier, bool changeConfiguration) : base(identifier, changeConfiguration)
        {
        }

        protected ExportProcessingBlockTreeNodeAction(Guid identifier, bool changeConfiguration, int revision) : base(identifier, changeConfiguration)
        {
            this.m_revision = revision;
        }

        protected abstract IEnumerable<IExportableProcessingBlock> ProcessingBlocks { get; }

        private static readonly Logger _logger = LoggerProvider.GetLogger(Class.Of.Static());

        public override string Text => Resources.TreeNode_ProcessingBlock_Export;

        /// <summary>
        /// Implementations write the CSV to filePath; Execute always passes Encoding.Default here.
        /// </summary>
        protected abstract void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, Encoding? encoding = null);

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            // The owner argument is discarded and replaced by the currently active window, which
            // then parents the save dialog and both message boxes.
            owner = LantariaMessageBox.GetActiveWindow();

            var saveFileDialog = new SaveFileDialog
            {
                Filter = Resources.FileFilter_CSV,
                FileName = System.IO.PathEx.SanitizeFileName(node.Name),
                Title = Resources.ProcessingBlockExport_Title
            };

            // Any result other than OK ends the action without exporting or showing a message.
            if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                try
                {
                    var assemblyPath = Assembly.GetExecutingAssembly().Location;
                    // Version falls back to an empty string when the assembly location is null.
                    var projInfo = new ConfigurationProjectInformation
                    {
                        ConfigurationRevision = this.m_revision,
                        Version =  assemblyPath != null ? FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion : string.Empty,
                        Computer = Environment.MachineName
                    };

                    this.RunConfigurationCsvExporter(saveFileDialog.FileName, projInfo, Encoding.Default);

                    // Blocks with no entities are left out of the first count, while the second
                    // totals entities across all blocks. For example, blocks holding 2, 0 and 5
                    // entities report 2 blocks and 7 data points. Both counts enumerate
                    // ProcessingBlocks again after the export has run.
                    var processingBlocksCount = this.ProcessingBlocks.Count(pb => pb.Entities.Any());
                    var datapointsCount = this.ProcessingBlocks.SelectMany(p => p.Entities).Count();

                    LantariaMessageBox.ShowInformation(owner, Resources.ProcessingBlockExport_Title, string.Format(Resources.ProcessingBlockExport_SuccessText, processingBlocksCount, datapointsCount));
                }
                catch (IOException e)
                {
                    // Only IOException is caught; other exceptions from the exporter or the counts
                    // leave Execute. The same text serves as the log template and the dialog
                    // format string, with the exception message filling the placeholder.
                    const string errorMessage = "The exported file '{0}' could not be opened.";
                    _logger.Error(e, errorMessage, e.Message);
                    LantariaMessageBox.ShowError(owner, "Failed to open CSV file", string.Format(errorMessage, e.Message));
                }
            }
        }
    }
}
