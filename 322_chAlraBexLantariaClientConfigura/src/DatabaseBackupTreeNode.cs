/*
 * Defines the tree node for a DatabaseBackup item, wrapping a DatabaseBackupGraphNode under a
 * DataManagementTreeNode parent in the data storage view, and names its parameter pane.
 */
using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Standard.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataStorage.DataManagement;

namespace ch.AlraBex.Lantaria.Client.Configurator.Standard
{
    internal class DatabaseBackupTreeNode : HierarchicalTreeNode<DatabaseBackupGraphNode, DatabaseBackup, DataManagementTreeNode>
    {
        /// <summary>
        /// Passes ConfigurationView.DataStorage so the base ties this node to the data storage
        /// view.
        /// </summary>
        public DatabaseBackupTreeNode(DatabaseBackupGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.DataStorage, factory)
        {
        }

        protected override Type[] GetPaneTypes()
        {
            // Returns a one-element array, so DatabaseBackupPane is the only pane type this node
            // reports.
            return new[]
                {
                    typeof(DatabaseBackupPane)
                };
        }
    }
}
