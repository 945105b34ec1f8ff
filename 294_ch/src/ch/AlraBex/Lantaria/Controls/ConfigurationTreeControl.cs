using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Controls.ConfigurationTree;
using DevExpress.XtraBars;
using DevExpress.XtraTreeList;
using DevExpress.XtraTreeList.Nodes;

namespace ch.AlraBex.Lantaria.Controls
{
	public class ConfigurationTreeControl : UserControl, IConfigurationTree
	{
		private readonly ConfigurationTreeControlViewModel m_viewModel;
		private readonly TextBox m_treeFilter;
		private readonly TreeList m_treeList;
		private readonly TextBox m_gridFilter;
		private readonly DataGridView m_grid;
		private readonly SplitContainer m_splitContainer;
		private readonly ContextMenuStrip m_gridContextMenu;
		private IEnumerable<BarItem> m_dataEntitiesNodesContextMenuItems = Enumerable.Empty<BarItem>();
		private ConfigurationTreeNode m_hoveredTreeNode;
		private EntityGroupGridItem m_hoveredGridItem;

		public event EventHandler<IConfigurationTree, EventArgs> TreeEnterKeyPressed;

		public event EventHandler<IConfigurationTree, EventArgs> GridEntitiesEnterKeyPressed;

		public event EventHandler<IConfigurationTree, ConfigurationTreeNodeDoubleClickedEventArgs> TreeNodeDoubleClicked;

		public event EventHandler<IConfigurationTree, EntityNodeDoubleClickedEventArgs> EntityNodeDoubleClicked;

		public event EventHandler<IConfigurationTree, EventArgs> BeforeEntitiesNodeContextMenuPopup;

		public event EventHandler TreeFilterTextChanged;

		public event EventHandler GridFilterTextChanged;

		public event EventHandler GridFilterVisibilityChanged;

		public event EventHandler FilterResultChanged;

		public event EventHandler<EventArgs<ConfigurationTreeNode>> MouseEnteredConfigurationTreeNode;

		public event EventHandler MouseLeftConfigurationTreeNode;

		public event EventHandler<EventArgs<EntityGroupGridItem>> MouseEnteredDataEntitiesGridNode;

		public event EventHandler<EventArgs<EntityGroupGridItem>> MouseMovesOverDataEntitiesGridNode;

		public event EventHandler MouseLeftDataEntitiesGridNode;

		public ConfigurationTreeControl()
			: this(null)
		{
		}

		public ConfigurationTreeControl(ConfigurationTreeControlViewModel viewModel)
		{
			m_viewModel = viewModel ?? new ConfigurationTreeControlViewModel();

			m_treeFilter = new TextBox { Dock = DockStyle.Top };
			m_treeList = new TreeList { Dock = DockStyle.Fill };
			m_treeList.Columns.AddVisible("Name");
			m_treeList.OptionsView.ShowColumns = false;
			m_gridFilter = new TextBox { Dock = DockStyle.Top, Visible = false };
			m_grid = new DataGridView
			{
				Dock = DockStyle.Fill,
				AutoGenerateColumns = false,
				ReadOnly = true,
				AllowUserToAddRows = false,
				AllowUserToDeleteRows = false,
				RowHeadersVisible = false,
				SelectionMode = DataGridViewSelectionMode.FullRowSelect,
				AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill
			};
			m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(EntityGroupGridItem.Name), HeaderText = nameof(EntityGroupGridItem.Name) });
			m_grid.Columns.Add(new DataGridViewTextBoxColumn { DataPropertyName = nameof(EntityGroupGridItem.DataType), HeaderText = nameof(EntityGroupGridItem.DataType) });
			m_gridContextMenu = new ContextMenuStrip();
			m_grid.ContextMenuStrip = m_gridContextMenu;

			m_splitContainer = new SplitContainer { Dock = DockStyle.Fill, Orientation = Orientation.Horizontal };
			m_splitContainer.Panel1.Controls.Add(m_treeList);
			m_splitContainer.Panel1.Controls.Add(m_treeFilter);
			m_splitContainer.Panel2.Controls.Add(m_grid);
			m_splitContainer.Panel2.Controls.Add(m_gridFilter);
			Controls.Add(m_splitContainer);

			RelatedEntities = new BarSubItem { Name = nameof(RelatedEntities) };
			RelatedDataEntities = new BarSubItem { Name = nameof(RelatedDataEntities) };

			m_treeFilter.TextChanged += OnTreeFilterTextBoxTextChanged;
			m_gridFilter.TextChanged += OnGridFilterTextBoxTextChanged;
			m_treeList.SelectionChanged += OnTreeListSelectionChanged;
			m_treeList.DoubleClick += OnTreeListDoubleClick;
			m_treeList.KeyDown += OnTreeListKeyDown;
			m_treeList.MouseMove += OnTreeListMouseMove;
			m_treeList.MouseLeave += OnTreeListMouseLeave;
			m_grid.SelectionChanged += OnGridSelectionChanged;
			m_grid.CellDoubleClick += OnGridCellDoubleClick;
			m_grid.KeyDown += OnGridKeyDown;
			m_grid.CellMouseEnter += OnGridCellMouseEnter;
			m_grid.CellMouseMove += OnGridCellMouseMove;
			m_grid.MouseLeave += OnGridMouseLeave;
			m_grid.CellFormatting += OnGridCellFormatting;
			m_gridContextMenu.Opening += OnGridContextMenuOpening;

			m_viewModel.ModelChanged += OnViewModelModelChanged;
			m_viewModel.ConfigurationRootNodeChanged += OnViewModelConfigurationRootNodeChanged;
			m_viewModel.TreeFilterTextChanged += OnViewModelTreeFilterTextChanged;
			m_viewModel.GridFilterTextChanged += OnViewModelGridFilterTextChanged;
			m_viewModel.ShowGridFilterChanged += OnViewModelShowGridFilterChanged;
			m_viewModel.ShowSystemDataChanged += OnViewModelShowSystemDataChanged;
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public ConfigurationTreeControlViewModel ViewModel => m_viewModel;

		public bool AllowTreeMultiSelect
		{
			get { return m_treeList.OptionsSelection.MultiSelect; }
			set { m_treeList.OptionsSelection.MultiSelect = value; }
		}

		public bool AllowDataEntitiesGridMultiSelect
		{
			get { return m_grid.MultiSelect; }
			set { m_grid.MultiSelect = value; }
		}

		public bool ShowSystemData
		{
			get { return m_viewModel.ShowSystemData; }
			set { m_viewModel.ShowSystemData = value; }
		}

		public bool ShowGridFilter
		{
			get { return m_viewModel.ShowGridFilter; }
			set { m_viewModel.ShowGridFilter = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string TreeFilterText
		{
			get { return m_viewModel.TreeFilterText; }
			set { m_viewModel.TreeFilterText = value; }
		}

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public string GridFilterText
		{
			get { return m_viewModel.GridFilterText; }
			set { m_viewModel.GridFilterText = value; }
		}

		[Browsable(false)]
		public int? FilterMatchesCount => m_viewModel.FilterMatchesCount;

		[Browsable(false)]
		public bool HasDataEntities => m_viewModel.HasDataEntities;

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<Guid> HighlightedEntityIds
		{
			get
			{
				return m_viewModel.HighlightedEntityIds;
			}
			set
			{
				var ids = (value ?? Enumerable.Empty<Guid>()).ToList();
				m_viewModel.HighlightedEntityIds.Clear();
				m_viewModel.HighlightedEntityIds.AddRange(ids);
				foreach (var item in m_viewModel.EntityItems)
				{
					item.IsHighlighted = item.Entities.OfType<IConfigurationNode>().Any(e => ids.Contains(e.Id));
				}
				m_grid.Invalidate();
			}
		}

		[Browsable(false)]
		public IEnumerable<IConfigurationNode> SelectedConfigurationNodes => (m_viewModel.SelectedConfigurationTreeNodes ?? Enumerable.Empty<ConfigurationTreeNode>()).Select(n => n.ConfigurationNode).ToArray();

		[Browsable(false)]
		public IEnumerable<ILantariaEntity> SelectedEntities => m_viewModel.SelectedEntities ?? Enumerable.Empty<ILantariaEntity>();

		[Browsable(false)]
		[DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
		public IEnumerable<BarItem> DataEntitiesNodesContextMenuItems
		{
			get { return m_dataEntitiesNodesContextMenuItems; }
			set { m_dataEntitiesNodesContextMenuItems = value ?? Enumerable.Empty<BarItem>(); }
		}

		[Browsable(false)]
		public BarSubItem RelatedEntities { get; }

		[Browsable(false)]
		public BarSubItem RelatedDataEntities { get; }

		public void SetModel(ConfigurationTreeModel configurationTreeModel)
		{
			m_viewModel.Model = configurationTreeModel;
			RefreshConfiguration();
		}

		public void Clear()
		{
			m_viewModel.HandleClear();
			m_treeList.DataSource = null;
			RefreshGrid();
		}

		public ConfigurationTreeState GetState()
		{
			var expandedIds = m_treeList.GetExpandedTreeListNodes().Select(n => m_treeList.GetDataRecordByNode(n)).OfType<ConfigurationTreeNode>().Select(n => n.ConfigurationNode.Id).ToArray();
			var collapsedIds = m_treeList.GetCollapsedTreeListNodes().Select(n => m_treeList.GetDataRecordByNode(n)).OfType<ConfigurationTreeNode>().Select(n => n.ConfigurationNode.Id).ToArray();
			var selectedIds = SelectedConfigurationNodes.Select(n => n.Id).ToArray();
			var selectedEntityInfos = m_grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<EntityGroupGridItem>().Select(i => new DataEntitiesNodeInfo(i.Name, i.DataType)).ToArray();
			var gridTopRowIndex = m_grid.RowCount > 0 ? m_grid.FirstDisplayedScrollingRowIndex : 0;
			return new ConfigurationTreeState(TreeFilterText, ShowSystemData, selectedIds, expandedIds, collapsedIds, selectedEntityInfos, m_treeList.TopVisibleNodeIndex, gridTopRowIndex);
		}

		public void SetState(ConfigurationTreeState state)
		{
			if (state == null)
			{
				return;
			}

			ShowSystemData = state.ShowSystemData;
			TreeFilterText = state.FilterText;
			m_treeList.SetExpandedTreeNodes<ConfigurationTreeNode, Guid>(state.ExpandedTreeNodeIds, state.CollapsedTreeNodeIds, n => n.ConfigurationNode.Id);
			m_treeList.TopVisibleNodeIndex = state.TreeTopVisibleNodeIndex;
			if (state.GridTopRowIndex >= 0 && state.GridTopRowIndex < m_grid.RowCount)
			{
				m_grid.FirstDisplayedScrollingRowIndex = state.GridTopRowIndex;
			}
		}

		public void SelectDataEntities(IEnumerable<IDataEntity> dataEntities)
		{
			var entities = dataEntities.Cast<ILantariaEntity>().ToList();
			m_grid.ClearSelection();
			foreach (DataGridViewRow row in m_grid.Rows)
			{
				if (row.DataBoundItem is EntityGroupGridItem item && item.Entities.Any(entities.Contains))
				{
					row.Selected = true;
				}
			}
			m_viewModel.SelectedEntities = entities;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				m_viewModel.ModelChanged -= OnViewModelModelChanged;
				m_viewModel.ConfigurationRootNodeChanged -= OnViewModelConfigurationRootNodeChanged;
				m_viewModel.TreeFilterTextChanged -= OnViewModelTreeFilterTextChanged;
				m_viewModel.GridFilterTextChanged -= OnViewModelGridFilterTextChanged;
				m_viewModel.ShowGridFilterChanged -= OnViewModelShowGridFilterChanged;
				m_viewModel.ShowSystemDataChanged -= OnViewModelShowSystemDataChanged;
				m_viewModel.ClearEntityItems();
			}
			base.Dispose(disposing);
		}

		private void RefreshConfiguration()
		{
			this.InvokeIfRequired(() =>
			{
				m_viewModel.UpdateConfiguration();
				m_viewModel.ApplyFilterTextOnTreeNodes();
				m_treeList.DataSource = m_viewModel.Model == null ? null : m_viewModel.RootNode;
				m_treeList.RefreshDataSource();
				RefreshGrid();
				FilterResultChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private void RefreshGrid()
		{
			m_viewModel.UpdateEntityList();
			var filterText = GridFilterText;
			var items = string.IsNullOrEmpty(filterText)
				? m_viewModel.EntityItems.ToList()
				: m_viewModel.EntityItems.Where(i => i.Name != null && i.Name.IndexOf(filterText, StringComparison.CurrentCultureIgnoreCase) >= 0).ToList();
			m_grid.DataSource = new BindingList<EntityGroupGridItem>(items);
			m_grid.ClearSelection();
		}

		private IEnumerable<ILantariaEntity> GetSelectedGridEntities()
		{
			return m_grid.SelectedRows.Cast<DataGridViewRow>().Select(r => r.DataBoundItem).OfType<EntityGroupGridItem>().SelectMany(i => i.Entities).ToList();
		}

		private EntityGroupGridItem GetGridItem(int rowIndex)
		{
			return rowIndex >= 0 && rowIndex < m_grid.RowCount ? m_grid.Rows[rowIndex].DataBoundItem as EntityGroupGridItem : null;
		}

		private void OnTreeFilterTextBoxTextChanged(object sender, EventArgs e)
		{
			TreeFilterText = m_treeFilter.Text;
		}

		private void OnGridFilterTextBoxTextChanged(object sender, EventArgs e)
		{
			GridFilterText = m_gridFilter.Text;
		}

		private void OnTreeListSelectionChanged(object sender, EventArgs e)
		{
			m_viewModel.SelectedConfigurationTreeNodes = m_treeList.Selection.Select(n => m_treeList.GetDataRecordByNode(n)).OfType<ConfigurationTreeNode>().ToList();
			m_viewModel.UpdateSelectionState();
			RefreshGrid();
			m_viewModel.SelectedEntities = Enumerable.Empty<ILantariaEntity>();
		}

		private void OnTreeListDoubleClick(object sender, EventArgs e)
		{
			TreeNodeDoubleClicked?.Invoke(this, new ConfigurationTreeNodeDoubleClickedEventArgs(SelectedConfigurationNodes));
		}

		private void OnTreeListKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				TreeEnterKeyPressed?.Invoke(this, EventArgs.Empty);
				e.Handled = true;
			}
		}

		private void OnTreeListMouseMove(object sender, MouseEventArgs e)
		{
			var node = m_treeList.CalcHitInfo(e.Location).Node;
			var treeNode = node == null ? null : m_treeList.GetDataRecordByNode(node) as ConfigurationTreeNode;
			if (ReferenceEquals(treeNode, m_hoveredTreeNode))
			{
				return;
			}

			m_hoveredTreeNode = treeNode;
			if (treeNode == null)
			{
				MouseLeftConfigurationTreeNode?.Invoke(this, EventArgs.Empty);
			}
			else
			{
				MouseEnteredConfigurationTreeNode?.Invoke(this, new EventArgs<ConfigurationTreeNode>(treeNode));
			}
		}

		private void OnTreeListMouseLeave(object sender, EventArgs e)
		{
			if (m_hoveredTreeNode != null)
			{
				m_hoveredTreeNode = null;
				MouseLeftConfigurationTreeNode?.Invoke(this, EventArgs.Empty);
			}
		}

		private void OnGridSelectionChanged(object sender, EventArgs e)
		{
			m_viewModel.SelectedEntities = GetSelectedGridEntities();
			if (m_viewModel.Model != null)
			{
				m_viewModel.Model.SelectedEntities = m_viewModel.SelectedEntities.OfType<IDataEntity>().ToList();
			}
		}

		private void OnGridCellDoubleClick(object sender, DataGridViewCellEventArgs e)
		{
			var item = GetGridItem(e.RowIndex);
			if (item == null)
			{
				return;
			}

			m_viewModel.NotifyEntityNodeDoubleClicked(item.Entities);
			EntityNodeDoubleClicked?.Invoke(this, new EntityNodeDoubleClickedEventArgs(item.Entities));
		}

		private void OnGridKeyDown(object sender, KeyEventArgs e)
		{
			if (e.KeyCode == Keys.Enter)
			{
				GridEntitiesEnterKeyPressed?.Invoke(this, EventArgs.Empty);
				e.Handled = true;
			}
		}

		private void OnGridCellMouseEnter(object sender, DataGridViewCellEventArgs e)
		{
			var item = GetGridItem(e.RowIndex);
			if (item != null && !ReferenceEquals(item, m_hoveredGridItem))
			{
				m_hoveredGridItem = item;
				MouseEnteredDataEntitiesGridNode?.Invoke(this, new EventArgs<EntityGroupGridItem>(item));
			}
		}

		private void OnGridCellMouseMove(object sender, DataGridViewCellMouseEventArgs e)
		{
			var item = GetGridItem(e.RowIndex);
			if (item != null)
			{
				MouseMovesOverDataEntitiesGridNode?.Invoke(this, new EventArgs<EntityGroupGridItem>(item));
			}
		}

		private void OnGridMouseLeave(object sender, EventArgs e)
		{
			if (m_hoveredGridItem != null)
			{
				m_hoveredGridItem = null;
				MouseLeftDataEntitiesGridNode?.Invoke(this, EventArgs.Empty);
			}
		}

		private void OnGridCellFormatting(object sender, DataGridViewCellFormattingEventArgs e)
		{
			if (GetGridItem(e.RowIndex)?.IsHighlighted == true)
			{
				e.CellStyle.Font = new Font(m_grid.Font, FontStyle.Bold);
			}
		}

		private void OnGridContextMenuOpening(object sender, CancelEventArgs e)
		{
			if (!SelectedEntities.Any())
			{
				e.Cancel = true;
				return;
			}

			BeforeEntitiesNodeContextMenuPopup?.Invoke(this, EventArgs.Empty);

			m_gridContextMenu.Items.Clear();
			foreach (var barItem in DataEntitiesNodesContextMenuItems.Where(i => i.Visibility != BarItemVisibility.Never))
			{
				m_gridContextMenu.Items.Add(CreateMenuItem(barItem));
			}
		}

		private static ToolStripMenuItem CreateMenuItem(BarItem barItem)
		{
			var menuItem = new ToolStripMenuItem(barItem.Caption) { Enabled = barItem.Enabled, Tag = barItem };
			if (barItem is BarSubItem barSubItem)
			{
				foreach (var link in barSubItem.ItemLinks)
				{
					menuItem.DropDownItems.Add(CreateMenuItem(link.Item));
				}
			}
			else
			{
				menuItem.Click += (sender, args) => barItem.PerformClick();
			}
			return menuItem;
		}

		private void OnViewModelModelChanged(object sender, EventArgs e)
		{
			RefreshConfiguration();
		}

		private void OnViewModelConfigurationRootNodeChanged(ConfigurationTreeModel model, EventArgs args)
		{
			RefreshConfiguration();
		}

		private void OnViewModelTreeFilterTextChanged(object sender, string text)
		{
			this.InvokeIfRequired(() =>
			{
				if (m_treeFilter.Text != (text ?? string.Empty))
				{
					m_treeFilter.Text = text ?? string.Empty;
				}
				m_viewModel.ApplyFilterTextOnTreeNodes();
				m_treeList.RefreshDataSource();
				TreeFilterTextChanged?.Invoke(this, EventArgs.Empty);
				FilterResultChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private void OnViewModelGridFilterTextChanged(object sender, string text)
		{
			this.InvokeIfRequired(() =>
			{
				if (m_gridFilter.Text != (text ?? string.Empty))
				{
					m_gridFilter.Text = text ?? string.Empty;
				}
				RefreshGrid();
				GridFilterTextChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private void OnViewModelShowGridFilterChanged(object sender, EventArgs e)
		{
			this.InvokeIfRequired(() =>
			{
				m_gridFilter.Visible = m_viewModel.ShowGridFilter;
				GridFilterVisibilityChanged?.Invoke(this, EventArgs.Empty);
			});
		}

		private void OnViewModelShowSystemDataChanged(object sender, EventArgs e)
		{
			RefreshConfiguration();
		}
	}
}
