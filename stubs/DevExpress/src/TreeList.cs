// Stand-in for DevExpress.XtraTreeList: a multi-column tree list shown through a Windows Forms TreeView
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.Utils.Drawing;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Drawing;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraEditors.ViewInfo;
using DevExpress.XtraTreeList.Columns;
using DevExpress.XtraTreeList.Menu;
using DevExpress.XtraTreeList.Nodes;
using DevExpress.XtraTreeList.Nodes.Operations;
using DevExpress.XtraTreeList.ViewInfo;

namespace DevExpress.XtraTreeList
{
	public enum TreeListState
	{
		Regular,
		Editing,
		ColumnDragging,
		ColumnSizing,
		NodeDragging,
		NodePressed
	}

	public enum DrawFocusRectStyle
	{
		None,
		CellFocus,
		RowFocus,
		RowFullFocus
	}

	public enum ShowFilterPanelMode
	{
		Default,
		ShowAlways,
		Never
	}

	public enum FilterPopupMode
	{
		Default,
		List,
		CheckedList,
		Date,
		DateSmart,
		Excel
	}

	public enum TreeListEditorShowMode
	{
		Default,
		MouseDown,
		MouseUp,
		Click,
		MouseDownFocused,
		DoubleClick
	}

	public enum NodeChangeTypeEnum
	{
		Add,
		Remove,
		Expanded,
		Collapsed,
		CheckedState,
		Selected,
		Tag,
		ImageIndex,
		SelectImageIndex,
		StateImageIndex,
		Visible,
		HasChildren,
		User1
	}

	public enum HitInfoType
	{
		None,
		Empty,
		Cell,
		Row,
		Column,
		ColumnButton,
		Button,
		NodeCheckBox,
		StateImage,
		SelectImage,
		RowIndent,
		RowIndicator
	}

	public class TreeListOptionsView
	{
		public bool ShowIndicator { get; set; } = true;

		public bool ShowRoot { get; set; } = true;

		public bool ShowCheckBoxes { get; set; }

		public bool ShowColumns { get; set; } = true;

		public bool ShowHorzLines { get; set; } = true;

		public bool ShowVertLines { get; set; } = true;

		public bool ShowIndentAsRowStyle { get; set; }

		public bool AutoWidth { get; set; } = true;

		public bool ShowButtons { get; set; } = true;

		public bool ShowFocusedFrame { get; set; } = true;

		public bool EnableAppearanceEvenRow { get; set; }

		public bool EnableAppearanceOddRow { get; set; }

		public bool ShowAutoFilterRow { get; set; }

		public DrawFocusRectStyle FocusRectStyle { get; set; } = DrawFocusRectStyle.CellFocus;

		public ShowFilterPanelMode ShowFilterPanelMode { get; set; }

		public DefaultBoolean ShowTreeLines { get; set; }

		internal TreeList Owner { get; set; }
	}

	public partial class TreeListOptionsBehavior
	{
		public bool Editable { get; set; } = true;

		public bool ReadOnly { get; set; }

		public bool AllowExpandOnDblClick { get; set; } = true;

		public bool AllowIndeterminateCheckState { get; set; }

		public bool AllowRecursiveNodeChecking { get; set; }

		public bool EnableFiltering { get; set; }

		public bool AutoChangeParent { get; set; } = true;

		public bool ImmediateEditor { get; set; } = true;

		public bool PopulateServiceColumns { get; set; }

		public TreeListEditorShowMode EditorShowMode { get; set; }
	}

	public class TreeListOptionsSelection
	{
		public bool MultiSelect { get; set; }

		public bool EnableAppearanceFocusedCell { get; set; } = true;

		public bool EnableAppearanceFocusedRow { get; set; } = true;

		public bool InvertSelection { get; set; }

		public bool UseIndicatorForSelection { get; set; }
	}

	public partial class TreeListOptionsFilter
	{
		public bool AllowFilter { get; set; } = true;

		public bool AllowAutoFilter { get; set; } = true;

		public bool AllowFilterEditor { get; set; } = true;

		public bool ImmediateUpdateAutoFilter { get; set; } = true;

		public bool ImmediateUpdatePopupDateFilter { get; set; } = true;

		public bool ShowAllValuesInCheckedFilterPopup { get; set; } = true;

		public FilterPopupMode FilterPopupMode { get; set; }

		public FilterMode FilterMode { get; set; }
	}

	public enum FilterMode
	{
		Default,
		Standard,
		Smart,
		Extended,
		ParentBranch,
		EntireBranch,
		Matches
	}

	public class TreeListOptionsMenu
	{
		public bool EnableColumnMenu { get; set; } = true;

		public bool EnableFooterMenu { get; set; } = true;

		public bool EnableNodeMenu { get; set; } = true;

		public bool ShowAutoFilterRowItem { get; set; } = true;

		public bool ShowExpandCollapseItems { get; set; } = true;
	}

	public class TreeListOptionsLayout
	{
		public bool AddNewColumns { get; set; } = true;

		public bool StoreAppearance { get; set; }
	}

	public class TreeListOptionsPrint
	{
		public bool UsePrintStyles { get; set; } = true;

		public bool PrintTree { get; set; } = true;

		public bool PrintHorzLines { get; set; }

		public bool PrintVertLines { get; set; }
	}

	public class TreeListOptionsCustomization
	{
		public bool AllowSort { get; set; } = true;

		public bool AllowFilter { get; set; } = true;

		public bool AllowColumnMoving { get; set; } = true;

		public bool AllowColumnResizing { get; set; } = true;

		public bool AllowQuickHideColumns { get; set; } = true;
	}

	public class TreeListAppearanceCollection
	{
		public AppearanceObject Empty { get; } = new AppearanceObject();

		public AppearanceObject Row { get; } = new AppearanceObject();

		public AppearanceObject EvenRow { get; } = new AppearanceObject();

		public AppearanceObject OddRow { get; } = new AppearanceObject();

		public AppearanceObject FocusedRow { get; } = new AppearanceObject();

		public AppearanceObject FocusedCell { get; } = new AppearanceObject();

		public AppearanceObject SelectedRow { get; } = new AppearanceObject();

		public AppearanceObject HideSelectionRow { get; } = new AppearanceObject();

		public AppearanceObject HeaderPanel { get; } = new AppearanceObject();

		public AppearanceObject TreeLine { get; } = new AppearanceObject();

		public AppearanceObject HorzLine { get; } = new AppearanceObject();

		public AppearanceObject VertLine { get; } = new AppearanceObject();

		public AppearanceOptions Options { get; } = new AppearanceOptions();
	}

	public class NodeEventArgs : EventArgs
	{
		public NodeEventArgs(TreeListNode node)
		{
			Node = node;
		}

		public TreeListNode Node { get; }
	}

	public delegate void NodeEventHandler(object sender, NodeEventArgs e);

	public class FocusedNodeChangedEventArgs : NodeEventArgs
	{
		public FocusedNodeChangedEventArgs(TreeListNode oldNode, TreeListNode node)
			: base(node)
		{
			OldNode = oldNode;
		}

		public TreeListNode OldNode { get; }
	}

	public delegate void FocusedNodeChangedEventHandler(object sender, FocusedNodeChangedEventArgs e);

	public class BeforeFocusNodeEventArgs : FocusedNodeChangedEventArgs
	{
		public BeforeFocusNodeEventArgs(TreeListNode oldNode, TreeListNode node)
			: base(oldNode, node)
		{
		}

		public bool CanFocus { get; set; } = true;
	}

	public class NodeChangedEventArgs : NodeEventArgs
	{
		public NodeChangedEventArgs(TreeListNode node, NodeChangeTypeEnum changeType)
			: base(node)
		{
			ChangeType = changeType;
		}

		public NodeChangeTypeEnum ChangeType { get; }
	}

	public delegate void NodeChangedEventHandler(object sender, NodeChangedEventArgs e);

	public class CheckNodeEventArgs : NodeEventArgs
	{
		public CheckNodeEventArgs(TreeListNode node, CheckState prevState, CheckState state)
			: base(node)
		{
			PrevState = prevState;
			State = state;
		}

		public CheckState PrevState { get; }

		public CheckState State { get; set; }

		public bool CanCheck { get; set; } = true;
	}

	public delegate void CheckNodeEventHandler(object sender, CheckNodeEventArgs e);

	public class BeforeExpandEventArgs : NodeEventArgs
	{
		public BeforeExpandEventArgs(TreeListNode node)
			: base(node)
		{
		}

		public bool CanExpand { get; set; } = true;
	}

	public class FilterNodeEventArgs : NodeEventArgs
	{
		public FilterNodeEventArgs(TreeListNode node)
			: base(node)
		{
		}

		public bool Handled { get; set; }
	}

	public delegate void FilterNodeEventHandler(object sender, FilterNodeEventArgs e);

	public class GetStateImageEventArgs : NodeEventArgs
	{
		public GetStateImageEventArgs(TreeListNode node)
			: base(node)
		{
			NodeImageIndex = node.StateImageIndex;
		}

		public int NodeImageIndex { get; set; }
	}

	public delegate void GetStateImageEventHandler(object sender, GetStateImageEventArgs e);

	public class GetSelectImageEventArgs : GetStateImageEventArgs
	{
		public GetSelectImageEventArgs(TreeListNode node, bool focusedNode)
			: base(node)
		{
			FocusedNode = focusedNode;
			NodeImageIndex = focusedNode ? node.SelectImageIndex : node.ImageIndex;
		}

		public bool FocusedNode { get; }
	}

	public class GetCustomNodeCellStyleEventArgs : NodeEventArgs
	{
		public GetCustomNodeCellStyleEventArgs(TreeListColumn column, TreeListNode node, AppearanceObject appearance)
			: base(node)
		{
			Column = column;
			Appearance = appearance;
		}

		public TreeListColumn Column { get; }

		public AppearanceObject Appearance { get; }
	}

	public delegate void GetCustomNodeCellStyleEventHandler(object sender, GetCustomNodeCellStyleEventArgs e);

	public class CustomDrawEventArgs : EventArgs
	{
		public CustomDrawEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance)
		{
			Cache = cache;
			Bounds = bounds;
			Appearance = appearance;
		}

		public GraphicsCache Cache { get; }

		public Graphics Graphics => Cache?.Graphics;

		public Rectangle Bounds { get; }

		public AppearanceObject Appearance { get; }

		public bool Handled { get; set; }
	}

	public class CustomDrawNodeCellEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeCellEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node, TreeListColumn column, BaseEditViewInfo editViewInfo, BaseEditPainter editPainter)
			: base(cache, bounds, appearance)
		{
			Node = node;
			Column = column;
			EditViewInfo = editViewInfo;
			EditPainter = editPainter;
		}

		public TreeListNode Node { get; }

		public TreeListColumn Column { get; }

		public BaseEditViewInfo EditViewInfo { get; }

		public BaseEditPainter EditPainter { get; }

		public object CellValue => Node?.GetValue(Column);

		public string CellText { get; set; }
	}

	public delegate void CustomDrawNodeCellEventHandler(object sender, CustomDrawNodeCellEventArgs e);

	public class CustomDrawNodeCheckBoxEventArgs : CustomDrawEventArgs
	{
		public CustomDrawNodeCheckBoxEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListNode node)
			: base(cache, bounds, appearance)
		{
			Node = node;
		}

		public TreeListNode Node { get; }

		public ObjectInfoArgs ObjectArgs { get; set; }
	}

	public delegate void CustomDrawNodeCheckBoxEventHandler(object sender, CustomDrawNodeCheckBoxEventArgs e);

	public class CustomDrawColumnHeaderEventArgs : CustomDrawEventArgs
	{
		public CustomDrawColumnHeaderEventArgs(GraphicsCache cache, Rectangle bounds, AppearanceObject appearance, TreeListColumn column)
			: base(cache, bounds, appearance)
		{
			Column = column;
		}

		public TreeListColumn Column { get; }
	}

	public delegate void CustomDrawColumnHeaderEventHandler(object sender, CustomDrawColumnHeaderEventArgs e);

	public class CellValueChangedEventArgs : NodeEventArgs
	{
		public CellValueChangedEventArgs(TreeListColumn column, TreeListNode node, object value)
			: base(node)
		{
			Column = column;
			Value = value;
		}

		public TreeListColumn Column { get; }

		public object Value { get; set; }
	}

	public delegate void CellValueChangedEventHandler(object sender, CellValueChangedEventArgs e);

	public class GetCustomSummaryValueEventArgs : EventArgs
	{
	}

	public class CompareNodeValuesEventArgs : EventArgs
	{
		public CompareNodeValuesEventArgs(TreeListNode node1, TreeListNode node2, object value1, object value2, TreeListColumn column, SortOrder sortOrder)
		{
			Node1 = node1;
			Node2 = node2;
			NodeValue1 = value1;
			NodeValue2 = value2;
			Column = column;
			SortOrder = sortOrder;
		}

		public TreeListNode Node1 { get; }

		public TreeListNode Node2 { get; }

		public object NodeValue1 { get; }

		public object NodeValue2 { get; }

		public TreeListColumn Column { get; }

		public SortOrder SortOrder { get; }

		public int Result { get; set; }
	}

	public delegate void CompareNodeValuesEventHandler(object sender, CompareNodeValuesEventArgs e);

	public class PopupMenuShowingEventArgs : EventArgs
	{
		public PopupMenuShowingEventArgs(TreeListMenu menu, Point point, TreeListHitInfo hitInfo)
		{
			Menu = menu;
			Point = point;
			HitInfo = hitInfo;
		}

		public TreeListMenu Menu { get; }

		public Point Point { get; }

		public TreeListHitInfo HitInfo { get; }

		public bool Allow { get; set; } = true;
	}

	public delegate void PopupMenuShowingEventHandler(object sender, PopupMenuShowingEventArgs e);

	public class TreeListHitInfo
	{
		public HitInfoType HitInfoType { get; set; }

		public TreeListNode Node { get; set; }

		public TreeListColumn Column { get; set; }

		public Point MousePoint { get; set; }

		public bool InRow => Node != null;

		public bool InRowCell => HitInfoType == HitInfoType.Cell;

		public bool InColumn => HitInfoType == HitInfoType.Column;
	}

	public class VirtualTreeGetChildNodesInfo
	{
		public VirtualTreeGetChildNodesInfo(object node)
		{
			Node = node;
		}

		public object Node { get; }

		public IEnumerable Children { get; set; }
	}

	public class VirtualTreeGetCellValueInfo
	{
		public VirtualTreeGetCellValueInfo(object node, TreeListColumn column)
		{
			Node = node;
			Column = column;
		}

		public object Node { get; }

		public TreeListColumn Column { get; }

		public object CellData { get; set; }
	}

	public class VirtualTreeSetCellValueInfo
	{
		public VirtualTreeSetCellValueInfo(object oldValue, object newValue, object node, TreeListColumn column)
		{
			OldCellData = oldValue;
			NewCellData = newValue;
			Node = node;
			Column = column;
		}

		public object OldCellData { get; }

		public object NewCellData { get; }

		public object Node { get; }

		public TreeListColumn Column { get; }

		public bool Cancel { get; set; }
	}

	public class TreeListMultiSelection : IEnumerable<TreeListNode>
	{
		private readonly List<TreeListNode> m_nodes = new List<TreeListNode>();
		private readonly TreeList m_owner;

		internal TreeListMultiSelection(TreeList owner)
		{
			m_owner = owner;
		}

		public int Count => m_nodes.Count;

		public TreeListNode this[int index] => m_nodes[index];

		public void Add(TreeListNode node)
		{
			if (node != null && !m_nodes.Contains(node))
			{
				if (!m_owner.OptionsSelection.MultiSelect)
				{
					m_nodes.Clear();
				}
				m_nodes.Add(node);
				m_owner.OnSelectionChanged();
			}
		}

		public void Add(IEnumerable<TreeListNode> nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				Add(node);
			}
		}

		public void Remove(TreeListNode node)
		{
			if (m_nodes.Remove(node))
			{
				m_owner.OnSelectionChanged();
			}
		}

		public void Clear()
		{
			if (m_nodes.Count > 0)
			{
				m_nodes.Clear();
				m_owner.OnSelectionChanged();
			}
		}

		public bool Contains(TreeListNode node)
		{
			return m_nodes.Contains(node);
		}

		public void Set(IEnumerable<TreeListNode> nodes)
		{
			m_nodes.Clear();
			foreach (TreeListNode node in nodes)
			{
				if (node != null && !m_nodes.Contains(node))
				{
					m_nodes.Add(node);
				}
			}
			m_owner.OnSelectionChanged();
		}

		public void Set(TreeListNode node)
		{
			m_nodes.Clear();
			if (node != null)
			{
				m_nodes.Add(node);
			}
			m_owner.OnSelectionChanged();
		}

		internal void RemoveQuiet(TreeListNode node)
		{
			m_nodes.Remove(node);
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return m_nodes.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}

	public enum LineStyle
	{
		None,
		Percent50,
		Dark,
		Solid,
		Light,
		Wide,
		Large
	}

	public partial class TreeList : TreeView, ISupportInitialize
	{
		public interface IVirtualTreeListData
		{
			void VirtualTreeGetChildNodes(VirtualTreeGetChildNodesInfo info);

			void VirtualTreeGetCellValue(VirtualTreeGetCellValueInfo info);

			void VirtualTreeSetCellValue(VirtualTreeSetCellValueInfo info);
		}

		private readonly Dictionary<TreeListNode, TreeNode> m_viewNodes = new Dictionary<TreeListNode, TreeNode>();
		private object m_dataSource;
		private int m_updateCount;
		private bool m_syncing;
		private TreeListNode m_focusedNode;
		private int m_nextId;
		private CriteriaOperator m_filterCriteria;

		public TreeList()
		{
			Columns = new TreeListColumnCollection(this);
			Nodes = new TreeListNodes(this, null);
			Selection = new TreeListMultiSelection(this);
			NodesIterator = new TreeListNodesIterator(this);
			OptionsView = new TreeListOptionsView { Owner = this };
			OptionsBehavior = new TreeListOptionsBehavior();
			OptionsSelection = new TreeListOptionsSelection();
			OptionsFilter = new TreeListOptionsFilter();
			OptionsMenu = new TreeListOptionsMenu();
			OptionsLayout = new TreeListOptionsLayout();
			OptionsPrint = new TreeListOptionsPrint();
			OptionsCustomization = new TreeListOptionsCustomization();
			Appearance = new TreeListAppearanceCollection();
			LookAndFeel = new LookAndFeel.UserLookAndFeel(this);
			RepositoryItems = new RepositoryItemCollection();
			ViewInfo = new TreeListViewInfo(this);
			HideSelection = false;
			FullRowSelect = true;
			KeyFieldName = "ID";
			ParentFieldName = "ParentID";
		}

		public event FocusedNodeChangedEventHandler FocusedNodeChanged;

		public event NodeEventHandler AfterExpand;

		public event NodeEventHandler AfterCollapse;

		public event NodeEventHandler AfterCheckNode;

		public event CheckNodeEventHandler BeforeCheckNode;

		public event NodeChangedEventHandler NodeChanged;

		public event FilterNodeEventHandler FilterNode;

		public event GetStateImageEventHandler GetStateImage;

		public event GetStateImageEventHandler GetSelectImage;

		public event GetCustomNodeCellStyleEventHandler NodeCellStyle;

		public event GetCustomNodeCellEditEventHandler CustomNodeCellEdit;

		public new DevExpress.XtraEditors.Controls.BorderStyles BorderStyle
		{
			get
			{
				return base.BorderStyle == System.Windows.Forms.BorderStyle.None ? DevExpress.XtraEditors.Controls.BorderStyles.NoBorder : DevExpress.XtraEditors.Controls.BorderStyles.Default;
			}
			set
			{
				base.BorderStyle = value == DevExpress.XtraEditors.Controls.BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.Fixed3D;
			}
		}

		private CustomDrawNodeCellEventHandler m_customDrawNodeCell;

		public event CustomDrawNodeCellEventHandler CustomDrawNodeCell
		{
			add
			{
				m_customDrawNodeCell += value;
				DrawMode = TreeViewDrawMode.OwnerDrawText;
			}
			remove
			{
				m_customDrawNodeCell -= value;
			}
		}

		public event CustomDrawNodeCheckBoxEventHandler CustomDrawNodeCheckBox;

		public event CustomDrawColumnHeaderEventHandler CustomDrawColumnHeader;

		public event CellValueChangedEventHandler CellValueChanged;

		public event CellValueChangedEventHandler CellValueChanging;

		public event CompareNodeValuesEventHandler CompareNodeValues;

		public event PopupMenuShowingEventHandler PopupMenuShowing;

		public event EventHandler SelectionChanged;

		public event EventHandler ColumnFilterChanged;

		public event EventHandler ShownEditor;

		public event EventHandler HiddenEditor;

		public event EventHandler FilterChanged;

		[DesignerSerializationVisibility(DesignerSerializationVisibility.Content)]
		public TreeListColumnCollection Columns { get; }

		public new TreeListNodes Nodes { get; }

		public TreeListMultiSelection Selection { get; }

		public TreeListNodesIterator NodesIterator { get; }

		public TreeListOptionsView OptionsView { get; }

		public TreeListOptionsBehavior OptionsBehavior { get; }

		public TreeListOptionsSelection OptionsSelection { get; }

		public TreeListOptionsFilter OptionsFilter { get; }

		public TreeListOptionsMenu OptionsMenu { get; }

		public TreeListOptionsLayout OptionsLayout { get; }

		public TreeListOptionsPrint OptionsPrint { get; }

		public TreeListOptionsCustomization OptionsCustomization { get; }

		public new TreeListAppearanceCollection Appearance { get; }

		public LookAndFeel.UserLookAndFeel LookAndFeel { get; }

		public RepositoryItemCollection RepositoryItems { get; }

		public TreeListViewInfo ViewInfo { get; }

		public IDXMenuManager MenuManager { get; set; }

		private ToolTipController m_toolTipController;

		public ToolTipController ToolTipController
		{
			get
			{
				return m_toolTipController;
			}
			set
			{
				m_toolTipController?.Detach(this);
				m_toolTipController = value;
				m_toolTipController?.Attach(this);
			}
		}

		public object StateImageList
		{
			get { return base.StateImageList; }
			set { base.StateImageList = ToImageList(value); }
		}

		public object SelectImageList
		{
			get { return ImageList; }
			set { ImageList = ToImageList(value); }
		}

		public string KeyFieldName { get; set; }

		public string ParentFieldName { get; set; }

		public object RootValue { get; set; }

		public string PreviewFieldName { get; set; }

		public int TreeLevelWidth
		{
			get { return Indent; }
			set { Indent = value; }
		}

		public int HorzScrollStep { get; set; }

		public int FixedLineWidth { get; set; }

		public int MinWidth { get; set; }

		public TreeListState State { get; internal set; }

		public DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection FormatConditions { get; } = new DevExpress.XtraTreeList.StyleFormatConditions.StyleFormatConditionCollection();

		public bool BestFitVisibleOnly { get; set; }

		public LineStyle TreeLineStyle
		{
			get { return ShowLines ? LineStyle.Percent50 : LineStyle.None; }
			set { ShowLines = value != LineStyle.None; }
		}

		public TreeListColumn FocusedColumn { get; set; }

		public BaseEdit ActiveEditor { get; private set; }

		public bool IsLockUpdate => m_updateCount > 0;

		public int TopVisibleNodeIndex
		{
			get
			{
				TreeNode top = TopNode;
				if (top == null)
				{
					return 0;
				}
				TreeListNode node = FindModelNode(top);
				return node == null ? 0 : GetVisibleIndexByNode(node);
			}
			set
			{
				TreeListNode node = GetNodeByVisibleIndex(value);
				TreeNode viewNode;
				if (node != null && m_viewNodes.TryGetValue(node, out viewNode))
				{
					TopNode = viewNode;
				}
			}
		}

		public int VisibleNodesCount => GetVisibleNodes().Count;

		public int AllNodesCount => GetAllNodes().Count;

		public CriteriaOperator ActiveFilterCriteria
		{
			get
			{
				return m_filterCriteria;
			}
			set
			{
				m_filterCriteria = value;
				FilterNodes();
				ColumnFilterChanged?.Invoke(this, EventArgs.Empty);
				FilterChanged?.Invoke(this, EventArgs.Empty);
			}
		}

		public string ActiveFilterString
		{
			get { return CriteriaOperator.ToString(m_filterCriteria); }
			set { ActiveFilterCriteria = CriteriaOperator.Parse(value); }
		}

		public object DataSource
		{
			get
			{
				return m_dataSource;
			}
			set
			{
				m_dataSource = value;
				PopulateFromDataSource();
			}
		}

		public TreeListNode FocusedNode
		{
			get
			{
				return m_focusedNode;
			}
			set
			{
				SetFocusedNode(value);
			}
		}

		public void SetFocusedNode(TreeListNode node)
		{
			if (m_focusedNode == node)
			{
				return;
			}
			TreeListNode oldNode = m_focusedNode;
			m_focusedNode = node;
			if (!OptionsSelection.MultiSelect || node == null)
			{
				Selection.Set(node);
			}
			else
			{
				Selection.Add(node);
			}
			TreeNode viewNode;
			if (node != null && m_viewNodes.TryGetValue(node, out viewNode) && SelectedNode != viewNode)
			{
				m_syncing = true;
				try
				{
					SelectedNode = viewNode;
				}
				finally
				{
					m_syncing = false;
				}
			}
			FocusedNodeChanged?.Invoke(this, new FocusedNodeChangedEventArgs(oldNode, node));
		}

		public new void BeginUpdate()
		{
			m_updateCount++;
			base.BeginUpdate();
		}

		public new void EndUpdate()
		{
			base.EndUpdate();
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				RebuildView();
			}
		}

		public void BeginUnboundLoad()
		{
			BeginUpdate();
		}

		public void EndUnboundLoad()
		{
			EndUpdate();
		}

		public void BeginInit()
		{
			m_updateCount++;
		}

		public void EndInit()
		{
			if (--m_updateCount <= 0)
			{
				m_updateCount = 0;
				RebuildView();
			}
		}

		public void BeginSort()
		{
			BeginUpdate();
		}

		public void EndSort()
		{
			EndUpdate();
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode)
		{
			return AppendNode(nodeData, parentNode, null);
		}

		public TreeListNode AppendNode(object nodeData, TreeListNode parentNode, object tag)
		{
			TreeListNode node = CreateNode(m_nextId++, parentNode == null ? Nodes : parentNode.Nodes, tag);
			object[] values = nodeData as object[];
			if (values != null)
			{
				for (int i = 0; i < values.Length && i < Columns.Count; i++)
				{
					node.SetValueQuiet(Columns[i], values[i]);
				}
			}
			else if (nodeData != null)
			{
				node.DataRecord = nodeData;
			}
			(parentNode == null ? Nodes : parentNode.Nodes).AddQuiet(node);
			OnStructureChanged(node, NodeChangeTypeEnum.Add);
			return node;
		}

		public TreeListNode AppendNode(object nodeData, int parentNodeId)
		{
			return AppendNode(nodeData, FindNodeByID(parentNodeId));
		}

		public void DeleteNode(TreeListNode node)
		{
			if (node == null)
			{
				return;
			}
			TreeListNodes owner = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
			owner.Remove(node);
		}

		public void ClearNodes()
		{
			Nodes.Clear();
		}

		public void ExpandAll()
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				node.Expanded = true;
			}
		}

		public new void CollapseAll()
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				node.Expanded = false;
			}
		}

		public void ExpandToLevel(int level)
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				node.Expanded = node.Level < level;
			}
		}

		public void CheckAll()
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				node.CheckState = CheckState.Checked;
			}
		}

		public void UncheckAll()
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				node.CheckState = CheckState.Unchecked;
			}
		}

		public void SetNodeCheckState(TreeListNode node, CheckState state)
		{
			SetNodeCheckState(node, state, false);
		}

		public void SetNodeCheckState(TreeListNode node, CheckState state, bool recursive)
		{
			if (node == null)
			{
				return;
			}
			node.CheckState = state;
			if (recursive)
			{
				foreach (TreeListNode child in node.Nodes)
				{
					SetNodeCheckState(child, state, true);
				}
			}
		}

		public List<TreeListNode> GetAllCheckedNodes()
		{
			return GetAllNodes().Where(n => n.Checked).ToList();
		}

		public object GetDataRecordByNode(TreeListNode node)
		{
			return node?.DataRecord;
		}

		public TreeListNode FindNodeByID(int id)
		{
			return GetAllNodes().FirstOrDefault(n => n.Id == id);
		}

		public TreeListNode FindNodeByFieldValue(string fieldName, object value)
		{
			TreeListColumn column = Columns[fieldName];
			return GetAllNodes().FirstOrDefault(n => Equals(column != null ? n.GetValue(column) : n.GetValue(fieldName), value));
		}

		public TreeListNode FindNodeByKeyID(object keyID)
		{
			return FindNodeByFieldValue(KeyFieldName, keyID);
		}

		public TreeListNode FindNode(Predicate<TreeListNode> match)
		{
			return GetAllNodes().FirstOrDefault(n => match(n));
		}

		public int GetVisibleIndexByNode(TreeListNode node)
		{
			return GetVisibleNodes().IndexOf(node);
		}

		public TreeListNode GetNodeByVisibleIndex(int index)
		{
			List<TreeListNode> nodes = GetVisibleNodes();
			return index >= 0 && index < nodes.Count ? nodes[index] : null;
		}

		public int GetNodeIndex(TreeListNode node)
		{
			return node == null ? -1 : (node.ParentNode == null ? Nodes : node.ParentNode.Nodes).IndexOf(node);
		}

		public void SetNodeIndex(TreeListNode node, int index)
		{
			if (node == null)
			{
				return;
			}
			TreeListNodes owner = node.ParentNode == null ? Nodes : node.ParentNode.Nodes;
			owner.Move(node, index);
			OnStructureChanged(node, NodeChangeTypeEnum.Add);
		}

		public void MoveNode(TreeListNode sourceNode, TreeListNode destinationNode)
		{
			if (sourceNode == null)
			{
				return;
			}
			TreeListNodes owner = sourceNode.ParentNode == null ? Nodes : sourceNode.ParentNode.Nodes;
			owner.RemoveQuiet(sourceNode);
			TreeListNodes target = destinationNode == null ? Nodes : destinationNode.Nodes;
			sourceNode.Reparent(target);
			target.AddQuiet(sourceNode);
			OnStructureChanged(sourceNode, NodeChangeTypeEnum.Add);
		}

		public void BestFitColumns()
		{
			foreach (TreeListColumn column in Columns)
			{
				column.BestFit();
			}
		}

		public void BestFitColumns(bool applyAutoWidth)
		{
			BestFitColumns();
		}

		public void FilterNodes()
		{
			foreach (TreeListNode node in GetAllNodes())
			{
				FilterNodeEventArgs args = new FilterNodeEventArgs(node);
				FilterNode?.Invoke(this, args);
				if (!args.Handled && m_filterCriteria != null)
				{
					node.Visible = m_filterCriteria.Fit(delegate(string name)
					{
						TreeListColumn column = Columns[name];
						return column != null ? node.GetValue(column) : node.GetValue(name);
					});
				}
				else if (!args.Handled)
				{
					node.Visible = true;
				}
			}
			RebuildView();
		}

		public void ClearColumnsFilter()
		{
			ActiveFilterCriteria = null;
		}

		public void RefreshDataSource()
		{
			PopulateFromDataSource();
		}

		public void RefreshNode(TreeListNode node)
		{
			UpdateViewNode(node);
		}

		public void RefreshCell(TreeListNode node, TreeListColumn column)
		{
			UpdateViewNode(node);
		}

		public void LayoutChanged()
		{
			RebuildView();
		}

		public void PostEditor()
		{
		}

		public void CloseEditor()
		{
		}

		public void ShowEditor()
		{
			if (CustomNodeCellEdit != null && FocusedNode != null && FocusedColumn != null)
			{
				CustomNodeCellEdit(this, new GetCustomNodeCellEditEventArgs(FocusedColumn, FocusedNode, FocusedColumn.ColumnEdit));
			}
			ShownEditor?.Invoke(this, EventArgs.Empty);
		}

		public void HideEditor()
		{
			HiddenEditor?.Invoke(this, EventArgs.Empty);
		}

		public void MakeNodeVisible(TreeListNode node)
		{
			TreeNode viewNode;
			if (node != null && m_viewNodes.TryGetValue(node, out viewNode))
			{
				viewNode.EnsureVisible();
			}
		}

		public TreeListHitInfo CalcHitInfo(Point point)
		{
			TreeListHitInfo info = new TreeListHitInfo { MousePoint = point, HitInfoType = HitInfoType.Empty };
			TreeViewHitTestInfo hit = HitTest(point);
			if (hit.Node != null)
			{
				info.Node = FindModelNode(hit.Node);
				info.Column = Columns.VisibleColumns.FirstOrDefault();
				switch (hit.Location)
				{
					case TreeViewHitTestLocations.StateImage:
						info.HitInfoType = OptionsView.ShowCheckBoxes ? HitInfoType.NodeCheckBox : HitInfoType.StateImage;
						break;
					case TreeViewHitTestLocations.Image:
						info.HitInfoType = HitInfoType.SelectImage;
						break;
					case TreeViewHitTestLocations.PlusMinus:
						info.HitInfoType = HitInfoType.Button;
						break;
					case TreeViewHitTestLocations.Indent:
						info.HitInfoType = HitInfoType.RowIndent;
						break;
					case TreeViewHitTestLocations.Label:
						info.HitInfoType = HitInfoType.Cell;
						break;
					default:
						info.HitInfoType = HitInfoType.Row;
						break;
				}
			}
			return info;
		}

		public List<TreeListNode> GetNodeList()
		{
			return GetAllNodes();
		}

		internal List<TreeListNode> GetAllNodes()
		{
			List<TreeListNode> result = new List<TreeListNode>();
			CollectNodes(Nodes, result, false);
			return result;
		}

		internal List<TreeListNode> GetVisibleNodes()
		{
			List<TreeListNode> result = new List<TreeListNode>();
			CollectNodes(Nodes, result, true);
			return result;
		}

		private void CollectNodes(TreeListNodes nodes, List<TreeListNode> result, bool visibleOnly)
		{
			foreach (TreeListNode node in visibleOnly ? GetSortedNodes(nodes) : nodes.ToList())
			{
				if (visibleOnly && !node.Visible)
				{
					continue;
				}
				result.Add(node);
				if (!visibleOnly || node.Expanded)
				{
					CollectNodes(node.Nodes, result, visibleOnly);
				}
			}
		}

		private List<TreeListNode> GetSortedNodes(TreeListNodes nodes)
		{
			List<TreeListNode> list = nodes.ToList();
			List<TreeListColumn> sorted = Columns.Where(c => c.SortOrder != SortOrder.None).OrderBy(c => c.SortIndex < 0 ? int.MaxValue : c.SortIndex).ToList();
			if (sorted.Count == 0 || list.Count < 2)
			{
				return list;
			}
			List<int> order = Enumerable.Range(0, list.Count).ToList();
			order.Sort(delegate(int x, int y)
			{
				foreach (TreeListColumn column in sorted)
				{
					object value1 = list[x].GetValue(column);
					object value2 = list[y].GetValue(column);
					CompareNodeValuesEventArgs args = new CompareNodeValuesEventArgs(list[x], list[y], value1, value2, column, column.SortOrder);
					args.Result = Comparer.Default.Compare(value1, value2);
					if (CompareNodeValues != null && column.SortMode == XtraGrid.ColumnSortMode.Custom)
					{
						CompareNodeValues(this, args);
					}
					if (args.Result != 0)
					{
						return column.SortOrder == SortOrder.Descending ? -args.Result : args.Result;
					}
				}
				return x.CompareTo(y);
			});
			return order.Select(i => list[i]).ToList();
		}

		internal TreeListNode CreateNode(int id, TreeListNodes owner, object tag)
		{
			return new TreeListNode(id, owner) { Tag = tag };
		}

		internal void OnSelectionChanged()
		{
			SelectionChanged?.Invoke(this, EventArgs.Empty);
		}

		internal void OnStructureChanged(TreeListNode node, NodeChangeTypeEnum changeType)
		{
			if (changeType == NodeChangeTypeEnum.Remove)
			{
				if (node == m_focusedNode || (m_focusedNode != null && m_focusedNode.HasAsParent(node)))
				{
					SetFocusedNode(null);
				}
				Selection.RemoveQuiet(node);
			}
			NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, changeType));
			RebuildView();
		}

		internal void OnNodeChanged(TreeListNode node, NodeChangeTypeEnum changeType)
		{
			NodeChanged?.Invoke(this, new NodeChangedEventArgs(node, changeType));
			switch (changeType)
			{
				case NodeChangeTypeEnum.Expanded:
				case NodeChangeTypeEnum.Collapsed:
				{
					TreeNode viewNode;
					if (!m_syncing && m_viewNodes.TryGetValue(node, out viewNode))
					{
						m_syncing = true;
						try
						{
							if (node.Expanded)
							{
								viewNode.Expand();
							}
							else
							{
								viewNode.Collapse();
							}
						}
						finally
						{
							m_syncing = false;
						}
					}
					if (node.Expanded)
					{
						AfterExpand?.Invoke(this, new NodeEventArgs(node));
					}
					else
					{
						AfterCollapse?.Invoke(this, new NodeEventArgs(node));
					}
					break;
				}
				case NodeChangeTypeEnum.Visible:
					RebuildView();
					break;
				default:
					UpdateViewNode(node);
					break;
			}
		}

		internal bool RaiseBeforeCheckNode(TreeListNode node, CheckState prevState, ref CheckState state)
		{
			CheckNodeEventArgs args = new CheckNodeEventArgs(node, prevState, state);
			BeforeCheckNode?.Invoke(this, args);
			state = args.State;
			return args.CanCheck;
		}

		internal void RaiseAfterCheckNode(TreeListNode node)
		{
			AfterCheckNode?.Invoke(this, new NodeEventArgs(node));
		}

		internal void RaiseCellValueChanged(TreeListNode node, TreeListColumn column, object value)
		{
			CellValueChangedEventArgs args = new CellValueChangedEventArgs(column, node, value);
			CellValueChanging?.Invoke(this, args);
			CellValueChanged?.Invoke(this, args);
		}

		internal object GetVirtualCellValue(TreeListNode node, TreeListColumn column)
		{
			IVirtualTreeListData data = node.DataRecord as IVirtualTreeListData;
			if (data != null && column != null)
			{
				VirtualTreeGetCellValueInfo info = new VirtualTreeGetCellValueInfo(node.DataRecord, column);
				data.VirtualTreeGetCellValue(info);
				return info.CellData;
			}
			return null;
		}

		internal bool SetVirtualCellValue(TreeListNode node, TreeListColumn column, object oldValue, object value)
		{
			IVirtualTreeListData data = node.DataRecord as IVirtualTreeListData;
			if (data != null && column != null)
			{
				VirtualTreeSetCellValueInfo info = new VirtualTreeSetCellValueInfo(oldValue, value, node.DataRecord, column);
				data.VirtualTreeSetCellValue(info);
				return !info.Cancel;
			}
			return false;
		}

		internal int NextId()
		{
			return m_nextId++;
		}

		private static ImageList ToImageList(object images)
		{
			ImageCollection collection = images as ImageCollection;
			if (collection != null)
			{
				return collection.ImageList;
			}
			return images as ImageList;
		}

		private void PopulateFromDataSource()
		{
			BeginUpdate();
			try
			{
				Nodes.ClearQuiet();
				m_nextId = 0;
				IVirtualTreeListData root = m_dataSource as IVirtualTreeListData;
				if (root != null)
				{
					PopulateVirtual(root, Nodes);
				}
				else if (m_dataSource is DataTable table)
				{
					PopulateTable(table.DefaultView);
				}
				else if (m_dataSource is DataView view)
				{
					PopulateTable(view);
				}
				else if (m_dataSource is IEnumerable records && !(m_dataSource is string))
				{
					foreach (object record in records)
					{
						TreeListNode node = CreateNode(m_nextId++, Nodes, null);
						node.DataRecord = record;
						Nodes.AddQuiet(node);
					}
				}
				if (Columns.Count == 0 || OptionsLayout.AddNewColumns)
				{
					PopulateColumnsFromDataSource();
				}
			}
			finally
			{
				EndUpdate();
			}
			if (m_filterCriteria != null || FilterNode != null)
			{
				FilterNodes();
			}
			RaiseNodesReloaded();
		}

		private void PopulateVirtual(object parent, TreeListNodes owner)
		{
			IVirtualTreeListData data = parent as IVirtualTreeListData;
			if (data == null)
			{
				return;
			}
			VirtualTreeGetChildNodesInfo info = new VirtualTreeGetChildNodesInfo(parent);
			data.VirtualTreeGetChildNodes(info);
			if (info.Children == null)
			{
				return;
			}
			foreach (object child in info.Children)
			{
				TreeListNode node = CreateNode(m_nextId++, owner, null);
				node.DataRecord = child;
				owner.AddQuiet(node);
				PopulateVirtual(child, node.Nodes);
			}
		}

		private void PopulateTable(DataView view)
		{
			DataTable table = view.Table;
			bool hierarchical = table.Columns.Contains(KeyFieldName) && table.Columns.Contains(ParentFieldName);
			Dictionary<object, TreeListNode> byKey = new Dictionary<object, TreeListNode>();
			List<Tuple<TreeListNode, object>> pending = new List<Tuple<TreeListNode, object>>();
			foreach (DataRowView rowView in view)
			{
				TreeListNode node = CreateNode(m_nextId++, Nodes, null);
				node.DataRecord = rowView.Row;
				if (hierarchical)
				{
					object key = rowView.Row[KeyFieldName];
					if (key != null && key != DBNull.Value)
					{
						byKey[key] = node;
					}
					pending.Add(Tuple.Create(node, rowView.Row[ParentFieldName]));
				}
				else
				{
					Nodes.AddQuiet(node);
				}
			}
			foreach (Tuple<TreeListNode, object> item in pending)
			{
				TreeListNode parent;
				if (item.Item2 != null && item.Item2 != DBNull.Value && !Equals(item.Item2, RootValue) && byKey.TryGetValue(item.Item2, out parent) && parent != item.Item1)
				{
					item.Item1.Reparent(parent.Nodes);
					parent.Nodes.AddQuiet(item.Item1);
				}
				else
				{
					Nodes.AddQuiet(item.Item1);
				}
			}
		}

		private void PopulateColumnsFromDataSource()
		{
			DataTable table = m_dataSource as DataTable ?? (m_dataSource as DataView)?.Table;
			if (table == null)
			{
				return;
			}
			foreach (DataColumn dataColumn in table.Columns)
			{
				if (Columns[dataColumn.ColumnName] == null && dataColumn.ColumnName != KeyFieldName && dataColumn.ColumnName != ParentFieldName)
				{
					TreeListColumn column = Columns.Add();
					column.FieldName = dataColumn.ColumnName;
					column.Caption = dataColumn.Caption;
					column.Visible = Columns.Count == 1;
				}
			}
		}

		internal TreeListNode FindModelNode(TreeNode viewNode)
		{
			return viewNode?.Tag as TreeListNode;
		}

		internal string GetNodeText(TreeListNode node)
		{
			List<string> parts = new List<string>();
			foreach (TreeListColumn column in Columns.VisibleColumns)
			{
				string text = GetCellText(node, column);
				if (!string.IsNullOrEmpty(text))
				{
					parts.Add(text);
				}
			}
			if (parts.Count == 0)
			{
				object record = node.DataRecord;
				if (record != null && !(record is DataRow))
				{
					return record.ToString();
				}
			}
			return string.Join("    ", parts);
		}

		private static string GetCellText(TreeListNode node, TreeListColumn column)
		{
			object value = node.GetValue(column);
			return column.ColumnEdit != null ? column.ColumnEdit.GetDisplayText(value) : (value == null ? string.Empty : (string.IsNullOrEmpty(column.Format.FormatString) ? value.ToString() : column.Format.GetDisplayText(value)));
		}

		protected override void OnDrawNode(DrawTreeNodeEventArgs e)
		{
			base.OnDrawNode(e);
			TreeListNode node = FindModelNode(e.Node);
			if (m_customDrawNodeCell == null || node == null || e.Bounds.Width <= 0 || e.Bounds.Height <= 0)
			{
				e.DrawDefault = true;
				return;
			}
			bool selected = (e.State & TreeNodeStates.Selected) != 0;
			Font font = e.Node.NodeFont ?? Font;
			Color backColor = selected ? SystemColors.Highlight : (e.Node.BackColor.IsEmpty ? BackColor : e.Node.BackColor);
			Color foreColor = selected ? SystemColors.HighlightText : (e.Node.ForeColor.IsEmpty ? ForeColor : e.Node.ForeColor);
			using (SolidBrush brush = new SolidBrush(backColor))
			{
				e.Graphics.FillRectangle(brush, e.Bounds);
			}
			using (GraphicsCache cache = new GraphicsCache(e.Graphics))
			{
				int x = e.Bounds.X;
				foreach (TreeListColumn column in Columns.VisibleColumns)
				{
					string text = GetCellText(node, column);
					int width = TextRenderer.MeasureText(e.Graphics, (text ?? string.Empty) + "    ", font).Width;
					Rectangle bounds = new Rectangle(x, e.Bounds.Y, width, e.Bounds.Height);
					RepositoryItem item = column.ColumnEdit ?? new RepositoryItemTextEdit();
					BaseEditViewInfo viewInfo = item is RepositoryItemCheckEdit ? new CheckEditViewInfo(item, bounds) : new BaseEditViewInfo(item) { Bounds = bounds };
					viewInfo.EditValue = node.GetValue(column);
					AppearanceObject appearance = new AppearanceObject { Font = font, ForeColor = foreColor, BackColor = backColor };
					CustomDrawNodeCellEventArgs args = new CustomDrawNodeCellEventArgs(cache, bounds, appearance, node, column, viewInfo, new BaseEditPainter()) { CellText = text };
					m_customDrawNodeCell(this, args);
					if (!args.Handled)
					{
						TextRenderer.DrawText(e.Graphics, args.CellText, appearance.Font ?? font, bounds, appearance.ForeColor, TextFormatFlags.VerticalCenter | TextFormatFlags.Left | TextFormatFlags.NoPrefix);
					}
					x += width;
				}
			}
		}

		internal void RebuildView()
		{
			if (m_updateCount > 0 || IsDisposed)
			{
				return;
			}
			m_syncing = true;
			try
			{
				base.BeginUpdate();
				base.CheckBoxes = OptionsView.ShowCheckBoxes;
				base.ShowRootLines = OptionsView.ShowRoot;
				base.Nodes.Clear();
				m_viewNodes.Clear();
				AddViewNodes(Nodes, base.Nodes);
				base.EndUpdate();
				TreeNode focused;
				if (m_focusedNode != null && m_viewNodes.TryGetValue(m_focusedNode, out focused))
				{
					SelectedNode = focused;
				}
			}
			finally
			{
				m_syncing = false;
			}
		}

		private void AddViewNodes(TreeListNodes nodes, TreeNodeCollection target)
		{
			foreach (TreeListNode node in GetSortedNodes(nodes))
			{
				if (!node.Visible)
				{
					continue;
				}
				TreeNode viewNode = new TreeNode(GetNodeText(node)) { Tag = node };
				ApplyViewNode(node, viewNode);
				m_viewNodes[node] = viewNode;
				target.Add(viewNode);
				AddViewNodes(node.Nodes, viewNode.Nodes);
				if (node.Expanded)
				{
					viewNode.Expand();
				}
			}
		}

		private void ApplyViewNode(TreeListNode node, TreeNode viewNode)
		{
			viewNode.Checked = node.CheckState == CheckState.Checked;
			GetStateImageEventArgs stateArgs = new GetStateImageEventArgs(node);
			GetStateImage?.Invoke(this, stateArgs);
			if (stateArgs.NodeImageIndex >= 0 && !OptionsView.ShowCheckBoxes)
			{
				viewNode.StateImageIndex = stateArgs.NodeImageIndex;
			}
			GetStateImageEventArgs selectArgs = new GetSelectImageEventArgs(node, false);
			GetSelectImage?.Invoke(this, selectArgs);
			if (selectArgs.NodeImageIndex >= 0)
			{
				viewNode.ImageIndex = selectArgs.NodeImageIndex;
				viewNode.SelectedImageIndex = node.SelectImageIndex >= 0 ? node.SelectImageIndex : selectArgs.NodeImageIndex;
			}
			if (NodeCellStyle != null)
			{
				AppearanceObject appearance = new AppearanceObject();
				NodeCellStyle(this, new GetCustomNodeCellStyleEventArgs(Columns.VisibleColumns.FirstOrDefault(), node, appearance));
				if (appearance.Options.UseFont || appearance.Font != Control.DefaultFont)
				{
					viewNode.NodeFont = appearance.Font;
				}
				if (!appearance.ForeColor.IsEmpty)
				{
					viewNode.ForeColor = appearance.ForeColor;
				}
				if (!appearance.BackColor.IsEmpty)
				{
					viewNode.BackColor = appearance.BackColor;
				}
			}
		}

		internal void UpdateViewNode(TreeListNode node)
		{
			TreeNode viewNode;
			if (node == null || m_updateCount > 0 || !m_viewNodes.TryGetValue(node, out viewNode))
			{
				return;
			}
			m_syncing = true;
			try
			{
				viewNode.Text = GetNodeText(node);
				ApplyViewNode(node, viewNode);
			}
			finally
			{
				m_syncing = false;
			}
		}

		protected override void OnAfterSelect(TreeViewEventArgs e)
		{
			base.OnAfterSelect(e);
			if (!m_syncing)
			{
				SetFocusedNode(FindModelNode(e.Node));
			}
		}

		protected override void OnAfterExpand(TreeViewEventArgs e)
		{
			base.OnAfterExpand(e);
			if (!m_syncing)
			{
				TreeListNode node = FindModelNode(e.Node);
				if (node != null)
				{
					m_syncing = true;
					try
					{
						node.Expanded = true;
					}
					finally
					{
						m_syncing = false;
					}
				}
			}
		}

		protected override void OnAfterCollapse(TreeViewEventArgs e)
		{
			base.OnAfterCollapse(e);
			if (!m_syncing)
			{
				TreeListNode node = FindModelNode(e.Node);
				if (node != null)
				{
					m_syncing = true;
					try
					{
						node.Expanded = false;
					}
					finally
					{
						m_syncing = false;
					}
				}
			}
		}

		protected override void OnBeforeCheck(TreeViewCancelEventArgs e)
		{
			base.OnBeforeCheck(e);
			if (m_syncing)
			{
				return;
			}
			TreeListNode node = FindModelNode(e.Node);
			if (node != null)
			{
				CheckState state = node.CheckState == CheckState.Checked ? CheckState.Unchecked : CheckState.Checked;
				if (!RaiseBeforeCheckNode(node, node.CheckState, ref state))
				{
					e.Cancel = true;
				}
			}
		}

		protected override void OnAfterCheck(TreeViewEventArgs e)
		{
			base.OnAfterCheck(e);
			if (m_syncing)
			{
				return;
			}
			TreeListNode node = FindModelNode(e.Node);
			if (node != null)
			{
				node.SetCheckStateQuiet(e.Node.Checked ? CheckState.Checked : CheckState.Unchecked);
				if (OptionsBehavior.AllowRecursiveNodeChecking)
				{
					foreach (TreeListNode child in node.Nodes)
					{
						SetNodeCheckState(child, node.CheckState, true);
					}
				}
				RaiseAfterCheckNode(node);
				OnNodeChanged(node, NodeChangeTypeEnum.CheckedState);
			}
		}

		protected override void OnMouseUp(MouseEventArgs e)
		{
			base.OnMouseUp(e);
			if (e.Button == MouseButtons.Right && PopupMenuShowing != null)
			{
				TreeListHitInfo hitInfo = CalcHitInfo(e.Location);
				TreeListMenu menu = new TreeListMenu(this) { MenuType = hitInfo.Node != null ? TreeListMenuType.Node : TreeListMenuType.User };
				PopupMenuShowingEventArgs args = new PopupMenuShowingEventArgs(menu, e.Location, hitInfo);
				PopupMenuShowing(this, args);
				if (args.Allow && menu.Items.Count > 0)
				{
					menu.ShowPopup(this, e.Location);
				}
			}
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes
{
	public class TreeListNode
	{
		private readonly Dictionary<object, object> m_values = new Dictionary<object, object>();
		private bool m_expanded;
		private bool m_visible = true;
		private CheckState m_checkState;
		private object m_tag;

		public TreeListNode(int id, TreeListNodes owner)
		{
			Id = id;
			Owner = owner;
			Nodes = new TreeListNodes(owner?.TreeList, this);
		}

		public int Id { get; }

		public TreeListNodes Owner { get; private set; }

		public TreeListNodes Nodes { get; }

		public TreeList TreeList => Owner?.TreeList;

		public TreeListNode ParentNode => Owner?.ParentNode;

		public TreeListNode RootNode
		{
			get
			{
				TreeListNode node = this;
				while (node.ParentNode != null)
				{
					node = node.ParentNode;
				}
				return node;
			}
		}

		public int Level => ParentNode == null ? 0 : ParentNode.Level + 1;

		public bool HasChildren
		{
			get { return Nodes.Count > 0 || m_hasChildren; }
			set { m_hasChildren = value; }
		}

		private bool m_hasChildren;

		public int Index => Owner == null ? -1 : Owner.IndexOf(this);

		public TreeListNode FirstNode => Nodes.FirstNode;

		public TreeListNode LastNode => Nodes.LastNode;

		public TreeListNode NextNode
		{
			get
			{
				int index = Index;
				return Owner != null && index >= 0 && index + 1 < Owner.Count ? Owner[index + 1] : null;
			}
		}

		public TreeListNode PrevNode
		{
			get
			{
				int index = Index;
				return Owner != null && index > 0 ? Owner[index - 1] : null;
			}
		}

		public object DataRecord { get; internal set; }

		public object Tag
		{
			get
			{
				return m_tag;
			}
			set
			{
				m_tag = value;
				TreeList?.OnNodeChanged(this, NodeChangeTypeEnum.Tag);
			}
		}

		public bool Expanded
		{
			get
			{
				return m_expanded;
			}
			set
			{
				if (m_expanded != value)
				{
					m_expanded = value;
					TreeList?.OnNodeChanged(this, value ? NodeChangeTypeEnum.Expanded : NodeChangeTypeEnum.Collapsed);
				}
			}
		}

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible != value)
				{
					m_visible = value;
					TreeList?.OnNodeChanged(this, NodeChangeTypeEnum.Visible);
				}
			}
		}

		public bool Selected
		{
			get
			{
				return TreeList != null && TreeList.Selection.Contains(this);
			}
			set
			{
				if (TreeList == null)
				{
					return;
				}
				if (value)
				{
					TreeList.Selection.Add(this);
				}
				else
				{
					TreeList.Selection.Remove(this);
				}
			}
		}

		public bool Focused
		{
			get { return TreeList != null && TreeList.FocusedNode == this; }
			set
			{
				if (value && TreeList != null)
				{
					TreeList.FocusedNode = this;
				}
			}
		}

		public CheckState CheckState
		{
			get
			{
				return m_checkState;
			}
			set
			{
				if (m_checkState == value)
				{
					return;
				}
				m_checkState = value;
				TreeList?.OnNodeChanged(this, NodeChangeTypeEnum.CheckedState);
			}
		}

		public bool Checked
		{
			get { return CheckState == CheckState.Checked; }
			set { CheckState = value ? CheckState.Checked : CheckState.Unchecked; }
		}

		public int ImageIndex { get; set; } = -1;

		public int SelectImageIndex { get; set; } = -1;

		public int StateImageIndex { get; set; } = -1;

		public object this[object columnID]
		{
			get { return GetValue(columnID); }
			set { SetValue(columnID, value); }
		}

		public object GetValue(object columnID)
		{
			TreeListColumn column = ResolveColumn(columnID);
			string fieldName = column != null ? column.FieldName : columnID as string;
			DataRow row = DataRecord as DataRow;
			if (row != null && fieldName != null && row.Table.Columns.Contains(fieldName))
			{
				object value = row[fieldName];
				return value == DBNull.Value ? null : value;
			}
			if (DataRecord is TreeList.IVirtualTreeListData && column != null)
			{
				return TreeList.GetVirtualCellValue(this, column);
			}
			object key = (object)column ?? columnID;
			object result;
			if (key != null && m_values.TryGetValue(key, out result))
			{
				return result;
			}
			if (column != null && !string.IsNullOrEmpty(column.FieldName) && m_values.TryGetValue(column.FieldName, out result))
			{
				return result;
			}
			if (DataRecord != null && fieldName != null && !(DataRecord is DataRow))
			{
				System.Reflection.PropertyInfo property = DataRecord.GetType().GetProperty(fieldName);
				if (property != null && property.GetIndexParameters().Length == 0)
				{
					return property.GetValue(DataRecord, null);
				}
			}
			return null;
		}

		public string GetDisplayText(object columnID)
		{
			TreeListColumn column = ResolveColumn(columnID);
			object value = GetValue(columnID);
			if (column?.ColumnEdit != null)
			{
				return column.ColumnEdit.GetDisplayText(value);
			}
			return value == null ? string.Empty : value.ToString();
		}

		public void SetValue(object columnID, object value)
		{
			object oldValue = GetValue(columnID);
			SetValueQuiet(columnID, value, oldValue);
			TreeListColumn column = ResolveColumn(columnID);
			if (TreeList != null)
			{
				TreeList.RaiseCellValueChanged(this, column, value);
				TreeList.UpdateViewNode(this);
			}
		}

		internal void SetValueQuiet(object columnID, object value)
		{
			SetValueQuiet(columnID, value, null);
		}

		private void SetValueQuiet(object columnID, object value, object oldValue)
		{
			TreeListColumn column = ResolveColumn(columnID);
			string fieldName = column != null ? column.FieldName : columnID as string;
			DataRow row = DataRecord as DataRow;
			if (row != null && fieldName != null && row.Table.Columns.Contains(fieldName))
			{
				row[fieldName] = value ?? DBNull.Value;
				return;
			}
			if (DataRecord is TreeList.IVirtualTreeListData && column != null && TreeList.SetVirtualCellValue(this, column, oldValue, value))
			{
				return;
			}
			m_values[(object)column ?? columnID] = value;
		}

		internal void SetCheckStateQuiet(CheckState state)
		{
			m_checkState = state;
		}

		internal void Reparent(TreeListNodes owner)
		{
			Owner = owner;
			Nodes.SetTreeList(owner?.TreeList);
		}

		public bool HasAsParent(TreeListNode node)
		{
			TreeListNode parent = ParentNode;
			while (parent != null)
			{
				if (parent == node)
				{
					return true;
				}
				parent = parent.ParentNode;
			}
			return false;
		}

		public void ExpandAll()
		{
			Expanded = true;
			foreach (TreeListNode child in Nodes)
			{
				child.ExpandAll();
			}
		}

		public void CollapseAll()
		{
			foreach (TreeListNode child in Nodes)
			{
				child.CollapseAll();
			}
			Expanded = false;
		}

		public void CheckAll()
		{
			Checked = true;
			foreach (TreeListNode child in Nodes)
			{
				child.CheckAll();
			}
		}

		public void UncheckAll()
		{
			Checked = false;
			foreach (TreeListNode child in Nodes)
			{
				child.UncheckAll();
			}
		}

		private TreeListColumn ResolveColumn(object columnID)
		{
			TreeListColumn column = columnID as TreeListColumn;
			if (column != null)
			{
				return column;
			}
			TreeList treeList = TreeList;
			if (treeList == null)
			{
				return null;
			}
			if (columnID is string name)
			{
				return treeList.Columns[name];
			}
			if (columnID is int index && index >= 0 && index < treeList.Columns.Count)
			{
				return treeList.Columns[index];
			}
			return null;
		}
	}

	public class TreeListNodes : IEnumerable<TreeListNode>, IEnumerable
	{
		private readonly List<TreeListNode> m_nodes = new List<TreeListNode>();

		public TreeListNodes(TreeList treeList, TreeListNode parentNode)
		{
			TreeList = treeList;
			ParentNode = parentNode;
		}

		public TreeList TreeList { get; private set; }

		public TreeListNode ParentNode { get; }

		public int Count => m_nodes.Count;

		public TreeListNode this[int index] => m_nodes[index];

		public TreeListNode FirstNode => m_nodes.Count > 0 ? m_nodes[0] : null;

		public TreeListNode LastNode => m_nodes.Count > 0 ? m_nodes[m_nodes.Count - 1] : null;

		public TreeListNode Add(object nodeData)
		{
			if (TreeList != null)
			{
				return TreeList.AppendNode(nodeData, ParentNode);
			}
			TreeListNode node = new TreeListNode(m_nodes.Count, this);
			node.DataRecord = nodeData;
			m_nodes.Add(node);
			return node;
		}

		public void Remove(TreeListNode node)
		{
			if (m_nodes.Remove(node))
			{
				TreeList?.OnStructureChanged(node, NodeChangeTypeEnum.Remove);
			}
		}

		public void Clear()
		{
			if (m_nodes.Count == 0)
			{
				return;
			}
			List<TreeListNode> removed = m_nodes.ToList();
			m_nodes.Clear();
			if (TreeList != null)
			{
				foreach (TreeListNode node in removed)
				{
					TreeList.Selection.RemoveQuiet(node);
				}
				if (TreeList.FocusedNode != null && (removed.Contains(TreeList.FocusedNode) || removed.Any(n => TreeList.FocusedNode.HasAsParent(n))))
				{
					TreeList.SetFocusedNode(null);
				}
				TreeList.RebuildView();
			}
		}

		public int IndexOf(TreeListNode node)
		{
			return m_nodes.IndexOf(node);
		}

		public bool Contains(TreeListNode node)
		{
			return m_nodes.Contains(node);
		}

		public TreeListNode FindNode(Predicate<TreeListNode> match)
		{
			return m_nodes.Find(match);
		}

		internal void AddQuiet(TreeListNode node)
		{
			m_nodes.Add(node);
		}

		internal void RemoveQuiet(TreeListNode node)
		{
			m_nodes.Remove(node);
		}

		internal void ClearQuiet()
		{
			m_nodes.Clear();
		}

		internal void Move(TreeListNode node, int index)
		{
			if (m_nodes.Remove(node))
			{
				m_nodes.Insert(Math.Max(0, Math.Min(index, m_nodes.Count)), node);
			}
		}

		internal void SetTreeList(TreeList treeList)
		{
			TreeList = treeList;
			foreach (TreeListNode node in m_nodes)
			{
				node.Nodes.SetTreeList(treeList);
			}
		}

		public IEnumerator<TreeListNode> GetEnumerator()
		{
			return m_nodes.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraTreeList.Nodes.Operations
{
	public abstract class TreeListOperation
	{
		public abstract void Execute(TreeListNode node);

		public virtual bool NeedsVisitChildren(TreeListNode node)
		{
			return true;
		}

		public virtual bool CanContinueIteration(TreeListNode node)
		{
			return true;
		}

		public virtual bool NeedsFullIteration => true;

		public virtual void FinalizeOperation()
		{
		}
	}

	public class TreeListOperationAccumulateNodes : TreeListOperation
	{
		public List<TreeListNode> Nodes { get; } = new List<TreeListNode>();

		public override void Execute(TreeListNode node)
		{
			Nodes.Add(node);
		}
	}

	public class TreeListNodesIterator
	{
		private readonly TreeList m_treeList;

		public TreeListNodesIterator(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public void DoOperation(TreeListOperation operation)
		{
			DoOperation(operation, m_treeList.Nodes);
		}

		public void DoOperation(TreeListOperation operation, TreeListNodes nodes)
		{
			Iterate(operation, nodes);
			operation.FinalizeOperation();
		}

		public void DoLocalOperation(TreeListOperation operation, TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				if (!operation.CanContinueIteration(node))
				{
					break;
				}
				operation.Execute(node);
			}
			operation.FinalizeOperation();
		}

		public void DoVisibleNodesOperation(TreeListOperation operation, TreeListNode firstNode, TreeListNode lastNode)
		{
			bool inRange = firstNode == null;
			foreach (TreeListNode node in m_treeList.GetVisibleNodes())
			{
				if (node == firstNode)
				{
					inRange = true;
				}
				if (inRange)
				{
					operation.Execute(node);
				}
				if (node == lastNode)
				{
					break;
				}
			}
			operation.FinalizeOperation();
		}

		private static bool Iterate(TreeListOperation operation, TreeListNodes nodes)
		{
			foreach (TreeListNode node in nodes)
			{
				if (!operation.CanContinueIteration(node))
				{
					return false;
				}
				operation.Execute(node);
				if (operation.NeedsVisitChildren(node) && !Iterate(operation, node.Nodes))
				{
					return false;
				}
			}
			return true;
		}
	}
}

namespace DevExpress.XtraTreeList.Columns
{
	public enum FixedStyle
	{
		None,
		Left,
		Right
	}

	public class TreeListOptionsColumn
	{
		public bool AllowEdit { get; set; } = true;

		public bool AllowFocus { get; set; } = true;

		public bool AllowMove { get; set; } = true;

		public bool AllowMoveToCustomizationForm { get; set; } = true;

		public bool AllowSize { get; set; } = true;

		public bool AllowSort { get; set; } = true;

		public bool ReadOnly { get; set; }

		public bool FixedWidth { get; set; }

		public bool ShowInCustomizationForm { get; set; } = true;

		public bool ShowInExpressionEditor { get; set; } = true;
	}

	public class TreeListOptionsColumnFilter
	{
		public bool AllowFilter { get; set; } = true;

		public bool AllowAutoFilter { get; set; } = true;

		public FilterPopupMode FilterPopupMode { get; set; }

		public bool ImmediateUpdateAutoFilter { get; set; } = true;

		public DefaultBoolean ImmediateUpdatePopupDateFilter { get; set; }

		public bool ShowEmptyDateFilter { get; set; }
	}

	public partial class TreeListColumn
	{
		private bool m_visible;
		private int m_visibleIndex = -1;

		public TreeListColumn()
		{
			OptionsColumn = new TreeListOptionsColumn();
			OptionsFilter = new TreeListOptionsColumnFilter();
			AppearanceCell = new AppearanceObject();
			AppearanceHeader = new AppearanceObject();
			Format = new FormatInfo();
		}

		public TreeList TreeList { get; internal set; }

		public string Name { get; set; }

		public string FieldName { get; set; } = string.Empty;

		public string Caption { get; set; } = string.Empty;

		public string CustomizationCaption { get; set; }

		public int Width { get; set; } = 75;

		public int MinWidth { get; set; } = 20;

		public int AbsoluteIndex => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);

		public object Tag { get; set; }

		public bool AllowIncrementalSearch { get; set; } = true;

		public string ToolTip { get; set; }

		public FixedStyle Fixed { get; set; }

		public Type ColumnType { get; set; }

		public Data.UnboundColumnType UnboundType { get; set; }

		private SortOrder m_sortOrder;

		public SortOrder SortOrder
		{
			get
			{
				return m_sortOrder;
			}
			set
			{
				m_sortOrder = value;
				TreeList?.RebuildView();
			}
		}

		public int SortIndex { get; set; } = -1;

		public XtraGrid.ColumnSortMode SortMode { get; set; }

		public FormatInfo Format { get; }

		public RepositoryItem ColumnEdit { get; set; }

		public TreeListOptionsColumn OptionsColumn { get; }

		public TreeListOptionsColumnFilter OptionsFilter { get; }

		public AppearanceObject AppearanceCell { get; }

		public AppearanceObject AppearanceHeader { get; }

		public string FilterString { get; set; }

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				if (m_visible == value)
				{
					return;
				}
				m_visible = value;
				if (value && m_visibleIndex < 0)
				{
					m_visibleIndex = TreeList == null ? 0 : TreeList.Columns.VisibleColumns.Count();
				}
				else if (!value)
				{
					m_visibleIndex = -1;
				}
				TreeList?.RebuildView();
			}
		}

		public int VisibleIndex
		{
			get
			{
				return m_visible ? m_visibleIndex : -1;
			}
			set
			{
				m_visibleIndex = value;
				m_visible = value >= 0;
				TreeList?.RebuildView();
			}
		}

		public void BestFit()
		{
			if (TreeList == null)
			{
				return;
			}
			int width = TextRenderer.MeasureText(Caption ?? string.Empty, TreeList.Font).Width + 10;
			foreach (TreeListNode node in TreeList.GetAllNodes())
			{
				width = Math.Max(width, TextRenderer.MeasureText(node.GetDisplayText(this), TreeList.Font).Width + 10);
			}
			Width = Math.Max(MinWidth, width);
		}

		public override string ToString()
		{
			return string.IsNullOrEmpty(Caption) ? FieldName : Caption;
		}
	}

	public class TreeListColumnCollection : IEnumerable<TreeListColumn>, IEnumerable
	{
		private readonly List<TreeListColumn> m_columns = new List<TreeListColumn>();
		private readonly TreeList m_treeList;

		public TreeListColumnCollection(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public int Count => m_columns.Count;

		public TreeListColumn this[int index] => m_columns[index];

		public TreeListColumn this[string fieldName] => m_columns.FirstOrDefault(c => c.FieldName == fieldName) ?? m_columns.FirstOrDefault(c => c.Name == fieldName);

		public IEnumerable<TreeListColumn> VisibleColumns => m_columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);

		public TreeListColumn Add()
		{
			TreeListColumn column = new TreeListColumn();
			Add(column);
			return column;
		}

		public void Add(TreeListColumn column)
		{
			column.TreeList = m_treeList;
			m_columns.Add(column);
			m_treeList?.RebuildView();
		}

		public TreeListColumn AddField(string fieldName)
		{
			TreeListColumn column = Add();
			column.FieldName = fieldName;
			column.Caption = fieldName;
			return column;
		}

		public TreeListColumn AddVisible(string fieldName)
		{
			TreeListColumn column = AddField(fieldName);
			column.Visible = true;
			return column;
		}

		public void AddRange(TreeListColumn[] columns)
		{
			foreach (TreeListColumn column in columns)
			{
				column.TreeList = m_treeList;
				m_columns.Add(column);
			}
			m_treeList?.RebuildView();
		}

		public void Remove(TreeListColumn column)
		{
			m_columns.Remove(column);
			m_treeList?.RebuildView();
		}

		public void Clear()
		{
			m_columns.Clear();
			m_treeList?.RebuildView();
		}

		public int IndexOf(TreeListColumn column)
		{
			return m_columns.IndexOf(column);
		}

		public TreeListColumn ColumnByFieldName(string fieldName)
		{
			return m_columns.FirstOrDefault(c => c.FieldName == fieldName);
		}

		public TreeListColumn ColumnByName(string name)
		{
			return m_columns.FirstOrDefault(c => c.Name == name);
		}

		public IEnumerator<TreeListColumn> GetEnumerator()
		{
			return m_columns.ToList().GetEnumerator();
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return GetEnumerator();
		}
	}
}

namespace DevExpress.XtraTreeList.ViewInfo
{
	public class TreeListViewRects
	{
		private readonly TreeList m_treeList;

		public TreeListViewRects(TreeList treeList)
		{
			m_treeList = treeList;
		}

		public Rectangle ColumnPanel => new Rectangle(0, 0, m_treeList.ClientSize.Width, 0);

		public Rectangle Client => m_treeList.ClientRectangle;

		public Rectangle Rows => m_treeList.ClientRectangle;
	}

	public class TreeListViewInfo
	{
		private readonly TreeList m_treeList;

		public TreeListViewInfo(TreeList treeList)
		{
			m_treeList = treeList;
			ViewRects = new TreeListViewRects(treeList);
		}

		public TreeListViewRects ViewRects { get; }

		public int RowHeight => m_treeList.ItemHeight;

		public int VisibleRowCount => m_treeList.ItemHeight <= 0 ? 0 : m_treeList.ClientSize.Height / m_treeList.ItemHeight;
	}
}

namespace DevExpress.XtraTreeList.Menu
{
	public enum TreeListMenuType
	{
		Column,
		Footer,
		RowFooter,
		Node,
		User,
		AutoFilter
	}

	public class TreeListMenu : DXPopupMenu
	{
		public TreeListMenu(TreeList treeList)
		{
			TreeList = treeList;
		}

		public TreeList TreeList { get; }

		public TreeListMenuType MenuType { get; set; }
	}
}

namespace DevExpress.XtraTreeList.Localization
{
	public enum TreeListStringId
	{
		MenuFooterSum,
		MenuFooterMin,
		MenuFooterMax,
		MenuFooterCount,
		MenuFooterAverage,
		MenuFooterNone,
		MenuColumnSortAscending,
		MenuColumnSortDescending,
		MenuColumnClearSorting,
		MenuColumnColumnCustomization,
		MenuColumnBestFit,
		MenuColumnBestFitAllColumns,
		MenuColumnRemoveColumn,
		MenuColumnHideColumn,
		MenuColumnShowColumn,
		MenuColumnFilterEditor,
		MenuColumnAutoFilterRowShow,
		MenuColumnAutoFilterRowHide,
		MenuColumnFindFilterShow,
		MenuColumnFindFilterHide,
		FilterBuilderCommand,
		FilterClearCommand,
		FilterShowRowCommand,
		FilterHideRowCommand
	}
}

namespace DevExpress.XtraTreeList.StyleFormatConditions
{
	public enum FormatConditionEnum
	{
		None,
		Equal,
		NotEqual,
		Between,
		NotBetween,
		Less,
		Greater,
		GreaterOrEqual,
		LessOrEqual,
		Expression
	}

	public class StyleFormatCondition
	{
		public StyleFormatCondition()
		{
			Appearance = new AppearanceObject();
		}

		public StyleFormatCondition(FormatConditionEnum condition, TreeListColumn column, object tag, object value1)
			: this()
		{
			Condition = condition;
			Column = column;
			Tag = tag;
			Value1 = value1;
		}

		public AppearanceObject Appearance { get; }

		public FormatConditionEnum Condition { get; set; }

		public TreeListColumn Column { get; set; }

		public object Tag { get; set; }

		public object Value1 { get; set; }

		public object Value2 { get; set; }

		public string Expression { get; set; }

		public bool ApplyToRow { get; set; }

		public bool Enabled { get; set; } = true;
	}

	public class StyleFormatConditionCollection : CollectionBase
	{
		public StyleFormatCondition this[int index] => (StyleFormatCondition)List[index];

		public int Add(StyleFormatCondition condition)
		{
			return List.Add(condition);
		}

		public void AddRange(StyleFormatCondition[] conditions)
		{
			foreach (StyleFormatCondition condition in conditions)
			{
				Add(condition);
			}
		}
	}
}
