using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xmsi;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.NodePrinting;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TopLevel
{
    /// <summary>
    /// Tree node for a measurement block. It keeps its own list of module child nodes, built in the
    /// same order as the block's Modules list.
    /// </summary>
    class DmsMeasurementBlockNode : XmlChildHierarchicalTreeNode<DmsMeasurementBlockGraphNode, DmsMeasurementBlock>
    {
        private readonly List<IDmsModuleNode> m_moduleNodes;

        public DmsMeasurementBlockNode(DmsMeasurementBlockGraphNode graphNode, IConfiguratorTreeFactory factory):base(graphNode, ConfigurationView.Hardware, factory)
        {
            // The list capacity is sized to the module count, since each module gets exactly one
            // node.
            m_moduleNodes = new List<IDmsModuleNode>(graphNode.ConfigurationObject.Modules.Count);
            foreach (var module in graphNode.ConfigurationObject.Modules)
            {
                if (module is DmsXtranModule)
                {
                    CreateXtranModuleTreeNode((DmsXtranModule)module, factory);
                }
                else if (module is DmsXmsiModule)
                {
                    CreateXmsiModuleTreeNode((DmsXmsiModule)module, factory);
                }
                else
                {
                    // Only Xtran and Xmsi modules can be shown; any other module type stops
                    // construction of the whole node.
                    throw new NotSupportedException();
                }
            }
        }

        /// <summary>
        /// Only the two known module node kinds are detached and other nodes are ignored. The
        /// block's Modules list is not changed here.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            DmsXtranModuleTreeNode xtranNode;
            if ((xtranNode = (node as DmsXtranModuleTreeNode)) != null)
            {
                m_moduleNodes.Remove(xtranNode);
                // Parent is cleared before the removal notification, so listeners see a node that
                // is already detached.
                xtranNode.Parent = null;
                NotifyChildRemoved(xtranNode);
            }
            else
            {
                DmsXmsiModuleTreeNode xmsiNode;
                if ((xmsiNode = (node as DmsXmsiModuleTreeNode)) != null)
                {
                    m_moduleNodes.Remove(xmsiNode);
                    xmsiNode.Parent = null;
                    NotifyChildRemoved(xmsiNode);
                }
            }
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(DmsMeasurementBlockPane) };
        }

        protected override IEnumerable<TChild> GetChildren<TChild>() 
        {
            // The cast runs lazily, so a TChild the module nodes cannot be cast to throws only
            // when the result is enumerated.
            return m_moduleNodes.Cast<TChild>();
        }

        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            // These Guids identify the actions; changing them gives the actions a different
            // identity.
            var handlers = new List<IConfiguratorTreeNodeAction>
            {
                new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXmsiModule, new Guid("7a25c034-97f6-4ebb-a588-6579bb24104d"),
                    CreateNodeFromNewXmsiModule,
                    CreateNodeFromPastXmsiModule),
				
				new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranModule, new Guid("cd153084-121f-465a-82ba-175d8ca47c13"),
                    CreateNodeFromNewXtranModule,
                    CreateNodeFromPastXtranModule), 
            };
            // The print action is offered only when a printer exists for this block.
            if (ConfigurationNodePrinterProvider.GetNodePrinter(((IHierarchicalTreeNode)this).Object) != null)
            {
                handlers.Add(new PrintConfigurationNodeTreeNodeAction(new Guid("800fe36c-6385-4989-a53f-d05970e3a637")));
            }
            return handlers.ToArray();
        }

        /// <summary>
        /// Creates a node of type <see cref="DmsXmsiModuleTreeNode"/> from configuration node.
        /// </summary>
        /// <param name="sender">Expected to be a valid <see cref="NewChildTreeNodeAction"/>.</param>
        /// <param name="parentnode">Expected to be a valid <see cref="DmsMeasurementBlockNode"/>.</param>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        /// <returns>The new <see cref="DmsXmsiModuleTreeNode"/> created and attached to the tree.</returns>
        protected IConfiguratorTreeNode CreateNodeFromPastXmsiModule(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var xmsiModule = configurationNode as DmsXmsiModule;
            if (xmsiModule == null)
            {
                throw new ArgumentException("configurationNode should be of type DmsXmsiModule", "configurationNode");
            }
            // The module joins the block's configuration before its tree node is made, keeping the
            // configuration and the tree in step.
            Object.Modules.Add(xmsiModule);
            return CreateXmsiModuleTreeNode(xmsiModule, factory);
        }

        /// <summary>
        /// Creates a node of type <see cref="DmsXmsiModuleTreeNode"/> from a new <see cref="DmsXmsiModule"/> and adds it to the tree.
        /// </summary>
        /// <param name="sender">Expected to be a valid <see cref="NewChildTreeNodeAction"/>.</param>
        /// <param name="guiowner">The window that should be the owner of any forms that are displayed during action handling.</param>
        /// <param name="parentnode">Expected to be a valid <see cref="DmsMeasurementBlockNode"/>.</param>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        private IConfiguratorTreeNode CreateNodeFromNewXmsiModule(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            // The new module takes its id provider from the configuration root.
            var xmsiModule = new DmsXmsiModule(Object.Root.IdProvider);
            Object.Modules.Add(xmsiModule);
            // The name is assigned only after the module is in the block's list.
            xmsiModule.Name = sender.GetCreatedObjectName(this);
            return CreateXmsiModuleTreeNode(xmsiModule, factory);
        }

        /// <summary>
        /// Creates a <see cref="DmsXmsiModuleTreeNode"/> from a <see cref="DmsXmsiModule"/> and adds it to the tree
        /// </summary>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        private DmsXmsiModuleTreeNode CreateXmsiModuleTreeNode(DmsXmsiModule module, IConfiguratorTreeFactory factory)
        {
            // GetNode receives a factory lambda that builds the graph node for this module.
            var node =new DmsXmsiModuleTreeNode(ConfiguratorGraphFactory.GetNode(module, (e) => new DmsXmsiModuleGraphNode(e)), factory);
            m_moduleNodes.Add(node);
            // The list and Parent are set before NotifyChildAdded, so listeners receive a node
            // that is fully attached.
            node.Parent = this;
            NotifyChildAdded(node);
            return node;
        }

        /// <summary>
        /// Creates a node of type <see cref="DmsXtranModuleTreeNode"/> from configuration node.
        /// </summary>
        /// <param name="sender">Expected to be a valid <see cref="NewChildTreeNodeAction"/>.</param>
        /// <param name="parentnode">Expected to be a valid <see cref="DmsMeasurementBlockNode"/>.</param>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        /// <returns>The new <see cref="DmsXtranModuleTreeNode"/> created and attached to the tree.</returns>
        protected IConfiguratorTreeNode CreateNodeFromPastXtranModule(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var xtranModule = configurationNode as DmsXtranModule;
            // A null or wrongly typed node is rejected before anything is added to the block.
            if (xtranModule == null)
            {
                throw new ArgumentException("configurationNode should be of type DmsXtranModule", "configurationNode");
            }
            Object.Modules.Add(xtranModule);
            return CreateXtranModuleTreeNode(xtranModule, factory);
        }

        /// <summary>
        /// Creates a node of type <see cref="DmsXtranModuleTreeNode"/> from a new <see cref="DmsXtranModule"/> and adds it to the tree.
        /// </summary>
        /// <param name="sender">Expected to be a valid <see cref="NewChildTreeNodeAction"/>.</param>
        /// <param name="guiowner">The window that should be the owner of any forms that are displayed during action handling.</param>
        /// <param name="parentnode">Expected to be a valid <see cref="DmsMeasurementBlockNode"/>.</param>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        private IConfiguratorTreeNode CreateNodeFromNewXtranModule(NewChildTreeNodeAction sender, IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            var xtranModule = new DmsXtranModule(Object.Root.IdProvider);
            Object.Modules.Add(xtranModule);
            xtranModule.Name = sender.GetCreatedObjectName(this);
            return CreateXtranModuleTreeNode(xtranModule, factory);
        }

        /// <summary>
        /// Creates a <see cref="DmsXtranModuleTreeNode"/> from a <see cref="DmsXtranModule"/> and adds it to the tree
        /// </summary>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        private DmsXtranModuleTreeNode CreateXtranModuleTreeNode(DmsXtranModule module, IConfiguratorTreeFactory factory)
        { 
            // Same order as for Xmsi modules: list, then parent, then notification.
            var node = new DmsXtranModuleTreeNode(ConfiguratorGraphFactory.GetNode(module, (e) => new XtranModuleGraphNode(e)), factory);
            m_moduleNodes.Add(node);
            node.Parent = this;
            NotifyChildAdded(node);
            return node;
        }
        /// <summary>
        /// Creates a node of type <see cref="DmsXtranModuleTreeNode"/> from a <see cref="DmsXstatModule"/> configuration node.
        /// </summary>
        /// <param name="sender">Expected to be a valid <see cref="NewChildTreeNodeAction"/>.</param>
        /// <param name="factory">Expected to be a valid <see cref="IConfiguratorTreeFactory"/>.</param>
        /// <returns>The new <see cref="DmsXtranModuleTreeNode"/> created and attached to the tree.</returns>
        protected IConfiguratorTreeNode CreateNodeFromPastXstatModule(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IIdProvider idprovider, IConfiguratorTreeFactory factory)
        {
            // A null or wrongly typed node is rejected before the block's Modules list is touched.
            var xstatModule = configurationNode as DmsXstatModule;
            if (xstatModule == null)
            {
                throw new ArgumentException("configurationNode should be of type DmsXstatModule", "configurationNode");
            }
            Object.Modules.Add(xstatModule);
            return CreateXtranModuleTreeNode(xstatModule, factory);
        }
    }
}
