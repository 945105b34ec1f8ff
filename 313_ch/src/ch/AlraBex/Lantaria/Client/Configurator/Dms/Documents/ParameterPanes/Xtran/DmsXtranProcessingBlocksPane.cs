/*
 * Shows the user processing blocks of a DmsXtranModule in a Nevron tree list, one row per block,
 * with cells for the block, its type, its input channel and that channel's type. BindParameters
 * builds the rows through AddProcessingBlock, which binds each cell's Text to a model object.
 * UnbindParameters walks the same rows to release those bindings before clearing the list, so the
 * two must stay matched. Cells of NotActive blocks or channels get a dark gray fill, and a left
 * click on a row activates its hierarchical node.
 */
using ch.AlraBex.Lantaria.Client.Configurator.Common;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Documents.ParameterPanes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Nodes.TreeNodes;
using ch.AlraBex.Lantaria.Client.Configurator.Common.Services;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Configuration.Dms.Xtran;
using ch.AlraBex.Lantaria.Controls.Binding;
using ch.AlraBex.Lantaria.Controls.TreeList;
using Nevron.UI.WinForm.Controls;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Configurator.Dms.Documents.ParameterPanes.Xtran
{
	[ToolboxItem(false)]
	public class DmsXtranProcessingBlocksPane : ParameterBasePane
	{
		private NTreeListColumn m_colInputChannel;

		private NTreeListColumn m_colInputChannelType;

		private NTreeListColumn m_colProcessingBlock;

		private NTreeListColumn m_colProcessingBlockType;

		/// <summary>
		/// A single static instance is shared by every pane and every inactive cell; it paints the
		/// text solid dark gray.
		/// </summary>
		private static readonly NFillInfo m_notActiveFillInfo = new NFillInfo
		{
			FillStyle = FillStyle.Solid,
			Color = Color.DarkGray
		};

		private System.ComponentModel.IContainer components;

		private NUIPanel nuiPanel1;

		private NTreeList m_tblProcessingBlocks;

		public DmsXtranProcessingBlocksPane()
		{
			InitializeComponent();
			// Must follow InitializeComponent, because InitializeColumns reads by index the
			// columns that InitializeComponent adds.
			InitializeColumns();
		}

		public void GroupByInputChannels()
		{
			// Any current grouping is cleared first so only one grouping is active; the rows are
			// then grouped by the first column and every group is expanded.
			m_tblProcessingBlocks.UngroupAll();
			NTreeListColumn column = m_tblProcessingBlocks.Columns[0];
			m_tblProcessingBlocks.GroupBy(column);
            m_tblProcessingBlocks.ExpandAll();
		}

		public void GroupByProcessingsBlocks()
		{
			// Works like GroupByInputChannels, but groups by the second column.
			m_tblProcessingBlocks.UngroupAll();
			NTreeListColumn column = m_tblProcessingBlocks.Columns[1];
			m_tblProcessingBlocks.GroupBy(column);
            m_tblProcessingBlocks.ExpandAll();
		}

		public void UngroupAll()
		{
			m_tblProcessingBlocks.UngroupAll();
		}

		protected override void BindParameters()
		{
			DmsXtranModule objectNode = GetObject<DmsXtranModule>();
            // Rows from an earlier bind are dropped so rebinding does not duplicate them.
            m_tblProcessingBlocks.Nodes.Clear();
			foreach (DmsXtranProcessingBlock userProcessingBlock in objectNode.UserProcessingBlocks)
			{
				IHierarchicalTreeNode mainHierarchicalNode = ConfiguratorTreeFactory.GetMainHierarchicalNode(userProcessingBlock, Node.View);
				// A block with no main hierarchical node in the current view gets no row.
				if (mainHierarchicalNode != null)
				{
					AddProcessingBlock(mainHierarchicalNode);
				}
			}
			// Sorts by the first column with the comparer set in InitializeColumns.
			m_tblProcessingBlocks.SortColumn(m_tblProcessingBlocks.Columns[0], TreeListSortMode.Ascending);
		}

		protected override void UnbindParameters()
		{
			m_tblProcessingBlocks.UngroupAll();
			// Each Unbind below mirrors a Bind in AddProcessingBlock with the same source,
			// property and sub-item, and cells are matched by their Column field, so any new Bind
			// there needs a matching Unbind here.
			foreach (NTreeListNode item in m_tblProcessingBlocks.Nodes)
			{
				foreach (NTreeListNodeSubItem subItem in item.SubItems)
				{
					IHierarchicalTreeNode hierarchicalTreeNode = subItem.Tag as IHierarchicalTreeNode;
					if (subItem.Column == m_colProcessingBlock)
					{
						if ((item.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock processingBlock)
						{
							Binder.Unbind(processingBlock, "Text", (LantariaTreeListNodeStringSubItem)subItem);
						}
						continue;
					}
					if (subItem.Column == m_colProcessingBlockType && (item.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock block)
					{
						Binder.Unbind(block.Type, "Text", (LantariaTreeListNodeStringSubItem)subItem);
						continue;
					}
					if (subItem.Column == m_colInputChannelType && (item.Tag as IHierarchicalTreeNode)?.Object is DmsXtranProcessingBlock { InputChannel: not null } channelBlock)
					{
						Binder.Unbind(channelBlock.InputChannel.Type, "Text", (LantariaTreeListNodeStringSubItem)subItem);
						continue;
					}
					// The input channel cell is unbound through its own Tag, which is null when
					// the block had no input channel, so that case skips the unbind.
					if (subItem.Column != m_colInputChannel || !(hierarchicalTreeNode is IHierarchicalTreeNode))
					{
						continue;
					}
					if (hierarchicalTreeNode.Object is DmsXtranInputChannel inputChannel)
					{
						Binder.Unbind(inputChannel, "Text", (LantariaTreeListNodeStringSubItem)subItem);
					}
				}
			}
            m_tblProcessingBlocks.ClearAllNodes();
		}

		protected override void RegisterControls()
		{
		}

		private void InitializeColumns()
		{
			m_colProcessingBlock = m_tblProcessingBlocks.Columns[0];
			m_colProcessingBlockType = m_tblProcessingBlocks.Columns[1];
			m_colInputChannel = m_tblProcessingBlocks.Columns[2];
			m_colInputChannelType = m_tblProcessingBlocks.Columns[3];
			// Each column gets its own comparer carrying its position in the collection, 0 to 3
			// here.
			for (int i = 0; i < m_tblProcessingBlocks.Columns.Count; i++)
			{
				m_tblProcessingBlocks.Columns[i].Comparer = new TreeListItemComparer(new StandardSortComparer(), i);
			}
		}

		/// <summary>
		/// The row's Tag holds the block's hierarchical node, which UnbindParameters and
		/// OnItemNotify read back.
		/// </summary>
		private void AddProcessingBlock(IHierarchicalTreeNode node)
		{
			DmsXtranProcessingBlock obj = (DmsXtranProcessingBlock)node.Object;
			LantariaTreeListNodeStringSubItem inputChannel = new LantariaTreeListNodeStringSubItem
			{
				Column = m_colInputChannel
			};
			LantariaTreeListNodeStringSubItem inputChannelType = new LantariaTreeListNodeStringSubItem
			{
				Column = m_colInputChannelType
			};
			// Without an input channel, both channel cells stay empty and unbound, and the channel
			// cell's Tag stays null.
			if (obj.InputChannel != null)
			{
				inputChannel.Tag = ConfiguratorTreeFactory.GetMainHierarchicalNode(obj.InputChannel, node.View);
				Binder.Bind(obj.InputChannel, "Text", inputChannel);
				Binder.Bind(obj.InputChannel.Type, "Text", inputChannelType);
				// Tests only the NotActive bit, so other flags set alongside it still give the
				// dark fill.
				if ((obj.InputChannel.ActivationState & ActivationState.NotActive) == ActivationState.NotActive)
				{
					inputChannel.TextFillInfo = m_notActiveFillInfo;
					inputChannelType.TextFillInfo = m_notActiveFillInfo;
				}
			}
			LantariaTreeListNodeStringSubItem processingBlock = new LantariaTreeListNodeStringSubItem
			{
				Column = m_colProcessingBlock
			};
			LantariaTreeListNodeStringSubItem processingBlockType = new LantariaTreeListNodeStringSubItem
			{
				Column = m_colProcessingBlockType
			};
			Binder.Bind(obj, "Text", processingBlock);
			Binder.Bind(obj.Type, "Text", processingBlockType);
			if ((obj.ActivationState & ActivationState.NotActive) == ActivationState.NotActive)
			{
				processingBlock.TextFillInfo = m_notActiveFillInfo;
				processingBlockType.TextFillInfo = m_notActiveFillInfo;
			}
			NTreeListNode treeListNode = new NTreeListNode
			{
				Tag = node
			};
			// Cells are added as channel, channel type, block, block type, and each one already
			// names its column.
			treeListNode.SubItems.AddRange(new NTreeListNodeSubItem[] { inputChannel, inputChannelType, processingBlock, processingBlockType });
            m_tblProcessingBlocks.Nodes.Add(treeListNode);
		}

		private void OnItemNotify(object sender, NLightUIItemNotifyData data)
		{
			// Only a left mouse down on a row whose Tag is a hierarchical node activates that
			// node; other notifications are ignored.
			if (data.NotifyCode == (int)NLightUINotifyCode.LeftMouseDown && (data.Sender is NTreeListNode treeListNode) && treeListNode.Tag is IHierarchicalTreeNode)
			{
				((IHierarchicalTreeNode)treeListNode.Tag).ActivateNode();
			}
		}

		protected override void Dispose(bool disposing)
		{
			// Designer components are released only when disposing from code, not from a
			// finalizer.
			if (disposing && components != null)
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}

		/// <summary>
		/// Adds four columns with header texts from the resources, puts the list inside a panel,
		/// sets a minimum width of 210 and wires the click handler to ItemNotify.
		/// </summary>
		private void InitializeComponent()
		{
			ComponentResourceManager resources = new ComponentResourceManager(typeof(DmsXtranProcessingBlocksPane));
			NTreeListColumn processingBlockColumn = new NTreeListColumn();
			NTreeListColumn inputChannelColumn = new NTreeListColumn();
			NTreeListColumn processingBlockTypeColumn = new NTreeListColumn();
			NTreeListColumn inputChannelTypeColumn = new NTreeListColumn();
			nuiPanel1 = new NUIPanel();
			m_tblProcessingBlocks = new NTreeList();
			((Control)(object)nuiPanel1).SuspendLayout();
			((Control)(object)this).SuspendLayout();
			((Control)(object)nuiPanel1).Controls.Add((Control)(object)m_tblProcessingBlocks);
			resources.ApplyResources(nuiPanel1, "nuiPanel1");
			((Control)(object)nuiPanel1).Name = "nuiPanel1";
			((NLightUIItem)(object)processingBlockColumn.Header).Name = null;
			((NLightUIItem)(object)processingBlockColumn.Header).Text = resources.GetString("m_colProcessingBlock");
			processingBlockColumn.Name = "processingBlockNamecolumn";
			((NLightUIItem)(object)inputChannelColumn.Header).Name = null;
			((NLightUIItem)(object)inputChannelColumn.Header).Text = resources.GetString("m_colInputChannel");
			inputChannelColumn.Name = "inputChannelNamecolumn";
			((NLightUIItem)(object)processingBlockTypeColumn.Header).Name = null;
			((NLightUIItem)(object)processingBlockTypeColumn.Header).Text = resources.GetString("m_colProcessingBlockType");
			processingBlockTypeColumn.Name = "processingBlockTypecolumn";
			processingBlockTypeColumn.Width = 80;
			((NLightUIItem)(object)inputChannelTypeColumn.Header).Name = null;
			((NLightUIItem)(object)inputChannelTypeColumn.Header).Text = resources.GetString("m_colInputChannelType");
			inputChannelTypeColumn.Name = "inputChannelTypecolumn";
			m_tblProcessingBlocks.Columns.AddRange(new NTreeListColumn[4] { processingBlockColumn, inputChannelColumn, processingBlockTypeColumn, inputChannelTypeColumn });
			resources.ApplyResources(m_tblProcessingBlocks, "m_tblProcessingBlocks");
			((Control)(object)m_tblProcessingBlocks).Name = "m_tblProcessingBlocks";
			m_tblProcessingBlocks.ItemNotify += OnItemNotify;
			resources.ApplyResources(this, "$this");
			base.AutoScaleMode = AutoScaleMode.Font;
			((Control)(object)this).Controls.Add((Control)(object)nuiPanel1);
			((Control)(object)this).MinimumSize = new System.Drawing.Size(210, 0);
			((Control)(object)this).Name = "DmsXtranProcessingBlocksPane";
			((Control)(object)nuiPanel1).ResumeLayout(false);
			((Control)(object)this).ResumeLayout(false);
		}
	}
}
