/*
 * Shows state items as rows of a multi-select, checkable tree list with six columns, and keeps a
 * dictionary from each item identifier to its row under a reader-writer lock. SetStates and
 * SetState look up the identifier, create and register a node when it is unknown, fill its cells
 * through UpdateNode, then re-sort. RemoveState and Clear drop rows from both the tree list and
 * the dictionary. Every change to the tree list goes through InvokeIfRequired, so callers need not
 * be on the UI thread. Checking a highlighted row copies its check state to the other highlighted
 * rows and raises ItemCheckStateChanged.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Threading;
using System.Windows.Forms;
using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils.Interfaces;
using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Controls;

/// <summary>
/// Carries the number of checked rows in the whole list at the moment the event was raised.
/// </summary>
public sealed class StateListItemCheckStateChangedEventArgs : EventArgs
{
	public int SelectedStateItemsCount { get; }

	public StateListItemCheckStateChangedEventArgs(int selectedItemsCount)
	{
		SelectedStateItemsCount = selectedItemsCount;
	}
}

public class StateListControl : UserControl, IStateListControl
{
	/// <summary>
	/// OnTreeListItemNotify treats only this notify code as a check-state change and ignores every
	/// other code.
	/// </summary>
	private const int ItemCheckedNotifyCode = 6;

	private NTreeListColumn m_colNode;

	private NTreeListColumn m_colState;

	private NTreeListColumn m_colValue;

	private NTreeListColumn m_colFrom;

	private NTreeListColumn m_colTo;

	private NTreeListColumn m_colDuration;

	/// <summary>
	/// One node per identifier, so repeated updates for the same identifier rewrite an existing row
	/// instead of adding a duplicate.
	/// </summary>
	private readonly Dictionary<ILantariaStateItemIdentifier, NTreeListNode> m_nodes;

	/// <summary>
	/// Guards m_nodes; SetStates and RemoveState upgrade from an upgradeable read lock to the write
	/// lock before changing it.
	/// </summary>
	private readonly ReaderWriterLockSlim m_nodesLock = new(LockRecursionPolicy.SupportsRecursion);

	private readonly LantariaStateItemsCollection m_stateItems;

	/// <summary>
	/// Cleared while OnTreeListItemNotify copies check states, so notifications caused by its own
	/// CheckState assignments return early instead of re-entering.
	/// </summary>
	private bool m_shouldNotifyItemCheckChanged = true;

	private IContainer components;

	private NTreeList m_tlStates;

	[Browsable(true)]
	public string NodeNameHeaderText
	{
		get
		{
			return m_colNode.Header.Text;
		}
		set
		{
			m_colNode.Header.Text = value;
		}
	}

	[Browsable(true)]
	public string StateNameHeaderText
	{
		get
		{
			return m_colState.Header.Text;
		}
		set
		{
			m_colState.Header.Text = value;
		}
	}

	[Browsable(true)]
	public bool StateValueVisible
	{
		get
		{
			return m_colValue.Visible;
		}
		set
		{
			m_colValue.Visible = value;
		}
	}

	public LantariaStateItemsCollection StateItems => m_stateItems;

	/// <summary>
	/// Built from checked rows, not highlighted ones. Each call returns a new list, and nodes whose
	/// Tag is not an ILantariaStateItem are left out.
	/// </summary>
	public ReadOnlyCollection<ILantariaStateItem> SelectedStateItems => m_nodes.Values.Where((NTreeListNode node) => node.CheckState == ItemCheckState.Checked && node.Tag is ILantariaStateItem).Select((NTreeListNode node) => node.Tag as ILantariaStateItem).ToList()
		.AsReadOnly();

	/// <summary>
	/// Raised on any check change, carrying the total checked count rather than the rows that
	/// changed.
	/// </summary>
	public event EventHandler<StateListItemCheckStateChangedEventArgs> ItemCheckStateChanged;

	public StateListControl()
	{
		InitializeComponent();
		// InitializeColumns reads the columns created by InitializeComponent, so these two calls
		// must stay in this order.
		InitializeColumns();
		m_stateItems = new LantariaStateItemsCollection(this);
		m_nodes = new Dictionary<ILantariaStateItemIdentifier, NTreeListNode>();
	}

	void IStateListControl.SetStates(IEnumerable<ILantariaStateItem> stateItems)
	{
		// The upgradeable lock lets readers continue while ensuring only one caller at a time can
		// upgrade to add entries.
		m_nodesLock.EnterUpgradeableReadLock();
		try
		{
			List<NTreeListNode> list = new List<NTreeListNode>();
			foreach (ILantariaStateItem stateItem in stateItems)
			{
				m_nodes.TryGetValue(stateItem.Identifier, out var value);
				// A duplicate identifier within stateItems finds the node added by its first
				// occurrence, so it yields one row holding the last item's values.
				if (value == null)
				{
					value = CreateNode();
					list.Add(value);
					m_nodesLock.EnterWriteLock();
					try
					{
						m_nodes.Add(stateItem.Identifier, value);
					}
					finally
					{
						m_nodesLock.ExitWriteLock();
					}
				}
				// New nodes get their cells filled here, before AddItemsToList attaches them, so
				// they never appear empty.
				UpdateNode(value, stateItem);
			}
			// New rows are attached in one batch after the loop; with no new identifiers an empty
			// array is added and the list is still re-sorted.
			AddItemsToList(list.ToArray());
			UpdateSorting();
		}
		finally
		{
			m_nodesLock.ExitUpgradeableReadLock();
		}
	}

	void IStateListControl.SetState(ILantariaStateItem stateItem)
	{
		m_nodesLock.EnterReadLock();
		NTreeListNode value;
		try
		{
			m_nodes.TryGetValue(stateItem.Identifier, out value);
		}
		finally
		{
			m_nodesLock.ExitReadLock();
		}
		if (value == null)
		{
			value = CreateNode();
			// Unlike SetStates, the row is attached at once, before it is registered in m_nodes
			// and before UpdateNode fills its cells.
			m_tlStates.InvokeIfRequired(() => m_tlStates.Nodes.Add(value));
			m_nodesLock.EnterWriteLock();
			try
			{
				m_nodes.Add(stateItem.Identifier, value);
			}
			finally
			{
				m_nodesLock.ExitWriteLock();
			}
		}
		UpdateNode(value, stateItem);
		UpdateSorting();
	}

	void IStateListControl.RemoveState(ILantariaStateItemIdentifier stateItemIdentifier)
	{
		m_nodesLock.EnterUpgradeableReadLock();
		try
		{
			m_nodes.TryGetValue(stateItemIdentifier, out var value);
			// An unknown identifier is ignored; otherwise the row leaves the tree list before its
			// dictionary entry is removed.
			if (value != null)
			{
				Action method = delegate
				{
					m_tlStates.Nodes.Remove(value);
					m_tlStates.Refresh();
				};
				m_tlStates.InvokeIfRequired(method);
				m_nodesLock.EnterWriteLock();
				try
				{
					m_nodes.Remove(stateItemIdentifier);
				}
				finally
				{
					m_nodesLock.ExitWriteLock();
				}
			}
		}
		finally
		{
			m_nodesLock.ExitUpgradeableReadLock();
		}
	}

	void IStateListControl.Clear()
	{
		Action method = delegate
		{
			m_tlStates.ClearAllNodes();
			m_tlStates.UngroupAll();
			m_tlStates.Refresh();
		};
		m_tlStates.InvokeIfRequired(method);
		// The dictionary is emptied inside MonitoredTask.ExecuteTask, separately from the
		// tree-list clearing above.
		MonitoredTask.ExecuteTask(delegate
		{
			m_nodesLock.EnterWriteLock();
			try
			{
				m_nodes.Clear();
			}
			finally
			{
				m_nodesLock.ExitWriteLock();
			}
		}, "Update m_nodes");
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && components != null)
		{
			components.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeColumns()
	{
		// Positions 0 to 5 follow the order in which InitializeComponent adds the columns.
		m_colNode = m_tlStates.Columns[0];
		m_colState = m_tlStates.Columns[1];
		m_colValue = m_tlStates.Columns[2];
		m_colFrom = m_tlStates.Columns[3];
		m_colTo = m_tlStates.Columns[4];
		m_colDuration = m_tlStates.Columns[5];
	}

	/// <summary>
	/// Adds one sub item per column; UpdateNode later finds each sub item by its Column, not by
	/// position, and casts it to the string or date-time type created here.
	/// </summary>
	private NTreeListNode CreateNode()
	{
		NTreeListNode nTreeListNode = new NTreeListNode();
		NTreeListNodeStringSubItem nTreeListNodeStringSubItem = new NTreeListNodeStringSubItem();
		nTreeListNodeStringSubItem.Column = m_colNode;
		nTreeListNode.SubItems.Add(nTreeListNodeStringSubItem);
		NTreeListNodeStringSubItem nTreeListNodeStringSubItem2 = new NTreeListNodeStringSubItem();
		nTreeListNodeStringSubItem2.Column = m_colState;
		nTreeListNode.SubItems.Add(nTreeListNodeStringSubItem2);
		NTreeListNodeStringSubItem nTreeListNodeStringSubItem3 = new NTreeListNodeStringSubItem();
		nTreeListNodeStringSubItem3.Column = m_colValue;
		nTreeListNode.SubItems.Add(nTreeListNodeStringSubItem3);
		DateTimeFormatInfo dateTimeFormat = LantariaCultureInfo.CurrentCulture.DateTimeFormat;
		NTreeListNodeDateTimeSubItem nTreeListNodeDateTimeSubItem = new NTreeListNodeDateTimeSubItem();
		// The short date pattern and the long time pattern of LantariaCultureInfo.CurrentCulture
		// are joined with no separator between them.
		nTreeListNodeDateTimeSubItem.FormatString = dateTimeFormat.ShortDatePattern + dateTimeFormat.LongTimePattern;
		nTreeListNodeDateTimeSubItem.Column = m_colFrom;
		nTreeListNode.SubItems.Add(nTreeListNodeDateTimeSubItem);
		NTreeListNodeDateTimeSubItem nTreeListNodeDateTimeSubItem2 = new NTreeListNodeDateTimeSubItem();
		nTreeListNodeDateTimeSubItem2.FormatString = dateTimeFormat.ShortDatePattern + dateTimeFormat.LongTimePattern;
		nTreeListNodeDateTimeSubItem2.Column = m_colTo;
		nTreeListNode.SubItems.Add(nTreeListNodeDateTimeSubItem2);
		NTreeListNodeStringSubItem nTreeListNodeStringSubItem4 = new NTreeListNodeStringSubItem();
		nTreeListNodeStringSubItem4.Column = m_colDuration;
		nTreeListNode.SubItems.Add(nTreeListNodeStringSubItem4);
		return nTreeListNode;
	}

	private void UpdateNode(NTreeListNode node, ILantariaStateItem stateItem)
	{
		// For a MachineStatesGroup parent the node column shows its MachineTrain; for a
		// TransientMachineStatesGroup, the train of its MachineStatesGroup; for any other parent,
		// the parent itself.
		IConfigurationNode configurationNode = (stateItem.Configuration.Parent is MachineStatesGroup machineStatesGroup) ? machineStatesGroup.MachineTrain : ((!(stateItem.Configuration.Parent is TransientMachineStatesGroup transientMachineStatesGroup)) ? stateItem.Configuration.Parent : transientMachineStatesGroup.MachineStatesGroup.MachineTrain);
		// Set on the calling thread; SelectedStateItems reads the item back from this Tag.
		node.Tag = stateItem;
		Action method = delegate
		{
			foreach (NTreeListNodeSubItem subItem in node.SubItems)
			{
				if (m_colNode.Equals(subItem.Column))
				{
					(subItem as NTreeListNodeStringSubItem).Text = configurationNode.Name;
				}
				else if (m_colState.Equals(subItem.Column))
				{
					(subItem as NTreeListNodeStringSubItem).Text = stateItem.Configuration.Definition.ShortName;
				}
				else if (m_colValue.Equals(subItem.Column))
				{
					(subItem as NTreeListNodeStringSubItem).Text = stateItem.StateValue.Name;
				}
				else if (m_colFrom.Equals(subItem.Column))
				{
					(subItem as NTreeListNodeDateTimeSubItem).Value = stateItem.TimeStampBegin.ToLocalTime();
				}
				else if (m_colTo.Equals(subItem.Column))
				{
					(subItem as NTreeListNodeDateTimeSubItem).Value = stateItem.TimeStampEnd.ToLocalTime();
				}
				else if (m_colDuration.Equals(subItem.Column))
				{
					// Only whole milliseconds are removed, for example 00:01:05.750 becomes
					// 00:01:05.
					TimeSpan timeSpan = stateItem.TimeStampEnd - stateItem.TimeStampBegin;
					timeSpan = timeSpan.Subtract(new TimeSpan(0, 0, 0, 0, timeSpan.Milliseconds));
					(subItem as NTreeListNodeStringSubItem).Text = timeSpan.ToString();
				}
			}
			m_tlStates.Refresh();
		};
		m_tlStates.InvokeIfRequired(method);
	}

	private void AddItemsToList(NTreeListNode[] nodes)
	{
		Action method = delegate
		{
			m_tlStates.Nodes.AddRange(nodes);
			m_tlStates.Refresh();
		};
		m_tlStates.InvokeIfRequired(method);
	}

	private void UpdateSorting()
	{
		Action method = delegate
		{
			// Reuses the first column that already has a sort mode, which keeps a sort the user
			// chose; when no column has one, rows are sorted by From, newest first.
			NTreeListColumn nTreeListColumn = m_tlStates.Columns.Cast<NTreeListColumn>().Where((NTreeListColumn c) => c.SortMode != TreeListSortMode.None).FirstOrDefault();
			if (nTreeListColumn == null)
			{
				m_tlStates.SortColumn(m_colFrom, TreeListSortMode.Descending);
			}
			else
			{
				m_tlStates.SortColumn(nTreeListColumn, nTreeListColumn.SortMode);
			}
			m_tlStates.Refresh();
		};
		m_tlStates.InvokeIfRequired(method);
	}

	/// <summary>
	/// When the changed row is among the highlighted rows, every highlighted row takes its check
	/// state, so checking one of three highlighted rows checks all three.
	/// </summary>
	private void OnTreeListItemNotify(object sender, NLightUIItemNotifyData data)
	{
		if (data.NotifyCode != ItemCheckedNotifyCode || !m_shouldNotifyItemCheckChanged)
		{
			return;
		}
		m_shouldNotifyItemCheckChanged = false;
		if (data.Sender is NTreeListNode nTreeListNode && m_tlStates.SelectedNodes.Contains(nTreeListNode))
		{
			ItemCheckState checkState = nTreeListNode.CheckState;
			foreach (NTreeListNode selectedNode in m_tlStates.SelectedNodes)
			{
				if (selectedNode.CheckState != checkState)
				{
					selectedNode.CheckState = checkState;
				}
			}
		}
		// Raised even when the changed row was not highlighted.
		if (this.ItemCheckStateChanged != null)
		{
			this.ItemCheckStateChanged(this, new StateListItemCheckStateChangedEventArgs(m_tlStates.Nodes.GetItemsByCheckState(ItemCheckState.Checked).Length));
		}
		m_shouldNotifyItemCheckChanged = true;
	}

	private void InitializeComponent()
	{
		NTreeListColumn colNode = new NTreeListColumn();
		ComponentResourceManager resources = new ComponentResourceManager(typeof(StateListControl));
		NTreeListColumn colState = new NTreeListColumn();
		NTreeListColumn colValue = new NTreeListColumn();
		NTreeListColumn colFrom = new NTreeListColumn();
		NTreeListColumn colTo = new NTreeListColumn();
		NTreeListColumn colDuration = new NTreeListColumn();
		m_tlStates = new NTreeList();
		SuspendLayout();
		colNode.Header.Name = resources.GetString("colNode.Header.Name");
		colNode.Header.Text = resources.GetString("colNode.Header.Text");
		colNode.Name = "colNode";
		colState.Header.Name = resources.GetString("colState.Header.Name");
		colState.Header.Text = resources.GetString("colState.Header.Text");
		colState.Name = "colState";
		colValue.Header.Name = resources.GetString("colValue.Header.Name");
		colValue.Header.Text = resources.GetString("colValue.Header.Text");
		colValue.Name = "colValue";
		colFrom.Header.Name = resources.GetString("colFrom.Header.Name");
		colFrom.Header.Text = resources.GetString("colFrom.Header.Text");
		colFrom.Name = "colFrom";
		colFrom.Width = 180;
		colTo.Header.Name = resources.GetString("colTo.Header.Name");
		colTo.Header.Text = resources.GetString("colTo.Header.Text");
		colTo.Name = "colTo";
		colTo.Width = 180;
		colDuration.Header.Name = resources.GetString("colDuration.Header.Name");
		colDuration.Header.Text = resources.GetString("colDuration.Header.Text");
		colDuration.Name = "colDuration";
		m_tlStates.Columns.AddRange(new NTreeListColumn[] { colNode, colState, colValue, colFrom, colTo, colDuration });
		resources.ApplyResources(m_tlStates, "m_tlStates");
		m_tlStates.ItemCheckStyle = ItemCheckStyle.Standard;
		m_tlStates.Name = "m_tlStates";
		m_tlStates.SelectionMode = ItemSelectionMode.MultiExtended;
		m_tlStates.ItemNotify += OnTreeListItemNotify;
		resources.ApplyResources(this, "$this");
		AutoScaleMode = AutoScaleMode.Font;
		Controls.Add(m_tlStates);
		Name = "StateListControl";
		ResumeLayout(false);
	}
}
