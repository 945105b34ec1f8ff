using System;
using System.Collections.Generic;
using System.Threading;
using System.ComponentModel;
using System.Linq;
using System.Windows.Forms;

using ch.AlraBex.Lantaria;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
	/// <summary>
	/// Database bound event list control. Requires an EventItemSet database instance to
	/// populate the event list items. The events can be up to date kept at a minimum overhead.
	/// </summary>
	public partial class BoundEventListControl : EventListControl
	{
		private enum ScrollMode
		{
			Top,
			Center,
			Bottom
		}
		#region <EventItemSetAdapter Class>
		/// <summary>
		/// Adapts an <see cref="EventItemCollection"/> to the internal use in event list control.
		/// </summary>
		private class EventItemSetAdapter : BindingList<EventItemAdapter>, IDisposable
		{
			#region Fields
			private static readonly Logger _logger = LoggerProvider.GetLogger("EventItemSetAdapter");
			private readonly BoundEventListControl m_eventList;
			private readonly EventItemCollection m_eventItemSet;
			#endregion

			#region <Constructors>
			/// <summary>
			/// Creates a new instance of <see cref="EventItemSetAdapter"/>.
			/// </summary>
			/// <param name="eventList">The associated event list control.</param>
			/// <param name="eventItemSet">The datasource event item set.</param>
			public EventItemSetAdapter(BoundEventListControl eventList, EventItemCollection eventItemSet)
			{
				if (eventList == null)
				{
					throw new ArgumentNullException("eventList");
				}
				if (eventItemSet == null)
				{
					throw new ArgumentNullException("eventItemSet");
				}

				m_eventList = eventList;
				m_eventItemSet = eventItemSet;

				// Items already in the set are loaded before the change events are hooked up. An
				// item added between these two steps therefore never reaches the list.
				if (m_eventItemSet.Count > 0)
				{
					AddItems(m_eventItemSet);
				}

				// Handlers may fire on any thread; the helpers move the work to the control's UI
				// thread.
				m_eventItemSet.ItemsAdded += OnItemsAdded;
				m_eventItemSet.ItemsRemoved += OnItemsRemoved;
				m_eventItemSet.ItemsUpdated += OnEventItemsUpdated;
			}
			#endregion
			#region <Methods>

			/// <summary>
			/// Releases all resources used by an object.
			/// </summary>
			public void Dispose()
			{
				m_eventItemSet.ItemsAdded -= OnItemsAdded;
				m_eventItemSet.ItemsRemoved -= OnItemsRemoved;
				m_eventItemSet.ItemsUpdated -= OnEventItemsUpdated;
			}
			#region <Helpers>

			private void AddItems(IEnumerable<ILantariaEventItem> items)
			{
				// Runs on the UI thread: when called from another thread it is queued with
				// BeginInvoke and returns at once, so the items are added later. Each batch is
				// inserted newest first by TimeStamp; it is appended after the existing rows, not
				// merged into the whole list's order.
				ThreadStart invokeAddItem = delegate
				{
					// The lock is held only while the list is changed; NotifyEventItemsChanged
					// runs after it is released.
					lock (this)
							{
								var itemAdapters = EventItemAdapter.GetAdapters(items.OrderByDescending(i => i.TimeStamp)).ToArray();
								foreach (var itemAdapter in itemAdapters)
								{
									Add(itemAdapter);
								}
								_logger.Debug("Notify ListChanged Reset with {0} items.", itemAdapters.Count());
							}
					m_eventList.NotifyEventItemsChanged();
				};

				if (m_eventList.InvokeRequired)
				{
					m_eventList.BeginInvoke(invokeAddItem);
				}
				else
				{
					invokeAddItem();
				}
			}

			/// <summary>
			/// An empty batch returns at once, before any UI thread marshalling.
			/// </summary>
			private void RemoveItems(IEnumerable<ILantariaEventItem> items)
			{
				if (!items.Any())
				{
					return;
				}

				ThreadStart invokeRemoveItem = delegate
				{
					lock (this)
							{
								// Matching is by Identifier, so an event whose adapter instance
								// differs still finds its row. A duplicate identifier in the list
								// yields every matching row.
								IEnumerable<EventItemAdapter> itemAdapters = Find(items);
								// Selected items among those being removed are announced before
								// their rows go, so listeners still see them present.
								ILantariaEventItem[] notifyRemoveItems = m_eventList.SelectedItems.Intersect(items).ToArray();
								if (notifyRemoveItems.Length > 0)
								{
									m_eventList.NotifySelectedEventItemsRemoving(notifyRemoveItems);
								}

								foreach (EventItemAdapter itemAdapter in itemAdapters)
								{
									Remove(itemAdapter);
								}
								_logger.Debug("Notify ListChanged Reset with {0} items.", itemAdapters.Count());
							}
					m_eventList.NotifyEventItemsChanged();
				};

				if (m_eventList.InvokeRequired)
				{
					m_eventList.BeginInvoke(invokeRemoveItem);
				}
				else
				{
					invokeRemoveItem();
				}
			}

			private void UpdateItems(IEnumerable<ILantariaEventItem> items)
			{
				ThreadStart invokeUpdateItem = delegate
				{
					lock (this)
							{
								var itemAdapters = EventItemAdapter.GetAdapters(items);
								int count = 0;
								foreach (var itemAdapter in itemAdapters)
								{
									// IndexOf depends on the adapter's equality. An updated event
									// that has no row is skipped; it is not added.
									var updatedItemIndex = IndexOf(itemAdapter);
									if (updatedItemIndex > -1)
									{
										// The row is replaced in place, so its position and the
										// list order stay unchanged.
										this[updatedItemIndex] = itemAdapter;
										m_eventList.RefreshRow(updatedItemIndex);
										count++;
									}
								}
								_logger.Debug("Notified {0} updates.", count);
							}
					// A layout refresh runs once per batch, after all the rows of that batch have
					// been refreshed.
					m_eventList.RefreshLayout();
				};

				if (m_eventList.InvokeRequired)
				{
					m_eventList.BeginInvoke(invokeUpdateItem);
				}
				else
				{
					invokeUpdateItem();
				}
			}

			/// <summary>
			/// Cost grows as items × Count, since each item scans the whole list. A null sequence
			/// yields an empty list.
			/// </summary>
			private IEnumerable<EventItemAdapter> Find(IEnumerable<ILantariaEventItem> items)
			{
				List<EventItemAdapter> list = new List<EventItemAdapter>();
				if (items != null)
				{
					foreach (ILantariaEventItem eventItem in items)
					{
						for (int i = 0; i < Count; i++)
						{
							if (Equals(this[i].EventItem.Identifier, eventItem.Identifier))
							{
								list.Add(this[i]);
							}
						}
					}
				}
				return list;
			}

			private void OnItemsAdded(EventItemCollection eventItemCollection, ItemsEventArgs<ILantariaEventItem> args)
			{
				AddItems(args.Items);
			}

			private void OnItemsRemoved(EventItemCollection eventItemCollection, ItemsEventArgs<ILantariaEventItem> args)
			{
				RemoveItems(args.Items);
			}

			private void OnEventItemsUpdated(EventItemCollection eventItemCollection, ItemsEventArgs<ILantariaEventItem> args)
			{
				UpdateItems(args.Items);
			}
			#endregion

			#endregion
		}
		#endregion

		#region Fields
		private readonly object m_lock = new object();
		private EventItemSetAdapter m_adapter;
		private bool m_isSmartScrollEnabled = false;
		private ScrollMode m_scrollMode;
		#endregion

		#region <Constructors>
		/// <summary>
		/// Creates a new instance of a <see cref="BoundEventListControl"/>.
		/// </summary>
		public BoundEventListControl()
		{
			InitializeComponent();
		}
		#endregion

		#region <Properties>
		/// <summary>
		/// Indicates whether an item set is bound by <see cref="BindItemSet"/>.
		/// </summary>
		public bool IsBound
		{
			get { return ((m_adapter != null)); }
		}

		/// <summary>
		/// Enable or disable the smart scrolling feature
		/// </summary>
		public bool IsSmartScrollEnabled
		{
			get { return m_isSmartScrollEnabled; }
			set
			{
				// The grid view is always given the value, even when it has not changed; the
				// subscriptions change only when the value does.
				m_eventGridView.IsSmartScrollEnabled = value;
				if (m_isSmartScrollEnabled != value)
				{
					m_isSmartScrollEnabled = value;
					if (value)
					{
						SubscribeDataSourceEvents();
						SubscribeGridViewEvents();
					}
					else
					{
						UnsubscribeGridViewEvents();
						UnsubscribeDataSourceEvents();
					}
				}
			}
		}
		#endregion
		#region <Methods>

		/// <summary>
		/// Binds the <see cref="EventItemCollection"/> as datasource to this control.
		/// </summary>
		/// <param name="eventItemSet">The EventItemCollection</param>
		public void BindItemSet(EventItemCollection eventItemSet)
		{
			if (eventItemSet == null)
			{
				throw new System.ArgumentNullException("EventItemCollection");
			}
			// The lock makes one binding at a time the rule: a second bind without an unbind
			// throws.
			lock (m_lock)
			{
				if (m_adapter != null)
				{
					throw new System.InvalidOperationException("Registration is possible just once at a time.");
				}
				m_adapter = new EventItemSetAdapter(this, eventItemSet);

				// Subscribe smart scroll if enabled.
				if (IsSmartScrollEnabled)
				{
					SubscribeGridViewEvents();
					SubscribeDataSourceEvents();
				}

				Action setDataSource = delegate
				{
					// The DataSource is set on the grid's thread; the adapter itself was created
					// on the calling thread.
					m_grdEvent.DataSource = m_adapter;
				};
				m_grdEvent.InvokeIfRequired(setDataSource);
			}
		}

		/// <summary>
		/// Unbind the <see cref="EventItemCollection"/> as datasource to this control.
		/// </summary>
		public void UnbindItemSet()
		{
			lock (m_lock)
			{
				if (m_adapter == null)
				{
					throw new System.InvalidOperationException("No item set bound to this event list control.");
				}
				Action clearDataSource = delegate
				{
					m_grdEvent.DataSource = null;
				};
				m_grdEvent.InvokeIfRequired(clearDataSource);

				// This must happen before m_adapter is cleared, because the unsubscribe only acts
				// on a non-null adapter.
				UnsubscribeDataSourceEvents();
				m_adapter.Dispose();
				m_adapter = null;

			}
		}

		/// <summary>
		/// Retrieves the data source indexes of the specified items.
		/// </summary>
		/// <remarks>
		/// If this instance is bound to a <see cref="EventItemCollection"/>.<br/>
		/// This method may not be called from a non gui thread, because method searches
		/// for the event items in the internal used data source, what expects the internal
		/// object implementations can be effected at this moment, due to events from external event sources.
		/// If a item can not be found the index is set to -1.
		/// </remarks>
		/// <param name="items">The requested items to retrieve the data source indexes for the items.</param>
		/// <returns>Indexes of the appropriate items, -1 if no match was found.</returns>
		protected override int[] GetDataSourceIndexes(ILantariaEventItem[] items)
		{
			if (m_adapter != null)
			{
				int[] indexes = new int[items.Length];


				for (int i = 0; i < indexes.Length; i++)
				{
					EventItemAdapter itemAdapter = (EventItemAdapter.GetAdapter(items[i]));
					indexes[i] = (m_adapter.IndexOf(itemAdapter));
				}
				return indexes;
			}
			return base.GetDataSourceIndexes(items);
		}

		/// <summary>
		/// Clean up any resources being used.
		/// </summary>
		/// <param name="disposing">True if managed resources should be disposed; otherwise, false.</param>
		protected override void Dispose(bool disposing)
		{
			// This also runs when the finalizer calls Dispose with disposing false.
			UnsubscribeDataSourceEvents();
			UnsubscribeGridViewEvents();
			if (disposing)
			{
				lock (m_lock)
				{
					if (m_adapter != null)
					{
						m_adapter.Dispose();
						m_adapter = null;
					}
				}
			}
			if (disposing && (components != null))
			{
				components.Dispose();
			}
			base.Dispose(disposing);
		}
		#region <Helpers>

		private void SubscribeGridViewEvents()
		{
			if (m_eventGridView != null)
			{
				m_eventGridView.TopRowChanged += OnEventGridViewTopRowChanged;
			}
		}

		private void UnsubscribeGridViewEvents()
		{
			if (m_eventGridView != null)
			{
				m_eventGridView.TopRowChanged -= OnEventGridViewTopRowChanged;
			}
		}

		private void SubscribeDataSourceEvents()
		{
			if (m_adapter != null)
			{
				m_adapter.ListChanged += OnDataSourceListChanged;
			}
		}

		private void UnsubscribeDataSourceEvents()
		{
			if (m_adapter != null)
			{
				m_adapter.ListChanged -= OnDataSourceListChanged;
			}
		}

		#endregion

		#region <EventHandlers>

		/// <summary>
		/// The list is kept pinned to the edge the user last scrolled to. In the Center mode it is
		/// not moved at all.
		/// </summary>
		private void OnDataSourceListChanged(object sender, ListChangedEventArgs e)
		{
			switch (m_scrollMode)
			{
				case ScrollMode.Top:
					m_eventGridView.MakeRowVisible(0);
					break;

				case ScrollMode.Bottom:
					// With an empty list this asks for row -1.
					m_eventGridView.MakeRowVisible(m_eventGridView.RowCount - 1);
					break;
			}
		}

		/// <summary>
		/// The top row is checked first, so when every row fits on screen the mode becomes Top, not
		/// Bottom.
		/// </summary>
		private void OnEventGridViewTopRowChanged(object sender, EventArgs e)
		{
			if (m_eventGridView.IsRowVisible(0) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
			{
				m_scrollMode = ScrollMode.Top;
			}
			else if (m_eventGridView.IsRowVisible(m_eventGridView.RowCount - 1) == DevExpress.XtraGrid.Views.Grid.RowVisibleState.Visible)
			{
				m_scrollMode = ScrollMode.Bottom;
			}
			else
			{
				m_scrollMode = ScrollMode.Center;
			}
		}
		#endregion

		#endregion
	}
}
