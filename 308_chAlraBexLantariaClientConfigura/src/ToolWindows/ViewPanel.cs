/*
 * Shows a configurator view as a sorted tree, with toolbar commands to expand or collapse the
 * selected branch and with context menus built on demand. Setting View disposes the old tree nodes
 * and mirrors the view's node hierarchy into LantariaConfiguratorTreeNode items, then expands
 * those that ask for it. The SelectedNode setter finds the matching tree node depth-first, and
 * tree notifications activate the selected node and raise SelectedNodeChanged. The panel listens
 * to the static DocumentManager and clears its selection when the active node belongs to another
 * view.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Controls;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Controls;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.Configurator.Common.ToolWindows;

[ToolboxItem(true)]
public class ViewPanel : UserControl
{
	private ConfiguratorView _view;

	private IContainer components;

	private ImageList m_imageList;

	private NToolbar m_toolbar;

	private NUIPanel m_mainPanel;

	private LantariaTreeView m_treeView;

	private NCommand m_cmdExpandAll;

	private NCommand m_cmdCollapseAll;

	private NUIPanel m_pnlBackground;

	public event EventHandler SelectedNodeChanged;

	/// <summary>
	/// Builds a new array from the four public command properties on each access. Any entry may be
	/// null and is then skipped when a menu is built.
	/// </summary>
	private NCommandContext[] StandardCommandContexts => new NCommandContext[4] { CutCommand, CopyCommand, PasteCommand, DeleteCommand };

	public ConfiguratorView View
	{
		get => _view;
		set
		{
			// Assigning the same view again keeps the existing tree and its expansion state
			// untouched.
			if (value == _view)
			{
				return;
			}
			if (_view != null)
			{
				// Old tree nodes are disposed bottom-up before the collection is cleared, and only
				// when a view was set, since otherwise there is no tree to release.
				DisposeAllNodes(m_treeView.Nodes);
				m_treeView.ClearAllNodes();
			}
			_view = value;
			if (_view != null)
			{
				BuildTree(_view.Tree, m_treeView.Nodes);
			}
		}
	}

	public IConfiguratorTreeNode SelectedNode
	{
		get
		{
			// Returns null both when nothing is selected and when the selected item is not a
			// configurator tree node.
			if (!(m_treeView.SelectedNode is LantariaConfiguratorTreeNode lantariaConfiguratorTreeNode))
			{
				return null;
			}
			return lantariaConfiguratorTreeNode.ConfiguratorNode;
		}
		set
		{
			if (value == SelectedNode)
			{
				return;
			}
			if (value == null)
			{
				m_treeView.SelectedNode = null;
				return;
			}
			// The search compares by reference in pre-order, and the first match is selected and
			// expanded. A node that is not in the tree throws rather than leaving the old
			// selection in place.
			NTreeNode nTreeNode = FindNode(m_treeView.Nodes, value);
			if (nTreeNode != null)
			{
				m_treeView.SelectedNode = nTreeNode;
				m_treeView.SelectedNode.Expand();
				return;
			}
			throw new InvalidOperationException(global::StringTable.Get(39704));
		}
	}

	public NCommandContext CutCommand { get; set; }

	public NCommandContext CopyCommand { get; set; }

	public NCommandContext PasteCommand { get; set; }

	public NCommandContext DeleteCommand { get; set; }

	public bool AllowDrag { get; set; }

	public ViewPanel()
	{
		InitializeComponent();
		// The static event keeps a reference to this panel until Dispose removes the handler.
		DocumentManager.ActiveNodeChanged += DocumentManagerActiveNodeChanged;
	}

	private static void BuildTree(IEnumerable<IConfiguratorTreeNode> configuratorNodes, NTreeNodeCollection treeNodes)
	{
		foreach (IConfiguratorTreeNode configuratorNode in configuratorNodes)
		{
			NTreeNode nTreeNode = BuildTreeNode(configuratorNode);
			if (nTreeNode != null)
			{
				treeNodes.Add(nTreeNode);
			}
		}
		// Sorting runs after all top-level nodes are added. Initial expansion is then applied to
		// the sorted nodes, recursing through every level.
		treeNodes.Sort(new TreeItemComparer(new StandardSortComparer(), true), true);
		foreach (LantariaConfiguratorTreeNode item in treeNodes.Cast<LantariaConfiguratorTreeNode>())
		{
			SetTreeNodeInitialState(item);
		}
	}

	private static void SetTreeNodeInitialState(LantariaConfiguratorTreeNode treeNode)
	{
		if (treeNode.ConfiguratorNode.IsExpandedByDefault)
		{
			treeNode.Expand();
		}
		foreach (LantariaConfiguratorTreeNode item in treeNode.Nodes.OfType<LantariaConfiguratorTreeNode>())
		{
			SetTreeNodeInitialState(item);
		}
	}

	private static LantariaConfiguratorTreeNode BuildTreeNode(IConfiguratorTreeNode configuratorNode)
	{
		// Children are built recursively and sorted per level, so each subtree is already ordered
		// when it is attached.
		LantariaConfiguratorTreeNode lantariaConfiguratorTreeNode = new LantariaConfiguratorTreeNode(configuratorNode, BuildTreeNode);
		foreach (IConfiguratorTreeNode child in configuratorNode.Children)
		{
			lantariaConfiguratorTreeNode.Nodes.Add(BuildTreeNode(child));
		}
		lantariaConfiguratorTreeNode.Nodes.Sort(new TreeItemComparer(new StandardSortComparer(), true), true);
		return lantariaConfiguratorTreeNode;
	}

	private NContextMenu BuildContextMenu(IConfiguratorTreeNode configuratorNode)
	{
		NContextMenu nContextMenu = new NContextMenu();
		foreach (NCommandContext customCommandContext in configuratorNode.CustomCommandContexts)
		{
			nContextMenu.Commands.Add(customCommandContext.CreateCommand());
		}
		// Standard commands are left out only when the node wraps an IPoint object and belongs to
		// the Machinery view. Every other node gets them after its custom commands.
		if (!((configuratorNode as IHierarchicalTreeNode)?.Object is IPoint) || !configuratorNode.View.Equals(Lantaria.Common.Configuration.ConfigurationView.Machinery))
		{
			bool beginGroup = true;
			NCommandContext[] standardCommandContexts = StandardCommandContexts;
			foreach (NCommandContext nCommandContext in standardCommandContexts)
			{
				if (nCommandContext != null)
				{
					NCommand nCommand = nCommandContext.CreateCommand();
					// Only the first non-null standard command starts a group, which separates the
					// standard block from the custom commands. For example, with CutCommand null,
					// CopyCommand gets BeginGroup.
					nCommand.Properties.BeginGroup = beginGroup;
					nContextMenu.Commands.Add(nCommand);
					beginGroup = false;
				}
			}
		}
		// A node with neither custom nor standard commands gets no menu at all.
		if (nContextMenu.Commands.Count <= 0)
		{
			return null;
		}
		return nContextMenu;
	}

	private static void DisposeAllNodes(NTreeNodeCollection nodes)
	{
		// Children are disposed before their parent, and then the collection is emptied.
		foreach (NTreeNode item in nodes)
		{
			DisposeAllNodes(item.Nodes);
			item.Dispose();
		}
		nodes.Clear();
	}

	private void OnDispose()
	{
		if (_view != null)
		{
			DisposeAllNodes(m_treeView.Nodes);
		}
		m_treeView.ClearAllNodes();
	}

	private static NTreeNode FindNode(NTreeNodeCollection treeNodes, IConfiguratorTreeNode configuratorNode)
	{
		foreach (NTreeNode treeNode in treeNodes)
		{
			if (treeNode is LantariaConfiguratorTreeNode lantariaConfiguratorTreeNode && lantariaConfiguratorTreeNode.ConfiguratorNode == configuratorNode)
			{
				return treeNode;
			}
			NTreeNode nTreeNode = FindNode(treeNode.Nodes, configuratorNode);
			if (nTreeNode != null)
			{
				return nTreeNode;
			}
		}
		return null;
	}

	private void OnItemNotify(object sender, NLightUIItemNotifyData data)
	{
		switch (data.NotifyCode)
		{
		// The selected configurator node is activated before listeners are told of the change, and
		// focus then moves to the control that raised the notification.
		case 11:
			SelectedNode?.ActivateNode();
			SelectedNodeChanged?.Invoke(this, EventArgs.Empty);
			((Control)sender).Focus();
			break;
		case 17:
			if (data.Sender is LantariaConfiguratorTreeNode lantariaConfiguratorTreeNode)
			{
				// The menu is built once per tree node and cached. UpdateCanExecute runs on every
				// such notification, so command states follow the current document.
				if (lantariaConfiguratorTreeNode.ContextMenu == null && lantariaConfiguratorTreeNode.ConfiguratorNode != null)
				{
					lantariaConfiguratorTreeNode.ContextMenu = BuildContextMenu(lantariaConfiguratorTreeNode.ConfiguratorNode);
				}
				lantariaConfiguratorTreeNode.ConfiguratorNode?.UpdateCanExecute();
			}
			break;
		}
	}

	private void OnExpandAll(object sender, CommandEventArgs e)
	{
		m_treeView?.SelectedNode?.ExpandAll();
	}

	private void OnCollapseAll(object sender, CommandEventArgs e)
	{
		m_treeView?.SelectedNode?.CollapseAll();
	}

	private void OnItemDrag(object sender, NLightUIItemDragDropEventArgs e)
	{
		// Only items tagged with a configurator node start a drag, and that node itself is the
		// drag payload.
		if (e.Item.Tag is IConfiguratorTreeNode data)
		{
			DoDragDrop(data, DragDropEffects.Scroll | DragDropEffects.Move | DragDropEffects.Copy);
		}
	}

	private void DocumentManagerActiveNodeChanged(object sender, EventArgs e)
	{
		IConfiguratorTreeNode activeNode = DocumentManager.ActiveNode;
		// Nothing changes when there is no active node or no view. An active node from a different
		// view clears this panel's selection.
		if (activeNode != null && _view != null && !activeNode.View.Equals(_view.ConfigurationView))
		{
			m_treeView.SelectedNode = null;
		}
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing)
		{
			OnDispose();
		}
		if (disposing && components != null)
		{
			components.Dispose();
		}
		// The handler is removed outside the disposing check, so the static event releases the
		// panel on either dispose path.
		DocumentManager.ActiveNodeChanged -= DocumentManagerActiveNodeChanged;
		base.Dispose(disposing);
	}

	/// <summary>
	/// Image indices 4 and 5 of the image list supply the toolbar icons. Layout is suspended while
	/// the controls are configured and resumed once at the end.
	/// </summary>
	private void InitializeComponent()
	{
		components = new Container();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(ViewPanel));
		m_imageList = new ImageList(components);
		m_toolbar = new NToolbar();
		m_cmdExpandAll = new NCommand();
		m_cmdCollapseAll = new NCommand();
		m_mainPanel = new NUIPanel();
		m_treeView = new LantariaTreeView();
		m_pnlBackground = new NUIPanel();
		m_mainPanel.SuspendLayout();
		SuspendLayout();
		m_imageList.ImageStream = (ImageListStreamer)resources.GetObject(global::StringTable.Get(39776));
		m_imageList.TransparentColor = Color.Transparent;
		m_imageList.Images.SetKeyName(0, global::StringTable.Get(39748));
		m_imageList.Images.SetKeyName(1, global::StringTable.Get(39503));
		m_imageList.Images.SetKeyName(2, global::StringTable.Get(40353));
		m_imageList.Images.SetKeyName(3, global::StringTable.Get(40346));
		m_imageList.Images.SetKeyName(4, global::StringTable.Get(40322));
		m_imageList.Images.SetKeyName(5, global::StringTable.Get(40328));
		m_toolbar.Commands.AddRange(new NCommand[] { m_cmdExpandAll, m_cmdCollapseAll });
		resources.ApplyResources(m_toolbar, global::StringTable.Get(40436));
		m_toolbar.HasGripper = false;
		m_toolbar.ImageList = m_imageList;
		m_toolbar.Name = global::StringTable.Get(40436);
		m_cmdExpandAll.Properties.ImageIndex = 4;
		m_cmdExpandAll.Properties.Text = resources.GetString(global::StringTable.Get(40418));
		m_cmdExpandAll.Properties.TooltipText = resources.GetString(global::StringTable.Get(40428));
		m_cmdExpandAll.Click += OnExpandAll;
		m_cmdCollapseAll.Properties.ImageIndex = 5;
		m_cmdCollapseAll.Properties.Text = resources.GetString(global::StringTable.Get(40243));
		m_cmdCollapseAll.Properties.TooltipText = resources.GetString(global::StringTable.Get(40202));
		m_cmdCollapseAll.Click += OnCollapseAll;
		m_mainPanel.Controls.Add(m_treeView);
		resources.ApplyResources(m_mainPanel, global::StringTable.Get(40288));
		m_mainPanel.Name = global::StringTable.Get(40288);
		m_treeView.CanUpdateCheckState = true;
		m_treeView.CutNode = null;
		resources.ApplyResources(m_treeView, global::StringTable.Get(40283));
		m_treeView.EnableItemEdit = true;
		m_treeView.ImageList = m_imageList;
		m_treeView.ItemTextProcessMode = (ItemTextProcessMode)3;
		m_treeView.Name = global::StringTable.Get(40283);
		m_treeView.ReadOnly = false;
		m_treeView.SelectedNode = null;
		m_treeView.ItemNotify += OnItemNotify;
		m_treeView.ItemDragAction += OnItemDrag;
		resources.ApplyResources(m_pnlBackground, global::StringTable.Get(40077));
		m_pnlBackground.Name = global::StringTable.Get(40077);
		resources.ApplyResources(this, global::StringTable.Get(40134));
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_mainPanel);
		Controls.Add(m_toolbar);
		Controls.Add(m_pnlBackground);
		Name = global::StringTable.Get(40136);
		m_mainPanel.ResumeLayout(false);
		ResumeLayout(false);
		PerformLayout();
	}
}
