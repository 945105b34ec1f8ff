/*
 * Shows a Modbus data entity in the navigation tree under the Hardware configuration view,
 * wrapping its graph node and offering one parameter pane type. It also opts into the base class's
 * old name binding.
 */
#region Using Directives

using System;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Configuration.Modbus;

#endregion

namespace ch.AlraBex.Lantaria.Client.Configurator.Modbus.Nodes.TreeNodes {
    /// <summary>Represents the tree node used to display a <see cref="ModbusDataEntity"/> in the <see cref="NavigationTreeView"/>.</summary>
    internal class ModbusDataEntityTreeNode : HierarchicalTreeNode<ModbusDataEntityGraphNode, ModbusDataEntity, HierarchicalTreeNode> {
        #region Constructors

        /// <summary>
        /// The configuration view is fixed to Hardware for every instance, and the factory is
        /// passed to the base unchanged.
        /// </summary>
        public ModbusDataEntityTreeNode(ModbusDataEntityGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, Lantaria.Common.Configuration.ConfigurationView.Hardware, factory) { }

        #endregion

        #region Methods

        #region Protected
        
        /// <summary>
        /// A new one-element array is built on each call, listing the only pane type this node
        /// offers.
        /// </summary>
        protected override Type[] GetPaneTypes() {
            return new[] { typeof(ModbusDataEntityPane) };
        }

        /// <inheritdoc/>
        protected override bool UseOldNameBinding {
            // This is a constant true, so every instance takes the base's old name binding path.
            get {
                return true;
            }
        }
        #endregion

        #endregion
    }
}
