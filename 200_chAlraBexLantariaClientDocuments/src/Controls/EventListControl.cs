/*
 * A grid control that lists event items, one row per item, with popup menus for exporting the grid
 * to CSV or XLS. Each event item is wrapped in an EventItemAdapter, chosen by a factory lookup,
 * which computes the cell texts and images once when it is built. The grid binds its columns to
 * the adapter properties by field name. Per-cell editor selection and group-row drawing read the
 * adapter's three-state Acknowledged value to show either a check mark, an acknowledge button, or
 * nothing. Selection, double clicks, key-ups and acknowledge-button clicks are passed on as the
 * control's own events. Derived classes map items to data source positions through
 * GetDataSourceIndexes and refresh rows through the protected helpers.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Extensions;
using ch.AlraBex.Lantaria.Common.Configuration.Items.Events;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Client.Documents.EventList.Controls.EventItemAdapter.Factory;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using DevExpress.XtraBars;
using ch.AlraBex.Lantaria.Client.DalneTorsCommon.Utils;

namespace ch.AlraBex.Lantaria.Client.Documents.EventList.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.Documents.EventList.Properties.Resources;

    /// <summary>
    /// ToolboxItem(true) makes the control available in the designer toolbox. Derived classes
    /// supply the data source and can override GetDataSourceIndexes so that setting SelectedItems
    /// can locate rows.
    /// </summary>
    [ToolboxItem(true)]
    public class EventListControl : DevExpress.XtraEditors.XtraUserControl
    {
        #region Public Nested Types

        /// <summary>
        /// UserEventItemAdapter
        /// </summary>
        public class UserEventItemAdapter : EventItemAdapter
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="UserEventItemAdapter"/> class.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            public UserEventItemAdapter(ILantariaUserGeneratedEventItem eventItem)
                : base(eventItem)
            {
            }
        }

        /// <summary>
        /// SystemEventItemAdapter
        /// </summary>
        public class SystemEventItemAdapter : EventItemAdapter
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="SystemEventItemAdapter"/> class.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            public SystemEventItemAdapter(ILantariaSystemGeneratedEventItem eventItem)
                : base(eventItem)
            {
            }
            #endregion
        }

        /// <summary>
        /// AlarmEventItemAdapter
        /// </summary>
        public class AlarmEventItemAdapter : SystemEventItemAdapter
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="AlarmEventItemAdapter"/> class.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            public AlarmEventItemAdapter(ILantariaAlarmEventItem eventItem)
                : base(eventItem)
            {
            }
            #endregion

            #region Overrides

            /// <summary>
            /// Gets the displayed severity.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected override Image GetDisplayedSeverity(ILantariaEventItem eventItem)
            {
                // The cast holds because this adapter is only built from an
                // ILantariaAlarmEventItem. Severity comes from SeverityTo, the level the alarm
                // moved to, rather than from the base Level. The same level supplies both the icon
                // and its color.
                var alarmEvent = (ILantariaAlarmEventItem)eventItem;
                var newLevel = alarmEvent.SeverityTo;
                return newLevel.GetIcon(alarmEvent.SeverityTo.GetColor());
            }

            /// <summary>
            /// Gets the displayed data entity.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected override string GetDisplayedDataEntity(ILantariaEventItem eventItem)
            {
                // Reads the entity name straight from the alarm configuration's node rather than
                // walking the parent chain as the base FindAllParent does.
                return ((ILantariaAlarmEventItem)eventItem).Configuration.ConfigurationNode.DataEntity.Name;
            }

            /// <summary>
            /// Gets the displayed machine train.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected override string GetDisplayedMachineTrain(ILantariaEventItem eventItem)
            {
                // Uses the data entity's machine-train name extension instead of collecting
                // MachineTrain parents of the configuration node.
                return ((ILantariaAlarmEventItem)eventItem).Configuration.ConfigurationNode.DataEntity.GetMachineTrainName();
            }

            /// <summary>
            /// Gets the displayed point.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected override string GetDisplayedPoint(ILantariaEventItem eventItem)
            {
                var alarmEvent = (ILantariaAlarmEventItem)eventItem;
                // A data entity without a point gives an empty Point cell instead of a
                // NullReferenceException.
                if (alarmEvent.Configuration.ConfigurationNode.DataEntity.Point == null)
                {
                    return string.Empty;
                }
                return alarmEvent.Configuration.ConfigurationNode.DataEntity.Point.Name;
            }
            #endregion
        }

        /// <summary>
        /// PersistedEventItemAdapter
        /// </summary>
        public class PersistedEventItemAdapter : EventItemAdapter
        {
            /// <summary>
            /// Initializes a new instance of the <see cref="PersistedEventItemAdapter"/> class.
            /// </summary>
            /// <param name="persistedEventItem">The persisted event item.</param>
            public PersistedEventItemAdapter(ILantariaPersistedEventItem persistedEventItem)
                : base(persistedEventItem)
            {
            }

            /// <summary>
            /// Gets the displayed machine train.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected override string GetDisplayedMachineTrain(ILantariaEventItem eventItem)
            {
                // Every link is null-conditional, so a missing configuration, node or
                // machine-train parent yields a null cell instead of an exception. The search runs
                // in the Machinery configuration view and returns only the closest MachineTrain,
                // not the joined list the base builds.
                return eventItem?.Configuration?.ConfigurationNode?.FindClosestParentOfType<MachineTrain>(ConfigurationView.Machinery)?.Name;
            }
        }

        /// <summary>
        /// EventItemAdapter
        /// </summary>
        public abstract class EventItemAdapter
        {
            #region Constructors

            /// <summary>
            /// Initializes a new instance of the <see cref="EventItemAdapter"/> class.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <exception cref="System.ArgumentNullException">eventItem</exception>
            protected EventItemAdapter(ILantariaEventItem eventItem)
            {
                // The null check runs before any virtual call, so overrides can assume a non-null
                // eventItem.
                if (eventItem == null)
                {
                    throw new ArgumentNullException(nameof(eventItem));
                }
                // Every display value except TimeStamp and Acknowledged is computed here once and
                // then held. Later changes to the wrapped item only show after a new adapter is
                // built. The Get... methods are virtual and run during base construction, before
                // any derived constructor body. Overrides must therefore not depend on fields set
                // in a derived constructor.
                EventItem = eventItem;
                // Only persisted items get the database image. Other items have a null Icon, which
                // the picture editor shows with its null text.
                Icon = eventItem.IsPersisted ? Resources.Database : null;
                Name = GetDisplayedName(eventItem);
                Message = eventItem.Message;
                Domain = eventItem.Configuration.DataDomain.ToLocalizedString();
                EventType = eventItem.Type.ToLocalizedString();
                // Only the acknowledged flag is snapshotted. IsAcknowledgeable is read live each
                // time Acknowledged is evaluated.
                _acknowledgement = eventItem.Acknowledged;
                Severity = GetDisplayedSeverity(eventItem);
                DataEntity = GetDisplayedDataEntity(eventItem);
                MachineTrain = GetDisplayedMachineTrain(eventItem);
                Point = GetDisplayedPoint(eventItem);
            }
            #endregion

            #region Properties

            /// <summary>
            /// Gets the identifier.
            /// </summary>
            /// <value>
            /// The identifier.
            /// </value>
            public ILantariaEventItemIdentifier Identifier => EventItem.Identifier;

            /// <summary>
            /// Gets the event item.
            /// </summary>
            /// <value>
            /// The event item.
            /// </value>
            public ILantariaEventItem EventItem { get; }

            /// <summary>
            /// Gets the icon.
            /// </summary>
            /// <value>
            /// The acknowledged icon.
            /// </value>
            public Image Icon { get; }

            /// <summary>
            /// Gets the time stamp.
            /// </summary>
            /// <value>
            /// The time stamp.
            /// </value>
            public DateTime TimeStamp => EventItem.TimeStamp.ToLocalTime();

            /// <summary>
            /// Gets the data entity.
            /// </summary>
            /// <value>
            /// The data entity.
            /// </value>
            public string DataEntity { get; }

            /// <summary>
            /// Gets the machine train.
            /// </summary>
            /// <value>
            /// The machine train.
            /// </value>
            public string MachineTrain { get; }

            /// <summary>
            /// Gets the point.
            /// </summary>
            /// <value>
            /// The point.
            /// </value>
            public string Point { get; }

            /// <summary>
            /// Gets the name.
            /// </summary>
            /// <value>
            /// The name.
            /// </value>
            public string Name { get; }

            /// <summary>
            /// Gets the type of the event.
            /// </summary>
            /// <value>
            /// The type of the event.
            /// </value>
            public string EventType { get; }

            /// <summary>
            /// Gets the severity image.
            /// </summary>
            /// <value>
            /// The severity.
            /// </value>
            public Image Severity { get; }

            /// <summary>
            /// Gets a value indicating whether this <see cref="EventItemAdapter"/> is acknowledged.
            /// </summary>
            /// <value>
            /// <c>true</c> if acknowledged; otherwise, <c>false</c>.
            /// </value>
            public bool? Acknowledged => _acknowledgement ? true : (EventItem.IsAcknowledgeable ? false : null);

            /// <summary>
            /// Gets the message.
            /// </summary>
            /// <value>
            /// The message.
            /// </value>
            public string Message { get; }

            /// <summary>
            /// Gets the domain.
            /// </summary>
            /// <value>
            /// The domain.
            /// </value>
            public string Domain { get; }

            /// <summary>
            /// Holds the acknowledged state as it was when the adapter was created. This is what
            /// the Acknowledged column and its group rows display.
            /// </summary>
            private readonly bool _acknowledgement;
            #endregion

            #region Methods

            /// <summary>
            /// Gets the adapters.
            /// </summary>
            /// <param name="items">The items.</param>
            /// <returns></returns>
            public static IEnumerable<EventItemAdapter> GetAdapters(IEnumerable<ILantariaEventItem> items)
            {
                // ToList runs the factory for every item immediately. An item with no factory
                // throws NotSupportedException here rather than later, during enumeration.
                return items.Select(GetAdapter).ToList();
            }

            /// <summary>
            /// Gets the adapter.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            /// <exception cref="System.NotSupportedException"></exception>
            public static EventItemAdapter GetAdapter(ILantariaEventItem eventItem)
            {
                // The concrete adapter type, for example AlarmEventItemAdapter or
                // PersistedEventItemAdapter, depends entirely on which factory
                // EventItemAdapterFactoryManager returns for the item.
                if (!EventItemAdapterFactoryManager.TryGetFactory(eventItem, out var factory))
                {
                    throw new NotSupportedException();
                }
                return factory.CreateEventItemAdapter(eventItem);
            }

            /// <summary>
            /// Determines whether the specified <see cref="System.Object" />, is equal to this instance.
            /// </summary>
            /// <param name="obj">The <see cref="System.Object" /> to compare with this instance.</param>
            /// <returns>
            ///   <c>true</c> if the specified <see cref="System.Object" /> is equal to this instance; otherwise, <c>false</c>.
            /// </returns>
            public override bool Equals(object obj)
            {
                // Two adapters are equal when their identifiers are equal, whatever their display
                // values. A rebuilt adapter for the same event therefore matches the old one in
                // lookups and comparisons.
                return obj is EventItemAdapter itemAdapter && Identifier.Equals(itemAdapter.Identifier);
            }

            /// <summary>
            /// Returns a hash code for this instance.
            /// </summary>
            /// <returns>
            /// A hash code for this instance, suitable for use in hashing algorithms and data structures like a hash table.
            /// </returns>
            public override int GetHashCode()
            {
                // Kept in step with Equals, so adapters hash by identifier and can be used as
                // dictionary or set keys.
                return Identifier.GetHashCode();
            }

            /// <summary>
            /// Gets the displayed severity.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected virtual Image GetDisplayedSeverity(ILantariaEventItem eventItem)
            {
                // By default the severity image is the icon for the item's Level, with no explicit
                // color.
                return eventItem.Level.GetIcon();
            }

            /// <summary>
            /// Gets the displayed data entity.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected virtual string GetDisplayedDataEntity(ILantariaEventItem eventItem)
            {
                // By default the "Emitted by" cell lists the names of all IDataEntity nodes found
                // by FindAllParent.
                return FindAllParent<IDataEntity>(eventItem);
            }

            /// <summary>
            /// Gets the displayed machine train.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected virtual string GetDisplayedMachineTrain(ILantariaEventItem eventItem)
            {
                // By default the machine-train cell lists all MachineTrain ancestors of the
                // configuration node.
                return FindAllParent<MachineTrain>(eventItem);
            }

            /// <summary>
            /// Gets the displayed point.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected virtual string GetDisplayedPoint(ILantariaEventItem eventItem)
            {
                // By default the point cell lists all IPoint ancestors of the configuration node.
                return FindAllParent<IPoint>(eventItem);
            }

            /// <summary>
            /// Finds all parent.
            /// </summary>
            /// <typeparam name="T"></typeparam>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            protected string FindAllParent<T>(ILantariaEventItem eventItem)
            {
                // The predicate keeps only nodes of type T. The two boolean arguments are passed
                // as they stand to the configuration library.
                var nodes = eventItem.Configuration.ConfigurationNode.FindAllParents(p => p is T, true, true);
                // With no matching node the cell shows an empty string rather than null.
                if (nodes.Count <= 0)
                {
                    return string.Empty;
                }
                // Names are joined by the configuration separator followed by a space. For
                // example, two matches named A and B give "A", separator, space, "B".
                return string.Join($"{Constants.ConfigurationSeparator} ", nodes.Select(de => de.Name).ToArray());
            }

            /// <summary>
            /// Gets the displayed name.
            /// </summary>
            /// <param name="eventItem">The event item.</param>
            /// <returns></returns>
            private static string GetDisplayedName(ILantariaEventItem eventItem)
            {
                // Takes the last segment of the separator-delimited configuration name. For
                // example, a name of X, separator, Y, separator, Z shows as Z.
                // StringSplitOptions.None keeps empty segments, so a name ending in the separator
                // shows an empty string. A name without a separator is shown whole.
                return eventItem.Configuration.Name.Split(new[] { Constants.ConfigurationSeparator }, StringSplitOptions.None).LastOrDefault();
            }
            #endregion
        }
        #endregion

        #region Constants & Statics
        /// <summary>
        /// SaveFileDialog filter strings, in the form of a description, a pipe and then the
        /// pattern. One is set just before each export dialog opens.
        /// </summary>
        private const string FILTER_CSV = "Csv Document (*.csv)|*.csv";
        private const string FILTER_XLS = "Excel Document (*.xls)|*.xls";
        #endregion

        #region Events

        /// <summary>
        /// Occurs when [selected event items changed].
        /// </summary>
        [Category("Property Changed")]
        public event EventHandler SelectedEventItemsChanged;

        /// <summary>
        /// Occurs when [event item double click].
        /// </summary>
        [Category("Action")]
        public event EventHandler EventItemDoubleClick;

        /// <summary>
        /// Occurs when [selected event items removing].
        /// </summary>
        public event EventHandler<EventArgs<ILantariaEventItem[]>> SelectedEventItemsRemoving;

        /// <summary>
        /// Occurs when [event items changed].
        /// </summary>
        public event EventHandler EventItemsChanged;

        /// <summary>
        /// Occurs when [acknowledged click].
        /// </summary>
        public event EventHandler AcknowledgedClick;
        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the selected items.
        /// </summary>
        /// <value>
        /// The selected items.
        /// </value>
        [
        Category("Appearance"),
        Browsable(false)
        ]
        public ILantariaEventItem[] SelectedItems
        {
            // Builds the list by walking the grid's selected row handles. Only rows whose object
            // is an EventItemAdapter contribute, so any other row object is skipped.
            get
            {
                var selectedItems = new List<ILantariaEventItem>();
                var selectedRowHandles = m_eventGridView.GetSelectedRows();
                for (var i = 0; i < selectedRowHandles.Length; i++)
                {
                    // GetHashCode on an int returns the int itself, so this passes the row handle
                    // unchanged.
                    if (!(m_eventGridView.GetRow(selectedRowHandles[i].GetHashCode()) is EventItemAdapter eventItemAdapter))
                    {
                        continue;
                    }
                    selectedItems.Add(eventItemAdapter.EventItem);
                }
                return selectedItems.ToArray();
            }
            // Changes the selection as a difference rather than clearing it and reselecting. Rows
            // that are already selected and also wanted are left alone. Only the rows that differ
            // get SelectRow or UnselectRow, which limits the number of selection-change
            // notifications.
            set
            {
                var selectedRowHandlesList = new List<int>(m_eventGridView.GetSelectedRows());
                // A null or empty array unselects every currently selected row.
                if (value == null || value.Length == 0)
                {
                    for (var i = 0; i < selectedRowHandlesList.Count; i++)
                    {
                        m_eventGridView.UnselectRow(selectedRowHandlesList[i]);
                    }
                    return;
                }
                // Items whose data source index is negative are dropped because no row can be
                // found for them. The remaining indexes are converted to row handles, which differ
                // from data source indexes once the grid is sorted or grouped. With the base
                // GetDataSourceIndexes every index is -1, so this is empty and the loop below
                // unselects all rows.
                var rowHandles = GetDataSourceIndexes(value).Where(i => i >= 0).Select(i => m_eventGridView.GetRowHandle(i)).ToArray();
                for (var i = 0; i < rowHandles.Length; i++)
                {
                    // Wanted rows that are already selected are removed from the leftover list so
                    // the final loop keeps them selected. Example: selected handles {1, 2} and
                    // wanted handles {2, 3} keep 2, select 3, and leave 1 in the list.
                    if (selectedRowHandlesList.Contains(rowHandles[i]))
                    {
                        selectedRowHandlesList.Remove(rowHandles[i]);
                    }
                    else
                    {
                        m_eventGridView.SelectRow(rowHandles[i]);
                    }
                }
                // Whatever remains in the list was selected before but is not wanted now, so it is
                // unselected. In the example above that is handle 1.
                for (var i = 0; i < selectedRowHandlesList.Count; i++)
                {
                    m_eventGridView.UnselectRow(selectedRowHandlesList[i]);
                }
            }
        }

        /// <summary>
        /// Gets the focused item.
        /// </summary>
        [Browsable(false)]
        public ILantariaEventItem FocusedItem
        {
            // Returns null when the focused row is not an adapter, for example when no row is
            // focused or the focused row carries some other object.
            get
            {
                ILantariaEventItem item = null;
                if (m_eventGridView.GetRow(m_eventGridView.FocusedRowHandle) is EventItemAdapter eventItemAdapter)
                {
                    item = eventItemAdapter.EventItem;
                }
                return item;
            }
        }

        /// <summary>
        /// Gets a value indicating whether this instance can move next.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can move next; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool CanMoveNext => !m_eventGridView.IsLastRow;

        /// <summary>
        /// Gets a value indicating whether this instance can move previous.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance can move previous; otherwise, <c>false</c>.
        /// </value>
        [Browsable(false)]
        public bool CanMovePrevious => !m_eventGridView.IsFirstRow;

        /// <summary>
        /// Gets the popup menu items.
        /// </summary>
        /// <value>
        /// The popup menu items.
        /// </value>
        public IEnumerable<BarItemLink> PopupMenuItems => m_popupMenu.ItemLinks.OfType<BarItemLink>();

        /// <summary>
        /// Gets the toolbar menu items.
        /// </summary>
        /// <value>
        /// The toolbar menu items.
        /// </value>
        public IEnumerable<BarItemLink> ToolbarMenuItems => m_popupMenuToolbar.ItemLinks.OfType<BarItemLink>();

        /// <summary>
        /// Gets or sets a value indicating whether this instance is edit acknowledge events enabled.
        /// </summary>
        /// <value>
        /// <c>true</c> if this instance is edit acknowledge events enabled; otherwise, <c>false</c>.
        /// </value>
        public bool AcknowledgeEventEnabled { get; set; }
        #endregion

        #region Members & Constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="EventListControl"/> class.
        /// </summary>
        public EventListControl()
        {
            // The grid and its columns must exist before InitializeRepositoryItems builds the
            // editors that OnCustomRowCellEdit hands out. ForceLinkCreate builds the bar item
            // links from the persisted link info, so that PopupMenuItems and ToolbarMenuItems have
            // links to return.
            InitializeComponent();
            AcknowledgeEventEnabled = true;
            InitializeRepositoryItems();
            m_barManager.ForceLinkCreate();
        }
        #endregion

        #region Methods

        /// <summary>
        /// Moves the next.
        /// </summary>
        public void MoveNext()
        {
            // After the focus moves, it is set back to the first selected row. With multi-select,
            // that row may not be the one MoveNext reached. When nothing is selected,
            // FirstOrDefault on the empty array gives 0, so the focus goes to row handle 0.
            m_eventGridView.MoveNext();
            m_eventGridView.FocusedRowHandle = m_eventGridView.GetSelectedRows().FirstOrDefault();
        }

        /// <summary>
        /// Moves the previous.
        /// </summary>
        public void MovePrevious()
        {
            // Same re-focusing as MoveNext, including the fallback to row handle 0 when there is
            // no selection.
            m_eventGridView.MovePrev();
            m_eventGridView.FocusedRowHandle = m_eventGridView.GetSelectedRows().FirstOrDefault();
        }

        /// <summary>
        /// Gets the index of the data source.
        /// </summary>
        /// <param name="items">The items.</param>
        /// <returns></returns>
        protected virtual int[] GetDataSourceIndexes(ILantariaEventItem[] items)
        {
            // The base mapping finds no item and returns -1 for each one, one entry per input
            // item. Derived classes that know the data source override this so that the
            // SelectedItems setter can find rows.
            var indexes = new int[items.Length];
            for (var i = 0; i < indexes.Length; i++)
            {
                indexes[i] = -1;
            }
            return indexes;
        }

        /// <summary>
        /// Notifies the selected event items changing.
        /// </summary>
        /// <param name="items">The items.</param>
        protected void NotifySelectedEventItemsRemoving(ILantariaEventItem[] items)
        {
            // Lets derived classes announce, before removal, which items are about to be removed
            // from the selection or list. Subscribers receive the same array that was passed in.
            SelectedEventItemsRemoving?.Invoke(this, new EventArgs<ILantariaEventItem[]>(items));
        }

        /// <summary>
        /// Notifies the event items changed.
        /// </summary>
        protected void NotifyEventItemsChanged()
        {
            // Raised with this control as sender and empty args. It carries no detail of what
            // changed.
            EventItemsChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Refreshes the row.
        /// </summary>
        protected void RefreshRow(int dataSourceIndex)
        {
            // Callers pass a position in the data source. It is converted to the grid's row handle
            // because the two differ under sorting and grouping.
            var rowHandle = m_eventGridView.GetRowHandle(dataSourceIndex);
            m_eventGridView.RefreshRow(rowHandle);
        }

        /// <summary>
        /// Refreshes the whole grid.
        /// </summary>
        protected void RefreshLayout()
        {
            // Makes the view recalculate and redraw its whole layout, for changes that touch many
            // rows.
            m_eventGridView.LayoutChanged();
        }

        /// <summary>
        /// Initializes the repository items.
        /// </summary>
        private void InitializeRepositoryItems()
        {
            // Three shared editors are created once and handed out per cell by
            // OnCustomRowCellEdit. They are not added to the grid's RepositoryItems collection.
            // The plain RepositoryItem leaves cells of non-acknowledgeable items blank.
            m_repositoryItemNotAcknowledgable = new RepositoryItem();
            // A read-only check editor. Only the value true counts as checked and shows the Green
            // picture. A false value shows the Red picture and cannot be toggled.
            m_repositoryItemAcknowledged = new RepositoryItemCheckEdit
                                           {
                                               PictureChecked = Resources.Green,
                                               PictureUnchecked = Resources.Red,
                                               CheckStyle = CheckStyles.Style16,
                                               ReadOnly = true,
                                               ValueChecked = true
                                           };
            // A button editor with its text box disabled, so only the Red glyph button can be
            // used. Its click becomes the control's AcknowledgedClick event.
            var customButtonEdit = new RepositoryItemButtonEdit { TextEditStyle = TextEditStyles.DisableTextEditor };
            customButtonEdit.Buttons[0].Kind = ButtonPredefines.Glyph;
            customButtonEdit.Buttons[0].Image = Resources.Red;
            customButtonEdit.ButtonClick += OnAcknowledgeButtonClick;
            m_repositoryItemNotAcknowledged = customButtonEdit;
        }

        /// <summary>
        /// Called when [custom row cell edit].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CustomRowCellEditEventArgs" /> instance containing the event data.</param>
        private void OnCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            // Only the Acknowledged column gets a per-row editor. All other columns keep their
            // designer editors.
            if (e.Column.FieldName != m_colAcknowledged.FieldName)
            {
                return;
            }

            // Rows without an adapter get a new empty editor, so they show no checkbox or button.
            if (!(m_eventGridView.GetRow(e.RowHandle) is EventItemAdapter eventItemAdapter))
            {
                e.RepositoryItem = new RepositoryItem();
                return;
            }

            // Decision table: true always gives the read-only check. False gives the acknowledge
            // button when AcknowledgeEventEnabled is set, and the read-only Red check otherwise.
            // Null means the item cannot be acknowledged and gets the blank editor.
            if (eventItemAdapter.Acknowledged.HasValue)
            {
                e.RepositoryItem = eventItemAdapter.Acknowledged.Value || !AcknowledgeEventEnabled ? m_repositoryItemAcknowledged : m_repositoryItemNotAcknowledged;
            }
            else
            {
                e.RepositoryItem = m_repositoryItemNotAcknowledgable;
            }
        }

        /// <summary>
        /// Called when [custom draw group row].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="RowObjectCustomDrawEventArgs" /> instance containing the event data.</param>
        private void OnCustomDrawGroupRow(object sender, RowObjectCustomDrawEventArgs e)
        {
            // Only group rows are relabelled, and only when the grid is grouped by the
            // Acknowledged column.
            if (!(e.Info is GridGroupRowInfo rowInfo))
            {
                return;
            }
            if (rowInfo.Column == m_colAcknowledged)
            {
                // All data rows in a group share the grouped value, so the first data row stands
                // for the whole group when choosing the text.
                var dataRowHandle = m_eventGridView.GetDataRowHandleByGroupRowHandle(rowInfo.RowHandle);
                var eventItemAdapter = m_eventGridView.GetRow(dataRowHandle) as EventItemAdapter;
                if (eventItemAdapter != null)
                {
                    string displayedText;
                    // Same three states as the cell editors: Yes, No, or Not Applicable for items
                    // that cannot be acknowledged.
                    if (eventItemAdapter.Acknowledged.HasValue)
                    {
                        displayedText = eventItemAdapter.Acknowledged.Value ? Properties.Resources.Acknowledged_Yes : Properties.Resources.Acknowledged_No;
                    }
                    else
                    {
                        displayedText = Properties.Resources.Acknowledged_NotApplicable;
                    }
                    rowInfo.GroupText = displayedText;
                }
            }
        }

        /// <summary>
        /// Called when [acknowledge button click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ButtonPressedEventArgs" /> instance containing the event data.</param>
        private void OnAcknowledgeButtonClick(object sender, ButtonPressedEventArgs e)
        {
            // The event args say nothing about which row's button was pressed. Only the fact of a
            // click is passed on.
            AcknowledgedClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Called when [selected event items changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="DevExpress.Data.SelectionChangedEventArgs" /> instance containing the event data.</param>
        private void OnSelectedEventItemsChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // The grid view's sender and DevExpress selection args are forwarded unchanged, so
            // handlers receive the view rather than this control as sender.
            SelectedEventItemsChanged?.Invoke(sender, e);
        }

        /// <summary>
        /// Handles the OnRowDoubleClick event of the m_eventGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        private void OnEventGridViewRowDoubleClick(object sender, EventArgs e)
        {
            // Handles double clicks raised by the event grid view only.
            if (sender != m_eventGridView)
            {
                return;
            }
            // The screen mouse position is converted to grid coordinates for the hit test. Double
            // clicks on headers, group panels or empty space therefore do not raise
            // EventItemDoubleClick.
            var info = m_eventGridView.CalcHitInfo(m_grdEvent.PointToClient(Control.MousePosition));
            if (!info.InRow && !info.InRowCell)
            {
                return;
            }
            EventItemDoubleClick?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Handles the KeyUp event of the m_eventGridView control.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.Windows.Forms.KeyEventArgs"/> instance containing the event data.</param>
        private void OnEventGridViewKeyUp(object sender, KeyEventArgs e)
        {
            // Re-raises grid key-ups through the control's own OnKeyUp, so KeyUp subscribers on
            // this control also see keys pressed inside the grid.
            OnKeyUp(e);
        }

        /// <summary>
        /// Called when [bar button item export to CSV click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemExportToCsvClick(object sender, ItemClickEventArgs e)
        {
            // Clears the previous file name and sets the CSV filter before showing the dialog with
            // this control as owner. The grid is exported only when the user confirms with OK.
            this.m_saveFileDialog.FileName = string.Empty;
            this.m_saveFileDialog.Filter = FILTER_CSV;
            if (this.m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.m_grdEvent.ExportToCsv(this.m_saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Called when [bar button item export to XLS click].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="ItemClickEventArgs"/> instance containing the event data.</param>
        private void OnBarButtonItemExportToXlsClick(object sender, ItemClickEventArgs e)
        {
            // Same flow as the CSV export, but with the XLS filter and ExportToXls.
            this.m_saveFileDialog.FileName = string.Empty;
            this.m_saveFileDialog.Filter = FILTER_XLS;
            if (this.m_saveFileDialog.ShowDialog(this) == DialogResult.OK)
            {
                this.m_grdEvent.ExportToXls(this.m_saveFileDialog.FileName);
            }
        }

        /// <summary>
        /// Releases the unmanaged resources used by the <see cref="T:System.Windows.Forms.Control"/> and its child controls and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
        protected override void Dispose(bool disposing)
        {
            // Disposes the designer container, which holds the popup menus and the bar manager.
            // The child controls are released by base.Dispose.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(EventListControl));
            m_grdEvent = new DevExpress.XtraGrid.GridControl();
            m_eventGridView = new SmartScrollGridView();
            m_colSeverity = new DevExpress.XtraGrid.Columns.GridColumn();
            m_repositoryItemPictureEdit = new DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit();
            m_colDateTime = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colEventType = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colMachineTrain = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colPoint = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colDataEntity = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colAcknowledged = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colMessage = new DevExpress.XtraGrid.Columns.GridColumn();
            m_colDomain = new DevExpress.XtraGrid.Columns.GridColumn();
            m_popupMenu = new DevExpress.XtraBars.PopupMenu(components);
            barSubItemExport = new DevExpress.XtraBars.BarSubItem();
            m_barButtonItemExportToCsv = new DevExpress.XtraBars.BarButtonItem();
            m_barButtonItemExportToXls = new DevExpress.XtraBars.BarButtonItem();
            m_barManager = new DevExpress.XtraBars.BarManager(components);
            barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            m_saveFileDialog = new System.Windows.Forms.SaveFileDialog();
            m_popupMenuToolbar = new DevExpress.XtraBars.PopupMenu(components);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdEvent)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_eventGridView)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemPictureEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).BeginInit();
            this.SuspendLayout();
            // 
            // m_grdEvent
            // 
            this.m_grdEvent.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_grdEvent.Location = new System.Drawing.Point(0, 0);
            this.m_grdEvent.MainView = this.m_eventGridView;
            this.m_grdEvent.Name = "m_grd";
            this.m_grdEvent.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemPictureEdit});
            this.m_grdEvent.Size = new System.Drawing.Size(1043, 426);
            this.m_grdEvent.TabIndex = 3;
            this.m_grdEvent.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_eventGridView});
            // 
            // m_eventGridView
            // 
            this.m_eventGridView.Appearance.FocusedCell.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedCell.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedCell.BorderColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedCell.Options.UseBackColor = true;
            this.m_eventGridView.Appearance.FocusedCell.Options.UseBorderColor = true;
            this.m_eventGridView.Appearance.FocusedRow.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedRow.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedRow.BorderColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.FocusedRow.Options.UseBackColor = true;
            this.m_eventGridView.Appearance.FocusedRow.Options.UseBorderColor = true;
            this.m_eventGridView.Appearance.SelectedRow.BackColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.SelectedRow.BackColor2 = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.SelectedRow.BorderColor = System.Drawing.Color.FromArgb(((byte)(192)), ((byte)(192)), ((byte)(255)));
            this.m_eventGridView.Appearance.SelectedRow.Options.UseBackColor = true;
            this.m_eventGridView.Appearance.SelectedRow.Options.UseBorderColor = true;
            this.m_eventGridView.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colSeverity,
            this.m_colDateTime,
            this.m_colEventType,
            this.m_colName,
            this.m_colMachineTrain,
            this.m_colPoint,
            this.m_colDataEntity,
            this.m_colAcknowledged,
            this.m_colIcon,
            this.m_colMessage,
            this.m_colDomain});
            this.m_eventGridView.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.CellFocus;
            this.m_eventGridView.GridControl = this.m_grdEvent;
            this.m_eventGridView.IsSmartScrollEnabled = false;
            this.m_eventGridView.Name = "m_eventGridView";
            this.m_eventGridView.OptionsCustomization.AllowRowSizing = true;
            this.m_eventGridView.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_eventGridView.OptionsSelection.MultiSelect = true;
            this.m_eventGridView.OptionsView.ShowGroupPanel = false;
            this.m_eventGridView.OptionsView.ShowIndicator = false;
            this.m_eventGridView.SortInfo.AddRange(new DevExpress.XtraGrid.Columns.GridColumnSortInfo[] {
            new DevExpress.XtraGrid.Columns.GridColumnSortInfo(this.m_colDateTime, DevExpress.Data.ColumnSortOrder.Descending)});
            this.m_eventGridView.CustomDrawGroupRow += new DevExpress.XtraGrid.Views.Base.RowObjectCustomDrawEventHandler(this.OnCustomDrawGroupRow);
            this.m_eventGridView.CustomRowCellEdit += new DevExpress.XtraGrid.Views.Grid.CustomRowCellEditEventHandler(this.OnCustomRowCellEdit);
            this.m_eventGridView.SelectionChanged += new DevExpress.Data.SelectionChangedEventHandler(this.OnSelectedEventItemsChanged);
            this.m_eventGridView.KeyUp += new System.Windows.Forms.KeyEventHandler(this.OnEventGridViewKeyUp);
            this.m_eventGridView.DoubleClick += new System.EventHandler(this.OnEventGridViewRowDoubleClick);
            // 
            // m_colSeverity
            // 
            this.m_colSeverity.Caption = "Severity";
            this.m_colSeverity.ColumnEdit = this.m_repositoryItemPictureEdit;
            this.m_colSeverity.FieldName = "Severity";
            this.m_colSeverity.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.m_colSeverity.MaxWidth = 20;
            this.m_colSeverity.Name = "m_colSeverity";
            this.m_colSeverity.OptionsColumn.AllowEdit = false;
            this.m_colSeverity.OptionsColumn.ShowCaption = false;
            this.m_colSeverity.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colSeverity.Visible = true;
            this.m_colSeverity.VisibleIndex = 0;
            this.m_colSeverity.Width = 20;
            // 
            // m_repositoryItemPictureEdit
            // 
            this.m_repositoryItemPictureEdit.Name = "m_repositoryItemPictureEdit";
            this.m_repositoryItemPictureEdit.NullText = "No Icon";
            this.m_repositoryItemPictureEdit.PictureInterpolationMode = System.Drawing.Drawing2D.InterpolationMode.High;
            this.m_repositoryItemPictureEdit.SizeMode = DevExpress.XtraEditors.Controls.PictureSizeMode.Squeeze;
            // 
            // m_colDateTime
            // 
            this.m_colDateTime.Caption = "Date/Time";
            this.m_colDateTime.DisplayFormat.FormatString = "G";
            this.m_colDateTime.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_colDateTime.FieldName = "TimeStamp";
            this.m_colDateTime.Name = "m_colDateTime";
            this.m_colDateTime.OptionsColumn.AllowEdit = false;
            this.m_colDateTime.Visible = true;
            this.m_colDateTime.VisibleIndex = 1;
            // 
            // m_colEventType
            // 
            this.m_colEventType.Caption = "Type";
            this.m_colEventType.FieldName = "EventType";
            this.m_colEventType.Name = "m_colEventType";
            this.m_colEventType.OptionsColumn.AllowEdit = false;
            this.m_colEventType.Visible = true;
            this.m_colEventType.VisibleIndex = 2;
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Name";
            this.m_colName.FieldName = "Name";
            this.m_colName.Name = "m_colName";
            this.m_colName.OptionsColumn.AllowEdit = false;
            this.m_colName.Summary.AddRange(new DevExpress.XtraGrid.GridSummaryItem[] {
            new DevExpress.XtraGrid.GridColumnSummaryItem(DevExpress.Data.SummaryItemType.Count)});
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 3;
            // 
            // m_colMachineTrain
            // 
            this.m_colMachineTrain.Caption = "MachineTrain";
            this.m_colMachineTrain.FieldName = "MachineTrain";
            this.m_colMachineTrain.Name = "m_colMachineTrain";
            this.m_colMachineTrain.OptionsColumn.AllowEdit = false;
            this.m_colMachineTrain.Visible = true;
            this.m_colMachineTrain.VisibleIndex = 4;
            // 
            // m_colPoint
            // 
            this.m_colPoint.Caption = "Point";
            this.m_colPoint.FieldName = "Point";
            this.m_colPoint.Name = "m_colPoint";
            this.m_colPoint.OptionsColumn.AllowEdit = false;
            this.m_colPoint.Visible = true;
            this.m_colPoint.VisibleIndex = 5;
            // 
            // m_colDataEntity
            // 
            this.m_colDataEntity.Caption = "Emitted by";
            this.m_colDataEntity.FieldName = "DataEntity";
            this.m_colDataEntity.Name = "m_colDataEntity";
            this.m_colDataEntity.OptionsColumn.AllowEdit = false;
            this.m_colDataEntity.Visible = true;
            this.m_colDataEntity.VisibleIndex = 6;
            // 
            // m_colAcknowledged
            // 
            this.m_colAcknowledged.Caption = "Acknowledged";
            this.m_colAcknowledged.FieldName = "Acknowledged";
            this.m_colAcknowledged.MaxWidth = 75;
            this.m_colAcknowledged.Name = "m_colAcknowledged";
            this.m_colAcknowledged.ShowButtonMode = DevExpress.XtraGrid.Views.Base.ShowButtonModeEnum.ShowAlways;
            this.m_colAcknowledged.UnboundType = DevExpress.Data.UnboundColumnType.Boolean;
            this.m_colAcknowledged.Visible = true;
            this.m_colAcknowledged.VisibleIndex = 7;
            // 
            // m_colIcon
            // 
            this.m_colIcon.Caption = "Icon";
            this.m_colIcon.ColumnEdit = this.m_repositoryItemPictureEdit;
            this.m_colIcon.DisplayFormat.FormatType = DevExpress.Utils.FormatType.Custom;
            this.m_colIcon.FieldName = "Icon";
            this.m_colIcon.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.m_colIcon.MaxWidth = 20;
            this.m_colIcon.Name = "m_colIcon";
            this.m_colIcon.OptionsColumn.AllowEdit = false;
            this.m_colIcon.OptionsColumn.ShowCaption = false;
            this.m_colIcon.UnboundType = DevExpress.Data.UnboundColumnType.Object;
            this.m_colIcon.Visible = true;
            this.m_colIcon.VisibleIndex = 8;
            this.m_colIcon.Width = 20;
            // 
            // m_colMessage
            // 
            this.m_colMessage.AppearanceCell.BackColor = System.Drawing.Color.Red;
            this.m_colMessage.AppearanceCell.Options.UseTextOptions = true;
            this.m_colMessage.AppearanceCell.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_colMessage.Caption = "Message";
            this.m_colMessage.Visible = true;
            this.m_colMessage.FieldName = "Message";
            this.m_colMessage.Name = "m_colMessage";
            this.m_colMessage.OptionsColumn.AllowEdit = false;
            // 
            // m_colDomain
            // 
            this.m_colDomain.AppearanceCell.BackColor = System.Drawing.Color.Red;
            this.m_colDomain.Caption = "Domain";
            this.m_colDomain.FieldName = "Domain";
            this.m_colDomain.Name = "m_colDomain";
            this.m_colDomain.OptionsColumn.AllowEdit = false;
            // 
            // m_popupMenu
            // 
            this.m_popupMenu.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.barSubItemExport)});
            this.m_popupMenu.Manager = this.m_barManager;
            this.m_popupMenu.Name = "m_popupMenuToolbar";
            // 
            // barSubItemExport
            // 
            this.barSubItemExport.Caption = "Export To";
            this.barSubItemExport.Id = 0;
            this.barSubItemExport.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExportToCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExportToXls)});
            this.barSubItemExport.Name = "barSubItemExport";
            // 
            // m_barButtonItemExportToCsv
            // 
            this.m_barButtonItemExportToCsv.Caption = "Csv";
            this.m_barButtonItemExportToCsv.Glyph = ((System.Drawing.Image)(resources.GetObject("m_barButtonItemExportToCsv.Glyph")));
            this.m_barButtonItemExportToCsv.Id = 1;
            this.m_barButtonItemExportToCsv.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("m_barButtonItemExportToCsv.LargeGlyph")));
            this.m_barButtonItemExportToCsv.Name = "m_barButtonItemExportToCsv";
            this.m_barButtonItemExportToCsv.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemExportToCsvClick);
            // 
            // m_barButtonItemExportToXls
            // 
            this.m_barButtonItemExportToXls.Caption = "Xls";
            this.m_barButtonItemExportToXls.Glyph = ((System.Drawing.Image)(resources.GetObject("m_barButtonItemExportToXls.Glyph")));
            this.m_barButtonItemExportToXls.Id = 2;
            this.m_barButtonItemExportToXls.LargeGlyph = ((System.Drawing.Image)(resources.GetObject("m_barButtonItemExportToXls.LargeGlyph")));
            this.m_barButtonItemExportToXls.Name = "m_barButtonItemExportToXls";
            this.m_barButtonItemExportToXls.ItemClick += new DevExpress.XtraBars.ItemClickEventHandler(this.OnBarButtonItemExportToXlsClick);
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(barDockControlTop);
            this.m_barManager.DockControls.Add(barDockControlBottom);
            this.m_barManager.DockControls.Add(barDockControlLeft);
            this.m_barManager.DockControls.Add(barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.Items.AddRange(new DevExpress.XtraBars.BarItem[] {
            this.barSubItemExport,
            this.m_barButtonItemExportToCsv,
            this.m_barButtonItemExportToXls});
            this.m_barManager.MaxItemId = 5;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(1043, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 426);
            this.barDockControlBottom.Size = new System.Drawing.Size(1043, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 426);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(1043, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 426);
            // 
            // m_popupMenuToolbar
            // 
            this.m_popupMenuToolbar.LinksPersistInfo.AddRange(new DevExpress.XtraBars.LinkPersistInfo[] {
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExportToCsv),
            new DevExpress.XtraBars.LinkPersistInfo(this.m_barButtonItemExportToXls)});
            this.m_popupMenuToolbar.Manager = this.m_barManager;
            this.m_popupMenuToolbar.Name = "m_popupMenu";
            // 
            // EventListControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_grdEvent);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Name = "EventListControl";
            this.Size = new System.Drawing.Size(1043, 426);
            ((System.ComponentModel.ISupportInitialize)(this.m_grdEvent)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_eventGridView)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemPictureEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenu)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuToolbar)).EndInit();
            this.ResumeLayout(false);
        }
        #endregion

        #region Members
        /// <summary>
        /// Protected so that derived classes can bind data to the grid and work with its row
        /// handles directly.
        /// </summary>
        protected DevExpress.XtraGrid.GridControl m_grdEvent;
        /// <summary>
        /// The main view of the grid. Every selection, focus and row lookup in this class goes
        /// through it.
        /// </summary>
        protected SmartScrollGridView m_eventGridView;
        private DevExpress.XtraGrid.Columns.GridColumn m_colIcon;
        private DevExpress.XtraGrid.Columns.GridColumn m_colDateTime;
        private DevExpress.XtraGrid.Columns.GridColumn m_colDataEntity;
        private DevExpress.XtraEditors.Repository.RepositoryItemPictureEdit m_repositoryItemPictureEdit;
        private DevExpress.XtraGrid.Columns.GridColumn m_colMachineTrain;
        private DevExpress.XtraGrid.Columns.GridColumn m_colPoint;
        private DevExpress.XtraGrid.Columns.GridColumn m_colName;
        private DevExpress.XtraGrid.Columns.GridColumn m_colEventType;
        private DevExpress.XtraGrid.Columns.GridColumn m_colSeverity;
        /// <summary>
        /// Compared by field name in OnCustomRowCellEdit and by reference in OnCustomDrawGroupRow.
        /// </summary>
        private DevExpress.XtraGrid.Columns.GridColumn m_colAcknowledged;
        private DevExpress.XtraGrid.Columns.GridColumn m_colMessage;
        private DevExpress.XtraGrid.Columns.GridColumn m_colDomain;
        /// <summary>
        /// Given to cells whose adapter has Acknowledged null, leaving the cell empty.
        /// </summary>
        private RepositoryItem m_repositoryItemNotAcknowledgable;
        /// <summary>
        /// The read-only check editor, used for acknowledged rows, and for unacknowledged rows when
        /// AcknowledgeEventEnabled is false.
        /// </summary>
        private RepositoryItem m_repositoryItemAcknowledged;
        /// <summary>
        /// The button editor whose click raises AcknowledgedClick. It is used only while
        /// AcknowledgeEventEnabled is true.
        /// </summary>
        private RepositoryItem m_repositoryItemNotAcknowledged;
        private System.ComponentModel.IContainer components;                
        /// <summary>
        /// Holds the "Export To" submenu, and is exposed through PopupMenuItems.
        /// </summary>
        private PopupMenu m_popupMenu;
        private BarManager m_barManager;
        private BarDockControl barDockControlTop;
        private BarDockControl barDockControlBottom;
        private BarDockControl barDockControlLeft;
        private BarDockControl barDockControlRight;
        private BarSubItem barSubItemExport;
        private BarButtonItem m_barButtonItemExportToCsv;
        private BarButtonItem m_barButtonItemExportToXls;
        /// <summary>
        /// One dialog is shared by both export actions. Its filter and file name are reset before
        /// each use.
        /// </summary>
        private System.Windows.Forms.SaveFileDialog m_saveFileDialog;
        /// <summary>
        /// Links the CSV and XLS buttons directly, without the submenu, and is exposed through
        /// ToolbarMenuItems.
        /// </summary>
        private PopupMenu m_popupMenuToolbar;
        #endregion
    }
}
