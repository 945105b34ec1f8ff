/*
 * Builds and maintains the tree-node view of a measurement block and its modules. The constructor
 * wraps each module already in the block's Modules collection in a typed child tree node, in
 * collection order. The New and Paste handlers that BuildActions registers first add a module to
 * that collection and then use the same Create…TreeNode helpers as the constructor. Those helpers
 * get the module's graph node from ConfiguratorGraphFactory, append the tree node to
 * m_moduleNodes, set its Parent and announce it. GetChildren exposes that list to the base class,
 * and RemoveChildNode reverses the helper steps.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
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

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.Common
{
    /// <summary>
    /// Tree node for a measurement block whose children are module tree nodes of two concrete
    /// kinds.
    /// </summary>
    internal class DmsMeasurementBlockNode : XmlChildHierarchicalTreeNode<DmsMeasurementBlockGraphNode, DmsMeasurementBlock>
    {
        /// <summary>
        /// Child tree nodes in the order they were added. This list, not the configuration object,
        /// is what GetChildren returns and what RemoveChildNode edits.
        /// </summary>
        private readonly List<IDmsModuleNode> m_moduleNodes;

        public DmsMeasurementBlockNode(DmsMeasurementBlockGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Sized to the current module count so that the loop below fills the list without
            // regrowing it.
            m_moduleNodes = new List<IDmsModuleNode>(graphNode.ConfigurationObject.Modules.Count);

            foreach (DmsModule module in graphNode.ConfigurationObject.Modules)
            {
                // Dispatch is by concrete module type. Any other DmsModule subtype throws
                // NotSupportedException, so construction of the whole block node fails on the
                // first such module.
                if (module is DmsXtranModule)
                    CreateXtranModuleTreeNode((DmsXtranModule)module, factory);
                else if (module is DmsXmsiModule)
                    CreateXmsiModuleTreeNode((DmsXmsiModule)module, factory);
                else
                    throw new NotSupportedException();
            }
        }

        /// <summary>
        /// Detaches a module tree node by dropping it from m_moduleNodes, clearing its Parent and
        /// raising the child-removed notification. A node of any other type is ignored silently.
        /// The configuration object's Modules collection is not touched here.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            DmsXtranModuleTreeNode dmsModuleNode;
            DmsXmsiModuleTreeNode dmsXmsiModuleNode;
            if ((dmsModuleNode = node as DmsXtranModuleTreeNode) != null)
            {
                m_moduleNodes.Remove(dmsModuleNode);
                // Parent is cleared before the notification, so handlers already see the node as
                // detached.
                dmsModuleNode.Parent = null;
                NotifyChildRemoved(dmsModuleNode);
            }
            else if ((dmsXmsiModuleNode = node as DmsXmsiModuleTreeNode) != null)
            {
                m_moduleNodes.Remove(dmsXmsiModuleNode);
                dmsXmsiModuleNode.Parent = null;
                NotifyChildRemoved(dmsXmsiModuleNode);
            }
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(DmsMeasurementBlockPane) };
        }

        /// <summary>
        /// Cast is lazy. An InvalidCastException appears only while the caller enumerates, and only
        /// if some stored node does not implement TChild.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return m_moduleNodes.Cast<TChild>();
        }

        /// <summary>
        /// Offers two New/Paste child actions, one per module kind, plus a print action only when a
        /// node printer exists for this block.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            var actions = new List<IConfiguratorTreeNodeAction>
            {
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXmsiModule,
                    new Guid("{7BE31B9F-7161-4F14-B743-63frt×¹S5c3F36}"),
                    new NewChildTreeNodeActionHandler(CreateNodeFromNewXmsiModule),
                    new PasteChildTreeNodeActionHandler(CreateNodeFromPastXmsiModule)),

                new NewChildTreeNodeAction(
                DmsConfigurationNodeTypeProvider.DmsXtranModule,
                 new Guid("{7BE31B9F-7161-4F14-B743-63BFB8DDF037}"),
                new NewChildTreeNodeActionHandler(CreateNodeFromNewXtranModule),
                 new PasteChildTreeNodeActionHandler(CreateNodeFromPastXtranModule))
            };

            // When GetNodePrinter returns null for the block object, no print action is offered.
            if (ConfigurationNodePrinterProvider.GetNodePrinter(Object) != null)
                actions.Add(new PrintConfigurationNodeTreeNodeAction(new Guid("{7BE31B9F-7161-4F14-B743-63BFB8DDF037}")));

            return actions.ToArray();
        }
        #region Commands

        #region XmsiModule

        /// <summary>
        /// Paste handler: only a DmsXmsiModule is accepted. The pasted module is added to the model
        /// first, then wrapped in a tree node that is attached to this block.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastXmsiModule(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            var module = configurationNode as DmsXmsiModule;

            if (module == null)
                throw new ArgumentException("Unexpected configuration node type.", "configurationNode");

            // The model is updated before the tree node is created, so the block's Modules and
            // m_moduleNodes gain the module in the same order.
            Object.Modules.Add(module);
            
            return CreateXmsiModuleTreeNode(module, factory);
        }


        /// <summary>
        /// Creates a fresh XMSI module, adds it to the block, names it through the action sender
        /// and then builds its tree node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewXmsiModule(
           NewChildTreeNodeAction sender,
           System.Windows.Forms.IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            var module = new DmsXmsiModule();
            Object.Modules.Add(module);


            // important
            module.Name = sender.GetCreatedObjectName(this);
            return CreateXmsiModuleTreeNode(module, factory);
        }

        /// <summary>
        /// Shared by the constructor and both XMSI handlers. ConfiguratorGraphFactory.GetNode is
        /// given a lambda that builds a DmsXmsiModuleGraphNode for the module.
        /// </summary>
        private DmsXmsiModuleTreeNode CreateXmsiModuleTreeNode(DmsXmsiModule module, IConfiguratorTreeFactory factory)
        {
            var node = new DmsXmsiModuleTreeNode(ConfiguratorGraphFactory.GetNode(module, e => new DmsXmsiModuleGraphNode(e)), factory);
            m_moduleNodes.Add(node);
            node.Parent = this;
            NotifyChildAdded(node);

            return node;
        }

        #endregion

        #region XtranModule

        protected IConfiguratorTreeNode CreateNodeFromPastXtranModule(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            var module = configurationNode as DmsXtranModule;

            if (module == null)
                throw new ArgumentException("Unexpected configuration node type.", "configurationNode");

            Object.Modules.Add(module);

            return CreateXtranModuleTreeNode(module, factory);
        }


        /// <summary>
        /// Same sequence as the XMSI variant: new module, add it to Modules, name it, wrap it in a
        /// tree node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewXtranModule(
           NewChildTreeNodeAction sender, 
           System.Windows.Forms.IWin32Window guiowner, 
           IConfiguratorTreeNode parentnode, 
           IConfiguratorTreeFactory factory)
        {
            var module = new DmsXtranModule();
            Object.Modules.Add(module);


            // important
            module.Name = sender.GetCreatedObjectName(this);
            return CreateXtranModuleTreeNode(module, factory);
        }

        /// <summary>
        /// Same steps as CreateXmsiModuleTreeNode, but the lambda builds an XtranModuleGraphNode.
        /// </summary>
        private DmsXtranModuleTreeNode CreateXtranModuleTreeNode(DmsXtranModule module, IConfiguratorTreeFactory factory)
        {
            var node = new DmsXtranModuleTreeNode(ConfiguratorGraphFactory.GetNode(module, e => new XtranModuleGraphNode(e)), factory);
            m_moduleNodes.Add(node);
            node.Parent = this;
            NotifyChildAdded(node);

            return node;
        }

        protected IConfiguratorTreeNode CreateNodeFromPastXstatModule(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            var module = configurationNode as DmsXstatModule;

            if (module == null)
                throw new ArgumentException("Unexpected configuration node type.", "configurationNode");

            Object.Modules.Add(module);

            return CreateXtranModuleTreeNode(module, factory);
        }

        #endregion
        #endregion
    }
}
