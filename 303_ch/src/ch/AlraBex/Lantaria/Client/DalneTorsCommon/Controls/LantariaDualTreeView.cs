/*
 * Shows one hierarchy of nodes in two stacked LantariaTreeView panes. Callers fill the public
 * Nodes collection, and each node added there is cloned into an internal node that is placed in
 * the upper or lower view. Two dictionaries pair every external node with its clone. External node
 * and collection events push text, tag, image, menu, check and structure changes inward, while
 * events from the inner views copy state back outward and are re-raised here. When a split level
 * is set, children of nodes of that configuration type leave the upper view and appear in the
 * lower view while their parent is selected. The last sort requested on Nodes is replayed on both
 * views after every rebuild.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;

using Nevron;
using Nevron.GraphicsCore;
using Nevron.UI;
using Nevron.UI.WinForm.Controls;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;


namespace ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls
{
	/// <summary>
	/// This control represents a two-level tree control that displays a hierarchically organized collection of
	/// item nodes. This complex control contains two standard <see cref="LantariaTreeView"/> controls and resumes their
	/// operation (equally per tree view) triggering certain events or modifying properties internally. Don't 
	/// confuse this control with <see cref="LantariaTreeView"/> which is much simpler, because beyond data items and
	/// tree nodes it doesn't support any split levels.
	/// </summary>
	public partial class LantariaDualTreeView : UserControl, INLightUIItemContainer, INReferenceProvider
	{
		/// <summary>
		/// The two inner views that actually draw the nodes; most appearance and behaviour
		/// properties below write the same value to both.
		/// </summary>
		private readonly LantariaTreeView m_upperTreeView;
		private readonly LantariaTreeView m_lowerTreeView;

		private readonly LantariaDualTreeNodeCollection m_nodes;
		/// <summary>
		/// Pair every external node from Nodes with its internal clone: keys of m_intToExtNodes are
		/// clones, keys of m_extToIntNodes are external nodes. AddExternalNode adds to both and
		/// OnExternalNodesAfterRemove removes from both. Most handlers index them directly, so an
		/// unmapped node makes the indexer throw KeyNotFoundException.
		/// </summary>
		private readonly Dictionary<LantariaTreeNode, LantariaTreeNode> m_intToExtNodes;
		private readonly Dictionary<LantariaTreeNode, LantariaTreeNode> m_extToIntNodes;

		/// <summary>
		/// Levels added through AddSplitLevel, in the same order as the combo items that follow the
		/// leading "default" item.
		/// </summary>
		private readonly List<ConfigurationNodeType> m_splitLevels;
		/// <summary>
		/// Nodes whose check state SetNodeCheckState is applying right now; such a node is skipped
		/// on re-entry, which stops the back-and-forth between an external node, its clone and
		/// their ancestors.
		/// </summary>
		private readonly List<LantariaTreeNode> m_checkStateChangingNodes;

		private bool m_useInternalSplitLevelSelection;
		/// <summary>
		/// Level name kept by SetSelectedSplitLevel when no level of that name exists yet;
		/// AddSplitLevel selects the first level added with that name and then empties it.
		/// </summary>
		private string m_initialSelectSplitLevelName = string.Empty;

		/// <summary>
		/// The last sort requested on Nodes, kept so SortInternalNodes can redo it on both views
		/// after RebuildTrees; None means no sort is applied.
		/// </summary>
		private enum SortType
		{
			None,
			Ascending,
			Descending,
			Comparer
		}

		private SortType m_sortType;
		private NLightUIItemComparer m_comparer;

		private bool m_canUpdateCheckState;
		private bool m_enableHiddenItemTooltips;
		private bool m_enableItemTooltips;
		private bool m_enableVisualStateComposition;

		private ItemCheckStyle m_itemCheckStyle;
		private ItemDragDropMode m_itemDragDropMode;
		private ItemSelectionMode m_selectionMode;
		private ImageList m_imageList;
		private NPalette m_palette;
		private bool m_cascadeHidingNodes;
		private Color m_lineColor;
		/// <summary>
		/// Current split level; null means no split, and the lower pane is then collapsed.
		/// </summary>
		protected ConfigurationNodeType MSplitLevel;

		/// <summary>
		/// This event is triggered when a node is selected whether by mouse or an API call.
		/// </summary>
		public event EventHandler NodeSelectionChanged;

		/// <summary>
		/// This event is triggered when a node gets a new check state.
		/// </summary>
		public event NLightUIItemEventHandler NodeCheckStateChanged;

		/// <summary>
		/// This event is fired when any of the nodes in collection <see cref="Nodes"/> or its sub-collections is changed.
		/// </summary>
		public event EventHandler<LantariaTreeListNodeEventArgs> NodeStateChanged;

		/// <summary>
		/// This event is fired before a check box is changed as a result of user interaction. This event is non-cancellable.
		/// </summary>
		public event EventHandler<CheckCancelEventArgs> BeforeNodeCheckStateChanged;

		/// <summary>
		/// This event is fired when the check state of a node change is canceled as a result of some user action.
		/// </summary>
		public event EventHandler NodeCheckStateChangeCanceled;

		/// <summary>
		/// This event is triggered when a node that has children is double-clicked.
		/// </summary>
		[Category("Action")]
		public event MouseEventHandler InternalTreeViewMouseDoubleClick;

		/// <summary>
		/// This event is fired after a split level has been added to the list of split levels.
		/// </summary>
		public event SplitLevelAddedDelegate SplitLevelAdded;

		/// <summary>
		/// Gets or sets whether this control and all its sub-items are read-only i.e. cannot be modified in the UI.
		/// </summary>
		public bool ReadOnly
		{
			get
			{
				// Reports read-only only when both views are; the setter writes the value to both.
				return m_upperTreeView.ReadOnly && m_lowerTreeView.ReadOnly;
			}
			set
			{
				m_upperTreeView.ReadOnly = value;
				m_lowerTreeView.ReadOnly = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the tree view uses its internal select split level
		/// selection or if it is set externally.
		/// </summary>
		public bool UseInternalSplitLevelSelection
		{
			get
			{
				return m_useInternalSplitLevelSelection;
			}
			set
			{
				// Changing the mode reruns InitSplitLevels, which shows or hides the combo box and
				// discards every added level and the current one without rebuilding the trees.
				if (m_useInternalSplitLevelSelection != value)
				{
					m_useInternalSplitLevelSelection = value;
					InitSplitLevels();
				}
			}
		}

		/// <summary>
		/// Gets or sets the current split level.
		/// </summary>
		public ConfigurationNodeType SplitLevel
		{
			get
			{
				return MSplitLevel;
			}
			set
			{
				// While the combo box drives the level, outside assignment is refused; set
				// UseInternalSplitLevelSelection to false first.
				if (m_useInternalSplitLevelSelection)
				{
					throw new InvalidOperationException("SplitLevel is supposed to be set internally when m_useInternalSplitLevelSelection is set to true.");
				}

				SetSplitLevel(value);
			}
		}

		/// <summary>
		/// Gets the available split levels.
		/// </summary>
		public System.Collections.ObjectModel.ReadOnlyCollection<ConfigurationNodeType> SplitLevels
		{
			get
			{
				// Read-only wrapper over the live list; the combo's "default" entry is not part of
				// it.
				return m_splitLevels.AsReadOnly();
			}
		}

		/// <summary>
		/// Specifies whether the <see cref="LantariaTreeNode.CanUpdateCheckState"/> property of the tree view nodes can be changed or not.
		/// </summary>
		public bool CanUpdateCheckState
		{
			get
			{
				return m_canUpdateCheckState;
			}
			set
			{
				m_canUpdateCheckState = value;

				m_upperTreeView.CanUpdateCheckState = m_canUpdateCheckState;
				m_lowerTreeView.CanUpdateCheckState = m_canUpdateCheckState;
			}
		}

		/// <summary>
		/// Specifies whether to show tooltips for hidden items.
		/// </summary>
		public bool EnableHiddenItemTooltips
		{
			get { return m_enableHiddenItemTooltips; }
			set
			{
				m_enableHiddenItemTooltips = value;

				m_upperTreeView.EnableHiddenItemTooltips = m_enableHiddenItemTooltips;
				m_lowerTreeView.EnableHiddenItemTooltips = m_enableHiddenItemTooltips;
			}
		}

		/// <summary>
		/// Specifies whether to show tooltips for non fully visible items.
		/// </summary>
		public bool EnableItemTooltips
		{
			get { return m_enableItemTooltips; }
			set
			{
				m_enableItemTooltips = value;

				m_upperTreeView.EnableItemTooltips = m_enableItemTooltips;
				m_lowerTreeView.EnableItemTooltips = m_enableItemTooltips;
			}
		}

		/// <summary>
		/// Specifies whether to enable visual state composition.
		/// </summary>
		public bool EnableVisualStateComposition
		{
			get { return m_enableVisualStateComposition; }
			set
			{
				m_enableVisualStateComposition = value;

				m_upperTreeView.EnableVisualStateComposition = m_enableVisualStateComposition;
				m_lowerTreeView.EnableVisualStateComposition = m_enableVisualStateComposition;
			}
		}

		/// <summary>
		/// Specifies whether to show check boxes and how to set their check state.
		/// </summary>
		public ItemCheckStyle ItemCheckStyle
		{
			get
			{
				return m_itemCheckStyle;
			}
			set
			{
				m_itemCheckStyle = value;

				m_upperTreeView.ItemCheckStyle = m_itemCheckStyle;
				m_lowerTreeView.ItemCheckStyle = m_itemCheckStyle;
			}
		}

		/// <summary>
		/// Indicates whether drag and drop operations are enabled in this control.
		/// </summary>
		public ItemDragDropMode ItemDragDropMode
		{
			get { return m_itemDragDropMode; }
			set
			{
				m_itemDragDropMode = value;

				m_upperTreeView.ItemDragDropMode = m_itemDragDropMode;
				m_lowerTreeView.ItemDragDropMode = m_itemDragDropMode;
			}
		}

		/// <summary>
		/// Gets or sets whether the user is allowed to select multiple items and how.
		/// </summary>
		public ItemSelectionMode SelectionMode
		{
			get { return m_selectionMode; }
			set
			{
				m_selectionMode = value;

				m_upperTreeView.SelectionMode = m_selectionMode;
				m_lowerTreeView.SelectionMode = m_selectionMode;
			}
		}

		/// <summary>
		/// Gets the hot selected state of the lower tree view hierarchy.
		/// </summary>
		public NLightUIItemVisualState HotSelectedState
		{
			get
			{
				// The lower view's state wins when it has one; the value comes from an inner view.
				return (m_lowerTreeView.HotSelectedState != null) ? m_lowerTreeView.HotSelectedState : m_upperTreeView.HotSelectedState;
			}
		}

		/// <summary>
		/// Gets the selected node of the tree view hierarchy.
		/// </summary>
		public NTreeNode SelectedNode
		{
			get
			{
				// The lower view's selection wins when it has one. The returned node belongs to an
				// inner view, not the matching node in Nodes.
				return (m_lowerTreeView.SelectedNode != null) ? m_lowerTreeView.SelectedNode : m_upperTreeView.SelectedNode;
			}
		}

		/// <summary>
		/// Gets the root nodes in the tree view.
		/// </summary>
		public LantariaDualTreeNodeCollection Nodes
		{
			get
			{
				return m_nodes;
			}
		}

		public virtual LantariaTreeNode this[string key]
		{
			get
			{
				// Searches root nodes only by Key; returns the first match, or null when no root
				// has that key.
				return Nodes.Cast<LantariaTreeNode>().FirstOrDefault(node => node.Key == key);
			}
		}

		/// <summary>
		/// Gets the selected nodes of the tree view hierarchy.
		/// </summary>
		public NTreeNode[] SelectedNodes
		{
			get
			{
				// Upper selections come first, then lower ones; all of them are inner-view nodes.
				List<NTreeNode> list = new List<NTreeNode>();
				list.AddRange(m_upperTreeView.SelectedNodes);
				list.AddRange(m_lowerTreeView.SelectedNodes);

				return list.ToArray();
			}
		}

		/// <summary>
		/// Gets or sets the image list containing the node images.
		/// </summary>
		public ImageList ImageList
		{
			get
			{
				return m_imageList;
			}
			set
			{
				m_imageList = value;

				m_upperTreeView.ImageList = m_imageList;
				m_lowerTreeView.ImageList = m_imageList;
			}
		}

		/// <summary>
		/// Gets or sets the visual theme of the item content element - text, media parts, etc.
		/// </summary>
		public NPalette Palette
		{
			get { return m_palette; }
			set
			{
				m_palette = value;

				m_upperTreeView.Palette = m_palette;
				m_lowerTreeView.Palette = m_palette;
			}
		}

		/// <summary>
		/// Gets or sets the color of the lines that connect the tree nodes.
		/// </summary>
		public Color LineColor
		{
			get
			{
				return m_lineColor;
			}
			set
			{
				m_lineColor = value;

				m_upperTreeView.LineColor = m_lineColor;
				m_lowerTreeView.LineColor = m_lineColor;
			}
		}

		/// <summary>
		/// Gets or sets whether the user cannot hide an item unless all of its children are hidden as well.
		/// </summary>
		/// <remarks>Default: True</remarks>
		public bool CascadeHidingNode
		{
			get
			{
				return m_cascadeHidingNodes;
			}
			set
			{
				m_cascadeHidingNodes = value;

				m_upperTreeView.CascadeHidingNode = m_cascadeHidingNodes;
				m_lowerTreeView.CascadeHidingNode = m_cascadeHidingNodes;
			}
		}

		/// <summary>
		/// Gets or sets the split orientation.
		/// </summary>
		public Orientation Orientation
		{
			get
			{
				return m_splitContainer.Orientation;
			}
			set
			{
				m_splitContainer.Orientation = value;
			}
		}

		/// <summary>
		/// Gets or sets the height of the upper area of the control.
		/// </summary>
		public int UpperPaneHeight
		{
			get
			{
				return m_splitContainer.SplitterDistance;
			}
			set
			{
				// Splitter distance in pixels; with vertical Orientation it is the width of the
				// first pane rather than a height.
				m_splitContainer.SplitterDistance = value;
			}
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		public LantariaDualTreeView()
		{
			// InitializeComponent must run first because the combo box and split container it
			// creates are used below.
			InitializeComponent();

			// Both views must exist before the property setters further down, since each setter
			// writes straight into them.
			m_upperTreeView = new LantariaTreeView();
			m_lowerTreeView = new LantariaTreeView();
			m_intToExtNodes = new Dictionary<LantariaTreeNode, LantariaTreeNode>();
			m_extToIntNodes = new Dictionary<LantariaTreeNode, LantariaTreeNode>();	

			// Create the image list.
			m_cmbSplitLevel.ImageList = new ImageList();

			m_splitContainer.Panel1.Controls.Add(m_upperTreeView);
			m_splitContainer.Panel2.Controls.Add(m_lowerTreeView);

			m_upperTreeView.Dock = DockStyle.Fill;
			m_lowerTreeView.Dock = DockStyle.Fill;

			// All view and mouse events go through this control's handlers, which translate clones
			// to external nodes or forward the event.
			RegisterInternalTreeViewEvents(m_upperTreeView);
			RegisterInternalTreeViewEvents(m_lowerTreeView);

			// Each setter stores the default and pushes it into both views.
			EnableHiddenItemTooltips = false;
			EnableItemTooltips = false;
			EnableVisualStateComposition = true;
			ItemCheckStyle = ItemCheckStyle.CheckBox;
			ItemDragDropMode = ItemDragDropMode.DragCopy;
			SelectionMode = ItemSelectionMode.MultiGroup;
			Palette = new NPalette();
			LineColor = Color.Empty;
			CascadeHidingNode = true;
			ImageList = null;

			m_useInternalSplitLevelSelection = true;
			// m_splitLevels must exist before InitSplitLevels clears it. If setting the combo's
			// SelectedIndex raises its change event, the resulting SetSplitLevel(null) returns at
			// once because MSplitLevel is still null, so m_nodes, not yet created, is not touched.
			m_splitLevels = new List<ConfigurationNodeType>();
			InitSplitLevels();

			// The collection gets this control as its container owner, whose OnItemInserted,
			// OnItemRemoved and OnCleared route into the external-node handlers; its sort events
			// keep the views in the same order.
			m_nodes = new LantariaDualTreeNodeCollection(this);
			m_nodes.NodesSorted += OnNodesSorted;
			m_nodes.NodesSortedWithComparer += OnNodesSortedWithComparer;
			m_sortType = SortType.None;
			m_comparer = null;

			m_checkStateChangingNodes = new List<LantariaTreeNode>();
		}

		private void SetSplitLevel(ConfigurationNodeType splitLevel)
		{
			// Does nothing when the level is unchanged. Otherwise the lower selection is cleared,
			// both trees are rebuilt so children of nodes of the new type move between panes, and
			// the lower pane collapses only when the level is null.
			if (MSplitLevel != splitLevel)
			{
				MSplitLevel = splitLevel;
				m_lowerTreeView.ClearSelectedNodes();

				RebuildTrees();
				m_splitContainer.Panel2Collapsed = MSplitLevel == null;
			}
		}

		private void RegisterInternalTreeViewEvents(LantariaTreeView treeView)
		{
			treeView.NodeSelectionChanged += OnInternalNodeSelectionChanged;
			treeView.NodeStateChanged += OnInternalNodeStateChanged;
			treeView.NodeCheckStateChangeCanceled += OnInternalNodeCheckStateChangeCanceled;
			treeView.NodeCheckStateChanged += OnInternalNodeCheckStateChanged;
			treeView.BeforeNodeCheckStateChanged += OnInternalBeforeNodeCheckStateChanged;

			treeView.MouseMove += OnTreeViewMouseMove;
			treeView.MouseDown += OnTreeViewMouseDown;
			treeView.MouseUp += OnTreeViewMouseUp;
			treeView.MouseDoubleClick += OnInternalTreeViewMouseDoubleClick;
		}

		/// <summary>
		/// Subscribes to a collection and, recursively, to every nested child collection, so
		/// inserts, removals and clears at any depth of Nodes are mirrored; the deregister method
		/// walks the same tree to undo it.
		/// </summary>
		private void RegisterExternalNodeCollectionEvents(NTreeNodeCollection nodes)
		{
			nodes.AfterInsert += OnExternalNodesAfterInsert;
			nodes.AfterRemove += OnExternalNodesAfterRemove;
			nodes.Cleared += OnExternalNodesCleared;

			foreach (NTreeNode node in nodes)
			{
				RegisterExternalNodeCollectionEvents(node.Nodes);
			}
		}

		private void DeregisterExternalNodeCollectionEvents(NTreeNodeCollection nodes)
		{
			nodes.AfterInsert -= OnExternalNodesAfterInsert;
			nodes.AfterRemove -= OnExternalNodesAfterRemove;
			nodes.Cleared -= OnExternalNodesCleared;

			foreach (NTreeNode node in nodes)
			{
				DeregisterExternalNodeCollectionEvents(node.Nodes);
			}
		}

		/// <summary>
		/// Hooks the per-node events that copy check state, tag, image index, context menu, menu
		/// handler and text onto the clone.
		/// </summary>
		private void RegisterExternalNodeEvents(LantariaTreeNode externalNode)
		{
			externalNode.OnCheckStateChanged += OnExternalNodeCheckStateChanged;
			externalNode.OnTagChanged += OnExternalNodeTagChanged;
			externalNode.OnImageIndexChanged += OnExternalNodeImageIndexChanged;
			externalNode.OnContextMenuChanged += OnExternalNodeContextMenuChanged;
			externalNode.OnSetContextMenuHandlerChanged += OnExternalNodeSetContextMenuHandlerChanged;
			externalNode.OnTextChanged += OnExternalNodeTextChanged;
		}

		private void DeregisterExternalNodeEvents(LantariaTreeNode externalNode)
		{
			externalNode.OnCheckStateChanged -= OnExternalNodeCheckStateChanged;
			externalNode.OnTagChanged -= OnExternalNodeTagChanged;
			externalNode.OnImageIndexChanged -= OnExternalNodeImageIndexChanged;
			externalNode.OnContextMenuChanged -= OnExternalNodeContextMenuChanged;
			externalNode.OnSetContextMenuHandlerChanged -= OnExternalNodeSetContextMenuHandlerChanged;
			externalNode.OnTextChanged -= OnExternalNodeTextChanged;
		}

		/// <summary>
		/// Rebuilds both views from the external hierarchy while keeping the existing clones and
		/// mappings: the views are emptied, every clone loses its children, and each external node
		/// is placed again depth-first through AddInternalNodeToTree, so placement follows the
		/// current split level. The last sort is then replayed.
		/// </summary>
		private void RebuildTrees()
		{
			m_upperTreeView.ClearAllNodes();
			m_lowerTreeView.ClearAllNodes();

			// Keys here are the clones; clearing their child lists lets RebuildNode reattach them
			// without duplicates.
			foreach (LantariaTreeNode node in m_intToExtNodes.Keys)
			{
				node.Nodes.Clear();
			}

			for (int i = 0; i < Nodes.Count; i++)
			{
				RebuildNode((LantariaTreeNode)Nodes[i]);
			}

			SortInternalNodes();
		}

		private void RebuildNode(LantariaTreeNode externalNode)
		{
			// Parents are placed before children, so the parent's clone is already in position
			// when its children are attached.
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			AddInternalNodeToTree(internalNode, externalNode);

			for (int i = 0; i < externalNode.Nodes.Count; i++)
			{
				RebuildNode((LantariaTreeNode)externalNode.Nodes[i]);
			}
		}

		private void AddInternalNodeToTree(NTreeNode internalNode, NLightUIItem externalNode)
		{
			// Three cases: a node without a LantariaTreeNode parent becomes a root of the upper
			// view; a child of a split-level node goes to the root of the lower view only while
			// the parent's clone is selected, and is otherwise left out of both views; any other
			// child is attached under its parent's clone. The external index is reused so order
			// matches, e.g. a child at index 2 is inserted at 2; Add is used when there is no
			// owner collection.
			if (externalNode.Parent is LantariaTreeNode)
			{
				// If it has a parent, add the internal node as a child of the internal node corresponding to the parent.
				int index = (externalNode.OwnerCollection != null) ? externalNode.OwnerCollection.IndexOf(externalNode) : -1;
				LantariaTreeNode parentExternalNode = (LantariaTreeNode)externalNode.Parent;
				// The parent must already be mapped; AddExternalNode and RebuildNode both handle
				// parents before children.
				LantariaTreeNode parentInternalNode = m_extToIntNodes[parentExternalNode];

				if (IsSplitLevel(parentExternalNode))
				{
					if (parentInternalNode.Selected)
					{
						if (index >= 0)
						{
							m_lowerTreeView.Nodes.Insert(index, internalNode);
						}
						else
						{
							m_lowerTreeView.Nodes.Add(internalNode);
						}
					}
				}
				else
				{
					if (index >= 0)
					{
						parentInternalNode.Nodes.Insert(index, internalNode);
					}
					else
					{
						parentInternalNode.Nodes.Add(internalNode);
					}
				}
			}
			else
			{
				// If the node doesn't have a parent, add the new node to the real tree.
				m_upperTreeView.Nodes.Add(internalNode);
			}
		}

		/// <summary>
		/// Children are handled before the node itself, each through OnExternalNodesAfterRemove as
		/// if the collection had reported the removal; descendants already unmapped are skipped
		/// there.
		/// </summary>
		private void RemoveExternalNodeAndChildren(NTreeNode externalNode)
		{
			// Recursively remove all child external nodes.
			foreach (NTreeNode childExternalNode in externalNode.Nodes)
			{
				RemoveExternalNodeAndChildren(childExternalNode);
			}

			// Remove the external node.
			OnExternalNodesAfterRemove(externalNode, new EventArgs());
		}

		//-----------------------------------------------------------------------------------------------------------------------------

		private void CopyNodeState(NTreeNode internalSourceNode, NLightUIObject externalDestNode)
		{
			// Copies the clone's state onto its external node, then recurses through the clone's
			// own children, each of which must be a key of m_intToExtNodes.
			externalDestNode.CopyFrom(internalSourceNode);

			foreach (NTreeNode internalChildNode in internalSourceNode.Nodes)
			{
				CopyNodeState(internalChildNode, m_intToExtNodes[(LantariaTreeNode)internalChildNode]);
			}
		}

		private IEnumerable<NTreeNode> GetNodeChildren(LantariaTreeNode node)
		{
			List<NTreeNode> childList = new List<NTreeNode>();

			// An external node, or a clone with children of its own, gives its own children. A
			// childless clone, such as a split-level node whose children sit in the lower view or
			// are not shown, gives the clones of its external node's children, so check
			// propagation still reaches them.
			if (!(m_intToExtNodes.ContainsKey(node)) || (node.Nodes.Count > 0))
			{
				childList.AddRange(node.Nodes.Cast<NTreeNode>());
			}
			else
			{
				childList.AddRange(m_intToExtNodes[node].Nodes
					.Cast<NTreeNode>()
					.Select(externalChildNode => m_extToIntNodes[(LantariaTreeNode)externalChildNode]));
			}

			return childList;
		}

		private void SetNodeCheckState(LantariaTreeNode node, ItemCheckState state, bool propagateToChildren)
		{
			// A node already being updated further up the call stack is left alone.
			if (m_checkStateChangingNodes.Contains(node))
			{
				return;
			}

			m_checkStateChangingNodes.Add(node);

			try
			{
				// True when node is a key of m_intToExtNodes, i.e. one of the clones shown in the
				// views.
				bool nodeIsExternal = m_intToExtNodes.ContainsKey(node);

				if (node.CheckState != state)
				{
					// For a clone: set its state, then update its external node (held here in
					// internalNode) the same way, with propagation.
					if (nodeIsExternal)
					{
						node.CheckState = state;
						LantariaTreeNode internalNode = m_intToExtNodes[node];
						SetNodeCheckState(internalNode, state, true);
					}
					else
					{
						// For an external node: its change handler is detached while its state is
						// set, so OnExternalNodeCheckStateChanged does not call back in. The clone
						// is then set with its view's CanUpdateCheckState switched off, and the
						// previous value is restored afterwards.
						node.OnCheckStateChanged -= OnExternalNodeCheckStateChanged;
						node.CheckState = state;
						node.OnCheckStateChanged += OnExternalNodeCheckStateChanged;

						LantariaTreeNode internalNode = m_extToIntNodes[node];

						LantariaTreeView internalTreeView = internalNode.TreeView as LantariaTreeView;
						bool canUpdateCheckState = (internalTreeView != null) && internalTreeView.CanUpdateCheckState;
						if (internalTreeView != null)
						{
							internalTreeView.CanUpdateCheckState = false;
						}
						internalNode.CheckState = state;
						if (internalTreeView != null)
						{
							internalTreeView.CanUpdateCheckState = canUpdateCheckState;
						}
					}
				}

				// Mixed is never pushed down; a definite state is applied to every child from
				// GetNodeChildren, and each child propagates further.
				if (propagateToChildren && (state != ItemCheckState.Mixed))
				{
					foreach (NTreeNode child in GetNodeChildren(node))
					{
						SetNodeCheckState((LantariaTreeNode)child, state, true);
					}
				}

				// Walks up from the external node's parent, whichever side node is on. Each
				// ancestor not already changing gets a state derived from all its external
				// children, hidden ones included: all Checked gives Checked, Checked plus
				// Unchecked gives Mixed, and a childless ancestor keeps its state.
				for (LantariaTreeNode parent = (nodeIsExternal ? m_intToExtNodes[node] : node).Parent as LantariaTreeNode; parent != null; parent = parent.Parent as LantariaTreeNode)
				{
					if (!m_checkStateChangingNodes.Contains(parent))
					{
						IEnumerable<LantariaTreeNode> children = parent.Nodes.Cast<LantariaTreeNode>();
						ItemCheckState parentState = parent.CheckState;

						if (children.Count() > 0)
						{
							parentState = children.First().CheckState;
							ItemCheckState local_state = parentState;

							if (children.Any(n => (n.CheckState != local_state)))
							{
								parentState = ItemCheckState.Mixed;
							}
						}

						if (parent.CheckState != parentState)
						{
							// propagateToChildren is false so the children that produced this
							// state are not overwritten; this call also climbs the further
							// ancestors itself.
							SetNodeCheckState(parent, parentState, false);
						}

						LantariaTreeNode correspondingParent;
						if (m_extToIntNodes.TryGetValue(parent, out correspondingParent))
						{
							// Stops at the first ancestor whose clone already holds the computed
							// state, because the levels above were handled by the call above or
							// were already consistent.
							if (correspondingParent.CheckState == parentState)
							{
								break;
							}

							correspondingParent.CheckState = parentState;
						}
					}
				}
			}
			finally
			{
				m_checkStateChangingNodes.Remove(node);
			}
		}

		private void UpdateExternalNodesState()
		{
			// Called after changes in either view so Nodes reflects what the user did there.
			foreach (LantariaTreeNode node in m_intToExtNodes.Keys)
			{
				CopyNodeState(node, m_intToExtNodes[node]);
			}
		}

		private void SetLowerTree()
		{
			// Rebuilds the lower view from scratch: it holds the clones of the upper selection's
			// children when that node is of the split-level type, and stays empty otherwise.
			m_lowerTreeView.ClearSelectedNodes();
			m_lowerTreeView.ClearSelection();
			m_lowerTreeView.Nodes.Clear();

			LantariaTreeNode selected = m_upperTreeView.SelectedNode as LantariaTreeNode;

			if (selected != null)
			{
				// The selected node is a clone, so it is translated to its external node before
				// the type test.
				LantariaTreeNode externalSelected = m_intToExtNodes[selected];

				if (IsSplitLevel(externalSelected))
				{
					foreach (NTreeNode child in externalSelected.Nodes)
					{
						LantariaTreeNode node = m_extToIntNodes[(LantariaTreeNode)child];
						m_lowerTreeView.Nodes.Add(node);
					}
				}
			}
		}

		private void SortInternalNodes()
		{
			// Replays the last sort on both views, always recursively; with SortType.None nothing
			// is sorted.
			switch (m_sortType)
			{
			case SortType.Ascending:
			case SortType.Descending:
				m_upperTreeView.Nodes.Sort(m_sortType == SortType.Ascending, true);
				m_lowerTreeView.Nodes.Sort(m_sortType == SortType.Ascending, true);
				break;
			case SortType.Comparer:
				m_upperTreeView.Nodes.Sort(m_comparer, true);
				m_lowerTreeView.Nodes.Sort(m_comparer, true);
				break;
			}
		}

		/// <summary>
		/// State is copied out first so NodeSelectionChanged handlers see current external nodes.
		/// Only a change in the upper view refills the lower one; the event is forwarded with the
		/// inner view as sender.
		/// </summary>
		private void OnInternalNodeSelectionChanged(object sender, EventArgs e)
		{
			UpdateExternalNodesState();

			if (sender == m_upperTreeView)
			{
				SetLowerTree();
			}

			if (NodeSelectionChanged != null)
			{
				NodeSelectionChanged(sender, e);
			}
		}

		private void OnInternalNodeStateChanged(object sender, LantariaTreeListNodeEventArgs e)
		{
			UpdateExternalNodesState();

			if (NodeStateChanged != null)
			{
				NodeStateChanged(sender, e);
			}
		}

		private void OnInternalNodeCheckStateChangeCanceled(object sender, EventArgs e)
		{
			if (NodeCheckStateChangeCanceled != null)
			{
				NodeCheckStateChangeCanceled(sender, e);
			}
		}

		private void OnInternalNodeCheckStateChanged(object sender, NLightUIItemEventArgs e)
		{
			// Maps the clone back to its external node; when their states differ,
			// SetNodeCheckState updates the external side with its children and ancestors, and
			// NodeCheckStateChanged carries the external node rather than the clone.
			LantariaTreeNode internalNode = (LantariaTreeNode)e.Item;
			LantariaTreeNode externalNode = m_intToExtNodes[internalNode];

			if (externalNode.CheckState != internalNode.CheckState)
			{
				SetNodeCheckState(externalNode, internalNode.CheckState, true);

				if (NodeCheckStateChanged != null)
				{
					NodeCheckStateChanged(sender, new NLightUIItemEventArgs(externalNode));
				}
			}
		}

		private void OnInternalBeforeNodeCheckStateChanged(object sender, CheckCancelEventArgs e)
		{
			if (BeforeNodeCheckStateChanged != null)
			{
				BeforeNodeCheckStateChanged(sender, e);
			}
		}

		/// <summary>
		/// sender is the inserted external node (OnItemInserted passes the item). Its clones are
		/// created first, then its child collections are watched so later inserts below it are
		/// mirrored.
		/// </summary>
		private void OnExternalNodesAfterInsert(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			AddExternalNode(externalNode);

			// Recursively copy the external nodes.
			RegisterExternalNodeCollectionEvents(externalNode.Nodes);
		}

		private void AddExternalNode(LantariaTreeNode externalNode)
		{
			RegisterExternalNodeEvents(externalNode);

			// The copied children are dropped; each external child gets its own clone through the
			// recursion below. Dictionary.Add throws ArgumentException if the same external node
			// is added twice.
			LantariaTreeNode internalNode = (LantariaTreeNode)externalNode.Clone();
			internalNode.Nodes.Clear();

			m_extToIntNodes.Add(externalNode, internalNode);
			m_intToExtNodes.Add(internalNode, externalNode);

			AddInternalNodeToTree(internalNode, externalNode);

			foreach (NTreeNode child in externalNode.Nodes)
			{
				AddExternalNode((LantariaTreeNode)child);
			}
		}

		/// <summary>
		/// Unhooks the removed node and all descendants and drops their mappings, but detaches only
		/// the top clone from its owner collection, since the clones below it are its children. The
		/// whole lower view is cleared and stays empty until the next upper selection change or
		/// rebuild.
		/// </summary>
		private void OnExternalNodesAfterRemove(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;

			// Remove the external node, releasing all the references to it through my children and remove the corresponding node from the internal tree.
			DeregisterExternalNodeCollectionEvents(externalNode.Nodes);

			List<LantariaTreeNode> externalNodes = new List<LantariaTreeNode>(externalNode.AllChildNodes);
			externalNodes.Add(externalNode);

			foreach (LantariaTreeNode node in externalNodes)
			{
				DeregisterExternalNodeEvents(node);
			}

			m_lowerTreeView.ClearAllNodes();

			foreach (LantariaTreeNode node in externalNodes)
			{
				LantariaTreeNode internalNode;
				// Descendants already unmapped, for instance by RemoveExternalNodeAndChildren, are
				// skipped.
				if (!m_extToIntNodes.TryGetValue(node, out internalNode))
				{
					continue;
				}
				m_extToIntNodes.Remove(node);
				m_intToExtNodes.Remove(internalNode);

				if (node == externalNode)
				{
					// Remove the node at this stage because (if everything is fine) the other parts of the system will put it somewhere else.
					if (internalNode.OwnerCollection != null)
					{
						internalNode.OwnerCollection.RemoveAt(internalNode.OwnerCollection.IndexOf(internalNode));
					}
				}
			}
		}

		/// <summary>
		/// Clearing the root collection, owned by this control, empties both views and both maps at
		/// once; clearing a nested collection removes each child with its subtree.
		/// </summary>
		private void OnExternalNodesCleared(object sender, EventArgs e)
		{
			NTreeNodeCollection externalNodes = (NTreeNodeCollection)sender;

			// If the collection is the root collection, clear the trees.
			if (externalNodes.Owner == this)
			{
				m_upperTreeView.ClearAllNodes();
				m_lowerTreeView.ClearAllNodes();
				m_intToExtNodes.Clear();
				m_extToIntNodes.Clear();
			}
			else
			{
				// Recursively remove all child nodes.
				foreach (NTreeNode childExternalNode in externalNodes)
				{
					RemoveExternalNodeAndChildren(childExternalNode);
				}
			}
		}

		/// <summary>
		/// Pushes a check change made on an external node to its clone and, through
		/// SetNodeCheckState, to the related children and ancestors; equal states end here, which
		/// also absorbs echoes from the clone side.
		/// </summary>
		private void OnExternalNodeCheckStateChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];

			if (externalNode.CheckState != internalNode.CheckState)
			{
				SetNodeCheckState(internalNode, externalNode.CheckState, true);
			}
		}

		/// <summary>
		/// This and the next four handlers copy one property from an external node to its clone;
		/// the node must be mapped, or the indexer throws KeyNotFoundException.
		/// </summary>
		private void OnExternalNodeTagChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			internalNode.Tag = externalNode.Tag;
		}

		private void OnExternalNodeImageIndexChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			internalNode.ImageIndex = externalNode.ImageIndex;
		}

		private void OnExternalNodeContextMenuChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			internalNode.ContextMenu = externalNode.ContextMenu;
		}

		private void OnExternalNodeSetContextMenuHandlerChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			internalNode.SetContextMenuHandler = externalNode.SetContextMenuHandler;
		}

		private void OnExternalNodeTextChanged(object sender, EventArgs e)
		{
			LantariaTreeNode externalNode = (LantariaTreeNode)sender;
			LantariaTreeNode internalNode = m_extToIntNodes[externalNode];
			internalNode.Text = externalNode.Text;
		}

		/// <summary>
		/// Mouse events of both views are re-raised as this control's own events with the same
		/// arguments, so coordinates stay relative to the view that raised them.
		/// </summary>
		private void OnTreeViewMouseMove(object sender, MouseEventArgs e)
		{
			OnMouseMove(e);
		}

		private void OnTreeViewMouseUp(object sender, MouseEventArgs e)
		{
			OnMouseUp(e);
		}

		private void OnTreeViewMouseDown(object sender, MouseEventArgs e)
		{
			OnMouseDown(e);
		}

		private void OnInternalTreeViewMouseDoubleClick(object sender, MouseEventArgs e)
		{
			if (InternalTreeViewMouseDoubleClick != null)
			{
				InternalTreeViewMouseDoubleClick(sender, e);
			}
		}

		/// <summary>
		/// Keeps the comparer so RebuildTrees can sort again later; the recursive flag is not used,
		/// since SortInternalNodes always sorts recursively.
		/// </summary>
		private void OnNodesSortedWithComparer(NLightUIItemComparer comparer, bool recursive)
		{
			m_sortType = SortType.Comparer;
			m_comparer = comparer;
			SortInternalNodes();
		}

		/// <summary>
		/// ascending false is stored as Descending; recursive is not used here either.
		/// </summary>
		private void OnNodesSorted(bool ascending, bool recursive)
		{
			m_sortType = ascending ? SortType.Ascending : SortType.Descending;
			SortInternalNodes();
		}

		//-----------------------------------------------------------------------------------------------------------------------------

		/// <summary>
		/// LantariaDualTreeNodeCollection class.
		/// </summary>
		public class LantariaDualTreeNodeCollection : NTreeNodeCollection
		{
			/// <summary>
			/// Raised by the Sort overloads below after the base sort of Nodes, with the same
			/// arguments.
			/// </summary>
			public delegate void NodesSortedDelegate(bool ascending, bool recursive);
			public event NodesSortedDelegate NodesSorted;

			public delegate void NodesSortedWithComparerDelegate(NLightUIItemComparer comparer, bool recursive);
			public event NodesSortedWithComparerDelegate NodesSortedWithComparer;

			public LantariaDualTreeNodeCollection(INLightUIItemContainer owner) : base(owner)
			{
			}

			/// <summary>
			/// These hide the base Sort with new. Only calls made through an
			/// LantariaDualTreeNodeCollection reference raise the events and reach the internal trees; a
			/// call through an NTreeNodeCollection reference sorts Nodes alone.
			/// </summary>
			public new void Sort(NLightUIItemComparer comparer, bool recursive)
			{
				base.Sort(comparer, recursive);

				if (NodesSortedWithComparer != null)
				{
					NodesSortedWithComparer(comparer, recursive);
				}
			}

			public new void Sort(bool ascending, bool recursive)
			{
				base.Sort(ascending, recursive);

				if (NodesSorted != null)
				{
					NodesSorted(ascending, recursive);
				}
			}
		}

		//-----------------------------------------------------------------------------------------------------------------------------

		protected void InitSplitLevels()
		{
			// In combo mode the split container is moved below the combo and shortened by its
			// height, e.g. a 422-pixel control with a 22-pixel combo gets the container at Top 22,
			// 400 high; otherwise it fills the control. The combo then holds only the "default"
			// item, whose null Tag stands for no split level.
			if (m_useInternalSplitLevelSelection)
			{
				m_cmbSplitLevel.Visible = true;
				m_splitContainer.Top = m_cmbSplitLevel.Top + m_cmbSplitLevel.Height;
				m_splitContainer.Height = this.Height - m_cmbSplitLevel.Height;

				m_cmbSplitLevel.Items.Clear();
				m_cmbSplitLevel.ImageList.Images.Clear();

				NListBoxItem level = new NListBoxItem
					{
						Text = "default",
						Tag = null
					};
				m_cmbSplitLevel.Items.Add(level);
				m_cmbSplitLevel.SelectedIndex = 0;
			}
			else
			{
				m_cmbSplitLevel.Visible = false;
				m_splitContainer.Top = 0;
				m_splitContainer.Height = this.Height;
			}

			// Both modes end with no split level and a collapsed lower pane; the trees are not
			// rebuilt here, which ResetSplitLevels does when needed.
			MSplitLevel = null;
			m_splitLevels.Clear();
			m_splitContainer.Panel2Collapsed = true;
		}

		protected virtual bool IsSplitLevel(LantariaTreeNode node)
		{
			// A node counts as split-level when its Tag is an IConfigurationNode whose Type
			// matches the current level through Is.
			return (node.Tag != null) && (node.Tag is IConfigurationNode) && ((IConfigurationNode)node.Tag).Type.Is(MSplitLevel);
		}

		/// <summary>
		/// Lets derived controls raise NodeStateChanged with this control as sender.
		/// </summary>
		protected void NotifyNodeStateChanged(IEnumerable<NTreeNode> nodes)
		{
			if (NodeStateChanged != null)
			{
				NodeStateChanged(this, new LantariaTreeListNodeEventArgs(nodes));
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		public void AddSplitLevel(ConfigurationNodeType splitLevel)
		{
			// Each level adds exactly one image, a copy of its Icon or a blank 16x16 bitmap, so
			// the item's ImageIndex is the last image index; InitSplitLevels clears images and
			// items together to keep them aligned.
			Bitmap image = (splitLevel.Icon != null) ? new Bitmap(splitLevel.Icon) : new Bitmap(16, 16);
			image.MakeTransparent();
			m_cmbSplitLevel.ImageList.Images.Add(image);

			NListBoxItem level = new NListBoxItem
				{
					Text = splitLevel.Name,
					Tag = splitLevel,
					ImageIndex = m_cmbSplitLevel.ImageList.Images.Count - 1
				};

			m_cmbSplitLevel.Items.Add(level);
			m_splitLevels.Add(splitLevel);

			// A name kept earlier by SetSelectedSplitLevel selects the level here through
			// SetSplitLevel directly, bypassing the SplitLevel setter's check; the combo's
			// selected item is not changed.
			if (!string.IsNullOrEmpty(m_initialSelectSplitLevelName) && (splitLevel.Name == m_initialSelectSplitLevelName))
			{
				SetSplitLevel(splitLevel);
				m_initialSelectSplitLevelName = string.Empty;
			}

			if (SplitLevelAdded != null)
			{
				SplitLevelAdded(splitLevel);
			}
		}

		/// <summary>
		/// Clear the split levels and adds default.
		/// </summary>
		public void ResetSplitLevels()
		{
			// Read before InitSplitLevels resets the level, because a rebuild is needed only if
			// children had been moved into the lower pane.
			bool hadSplitLevel = MSplitLevel != null;

			InitSplitLevels();

			if (hadSplitLevel)
			{
				RebuildTrees();
			}
		}

		/// <summary>
		/// Selects the specified the levelName name.
		/// </summary>
		/// <param name="levelName">The name.</param>
		public void SetSelectedSplitLevel(string levelName)
		{
			// A null or empty name does nothing. The first level with that name is assigned
			// through the SplitLevel setter, which throws InvalidOperationException while
			// UseInternalSplitLevelSelection is true. If no level is current afterwards, the name
			// is kept for AddSplitLevel.
			if (!string.IsNullOrEmpty(levelName))
			{
				foreach (var level in SplitLevels)
				{
					if (level.Name == levelName)
					{
						SplitLevel = level;
						break;
					}
				}

				if (SplitLevel == null)
				{
					m_initialSelectSplitLevelName = levelName;
				}
			}
		}

		public IList<LantariaTreeNode> GetLeaves()
		{
			// Collects leaves root by root in Nodes order, using each root's own GetLeaves.
			List<LantariaTreeNode> leaves = new List<LantariaTreeNode>();

			foreach (LantariaTreeNode node in Nodes)
			{
				leaves.AddRange(node.GetLeaves());
			}

			return leaves;
		}

		#region Filtering functions

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public NTreeNodeCollection AllNodes
		{
			get
			{
				// Builds a new flat collection on every call: each root followed by its
				// descendants as AllChildNodes lists them.
				NTreeNodeCollection list = new NTreeNodeCollection();

				foreach (LantariaTreeNode node in Nodes)
				{
					list.Add(node);
					list.AddRange(node.AllChildNodes.ToArray());
				}

				return list;
			}
		}

		public IList<LantariaTreeNode> GetNodes(string criteria)
		{
			// Returns the visible nodes at any depth whose Text matches criteria under
			// LantariaTreeView.IsMatch.
			return AllNodes.Cast<LantariaTreeNode>().Where(node => node.Visible && LantariaTreeView.IsMatch(criteria, node.Text)).ToList();
		}

		public void GetNodes(NTreeNodeCollection collection, DataDomain dataDomain, List<LantariaTreeNode> nodes)
		{
			// Depth-first scan that appends each LantariaDataItemTreeNode with a non-null
			// DataEntity in dataDomain to the caller's list; children are scanned whatever their
			// parent's type or domain.
			for (int i = 0; i < collection.Count; i++)
			{
				NTreeNode node = collection[i];
				if (node is LantariaDataItemTreeNode)
				{
					IDataEntity entity = ((LantariaDataItemTreeNode)node).DataEntity;
					if (entity != null && entity.DataDomain == dataDomain)
					{
						nodes.Add((LantariaTreeNode)node);
					}
				}

				GetNodes(node.Nodes, dataDomain, nodes);
			}
		}

		#endregion

		public void ExpandAll()
		{
			// Acts on the inner views directly.
			m_upperTreeView.ExpandAll();
			m_lowerTreeView.ExpandAll();
		}

		public void ClearAllNodes()
		{
			// Clears Nodes; the views and maps are emptied when the collection reports the clear
			// through OnCleared.
			m_nodes.Clear();
		}

		public void HideNode(LantariaTreeNode node, bool cascade)
		{
			// Only a visible external node with a clone is hidden; clones and nodes already hidden
			// are ignored.
			if (!(node.Visible && m_extToIntNodes.ContainsKey(node)))
			{
				return;
			}

			LantariaTreeNode externalNode = node;
			LantariaTreeNode internalNode;
			if (m_extToIntNodes.TryGetValue(externalNode, out internalNode))
			{
				// Both sides are hidden, and the node is recorded in its parent's HiddenChilden so
				// ShowNode can take it out again.
				externalNode.Visible = false;
				internalNode.Visible = false;

				LantariaTreeNode parent = externalNode.Parent as LantariaTreeNode;
				if (parent != null)
				{
					parent.HiddenChilden.Add(externalNode);

					if (cascade)
					{
						// With cascade, a parent whose last visible child was just hidden is
						// hidden as well, climbing as far as the chain goes: hiding both children
						// of a parent hides the parent on the second call.
						if (parent.Nodes.Cast<LantariaTreeNode>().Count(child => child.Visible) == 0)
						{
							HideNode(parent, true);
						}
					}
				}
			}
		}

		public void ShowNode(LantariaTreeNode node)
		{
			// Only a hidden external node with a clone is handled.
			if (!(!node.Visible && m_extToIntNodes.ContainsKey(node)))
			{
				return;
			}

			LantariaTreeNode externalNode = node;
			List<LantariaTreeNode> externalNodesToReset = new List<LantariaTreeNode>();

			// Collects the node and every ancestor up to the root, so a node under a hidden parent
			// becomes reachable again; ancestors are shown even if they were not hidden.
			while (externalNode != null)
			{
				externalNodesToReset.Add(externalNode);
				externalNode = externalNode.Parent as LantariaTreeNode;
			}

			foreach (LantariaTreeNode nodeToReset in externalNodesToReset)
			{
				LantariaTreeNode internalNode;

				// Ancestors without a clone are skipped.
				if (m_extToIntNodes.TryGetValue(nodeToReset, out internalNode))
				{
					nodeToReset.Visible = true;
					internalNode.Visible = true;

					LantariaTreeNode parent = nodeToReset.Parent as LantariaTreeNode;

					if (parent != null)
					{
						if (parent.HiddenChilden.Contains(nodeToReset))
						{
							parent.HiddenChilden.Remove(nodeToReset);
						}
					}
				}
			}
		}

		public NTreeNode VisibleNodeFromY(int y)
		{
			NTreeNode externalNode = null;

			// y is in the split container's coordinates; the probe at x=2 finds the panel at that
			// height, and null is returned when no panel is found there.
			Control childAtPoint = m_splitContainer.GetChildAtPoint(new Point(2, y));
			if (childAtPoint == null)
			{
				return null;
			}

			if (childAtPoint.Contains(m_upperTreeView))
			{
				NTreeNode internalNode = m_upperTreeView.VisibleNodeFromY(y - m_upperTreeView.Location.Y);

				if (internalNode != null)
				{
					externalNode = m_intToExtNodes[(LantariaTreeNode)internalNode];
				}
			}
			else if (childAtPoint.Contains(m_lowerTreeView))
			{
				// The lower panel's offset is subtracted as well: with Panel2 at Y 204, y 250
				// becomes 46 inside the lower view. The node found is translated back to its
				// external node.
				NTreeNode internalNode = m_lowerTreeView.VisibleNodeFromY(y - childAtPoint.Location.Y - m_lowerTreeView.Location.Y);

				if (internalNode != null)
				{
					externalNode = m_intToExtNodes[(LantariaTreeNode)internalNode];
				}
			}

			return externalNode;
		}

		public NTreeNode BoxHitTest(NPoint pt)
		{
			// pt is in this control's client coordinates; going through screen coordinates
			// converts it into each view's own coordinates, and the upper view is tried first.
			Point screenPt = PointToScreen(pt.ToPoint());
			Point upperPt = m_upperTreeView.PointToClient(screenPt);
			Point lowerPt = m_lowerTreeView.PointToClient(screenPt);

			if (m_upperTreeView.Visible && m_upperTreeView.ClientRectangle.Contains(upperPt))
			{
				return m_upperTreeView.BoxHitTest(new NPoint(
					upperPt.X,
					upperPt.Y));
			}

			if (m_lowerTreeView.Visible && m_lowerTreeView.ClientRectangle.Contains(lowerPt))
			{
				return m_lowerTreeView.BoxHitTest(new NPoint(
					lowerPt.X,
					lowerPt.Y));
			}

			return null;
		}

		public void Suspend()
		{

		}

		public void Resume()
		{

		}

		public void Resume(bool update)
		{

		}

		public NLightUIItemCollection Children
		{
			get
			{
				return m_nodes;
			}
		}

		public bool IsDescendant(NLightUIItem item)
		{
			throw new NotImplementedException();
		}

		public void OnClearing()
		{
		}

		public void OnFiltered()
		{
		}

		public void OnItemIndexChanged(int index, NLightUIItem oldValue, NLightUIItem newValue)
		{
		}

		/// <summary>
		/// Container callbacks from Nodes reuse the handlers wired to nested collections, passing
		/// the collection or the item as sender.
		/// </summary>
		public void OnCleared()
		{
			OnExternalNodesCleared(m_nodes, null);
		}

		public void OnItemInserted(NLightUIItem item)
		{
			OnExternalNodesAfterInsert(item, null);
		}

		public void OnItemRemoved(NLightUIItem item)
		{
			OnExternalNodesAfterRemove(item, null);
		}

		public object ProvideReference(Type referenceType)
		{
			throw new NotImplementedException();
		}

		private void OnSplitLevelSelectionChanged(object sender, EventArgs e)
		{
			// The "default" item's null Tag yields a null level, which collapses the lower pane;
			// an item that is not an NListBoxItem is read as a ConfigurationNodeType directly.
			NListBoxItem selectedItem = m_cmbSplitLevel.SelectedItem as NListBoxItem;
			ConfigurationNodeType newSplitLevel = (selectedItem != null) ? selectedItem.Tag as ConfigurationNodeType : m_cmbSplitLevel.SelectedItem as ConfigurationNodeType;
			SetSplitLevel(newSplitLevel);
		}
	}
}
