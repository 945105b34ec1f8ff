/*
 * Base for tree-node actions that export states groups to a user-chosen CSV file. The steps match
 * the processing-block export. Execute prompts for a path, fills project information with the
 * revision, assembly file version and machine name, and calls the subclass exporter. It then
 * reports group and state-entity totals taken from StatesGroups, or shows an error when an
 * IOException occurs.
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
    public abstract class ExportStatesGroupTreeNodeAction : BaseConfiguratorTreeNodeAction
    {
        /// <summary>
        /// Revision copied into the project information; remains 0 when the action is built with a
        /// string identifier.
        /// </summary>
        private readonly int _revision;

        private static readonly Logger _logger = LoggerProvider.GetLogger(Class.Of.Static());

        public override string Text => Resources.TreeNode_StatesGroup_Export;

        protected ExportStatesGroupTreeNodeAction(string identifier, bool changeConfiguration)
            : base(identifier, changeConfiguration)
        {
        }

        protected ExportStatesGroupTreeNodeAction(Guid identifier, bool changeConfiguration, int revision) : base(identifier, changeConfiguration)
        {
            _revision = revision;
        }

        protected abstract IEnumerable<IExportableStatesGroup> StatesGroups { get; }

        /// <summary>
        /// Execute always supplies Encoding.Default as the encoding argument.
        /// </summary>
        protected abstract void RunConfigurationCsvExporter(string filePath, ConfigurationProjectInformation projectInformation, Encoding? encoding = null);

        public override void Execute(IWin32Window owner, IConfiguratorTreeNode node)
        {
            // The caller's owner is ignored in favour of the active window, used for the dialog
            // and every message box below.
            owner = LantariaMessageBox.GetActiveWindow();

            var saveFileDialog = new SaveFileDialog
            {
                Filter = Resources.FileFilter_CSV,
                FileName = System.IO.PathEx.SanitizeFileName(node.Name),
                Title = Resources.StatesGroupExport_Title
            };

            // Cancelling or closing the dialog skips the export entirely.
            if (saveFileDialog.ShowDialog(owner) == DialogResult.OK)
            {
                try
                {
                    var assemblyPath = Assembly.GetExecutingAssembly().Location;
                    var projInfo = new ConfigurationProjectInformation
                    {
                        ConfigurationRevision = _revision,
                        Version = assemblyPath != null ? FileVersionInfo.GetVersionInfo(assemblyPath).FileVersion : string.Empty,
                        Computer = Environment.MachineName
                    };

                    this.RunConfigurationCsvExporter(saveFileDialog.FileName, projInfo, Encoding.Default);

                    // Only groups that contain at least one state entity count as exported groups,
                    // but every entity is summed. With groups of 3, 0 and 1 entities the message
                    // shows 2 groups and 4 entities. StatesGroups is enumerated twice more after
                    // export.
                    var statesGroupsCount = this.StatesGroups.Count(pb => pb.StateEntities.Any());
                    var stateEntitiesCount = this.StatesGroups.SelectMany(p => p.StateEntities).Count();

                    LantariaMessageBox.ShowInformation(owner, Resources.StatesGroupExport_Title, string.Format(Resources.StatesGroupExport_SuccessText, statesGroupsCount, stateEntitiesCount));
                }
                catch (IOException e)
                {
                    // Only IOException is handled; the constant is both the logger template and
                    // the format string shown to the user, filled with the exception message.
                    const string errorMessage = "The exported file '{0}' could not be opened.";
                    _logger.Error(e, errorMessage, e.Message);
                    LantariaMessageBox.ShowError(owner, "Failed to open CSV file", string.Format(errorMessage, e.Message));
                }
            }
        }
    }
}
