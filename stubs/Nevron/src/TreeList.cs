// Stand-in for Nevron UI tree list: columns, nodes with typed sub-items, sorting and column filters over a TreeView
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using Nevron.GraphicsCore;
using Nevron.UI;

namespace Nevron.UI.WinForm.Controls
{
	public enum TreeListSortMode
	{
		None,
		Ascending,
		Descending
	}

	public enum TreeListGridLineHStyle
	{
		NoGrid,
		SolidLines,
		DashLines,
		DotLines
	}

	public enum TreeListGridLineVStyle
	{
		NoGrid,
		SolidLines,
		DashLines,
		DotLines
	}

	public class NTreeListGridInfo
	{
		public NTreeListGridInfo()
		{
		}

		public NTreeListGridInfo(TreeListGridLineHStyle horizontalStyle, TreeListGridLineVStyle verticalStyle)
		{
			HorizontalStyle = horizontalStyle;
			VerticalStyle = verticalStyle;
		}

		public TreeListGridLineHStyle HorizontalStyle { get; set; }

		public TreeListGridLineVStyle VerticalStyle { get; set; }

		public Color LineColor { get; set; } = SystemColors.ControlLight;
	}

	public partial class NTreeListColumnHeader : NLightUIItem
	{
		public ContentAlignment ContentAlign { get; set; } = ContentAlignment.MiddleLeft;

		public ItemCheckStyle CheckStyle { get; set; }
	}

	public delegate void NTreeListColumnNotifyEventHandler(object sender, NTreeListColumnNotifyData data);

	public partial class NTreeListColumn
	{
		private bool m_visible = true;

		private INTreeListColumnFilter m_visibleFilter;

		public NTreeListColumn()
		{
			Header = new NTreeListColumnHeader();
		}

		public string Name { get; set; }

		public NTreeListColumnHeader Header { get; }

		public int Width { get; set; } = 100;

		public int MinimumWidth { get; set; }

		public ContentAlignment ContentAlign { get; set; } = ContentAlignment.MiddleLeft;

		public bool CanGroupBy { get; set; } = true;

		public bool CanSort { get; set; } = true;

		public TreeListSortMode SortMode { get; set; }

		public NTreeListComparer Comparer { get; set; }

		public NTreeList TreeList { get; internal set; }

		public int Index => TreeList == null ? -1 : TreeList.Columns.IndexOf(this);

		public object Tag { get; set; }

		public bool Visible
		{
			get
			{
				return m_visible;
			}
			set
			{
				m_visible = value;
				TreeList?.RebuildNative();
			}
		}

		public INTreeListColumnFilter VisibleFilter
		{
			get
			{
				return m_visibleFilter;
			}
			set
			{
				m_visibleFilter = value;
				TreeList?.RebuildNative();
			}
		}

		public override string ToString()
		{
			return Header.Text;
		}
	}

	public class NTreeListColumnCollection : NLightUIItemCollection<NTreeListColumn>
	{
		private readonly NTreeList m_owner;

		internal NTreeListColumnCollection(NTreeList owner)
		{
			m_owner = owner;
		}

		public NTreeListColumn this[string name] => this.FirstOrDefault(c => c.Name == name);

		public void AddRange(NTreeListColumn[] columns)
		{
			base.AddRange(columns);
		}

		protected override void InsertItem(int index, NTreeListColumn item)
		{
			item.TreeList = m_owner;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			this[index].TreeList = null;
			base.RemoveItem(index);
		}

		protected override void OnChanged()
		{
			base.OnChanged();
			m_owner.RebuildNative();
		}
	}

	public interface INTreeListColumnFilter : Nevron.Filters.INFilter
	{
	}

	public abstract partial class NTreeListNodeSubItem
	{
		private NTreeListColumn m_column;

		public NTreeListColumn Column
		{
			get
			{
				return m_column;
			}
			set
			{
				m_column = value;
				Changed();
			}
		}

		public NTreeListNode Owner { get; internal set; }

		public NPadding Padding { get; set; }

		public object Tag { get; set; }

		public virtual object ValueObject => null;

		public object RawData => ValueObject;

		public virtual string DisplayText => ValueObject?.ToString() ?? string.Empty;

		protected void Changed()
		{
			Owner?.RefreshNative();
		}

		public override string ToString()
		{
			return DisplayText;
		}
	}

	public class NTreeListNodeStringSubItem : NTreeListNodeSubItem
	{
		private string m_text = string.Empty;

		public NTreeListNodeStringSubItem()
		{
		}

		public NTreeListNodeStringSubItem(string text)
		{
			m_text = text ?? string.Empty;
		}

		public string Text
		{
			get
			{
				return m_text;
			}
			set
			{
				m_text = value ?? string.Empty;
				Changed();
			}
		}

		public NFillInfo TextFillInfo { get; set; }

		public override object ValueObject => m_text;
	}

	public class NTreeListNodeDateTimeSubItem : NTreeListNodeSubItem
	{
		private DateTime m_value;

		private string m_formatString;

		public DateTime Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				Changed();
			}
		}

		public string FormatString
		{
			get
			{
				return m_formatString;
			}
			set
			{
				m_formatString = value;
				Changed();
			}
		}

		public override object ValueObject => m_value;

		public override string DisplayText => string.IsNullOrEmpty(m_formatString) ? m_value.ToString(CultureInfo.CurrentCulture) : m_value.ToString(m_formatString, CultureInfo.CurrentCulture);
	}

	public class NTreeListNodeBooleanSubItem : NTreeListNodeSubItem
	{
		private bool? m_value;

		public bool? Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				Changed();
			}
		}

		public override object ValueObject => m_value;
	}

	public class NTreeListNodeNumericSubItem : NTreeListNodeSubItem
	{
		private decimal m_value;

		private string m_formatString;

		public decimal Value
		{
			get
			{
				return m_value;
			}
			set
			{
				m_value = value;
				Changed();
			}
		}

		public string FormatString
		{
			get
			{
				return m_formatString;
			}
			set
			{
				m_formatString = value;
				Changed();
			}
		}

		public override object ValueObject => m_value;

		public override string DisplayText => string.IsNullOrEmpty(m_formatString) ? m_value.ToString(CultureInfo.CurrentCulture) : m_value.ToString(m_formatString, CultureInfo.CurrentCulture);
	}

	public class NTreeListNodeImageSubItem : NTreeListNodeSubItem
	{
		private Image m_image;

		public Image Image
		{
			get
			{
				return m_image;
			}
			set
			{
				m_image = value;
				Changed();
			}
		}

		public int ImageIndex { get; set; } = -1;

		public override object ValueObject => m_image;

		public override string DisplayText => string.Empty;
	}

	public class NTreeListNodeSubItemCollection : NLightUIItemCollection<NTreeListNodeSubItem>
	{
		private readonly NTreeListNode m_owner;

		internal NTreeListNodeSubItemCollection(NTreeListNode owner)
		{
			m_owner = owner;
		}

		public void AddRange(NTreeListNodeSubItem[] subItems)
		{
			base.AddRange(subItems);
		}

		public NTreeListNodeSubItem GetSubItemForColumn(NTreeListColumn column)
		{
			return this.FirstOrDefault(s => s.Column == column);
		}

		public void DisposeChildren()
		{
			NTreeListNodeSubItem[] array = this.ToArray();
			Clear();
			foreach (NTreeListNodeSubItem nTreeListNodeSubItem in array)
			{
				nTreeListNodeSubItem.Dispose();
			}
		}

		protected override void InsertItem(int index, NTreeListNodeSubItem item)
		{
			item.Owner = m_owner;
			base.InsertItem(index, item);
		}

		protected override void RemoveItem(int index)
		{
			this[index].Owner = null;
			base.RemoveItem(index);
		}

		protected override void OnChanged()
		{
			base.OnChanged();
			m_owner.RefreshNative();
		}
	}

	public partial class NTreeListNode : NTreeNode
	{
		public NTreeListNode()
		{
			SubItems = new NTreeListNodeSubItemCollection(this);
		}

		public NTreeListNodeSubItemCollection SubItems { get; }

		public NTreeListNodeSubItem ResolveSubItem(NTreeListColumn column)
		{
			return SubItems.GetSubItemForColumn(column);
		}

		internal override string DisplayText
		{
			get
			{
				NTreeList nTreeList = TreeView as NTreeList;
				IEnumerable<NTreeListNodeSubItem> source = SubItems;
				if (nTreeList != null && nTreeList.Columns.Count > 0)
				{
					source = from c in nTreeList.Columns
						where c.Visible
						select SubItems.GetSubItemForColumn(c) into s
						where s != null
						select s;
				}
				string[] array = (from s in source
					select s.DisplayText into t
					where t.Length > 0
					select t).ToArray();
				if (array.Length == 0)
				{
					return Text;
				}
				if (Text.Length > 0)
				{
					return Text + "    " + string.Join("    ", array);
				}
				return string.Join("    ", array);
			}
		}
	}

	public partial class NTreeList : NTreeViewEx
	{
		public NTreeList()
		{
			Columns = new NTreeListColumnCollection(this);
		}

		public NTreeListColumnCollection Columns { get; }

		public bool AutoSizeColumns { get; set; } = true;

		public bool ShowRowHeader { get; set; } = true;

		public bool ShowColumnHeaders { get; set; } = true;

		public NTreeListGridInfo GridInfo { get; set; } = new NTreeListGridInfo();

		private readonly List<NTreeListColumn> m_groupColumns = new List<NTreeListColumn>();

		public Size CheckSize => new Size(13, 13);

		public event NTreeListColumnNotifyEventHandler ColumnNotify;

		public NRectangle GetSubItemRect(NTreeListNodeSubItem subItem)
		{
			return subItem.ViewBounds;
		}

		public void BestFitAllColumns()
		{
			BestFit(System.Linq.Enumerable.ToArray(System.Linq.Enumerable.Cast<NTreeListColumn>(Columns)));
		}

		public void BestFit(NTreeListColumn[] columns)
		{
			using (Graphics graphics = CreateGraphics())
			{
				foreach (NTreeListColumn column in columns)
				{
					float num = graphics.MeasureString(column.Header.Text, Font).Width;
					foreach (NTreeListNode item in AllTreeListNodes(Nodes))
					{
						NTreeListNodeSubItem subItemForColumn = item.SubItems.GetSubItemForColumn(column);
						if (subItemForColumn != null)
						{
							num = Math.Max(num, graphics.MeasureString(subItemForColumn.DisplayText, Font).Width);
						}
					}
					column.Width = Math.Max(column.MinimumWidth, (int)Math.Ceiling(num) + 8);
				}
			}
			RebuildNative();
		}

		private static IEnumerable<NTreeListNode> AllTreeListNodes(NTreeNodeCollection nodes)
		{
			foreach (NTreeNode node in nodes)
			{
				if (node is NTreeListNode nTreeListNode)
				{
					yield return nTreeListNode;
				}
				foreach (NTreeListNode item in AllTreeListNodes(node.Nodes))
				{
					yield return item;
				}
			}
		}

		public void GroupBy(NTreeListColumn column)
		{
			if (column != null && column.CanGroupBy && !m_groupColumns.Contains(column))
			{
				m_groupColumns.Add(column);
				RebuildNative();
			}
		}

		public void EndGrouping(bool keepGroups)
		{
			if (!keepGroups)
			{
				foreach (NTreeListColumn column in Columns)
				{
					column.SortMode = TreeListSortMode.None;
				}
				Comparer = null;
			}
			RebuildNative();
		}

		internal override void AddRootNative(TreeNodeCollection target)
		{
			AddGrouped(Nodes.Cast<NTreeNode>(), 0, target);
		}

		private void AddGrouped(IEnumerable<NTreeNode> nodes, int level, TreeNodeCollection target)
		{
			if (level >= m_groupColumns.Count)
			{
				AddNative(nodes, target);
				return;
			}
			NTreeListColumn column = m_groupColumns[level];
			foreach (IGrouping<string, NTreeNode> grouping in from n in SortedVisible(nodes)
				group n by (n as NTreeListNode)?.SubItems.GetSubItemForColumn(column)?.DisplayText ?? string.Empty into g
				orderby g.Key
				select g)
			{
				TreeNode treeNode = new TreeNode(column.Header.Text + ": " + grouping.Key);
				target.Add(treeNode);
				AddGrouped(grouping, level + 1, treeNode.Nodes);
				treeNode.Expand();
			}
		}

		public void ChooseColumns()
		{
			using (Form form = new Form())
			{
				CheckedListBox checkedListBox = new CheckedListBox
				{
					Dock = DockStyle.Fill,
					CheckOnClick = true
				};
				foreach (NTreeListColumn column in Columns)
				{
					checkedListBox.Items.Add(column, column.Visible);
				}
				Button button = new Button
				{
					Text = "OK",
					DialogResult = DialogResult.OK,
					Dock = DockStyle.Bottom
				};
				form.Text = Text;
				form.StartPosition = FormStartPosition.CenterParent;
				form.FormBorderStyle = FormBorderStyle.SizableToolWindow;
				form.Controls.Add(checkedListBox);
				form.Controls.Add(button);
				form.AcceptButton = button;
				if (form.ShowDialog(this) == DialogResult.OK)
				{
					for (int i = 0; i < checkedListBox.Items.Count; i++)
					{
						((NTreeListColumn)checkedListBox.Items[i]).Visible = checkedListBox.GetItemChecked(i);
					}
				}
			}
		}

		public void SortColumn(NTreeListColumn column, TreeListSortMode sortMode)
		{
			foreach (NTreeListColumn column2 in Columns)
			{
				column2.SortMode = column2 == column ? sortMode : TreeListSortMode.None;
			}
			Comparer = sortMode == TreeListSortMode.None ? null : new ColumnComparer(column, sortMode == TreeListSortMode.Ascending);
			RebuildNative();
			ProcessColumnNotify(new NTreeListColumnNotifyData(column, (int)NLightUINotifyCode.ColumnSortModeChanged));
		}

		public void UngroupAll()
		{
			m_groupColumns.Clear();
			RebuildNative();
		}

		protected override bool IsNodeVisible(NTreeNode node)
		{
			if (!(node is NTreeListNode nTreeListNode))
			{
				return true;
			}
			foreach (NTreeListColumn column in Columns)
			{
				if (column.VisibleFilter != null)
				{
					NTreeListNodeSubItem subItemForColumn = nTreeListNode.SubItems.GetSubItemForColumn(column);
					if (!column.VisibleFilter.Filter(column.VisibleFilter is NTreeListColumnFilter ? subItemForColumn : subItemForColumn?.ValueObject))
					{
						return false;
					}
				}
			}
			return true;
		}

		private sealed class ColumnComparer : NLightUIItemComparer
		{
			private readonly NTreeListColumn m_column;

			public ColumnComparer(NTreeListColumn column, bool ascending)
				: base(ascending)
			{
				m_column = column;
			}

			public override int Compare(object o1, object o2)
			{
				object obj = (o1 as NTreeListNode)?.SubItems.GetSubItemForColumn(m_column)?.ValueObject;
				object obj2 = (o2 as NTreeListNode)?.SubItems.GetSubItemForColumn(m_column)?.ValueObject;
				if (obj is IComparable comparable && obj2 != null && obj.GetType() == obj2.GetType())
				{
					int num = comparable.CompareTo(obj2);
					return Ascending ? num : -num;
				}
				return base.Compare(o1, o2);
			}
		}
	}

	public class NTreeListColumnStringFilter : INTreeListColumnFilter
	{
		public NTreeListColumnStringFilter(string text, bool caseSensitive, CommonStringOptions option)
		{
			Text = text ?? string.Empty;
			CaseSensitive = caseSensitive;
			Option = option;
		}

		public string Text { get; }

		public bool CaseSensitive { get; }

		public CommonStringOptions Option { get; }

		public CommonStringOptions Options => Option;

		public bool Filter(object value)
		{
			string text = value?.ToString() ?? string.Empty;
			StringComparison comparisonType = CaseSensitive ? StringComparison.CurrentCulture : StringComparison.CurrentCultureIgnoreCase;
			switch (Option)
			{
			case CommonStringOptions.Equals:
				return string.Equals(text, Text, comparisonType);
			case CommonStringOptions.NotEquals:
				return !string.Equals(text, Text, comparisonType);
			case CommonStringOptions.StartsWith:
				return text.StartsWith(Text, comparisonType);
			case CommonStringOptions.EndsWith:
				return text.EndsWith(Text, comparisonType);
			case CommonStringOptions.NotContains:
				return text.IndexOf(Text, comparisonType) < 0;
			default:
				return text.IndexOf(Text, comparisonType) >= 0;
			}
		}
	}

	public class NTreeListColumnNumericFilter : INTreeListColumnFilter
	{
		public NTreeListColumnNumericFilter(decimal value1, decimal value2, CommonNumericOptions option)
		{
			Value1 = value1;
			Value2 = value2;
			Option = option;
		}

		public decimal Value1 { get; }

		public decimal Value2 { get; }

		public CommonNumericOptions Option { get; }

		public bool Filter(object value)
		{
			decimal num;
			try
			{
				num = Convert.ToDecimal(value, CultureInfo.CurrentCulture);
			}
			catch (Exception)
			{
				return false;
			}
			switch (Option)
			{
			case CommonNumericOptions.Equals:
				return num == Value1;
			case CommonNumericOptions.NotEquals:
				return num != Value1;
			case CommonNumericOptions.GreaterThan:
				return num > Value1;
			case CommonNumericOptions.GreaterThanOrEqual:
				return num >= Value1;
			case CommonNumericOptions.LessThan:
				return num < Value1;
			case CommonNumericOptions.LessThanOrEqual:
				return num <= Value1;
			case CommonNumericOptions.Between:
				return num >= Math.Min(Value1, Value2) && num <= Math.Max(Value1, Value2);
			case CommonNumericOptions.NotBetween:
				return num < Math.Min(Value1, Value2) || num > Math.Max(Value1, Value2);
			default:
				return true;
			}
		}
	}
}

namespace Nevron.UI
{
	public enum CommonStringOptions
	{
		Contains,
		NotContains,
		StartsWith,
		EndsWith,
		Equals,
		NotEquals
	}

	public enum CommonNumericOptions
	{
		Equals,
		NotEquals,
		GreaterThan,
		GreaterThanOrEqual,
		LessThan,
		LessThanOrEqual,
		Between,
		NotBetween
	}

	public struct NPadding
	{
		public NPadding(int all)
		{
			Left = all;
			Top = all;
			Right = all;
			Bottom = all;
		}

		public NPadding(int left, int top, int right, int bottom)
		{
			Left = left;
			Top = top;
			Right = right;
			Bottom = bottom;
		}

		public int Left { get; set; }

		public int Top { get; set; }

		public int Right { get; set; }

		public int Bottom { get; set; }

		public int Width => Left + Right;

		public int Height => Top + Bottom;
	}

	public enum BorderStyle3D
	{
		None,
		Flat,
		Raised,
		Sunken,
		RaisedInner,
		SunkenOuter,
		OneThick,
		Etched,
		BevelLowered,
		Single,
		Lowered,
		Inset,
		Solid,
		Sunken1
	}
}

namespace Nevron.GraphicsCore
{
	public struct NPoint
	{
		public static readonly NPoint Empty = default(NPoint);

		public NPoint(int x, int y)
		{
			X = x;
			Y = y;
		}

		public NPoint(Point point)
		{
			X = point.X;
			Y = point.Y;
		}

		public int X { get; set; }

		public int Y { get; set; }

		public Point ToPoint()
		{
			return new Point(X, Y);
		}
	}

	public struct NSize
	{
		public NSize(int width, int height)
		{
			Width = width;
			Height = height;
		}

		public NSize(float width, float height)
			: this((int)width, (int)height)
		{
		}

		public int Width { get; set; }

		public int Height { get; set; }
	}
}
