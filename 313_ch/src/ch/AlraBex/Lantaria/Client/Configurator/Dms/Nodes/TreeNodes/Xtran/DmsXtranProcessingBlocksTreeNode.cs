/*
 * Builds and maintains the tree branch that lists a module's processing blocks in the
 * configurator, keeping a private list of child tree nodes in step with the module's
 * ProcessingBlocks collection. The constructor reads the module's existing user processing blocks
 * and builds one child node per block through a type switch. BuildActions offers one "new child"
 * action per block kind, and each action carries two handlers: one builds a fresh block, one
 * accepts a pasted block. Both handlers first add the block to the module's ProcessingBlocks, then
 * call a shared per-kind helper that wraps the block in a graph node and a tree node, records it
 * in the list and notifies the base class. RemoveChildNode reverses only the list side.
 */
namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Nodes.TreeNodes.Xtran
{
    using System.Collections.Generic;
    using System.Linq;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.GraphNodes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes.TreeNodeActions;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
    using ch.AlraBex.Lantaria.Client.Configurator.Common.Utils;
    using ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran;
    using ch.AlraBex.Lantaria.Client.Configurator.Dms.Properties;
    using ch.AlraBex.Lantaria.Common.Configuration;
    using ch.AlraBex.Lantaria.Configuration.Dms;
    using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
    using System.Windows.Forms;

    /// <summary>
    /// Fixed, non-deletable grouping node under a module tree node; its children are the processing
    /// block tree nodes held in m_processingBlockNodes.
    /// </summary>
    internal class DmsXtranProcessingBlocksTreeNode : HierarchicalTreeNode<XtranModuleGraphNode, DmsXtranModule, DmsXtranModuleTreeNode>
    {
        # region Fields

        /// <summary>
        /// Child tree nodes in creation order; GetChildren exposes exactly this list, so every node
        /// added here is a visible child and RemoveChildNode must take it out again.
        /// </summary>
        private readonly List<IDmsXtranProcessingBlockNode> m_processingBlockNodes;
        /// <summary>
        /// Kept so BuildActions can test the module's runtime type when choosing which block kinds
        /// may be created.
        /// </summary>
        private readonly XtranModuleGraphNode m_graphNode;

        # endregion

        # region C'tors

        /// <summary>
        /// Builds one child per existing user processing block, in the order UserProcessingBlocks
        /// yields them; each helper call also runs NotifyChildAdded while the constructor is still
        /// running.
        /// </summary>
        public DmsXtranProcessingBlocksTreeNode(XtranModuleGraphNode graphNode,
                                                IConfiguratorTreeFactory factory)
            : base(graphNode, ConfigurationView.Hardware, factory)
        {
            m_graphNode = graphNode;

            // Count() enumerates UserProcessingBlocks once just to size the list, so for three
            // blocks the list starts with capacity 3 and fills without growing.
            m_processingBlockNodes = new List<IDmsXtranProcessingBlockNode>(
                                        graphNode.ConfigurationObject.UserProcessingBlocks.Count());

            foreach (DmsXtranProcessingBlock processingBlock in graphNode.ConfigurationObject.UserProcessingBlocks)
            {
                // The type tests run top to bottom and the first match wins, so a block that is an
                // instance of more than one tested type goes to the earliest branch.
                if (processingBlock is DmsXtranAabProcessingBlock)
                {
                    CreateAabProcessingBlockTreeNode((DmsXtranAabProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranShaftRelativeProcessingBlock)
                {
                    CreateRsProcessingBlockTreeNode((DmsXtranShaftRelativeProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranTachoProcessingBlock)
                {
                    CreateTachoProcessingBlockTreeNode((DmsXtranTachoProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranPositionProcessingBlock)
                {
                    CreatePositionProcessingBlockTreeNode((DmsXtranPositionProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranNbProcessingBlock)
                {
                    CreateNbProcessingBlockTreeNode((DmsXtranNbProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranBbpProcessingBlock)
                {
                    CreateBbpProcessingBlockTreeNode((DmsXtranBbpProcessingBlock)processingBlock, factory);
                }
                else if (processingBlock is DmsXtranDualShaftRelativeProcessingBlock)
                {
                    CreateDualShaftRelativeProcessingBlockTreeNode((DmsXtranDualShaftRelativeProcessingBlock)processingBlock, factory);
                }
                else
                {
                    // Any block kind not matched above aborts construction of the whole node, so
                    // adding a new block kind needs a branch here as well as in RemoveChildNode
                    // and BuildActions.
                    throw new System.NotSupportedException();
                }
            }
        }

        # endregion

        # region Properties

        /// <summary>
        /// The title comes from resources and not from the module, so every instance shows the same
        /// text.
        /// </summary>
        public override string Name
        {
            get
            {
                return Resources.Grp_Title_DmsXtranProcessingBlocks;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance of <see cref="HierarchicalTreeNode" /> should be visible in gallery.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is visible in gallery; otherwise, <see langword="false" />.
        /// </value>
        public override bool IsVisibleInGallery
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance of <see cref="HierarchicalTreeNode" /> is main node.
        /// </summary>
        /// <value>
        /// <see langword="true" /> if this instance is main node; otherwise, <see langword="false" />.
        /// </value>
        public override bool IsMainNode
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Gets the sort index of this node.
        /// </summary>
        /// <value>
        /// The sort index.
        /// </value>
        public override int SortIndex
        {
            get
            {
                return 2;
            }
        }

        /// <summary>
        /// Indicates if the node should be standard (no deletion, no cloning, etc..).
        /// </summary>
        public override bool IsFixedNode
        {
            get
            {
                return true;
            }
        }

        # endregion

        # region Methods

        /// <summary>
        /// Removes a child node.
        /// </summary>
        /// <param name="node">The child node to remove.</param>
        public override void RemoveChildNode(IHierarchicalTreeNode node)
        {
            // Each branch removes the node from the private list and then from the base; a node of
            // any type not listed here falls through every branch, and neither the list nor the
            // base is changed.
            if (node is TreeNode_DmsXtranAabProcessingBlock)
            {
                // List.Remove returns false without throwing when the node is not in the list, and
                // base.RemoveChildNode is still called in that case.
                this.m_processingBlockNodes.Remove(((TreeNode_DmsXtranAabProcessingBlock)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranShaftRelativeProcessingBlockTreeNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranShaftRelativeProcessingBlockTreeNode)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranTachoProcessingBlockTreeNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranTachoProcessingBlockTreeNode)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranPositionProcessingBlockTreeNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranPositionProcessingBlockTreeNode)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranNbProcessingBlockTreeNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranNbProcessingBlockTreeNode)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranBbpProcessingBlockNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranBbpProcessingBlockNode)node));
                base.RemoveChildNode(node);
            }
            else if (node is DmsXtranDualShaftRelativeProcessingBlockTreeNode)
            {
                this.m_processingBlockNodes.Remove(((DmsXtranDualShaftRelativeProcessingBlockTreeNode)node));
                base.RemoveChildNode(node);
            }
        }

        /// <summary>
        /// Cast is lazy, so the result reflects the list when it is enumerated; an element that is
        /// not a TChild throws InvalidCastException at that point, and adding or removing children
        /// while enumerating makes the list enumerator throw.
        /// </summary>
        protected override IEnumerable<TChild> GetChildren<TChild>()
        {
            return this.m_processingBlockNodes.Cast<TChild>();
        }

        /// <summary>
        /// The grouping node opens a single parameter pane type.
        /// </summary>
        protected override System.Type[] GetPaneTypes()
        {
            return new[] { typeof(DmsXtranProcessingBlocksPane) };
        }

        /// <summary>
        /// Builds the "new child" actions in menu order: AAB, shaft relative, NB, tacho, position,
        /// then BBP when allowed, then dual shaft relative. Each action pairs a node type with its
        /// own fixed Guid literal, a handler for creating a block and a handler for pasting one.
        /// </summary>
        protected override IConfiguratorTreeNodeAction[] BuildActions()
        {
            var actions = new List<IConfiguratorTreeNodeAction>()
            {
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranAabProcessingBlock,
                    new System.Guid("9B527A82-A1DD-42b3-82EE-E9515AD6638D"),
                    CreateNodeFromNewAabProcessingBlock, /*new node handler*/
                    CreateNodeFromPastAabProcessingBlock), /*past node handler*/
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranShaftRelativeProcessingBlock,
                    new System.Guid("7E0982C1-E3C5-4762-9C69-3452D0F70C78"),
                    CreateNodeFromNewRsProcessingBlock, /*new node handler*/
                    CreateNodeFromPastRsProcessingBlock), /*past node handler*/
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranNbProcessingBlock,
                    new System.Guid("F70B370C-5523-490D-855A-4A4E7900C949"),
                    CreateNodeFromNewNbProcessingBlock, /*new node handler*/
                    CreateNodeFromPastNbProcessingBlock), /*past node handler*/
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranTachoProcessingBlock,
                    new System.Guid("4D314105-E3D8-4cfc-9688-184576448A58"),
                    CreateNodeFromNewTachoProcessingBlock, /*new node handler*/
                    CreateNodeFromPastTachoProcessingBlock), /*past node handler*/
                new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranPositionProcessingBlock,
                    new System.Guid("15F8FA76-BA38-4c35-B54A-F993EM6DBE4E"),
                    CreateNodeFromNewPositionProcessingBlock, /*new node handler*/
                    CreateNodeFromPastPositionProcessingBlock) /*past node handler*/
            };

            // BBP blocks are offered only when the module is not a DmsXstatModule; for such a
            // module the resulting array has six actions instead of seven.
            if (!(this.m_graphNode.ConfigurationObject is DmsXstatModule))
            {
                actions.Add(new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranBbpProcessingBlock,
                    new System.Guid("85CA0F28-A3E2-46e6-A635-E46DFM84A719"),
                    CreateNodeFromNewBbpProcessingBlock, /*new node handler*/
                    CreateNodeFromPastBbpProcessingBlock)); /*past node handler*/
            }

            // The dual shaft relative action is appended after the optional BBP entry, so it stays
            // last in both cases.
            actions.Add(new NewChildTreeNodeAction(
                    DmsConfigurationNodeTypeProvider.DmsXtranDualShaftRelativeProcessingBlock,
                    new System.Guid("E3F19B64-3680-4D1F-8E1F-AB8D9B224A8B"),
                    CreateNodeFromNewDualShaftRelativeProcessingBlock, /*new node handler*/
                    CreateNodeFromPastDualShaftRelativeProcessingBlock)); /*past node handler*/


            return actions.ToArray();
        }

        /// <summary>
        /// Paste handler: the pasted configuration node must already be an AAB block; it is
        /// attached to the module as it is, without renaming.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastAabProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            // The as-cast yields null both for a null input and for a node of another block type,
            // so the check below rejects both with ArgumentException before the module is touched.
            DmsXtranAabProcessingBlock creatednode = configurationNode as DmsXtranAabProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted XantecNodeVariable object is null",
                    "configurationNode");
            }

            // The block is added to the model before the tree node is built, so the model already
            // holds the block when the helper adds the child node.
            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateAabProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// New-item handler: creates an empty AAB block, adds it to the module, then asks the
        /// action for a name; the name is requested only after the block is in the collection.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewAabProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranAabProcessingBlock creatednode =
                            new DmsXtranAabProcessingBlock();
            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            return this.CreateAabProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Shared by the constructor, the paste handler and the new handler. It wraps the block in
        /// a graph node, builds the tree node on top of that graph node, and then registers the
        /// tree node as a child.
        /// </summary>
        private TreeNode_DmsXtranAabProcessingBlock CreateAabProcessingBlockTreeNode(
            DmsXtranAabProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            // GetNode is given the block and a lambda that builds the editor graph node from it;
            // the tree node is then created on whatever graph node GetNode returns.
            TreeNode_DmsXtranAabProcessingBlock procblockNode =
                new TreeNode_DmsXtranAabProcessingBlock(
                    ConfiguratorGraphFactory.GetNode<DmsXtranAabProcessingBlock, global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.DmsXtranAabProcessingBlockEditor>(
                        processingBlock,
                        e => new global::ch.AlraBex.Lantaria.Client.Configurator.Dms.Xtran.DmsXtranAabProcessingBlockEditor(e)), factory);

            // The node is in the list and has its parent set before NotifyChildAdded runs, so
            // GetChildren already includes it during the notification.
            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Paste handler for shaft relative blocks; a null input or a node of another type throws
        /// ArgumentException before anything is added.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastRsProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranShaftRelativeProcessingBlock creatednode = configurationNode as DmsXtranShaftRelativeProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted xantec shaft relative node object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateRsProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Unlike the other new handlers, this one also seeds the position extraction sub-node so
        /// that a new shaft relative block starts with one scalar data entity.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewRsProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranShaftRelativeProcessingBlock creatednode =
                            new DmsXtranShaftRelativeProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);
            // PositionExtraction is read after the block is named; when it is null the block is
            // added with no extraction setup.
            var extractingNode = creatednode.PositionExtraction;

            if (extractingNode != null)
            {
                extractingNode.Name = Resources.DmsXtranShaftRelativeProcessingBlock_GapExtracion;

                // The scalar entity is built by the scalar tree node's factory method with the
                // extraction node as its owner and null for the second argument, then appended to
                // the extraction's DataEntities.
                extractingNode.DataEntities.Add(DmsXtranScalarDataEntityTreeNode.CreateNewConfigurationNode(extractingNode, null));
            }

            return this.CreateRsProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Same pattern as the AAB helper, using a ShaftRelativeProcessingBlockGraphNode as the
        /// wrapper.
        /// </summary>
        private DmsXtranShaftRelativeProcessingBlockTreeNode CreateRsProcessingBlockTreeNode(
            DmsXtranShaftRelativeProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranShaftRelativeProcessingBlockTreeNode procblockNode =
                new DmsXtranShaftRelativeProcessingBlockTreeNode(
                    ConfiguratorGraphFactory.GetNode<DmsXtranShaftRelativeProcessingBlock, ShaftRelativeProcessingBlockGraphNode>(
                        processingBlock,
                        e => new ShaftRelativeProcessingBlockGraphNode(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Paste handler for NB blocks: type check, add to the module, build the tree node; nothing
        /// is renamed.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastNbProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranNbProcessingBlock creatednode = configurationNode as DmsXtranNbProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted XantecNodbariable object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateNbProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Creates an NB block with only a generated name; no sub-nodes are prepared.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewNbProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranNbProcessingBlock creatednode =
                            new DmsXtranNbProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            return this.CreateNbProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Wraps the NB block in an NbProcessingBlockGraphNode and registers the resulting tree
        /// node in the child list before notifying.
        /// </summary>
        private DmsXtranNbProcessingBlockTreeNode CreateNbProcessingBlockTreeNode(
            DmsXtranNbProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranNbProcessingBlockTreeNode procblockNode =
                new DmsXtranNbProcessingBlockTreeNode(
                    ConfiguratorGraphFactory.GetNode<DmsXtranNbProcessingBlock, NbProcessingBlockGraphNode>(
                        processingBlock,
                        e => new NbProcessingBlockGraphNode(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Paste handler for BBP blocks. It is registered only when BuildActions added the BBP
        /// action, so pasting BBP into an Xstat module does not reach this handler through that
        /// action.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastBbpProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranBbpProcessingBlock creatednode = configurationNode as DmsXtranBbpProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted XantecNodbariable object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateBbpProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Creates a BBP block with a generated name and no further setup.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewBbpProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranBbpProcessingBlock creatednode =
                            new DmsXtranBbpProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            return this.CreateBbpProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// BBP blocks use an XtranBbpProcessingBlock graph node as wrapper and a
        /// DmsXtranBbpProcessingBlockNode as tree node; RemoveChildNode tests for that same tree
        /// node type.
        /// </summary>
        private DmsXtranBbpProcessingBlockNode CreateBbpProcessingBlockTreeNode(
            DmsXtranBbpProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranBbpProcessingBlockNode procblockNode =
                new DmsXtranBbpProcessingBlockNode(
                    ConfiguratorGraphFactory.GetNode<DmsXtranBbpProcessingBlock, XtranBbpProcessingBlock>(
                        processingBlock,
                        e => new XtranBbpProcessingBlock(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Paste handler for tacho blocks; a pasted block keeps its existing extraction and data
        /// entities unchanged.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastTachoProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranTachoProcessingBlock creatednode = configurationNode as DmsXtranTachoProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted XantecNodeVariable object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateTachoProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Creates a tacho block and, when it has an extraction sub-node, names that sub-node after
        /// its type and gives it one scalar data entity.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewTachoProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranTachoProcessingBlock creatednode =
                            new DmsXtranTachoProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            // Skipped entirely when Extraction is null, in which case the block is added with no
            // data entity.
            if (creatednode.Extraction != null)
            {
                creatednode.Extraction.Name = creatednode.Extraction.Type.Name;
                var scalar = new DmsXtranScalarDataEntity();
                // The name is computed against the DataEntities present before the scalar is
                // added, so the new entity's own name is not counted when a unique name is chosen.
                scalar.Name = ConfigurationAutoNaming.GetCreatedObjectName(creatednode.Extraction.DataEntities, scalar.Type.Name);
                creatednode.Extraction.DataEntities.Add(scalar);
            }

            return this.CreateTachoProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Wraps the tacho block in a DmsXtranTachoProcessingBlockGraphNode and registers the tree
        /// node like the other helpers.
        /// </summary>
        private DmsXtranTachoProcessingBlockTreeNode CreateTachoProcessingBlockTreeNode(
            DmsXtranTachoProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranTachoProcessingBlockTreeNode procblockNode =
                new DmsXtranTachoProcessingBlockTreeNode(
                    ConfiguratorGraphFactory.GetNode<DmsXtranTachoProcessingBlock, DmsXtranTachoProcessingBlockGraphNode>(
                        processingBlock,
                        e => new DmsXtranTachoProcessingBlockGraphNode(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Paste handler for position blocks, with the same type check and model-first ordering as
        /// the other paste handlers.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastPositionProcessingBlock(
            NewChildTreeNodeAction sender,
            IConfiguratorTreeNode parentnode,
            IConfigurationNode configurationNode,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranPositionProcessingBlock creatednode = configurationNode as DmsXtranPositionProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted XantecNodeVariable object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreatePositionProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Uses the same extraction seeding as the tacho handler: the extraction is named after its
        /// type, and one auto-named scalar entity is added when the extraction exists.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewPositionProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranPositionProcessingBlock creatednode =
                            new DmsXtranPositionProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            // When Extraction is null, this step is skipped and no data entity is created.
            if (creatednode.Extraction != null)
            {
                creatednode.Extraction.Name = creatednode.Extraction.Type.Name;
                var scalar = new DmsXtranScalarDataEntity();
                scalar.Name = ConfigurationAutoNaming.GetCreatedObjectName(creatednode.Extraction.DataEntities, scalar.Type.Name);
                creatednode.Extraction.DataEntities.Add(scalar);
            }

            return this.CreatePositionProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Wraps the position block in a PositionProcessingBlockGraphNode before building and
        /// registering its tree node.
        /// </summary>
        private DmsXtranPositionProcessingBlockTreeNode CreatePositionProcessingBlockTreeNode(
            DmsXtranPositionProcessingBlock processingBlock,
            IConfiguratorTreeFactory factory)
        {
            DmsXtranPositionProcessingBlockTreeNode procblockNode =
                new DmsXtranPositionProcessingBlockTreeNode(
                    ConfiguratorGraphFactory.GetNode<DmsXtranPositionProcessingBlock, PositionProcessingBlockGraphNode>(
                        processingBlock,
                        e => new PositionProcessingBlockGraphNode(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }

        /// <summary>
        /// Creates a dual shaft relative block with only a generated name; unlike the single shaft
        /// relative handler, it sets up no extraction node.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromNewDualShaftRelativeProcessingBlock(
           NewChildTreeNodeAction sender,
           IWin32Window guiowner,
           IConfiguratorTreeNode parentnode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranDualShaftRelativeProcessingBlock creatednode = new DmsXtranDualShaftRelativeProcessingBlock();

            this.Object.ProcessingBlocks.Add(creatednode);
            creatednode.Name = sender.GetCreatedObjectName(this);

            return this.CreateDualShaftRelativeProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Paste handler for dual shaft relative blocks; rejects a null input or one of another
        /// type with ArgumentException, and otherwise attaches the block as it is.
        /// </summary>
        private IConfiguratorTreeNode CreateNodeFromPastDualShaftRelativeProcessingBlock(
           NewChildTreeNodeAction sender,
           IConfiguratorTreeNode parentnode,
           IConfigurationNode configurationNode,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranDualShaftRelativeProcessingBlock creatednode = configurationNode as DmsXtranDualShaftRelativeProcessingBlock;

            if (null == creatednode)
            {
                throw new System.ArgumentException(
                    "Pasted DmsXtran nDshaft relative object is null",
                    "configurationNode");
            }

            this.Object.ProcessingBlocks.Add(creatednode);

            return this.CreateDualShaftRelativeProcessingBlockTreeNode(creatednode, factory);
        }

        /// <summary>
        /// Last per-kind helper: it wraps the block in a DualShaftRelativeProcessingBlockGraphNode,
        /// then appends the tree node, sets its parent and notifies, in the same order as the other
        /// helpers.
        /// </summary>
        private DmsXtranDualShaftRelativeProcessingBlockTreeNode CreateDualShaftRelativeProcessingBlockTreeNode(
           DmsXtranDualShaftRelativeProcessingBlock processingBlock,
           IConfiguratorTreeFactory factory)
        {
            DmsXtranDualShaftRelativeProcessingBlockTreeNode procblockNode = new DmsXtranDualShaftRelativeProcessingBlockTreeNode(
                ConfiguratorGraphFactory.GetNode<DmsXtranDualShaftRelativeProcessingBlock, DualShaftRelativeProcessingBlockGraphNode>(
                    processingBlock,
                    e => new DualShaftRelativeProcessingBlockGraphNode(e)), factory);

            this.m_processingBlockNodes.Add(procblockNode);
            procblockNode.Parent = this;
            this.NotifyChildAdded(procblockNode);

            return procblockNode;
        }
        # endregion
    }
}
