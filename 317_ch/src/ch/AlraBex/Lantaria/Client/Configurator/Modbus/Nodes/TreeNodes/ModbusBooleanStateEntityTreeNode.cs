#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes {
    /// <summary>Represents the tree node used to display a <see cref="ModbusBooleanStateEntity"/> in the <see cref="NavigationTreeView"/>.</summary>
    internal class ModbusBooleanStateEntityTreeNode : HierarchicalTreeNode<ModbusBooleanStateEntityGraphNode, ModbusBooleanStateEntity, HierarchicalTreeNode> {
        /// <summary>Initializes a new instance of the <see cref="ModbusBooleanStateEntityTreeNode"/> class.</summary>
        /// <param name="graphNode">A <see cref="ModbusBooleanStateEntityGraphNode"/> containing a <see cref="ModbusBooleanStateEntity"/>.</param>
        /// <param name="factory">The service delivering document <see cref="IConfiguratorTreeFactory"/>.</param>
        public ModbusBooleanStateEntityTreeNode(ModbusBooleanStateEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, Lantaria.Common.Configuration.ConfigurationView.Hardware, factory) { }

        #region Methods

        #region Protected

        /// <summary>
        /// Only the Modbus boolean state pane is shown when this node is selected.
        /// </summary>
        protected override Type[] GetPaneTypes() {
            return new[] { typeof(ModbusBooleanStateEntityPane) };
        }

        #endregion

        #endregion
    }
}
