/*
 * Builds and keeps the child tree nodes for an Xtran module's logical functions, holding basic and
 * advanced functions in two separate lists. The constructor walks the module's LogicalFunctions
 * once and creates one child per entry. The two new-child actions follow the same path for later
 * additions: the configuration object is added to the module's list first, then the matching tree
 * node is built. Every path ends in CreateBasicLogicalFunctionTreeNode or
 * CreateAdvancedLogicalFunctionTreeNode, which set Parent and raise NotifyChildAdded.
 * RemoveChildNode undoes those steps for either kind, and GetChildren reports basic children
 * before advanced ones.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using System;
using System.Collections.Generic;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.LogicalTree.Xtran
{
    /// <summary>
    /// Provides a tree node for the logical functions of the dms xtran module
    /// </summary>
    internal class DmsXtranLogicalFunctionsTreeNode : HierarchicalTreeNode<XtranModuleGraphNode, DmsXtranModule, DmsXtranModuleTreeNode>
    {
        #region Member Variables

        /// <summary>
        /// Basic children in creation order. CreateBasicLogicalFunctionTreeNode appends to it and
        /// RemoveChildNode takes entries out; GetChildren returns this list before the advanced
        /// one.
        /// </summary>
        private readonly List<DmsXtranBasicLogFunctionTreeNode> m_basicNodes;
        /// <summary>
        /// Advanced children in creation order. It is maintained the same way as the basic list and
        /// follows it in GetChildren.
        /// </summary>
        private readonly List<DmsXtranAdvLgFunctionTreeNode> m_advancedNodes;

        #endregion

        #region ConfiguratorTreeNode<TConfiguratorGraphNode,TConfigurationObject,TParentNode> Members

        /// <summary>
        /// Gets a value indicating if the node is visible in the gallery.
        /// </summary>
        public override bool IsVisibleInGallery
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the name of the node.
        /// </summary>
        public override string Name
        {
            // The title comes from resources, so it stays the same whatever the module or its
            // functions are called.
            get { return global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties.Resources.Grp_Title_DmsXtranLogicalFunctions; }
        }

        /// <summary>
        /// Gets a value indicating whether the node is a main node. Main nodes will be created in a guard element.
        /// </summary>
        /// <value>
        /// 	<c>true</c> if this instance of a <see cref="T:ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.BaseConfiguratorTreeNode`2"/> is main node; otherwise, <c>false</c>.
        /// </value>
        public override bool IsMainNode
        {
            get { return false; }
        }

        /// <summary>
        /// Gets the sort index which is used when nodes are set in a sorted order.
        /// </summary>
        public override int SortIndex
        {
            get { return 3; }
        }

        /// <summary>
        /// Gets a value indicating whether the node is fixed or can be removed.
        /// </summary>
        public override bool IsFixedNode
        {
            // The node cannot be removed because it is one of the four group nodes that the module
            // tree node creates in its own constructor.
            get { return true; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="DmsXtranLogicalFunctionsTreeNode" /> class.
        /// </summary>
        /// <param name="graphNode">The graph node.</param>
        /// <param name="factory">The factory.</param>
        public DmsXtranLogicalFunctionsTreeNode(XtranModuleGraphNode graphNode, IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            // Both lists must exist before the loop below, because the create helpers append to
            // them.
            m_basicNodes = new List<DmsXtranBasicLogFunctionTreeNode>();
            m_advancedNodes = new List<DmsXtranAdvLgFunctionTreeNode>();

            // Existing functions are turned into children in list order, and NotifyChildAdded is
            // raised for each one during construction.
            foreach (var logicalFunction in graphNode.ConfigurationObject.LogicalFunctions)
            {
                if (logicalFunction is DmsXtranBasicLogicalFunction)
                {
                    CreateBasicLogicalFunctionTreeNode((DmsXtranBasicLogicalFunction)logicalFunction, factory);
                }
                else if (logicalFunction is DmsXtranAdvancedLogicalFunction)
                {
                    CreateAdvancedLogicalFunctionTreeNode((DmsXtranAdvancedLogicalFunction)logicalFunction, factory);
                }
                else
                {
                    // Any logical function that is neither basic nor advanced aborts construction,
                    // so one unknown entry stops the whole node from being built.
                    throw new NotSupportedException();
                }
            }
        }

        #endregion

        /// <summary>
        /// Only the two child kinds are handled; any other node is ignored without error. This
        /// removes only the tree node and leaves the module's LogicalFunctions list untouched.
        /// </summary>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Handle our own child nodes.
            DmsXtranBasicLogFunctionTreeNode basicLogicalFunctionTreeNode;
            if ((basicLogicalFunctionTreeNode = node as DmsXtranBasicLogFunctionTreeNode) != null)
            {
                m_basicNodes.Remove(basicLogicalFunctionTreeNode);
                // Parent is cleared before the notification, so handlers of NotifyChildRemoved
                // already see the node detached.
                basicLogicalFunctionTreeNode.Parent = null;

                NotifyChildRemoved(basicLogicalFunctionTreeNode);
            }
            else
            {
                DmsXtranAdvLgFunctionTreeNode advancedLogicalFunctionTreeNode;
                if ((advancedLogicalFunctionTreeNode = node as DmsXtranAdvLgFunctionTreeNode) != null)
                {
                    m_advancedNodes.Remove(advancedLogicalFunctionTreeNode);
                    advancedLogicalFunctionTreeNode.Parent = null;

                    NotifyChildRemoved(advancedLogicalFunctionTreeNode);
                }
            }
        }

        #region HierarchicalTreeNode<XtranModuleGraphNode,DmsXtranModule,DmsXtranModuleTreeNode> Members

        /// <summary>
        /// Returns the children.
        /// </summary>
        /// <returns></returns>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            // Union drops duplicates using default equality, but each node sits in only one list,
            // so the result is a concatenation with basic nodes first. Cast throws if a node is
            // not assignable to TChild.
            return m_basicNodes.Cast<TChild>().Union(m_advancedNodes.Cast<TChild>());
        }

        protected override Type[] GetPaneTypes()
        {
            return new Type[] { typeof(DmsXtranLogicalFunctionsPane) };
        }

        /// <summary>
        /// Two actions are offered, one per function kind. Each has a node type, a fixed Guid, a
        /// callback that creates a new function and a callback that inserts a pasted one.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            var dmsXtranBasicLogicalFunctionAction = new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranBasicLogicalFunction, new Guid("CF7BDD04-121F-426c-ABD8-69EE41EA8AE2"),
                CreateNodeFromNewBasicLogicalFunction,
                CreateNodeFromPastBasicLogicalFunction);
            var dmsXtranAdvancedLogicalFunctionAction = new NewChildTreeNodeAction(DmsConfigurationNodeTypeProvider.DmsXtranAdvancedLogicalFunction, new Guid("96478295-3D0B-45AE-AD21-BE0433A90C23"),
                CreateNodeFromNewAdvancedLogicalFunction,
                CreateNodeFromPastAdvancedLogicalFunction);

            return new IConfiguratorTreeNodeAction[] { dmsXtranBasicLogicalFunctionAction, dmsXtranAdvancedLogicalFunctionAction };
        }

        #endregion

        #region Basic Logical Functions

        /// <summary>
        /// Paste path: the given configuration node is used as is, not copied. It is appended to
        /// the module's functions and then gets its tree node.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastBasicLogicalFunction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentnode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var logicalFunction = configurationNode as DmsXtranBasicLogicalFunction;
            if (logicalFunction == null)
            {
                throw new ArgumentException(@"configurationObject", @"You need to pass an instance of DmsXtranBasicLogicalFunction.");
            }

            Object.LogicalFunctions.Add(logicalFunction);
            return CreateBasicLogicalFunctionTreeNode(logicalFunction, factory);
        }

        /// <summary>
        /// New path: builds an empty basic function, adds it to the module, then gives it a name
        /// and a FunctionId before building its tree node.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromNewBasicLogicalFunction(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentnode, IConfiguratorTreeFactory factory)
        {
            var dmsXtranBasicLogicalFunction = new DmsXtranBasicLogicalFunction();
            // The function is added before naming and numbering, so GetCreatedObjectName and the
            // count below already include it.
            Object.LogicalFunctions.Add(dmsXtranBasicLogicalFunction);

            dmsXtranBasicLogicalFunction.Name = sender.GetCreatedObjectName(this);

            // The count includes the new function, hence the minus one. For example, with two
            // basic functions already present the count is 3 and 2 is passed on. Advanced
            // functions are not counted.
            int createdBasicLogicalFunctions = Object.LogicalFunctions.OfType<DmsXtranBasicLogicalFunction>().Count() - 1;
            dmsXtranBasicLogicalFunction.FunctionId = NewChildTreeNodeAction.GetNextCreatedObjectId(createdBasicLogicalFunctions, DmsXtranBasicLogicalFunction.FunctionIds);

            return CreateBasicLogicalFunctionTreeNode(dmsXtranBasicLogicalFunction, factory);
        }

        /// <summary>
        /// Common end of every path for basic functions: wraps the function in a graph node,
        /// records the tree node, links it to this parent and announces it.
        /// </summary>
        protected DmsXtranBasicLogFunctionTreeNode CreateBasicLogicalFunctionTreeNode(DmsXtranBasicLogicalFunction function, IConfiguratorTreeFactory factory)
        {
            // The lambda tells ConfiguratorGraphFactory.GetNode how to build a basic-function
            // graph node for this function when it needs one.
            var logicalFunctionTreeNode = new DmsXtranBasicLogFunctionTreeNode(ConfiguratorGraphFactory.GetNode(function, e => new XtranBasicLogicalFunctionGraphNode(e)), factory);

            // The order here is list first, then Parent, then notification, so a handler of
            // NotifyChildAdded finds the node linked and already listed by GetChildren.
            m_basicNodes.Add(logicalFunctionTreeNode);
            logicalFunctionTreeNode.Parent = this;
            NotifyChildAdded(logicalFunctionTreeNode);

            return logicalFunctionTreeNode;
        }

        #endregion

        #region Advanced Logical Functions

        /// <summary>
        /// Paste path for advanced functions. It matches the basic one but accepts only
        /// DmsXtranAdvancedLogicalFunction and throws ArgumentException for anything else.
        /// </summary>
        protected IConfiguratorTreeNode CreateNodeFromPastAdvancedLogicalFunction(NewChildTreeNodeAction sender, IConfiguratorTreeNode parentNode, IConfigurationNode configurationNode, IConfiguratorTreeFactory factory)
        {
            var logicalFunction = configurationNode as DmsXtranAdvancedLogicalFunction;
            if (logicalFunction == null)
            {
                throw new ArgumentException(@"configurationObject", @"You need to pass an instance of DmsXtranAdvancedLogicalFunction.");
            }

            Object.LogicalFunctions.Add(logicalFunction);
            return CreateAdvancedLogicalFunctionTreeNode(logicalFunction, factory);
        }

        protected IConfiguratorTreeNode CreateNodeFromNewAdvancedLogicalFunction(NewChildTreeNodeAction sender, System.Windows.Forms.IWin32Window guiowner, IConfiguratorTreeNode parentNode, IConfiguratorTreeFactory factory)
        {
            var dmsXtranAdvancedLogicalFunction = new DmsXtranAdvancedLogicalFunction();
            Object.LogicalFunctions.Add(dmsXtranAdvancedLogicalFunction);

            dmsXtranAdvancedLogicalFunction.Name = sender.GetCreatedObjectName(this);

            // Only advanced functions are counted, so advanced and basic FunctionIds are chosen
            // from separate counts and separate FunctionIds sets.
            int createdAdvancedLogicalFunctions = Object.LogicalFunctions.OfType<DmsXtranAdvancedLogicalFunction>().Count() - 1;
            dmsXtranAdvancedLogicalFunction.FunctionId = NewChildTreeNodeAction.GetNextCreatedObjectId(createdAdvancedLogicalFunctions, DmsXtranAdvancedLogicalFunction.FunctionIds);

            return CreateAdvancedLogicalFunctionTreeNode(dmsXtranAdvancedLogicalFunction, factory);
        }

        /// <summary>
        /// Counterpart of CreateBasicLogicalFunctionTreeNode for advanced functions. It keeps the
        /// same order of list add, Parent and notification.
        /// </summary>
        protected DmsXtranAdvLgFunctionTreeNode CreateAdvancedLogicalFunctionTreeNode(DmsXtranAdvancedLogicalFunction function, IConfiguratorTreeFactory factory)
        {
            var logicalFunctionTreeNode = new DmsXtranAdvLgFunctionTreeNode(ConfiguratorGraphFactory.GetNode(function, e => new XtranAdvancedLogicalFunctionGraphNode(e)), factory);

            m_advancedNodes.Add(logicalFunctionTreeNode);
            logicalFunctionTreeNode.Parent = this;
            NotifyChildAdded(logicalFunctionTreeNode);
            
            return logicalFunctionTreeNode;
        }

        #endregion
    }
}
