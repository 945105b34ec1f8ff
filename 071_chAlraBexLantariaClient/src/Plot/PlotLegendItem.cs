/*
 * Base class for one legend row of a plot. It turns one or more data series and the plot's current
 * data cursor into display text: timestamp, rotation speed, cursor readings, machine states, slow
 * roll, probe location, quality image and errors, and a point count. The constructor subscribes to
 * plot model, data cursor, decimation, unit-preference and time-zone events. Each handler returns
 * early once the item is disposed, and most of them end in NotifyAllPropertiesChanged, which
 * recomputes visibility and raises PropertyChanged. RefreshValues pulls fresh text from the
 * abstract getters that subclasses implement. The machine-state list it stores is shared with
 * GetStateTextAndFormat under a reader-writer lock.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Plot.CursorView;
using ch.AlraBex.Lantaria.Client.Plot.DataCursor;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Client.Plot.Synchronisation;
using ch.AlraBex.Lantaria.Client.Series;
using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.TimeDisplay;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.Utils.Paint;
using DevExpress.XtraGrid.Columns;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    using Resources = ch.AlraBex.Lantaria.Client.Plot.Properties.Resources;
    public abstract partial class PlotLegendItem : IDisposable
    {
        public partial class ColumnInfo : IEquatable<ColumnInfo>
        {
            public string Caption { get; }
            public string Name { get; }
            public UnboundColumnType Type { get; }
            public bool Visible { get; }
            public int? Width { get; }

            /// <summary>
            /// Width defaults to null when omitted. All five values are stored as given and have no
            /// setters, so an instance does not change after construction.
            /// </summary>
            public ColumnInfo(string caption, string name, UnboundColumnType type, bool visible, int? width = null)
            {
                Caption = caption;
                Name = name;
                Type = type;
                Visible = visible;
                Width = width;
            }

            #region IEquatable<ColumnInfo> Members

            /// <summary>
            /// Only Caption and Name take part in equality, so two infos that differ only in Type,
            /// Visible or Width count as the same column.
            /// </summary>
            public bool Equals(ColumnInfo other) => other != null && other.Caption == this.Caption && other.Name == this.Name;

            /// <summary>
            /// Object equality goes through the typed overload, so a null argument or a
            /// non-ColumnInfo argument yields false.
            /// </summary>
            public override bool Equals(object other) => other is ColumnInfo ci && this.Equals(ci);

            /// <summary>
            /// Hashes the same two fields that Equals compares, so equal infos always hash alike.
            /// The XOR makes swapped Name and Caption values hash the same, which Equals still
            /// tells apart.
            /// </summary>
            public override int GetHashCode() => this.Name.GetHashCode() ^ this.Caption.GetHashCode();

            #endregion
        }

        #region Constants

        /// <summary>
        /// Joins two related texts into one cell. For example, a slow-roll reference "A" and
        /// alternative "B" become "A @ B", and so do main and delta rotation speeds under a dual
        /// cursor.
        /// </summary>
        protected const string COORDINATE_SEPARATOR = " @ ";

        /// <summary>
        /// Switches handed to the text helpers. DISPLAY_UNIT goes to every float-value and
        /// slow-roll formatting call here, and DISPLAY_SLOWROLL_RECTIFIER goes to the slow-roll
        /// text call.
        /// </summary>
        protected const bool DISPLAY_UNIT = true;
        protected const bool DISPLAY_RECTIFIER = true;
        protected const bool DISPLAY_SLOWROLL_RECTIFIER = true;
        protected const bool DISPLAY_PHASE_RECTIFIER = true;
        protected const bool DISPLAY_ROTATIONSPEED_RECTIFIER = false;
        protected const bool DISPLAY_ELAPSEDTIME_RECTIFIER = false;

        /// <summary>
        /// Passed to the angle ToString in GetProbeLocation, so each formatted probe angle carries
        /// its unit.
        /// </summary>
        protected const bool DISPLAY_ANGLE_UNIT = true;
        protected const bool DISPLAY_ANGLE_CONVENTION = true;

        /// <summary>
        /// Column name that GetValueForColumn maps to the SlowRoll text. Any other name reaching
        /// the base implementation throws.
        /// </summary>
        public const string LEGENDITEMCOLUMNNAME_SLOWROLL = "SlowRoll";

        /// <summary>
        /// Only the first 16 states get a color marker and their own format ranges in
        /// GetStateTextAndFormat. Names after that are appended as plain text, which the final
        /// range colors with the fore color.
        /// </summary>
        private const int MAX_DISPLAYED_STATE_COUNT = 16;

        #endregion

        /// <summary>
        /// Ids of series this item has subscribed to StatesLoaded. It stops
        /// NotifyAllPropertiesChanged from subscribing the same series twice, and it lets
        /// OnSeries1IndexStatesLoaded tell when every pending series has finished loading.
        /// </summary>
        private readonly List<Guid> _registeredSeriesForStateLoadedEvent = new List<Guid>();

        #region Fields

        // UpdateEnabled of false can be used during bulk operations (like adding series to PlotModel) to disable updates and reenable at the end of the batch
        // We don't care about thread syncronisation on UpdateEnabled as the only modification is on UI thread
        private bool _updateEnabled = true;

        /// <summary>
        /// Set once in the constructor and never null; every plot, plot model and cursor lookup
        /// goes through it.
        /// </summary>
        private readonly PlotLegend _plotLegend;
        /// <summary>
        /// Written only through HasError, whose setter always triggers a full notification.
        /// </summary>
        private bool _hasError;
        /// <summary>
        /// Backing value for Visible. NotifyAllPropertiesChanged overwrites it with "any series
        /// visible and no error", so a value set through the Visible setter only lasts until the
        /// next full notification.
        /// </summary>
        private bool _visible;
        /// <summary>
        /// Changed only through the DataCursorAttached setter, which compares against it to
        /// suppress repeated changes.
        /// </summary>
        private bool _dataCursorAttached;
        /// <summary>
        /// Set at the end of Dispose. The event handlers check it so that events arriving after
        /// disposal do nothing.
        /// </summary>
        private bool _isDisposed;

        #endregion

        #region Properties

        private static readonly Logger _logger = LoggerProvider.GetLogger(Constants.LANTARIA_MEASURE_SPECTRUMCHART);

        /// <summary>
        /// Distinct states sorted by configuration name. RefreshValues replaces it and
        /// GetStateTextAndFormat copies it. It starts empty, so reading before the first refresh
        /// yields no state text.
        /// </summary>
        private IEnumerable<ILantariaStateItem> _stateList = Enumerable.Empty<ILantariaStateItem>();

        /// <summary>
        /// Guards swapping and copying _stateList between RefreshValues and GetStateTextAndFormat.
        /// Both hold it only briefly.
        /// </summary>
        private readonly ReaderWriterLockSlim _stateListLock = new ReaderWriterLockSlim();

        /// <summary>
        /// The identifier of the legend item
        /// </summary>
        public abstract IPlotLegendItemIdentifier Identifier { get; }

        /// <summary>
        /// The (data entities') series
        /// </summary>
        public abstract IEnumerable<IDataSeries> SeriesList { get; }

        /// <summary>
        /// Rank of the legend item
        /// </summary>
        public abstract int Rank { get; set; }

        /// <summary>
        /// VisibleRank of the legend item
        /// </summary>
        public abstract int VisibleRank { get; set; }

        /// <summary>
        /// Name of the legend item
        /// </summary>
        public abstract string Name { get; }

        /// <summary>
        /// Color of the legend item
        /// </summary>
        public abstract Color Color { get; set; }

        /// <summary>
        /// Indicates if color of the item is editable
        /// </summary>
        public abstract bool IsColorChangeSupported { get; }

        /// <summary>
        /// Indicates if state result according to cursor position is supported
        /// </summary>
        protected virtual bool SupportsStatesAccordingToCursorPosition => true;

        /// <summary>
        /// Indicates whether a data cursor is attached to one of the legend item's properties
        /// </summary>
        public bool DataCursorAttached
        {
            get => _dataCursorAttached;
            set
            {
                // Assigning the current value returns early, so the cursor is not moved and
                // DataCursorAttachedChanged is not raised a second time.
                if (value == _dataCursorAttached)
                {
                    return;
                }

                _dataCursorAttached = value;

                // Move data cursor to a valid X value if needed
                if (_dataCursorAttached && !IsDataCursorAttached() && SeriesList.Any())
                {
                    // Runs only when attaching while the cursor's series is not one of this item's
                    // series. The cursor is moved onto the first series, and an item without
                    // series just sets the flag.
                    DataCursorController.MoveToSeries(PlotLegend.Plot.PlotViewModel.PlotModel, SeriesList.First());
                }

                // Raised after the possible move, so listeners already see the cursor on this
                // item's series.
                NotifyDataCursorAttachedChanged();
            }
        }

        public PlotLegend PlotLegend => _plotLegend;

        /// <summary>
        /// The timestamp of the current data, readonly.
        /// </summary>
        public string Timestamp { get; private set; }

        /// <summary>
        /// The visible state of the legend item, visible is not the same as VisibleCount>0 as there can be empty layers/parameters
        /// </summary>
        public bool Visible
        {
            get => _visible;
            set
            {
                _visible = value;
                // The value is stored before the task runs. The legend's ExecuteTask then pushes
                // it to every series and raises PropertyChanged, with the logger and a failure
                // message passed along. For example, setting true while HasError is true reads
                // back false after the next NotifyAllPropertiesChanged.
                _plotLegend.ExecuteTask(() =>
                {
                    SeriesList.ForEach(s => s.Visible = _visible);
                    NotifyPropertyChanged();
                }, _logger, "Failed to change the visibility of the legend item.", true, null);
            }
        }

        public bool Selected
        {
            // True as soon as one series is selected. For example, with two series and only one
            // selected, this returns true.
            get => SeriesList.Any(s => s.Selected);
            // Applies the same value to every series and raises no event. SelectedStateChanged
            // fires only when NotifySelectedStateChanged is called.
            set => SeriesList.ForEach(s => s.Selected = value);
        }

        /// <summary>
        /// Indicates whether the underlying data has an error
        /// </summary>
        public bool HasError
        {
            get => _hasError;
            set
            {
                // The value is stored even when unchanged, and the notification below always runs.
                _hasError = value;
                // A true value hides the item at this point, because NotifyAllPropertiesChanged
                // computes visibility as "any series visible and no error".
                NotifyAllPropertiesChanged();
            }
        }

        /// <summary>
        /// The caption list of underlying data errors
        /// </summary>
        public IEnumerable<string> Errors { get; private set; }

        /// <summary>
        /// The rotation speed of the current data (for actual spectrum it is dynamic, for spectrum maps it is static)
        /// This one shall be used for series which contain the dimension RotationSpeed. it gets index 0 for static series with RotationSpeed or the current IndexMode from the DataCursor series
        /// This one shall also simplify the merge, GetRotationSpeed(PlotModel plotModel, IDataSeries series)
        /// </summary>
        public string RotationSpeed { get; private set; }

        /// <summary>
        /// The probe location
        /// </summary>
        public string ProbeLocation { get; private set; }

        /// <summary>
        /// The item count information.
        /// </summary>
        public string ItemCount { get; private set; }

        /// <summary>
        /// The main cursor information
        /// </summary>
        public string MainCursor { get; private set; }

        /// <summary>
        /// The delta cursor information
        /// </summary>
        public string DeltaCursor { get; private set; }

        /// <summary>
        /// The cursor delta amplitude (main c. - delta c.) information
        /// </summary>
        public string CursorDiffAmplitude { get; private set; }

        /// <summary>
        /// The max amplitude value
        /// </summary>
        public string MaxAmplitudeBetweenCursors { get; private set; }

        /// <summary>
        /// The min amplitude value
        /// </summary>
        public string MinAmplitudeBetweenCursors { get; private set; }

        /// <summary>
        /// The average of amplitude value
        /// </summary>
        public string AverageAmplitudeBetweenCursors { get; private set; }

        /// <summary>
        /// The cursor delta axis (main c. - delta c.) information
        /// </summary>
        public string CursorDiffBase { get; private set; }

        /// <summary>
        /// Override this in derived classes which should not provide an API ti edit the visible state by the end user
        /// </summary>
        public virtual bool AllowEditVisibleState => true;

        /// <summary>
        /// The state text
        /// </summary>
        public string State { get; private set; }

        /// <summary>
        /// The errors of conversion of the spectrum data.
        /// </summary>
        public IEnumerable<string> QualityErrors { get; private set; }

        /// <summary>
        /// The information about the number of items.
        /// </summary>
        public string ItemCountInformation { get; private set; }

        /// <summary>
        /// The bitmap image of the conversion quality.
        /// </summary>
        public Bitmap QualityImage { get; private set; }

        /// <summary>
        /// Severity hooks default to NotApplicable with no grid column. Derived items that show
        /// severity override both members of each pair.
        /// </summary>
        public virtual SeverityLevel MainSeverityLevel => SeverityLevel.NotApplicable;

        public virtual GridColumn MainSeverityLevelColumn => null;

        public virtual SeverityLevel MinorSeverityLevel => SeverityLevel.NotApplicable;

        public virtual GridColumn MinorSeverityLevelColumn => null;

        /// <summary>
        /// The slow roll info
        /// </summary>
        public string SlowRoll { get; private set; }

        public bool UpdateEnabled
        {
            get => _updateEnabled;
            set
            {
                // Only a real change does anything, so setting the same value repeatedly is
                // harmless during nested bulk operations.
                if (_updateEnabled != value)
                {
                    _updateEnabled = value;
                    if (_updateEnabled)
                    {
                        // Notifications dropped while updates were disabled are not replayed. A
                        // single full notification on re-enable brings listeners up to date
                        // instead.
                        NotifyAllPropertiesChanged();
                    }
                }
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Raised on the calling thread by NotifyPropertyChanged, either directly or through
        /// NotifyAllPropertiesChanged.
        /// </summary>
        public event EventHandler<PlotLegendItem, EventArgs> PropertyChanged;
        /// <summary>
        /// Raised only through NotifySelectedStateChanged, which derived classes call. The Selected
        /// setter does not raise it.
        /// </summary>
        public event EventHandler<PlotLegendItem, EventArgs> SelectedStateChanged;
        /// <summary>
        /// Raised by the DataCursorAttached setter, and only when the flag actually changes.
        /// </summary>
        public event EventHandler<PlotLegendItem, EventArgs> DataCursorAttachedChanged;

        #endregion

        #region Abstract Methods

        /// <summary>
        /// Adds the specified series.
        /// This method exists because our SeriesCollection class is an ObservableCollection implementing (ISeriesCollection (not Generic)).
        /// The CollectionChanged event is often not compatible (especially for move operations) to the classes's AddItem method.
        /// This method has been introduced also to simply our API.
        /// </summary>
        /// <param name="series">The series.</param>
        public abstract void AddSeries(IDataSeries series);

        /// <summary>
        /// Removes the specified series.
        /// This method exists because our ISeriesCollection class is an ObservableCollection<IChartSeries> implementing (ISeriesCollection (not Generic)).
        /// The CollectionChanged event is often not compatible (especially for move operations) to the classes's AddItem method.
        /// This method has been introduced also to simply our API.
        /// </summary>
        /// <param name="series">The series.</param>
        public abstract void RemoveSeries(IDataSeries series);

        /// <summary>
        /// Gets the timestamp of the current data.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetTimestamp();

        /// <summary>
        /// Gets the main cursor information.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetMainCursorInfo();

        /// <summary>
        /// Gets the delta cursor information.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetDeltaCursorInfo();

        /// <summary>
        /// Gets the cursor curosr difference of amplitude.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetCursorDiffAmplitude();

        /// <summary>
        /// Gets the cursor delta axis (main c. - delta c.) information.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetCursorDiffBase();

        /// <summary>
        /// Gets the rotation speed (of a trend point, waveform timestamp, ...).
        /// </summary>
        /// <returns></returns>
        protected abstract string GetRotationSpeed();

        /// <summary>
        /// Gets the state.
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState();

        /// <summary>
        /// Get the probe location
        /// </summary>
        /// <returns></returns>
        protected abstract string GetProbeLocation();

        /// <summary>
        /// Gets the slow roll.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetSlowRoll();

        /// <summary>
        /// Gets the rotation speed.
        /// </summary>
        /// <returns></returns>
        protected abstract string GetRotationSpeed(Unit unit);

        /// <summary>
        /// Gets the quality.
        /// </summary>
        /// <returns></returns>
        protected abstract LantariaQuality GetQuality();

        /// <summary>
        /// Gets the quality errors.
        /// </summary>
        /// <returns></returns>
        protected abstract IEnumerable<string> GetQualityErrors();

        /// <summary>
        /// Cursor-independent states. GetState(IDataSeries) falls back to these when the plot has
        /// no data cursor or when SupportsStatesAccordingToCursorPosition is false.
        /// </summary>
        protected abstract IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetGlobalStates();

        #endregion

        #region Protected Methods

        /// <summary>
        /// Initializes a new instance of the <see cref="PlotLegendItem" /> class.
        /// </summary>
        /// <param name="plotLegend">The plot legend</param>
        /// <exception cref="System.ArgumentNullException">The data cursor controller.</exception>
        protected PlotLegendItem(PlotLegend plotLegend)
        {
            // The legend is required, because every plot, model and cursor lookup dereferences it.
            _plotLegend = plotLegend ?? throw new ArgumentNullException(nameof(plotLegend));

            // _updateEnabled already starts true, so this assignment raises no notification.
            UpdateEnabled = true;
            // Because the value comes from IsDataCursorAttached itself, the setter's move branch
            // cannot run here. Any change event fires before a caller could have subscribed.
            DataCursorAttached = IsDataCursorAttached();

            // Each Register call is matched by an Unregister call in Dispose. Data cursor events
            // are skipped when the plot has no cursor yet; OnPlotModelDataCursorChanged subscribes
            // later.
            RegisterPlotModelEvents();
            RegisterPlotEvents();
            RegisterDataCursorEvents();
            RegisterPhysicalQuantityPreferencesSettingsEvents();
            RegisterTimestampTimeZoneReferenceManagerEvents();
        }




        #endregion

        #region Public Methods

        /// <summary>
        /// Updates all relevant information in legend item.
        /// </summary>
        public void RefreshValues()
        {
            // Visible reflects series visibility and errors. Hidden or failing items get
            // placeholders instead of querying cursor values.
            if (Visible)
            {
                Timestamp = GetTimestamp();
                RotationSpeed = this.GetRotationSpeed();
                MainCursor = GetMainCursorInfo();
                DeltaCursor = GetDeltaCursorInfo();
                CursorDiffAmplitude = GetCursorDiffAmplitude();
                CursorDiffBase = GetCursorDiffBase();
                MaxAmplitudeBetweenCursors = GetMaxAmplitudeBetweenCursors();
                MinAmplitudeBetweenCursors = GetMinAmplitudeBetweenCursors();
                AverageAmplitudeBetweenCursors = GetAverageAmplitudeBetweenCursors();

                // A write lock is needed because GetStateTextAndFormat may copy the list at the
                // same time. ToArray runs the whole query inside the lock, so readers never see a
                // half-built sequence.
                _stateListLock.EnterWriteLock();
               try
               {
                   // Collapses states with the same configuration name, keeping the first one,
                   // sorts by name and drops the bool part of each pair. For example, B, A (series
                   // 1) and A (series 2) become A, B.
                   _stateList = GetState().GroupBy(s => s.Key.Configuration.Name).OrderBy(g => g.Key).Select(g => g.First().Key).ToArray();
               }
               finally
               {
                   _stateListLock.ExitWriteLock();
               }

                // Called only after the write lock is released. GetStateText takes the read lock
                // itself, and a ReaderWriterLockSlim with the default no-recursion policy throws
                // if the write holder asks for a read lock.
                State = GetStateText();
            }
            else
            {
                // Delta, difference and between-cursor texts all reuse the main-cursor no-data
                // text. State is cleared so a hidden item shows no state names.
                Timestamp = Resources.PlotLegend_NoData;
                RotationSpeed = Resources.PlotLegend_NoData;
                MainCursor = Resources.PlotLegend_NoDataMainCursor;
                DeltaCursor = Resources.PlotLegend_NoDataMainCursor;
                CursorDiffAmplitude = Resources.PlotLegend_NoDataMainCursor;
                CursorDiffBase = Resources.PlotLegend_NoDataMainCursor;

                MaxAmplitudeBetweenCursors = Resources.PlotLegend_NoDataMainCursor;
                MinAmplitudeBetweenCursors = Resources.PlotLegend_NoDataMainCursor;
                AverageAmplitudeBetweenCursors = Resources.PlotLegend_NoDataMainCursor;

                State = string.Empty;
            }

            // The Errors list is joined for the trace, and a null list logs as empty.
            _logger.Trace("Name:{0} , Visible:{1} , HasError:{2} , Errors:{3} , Timestamp: {4} , MainCursor: {5}", Name, Visible, HasError, Errors != null ? string.Join(", ", Errors) : string.Empty, Timestamp, MainCursor);

            // The fields below are refreshed whether or not the item is visible, so slow roll,
            // probe location, quality and count stay current for hidden items too.
            SlowRoll = GetSlowRoll();

            ProbeLocation = this.GetProbeLocation();

            QualityImage = GetQualityImage();
            QualityErrors = this.GetQualityErrors();

            // GetItemCount also sets ItemCountInformation as a side effect, so both values change
            // together.
            ItemCount = GetItemCount();
        }

        /// <summary>
        /// Base items add no extra grid columns. Derived items return their own ColumnInfo entries
        /// and serve the values through GetValueForColumn.
        /// </summary>
        public virtual IEnumerable<ColumnInfo> GetDynamicColumnsInfo() => new ColumnInfo[]
        {
        };

        /// <summary>
        /// Only the slow-roll column is known here. An override that adds columns must answer its
        /// own names itself, because passing them on to this method throws.
        /// </summary>
        public virtual object GetValueForColumn(string columnName)
        {
            if (columnName == LEGENDITEMCOLUMNNAME_SLOWROLL)
            {
                return this.SlowRoll;
            }

            else
            {
                // Any column name other than LEGENDITEMCOLUMNNAME_SLOWROLL ends here, including
                // names that a derived GetDynamicColumnsInfo declares but the derived override
                // does not handle.
                throw new NotSupportedException("Did not expect a grid column for this name: " + columnName);
            }
        }

        public void NotifyPropertyChanged()
        {
            // Unlike NotifyAllPropertiesChanged, this ignores UpdateEnabled and does not recompute
            // visibility.
            PropertyChanged?.Invoke(this, EventArgs.Empty);
        }

        /// <summary>
        /// Removes every subscription made in the constructor, including the ones on the static
        /// settings and time-zone instances, which otherwise keep this item reachable.
        /// </summary>
        public virtual void Dispose()
        {
            UnregisterDataCursorEvents();
            UnregisterPlotModelEvents();
            UnregisterPlotEvents();
            UnRegisterPhysicalQuantityPreferencesSettingsEvents();
            UnregisterTimestampTimeZoneReferenceManagerEvents();
            // Set after unsubscribing. Handlers that were already dispatched see it and return
            // without touching the plot.
            _isDisposed = true;
        }

        public void GetStateTextAndFormat(AppearanceObject appearance, out string stateText, out List<CharacterRangeWithFormat> characterRangeWithFormatList)
        {
            // Both outputs are set before the visibility check, so callers always get an empty
            // string and an empty list rather than null.
            stateText = string.Empty;
            characterRangeWithFormatList = new List<CharacterRangeWithFormat>();
            // Hidden items render nothing, which matches the empty State that RefreshValues sets
            // for them.
            if (!Visible)
            {
                return;
            }

            // Copies the list under the read lock and builds the text afterwards, so the lock is
            // held only for the copy.
            _stateListLock.EnterReadLock();

            ILantariaStateItem[] stateItems;

            try
            {
                stateItems = _stateList.ToArray();
            }
            finally
            {
                _stateListLock.ExitReadLock();
            }

            // Start of the last color marker. The tail range after the loop begins one character
            // after it.
            int backgroundColorIndex = 0;
            for (int i = 0; i < stateItems.Length; i++)
            {
                var state = stateItems[i];
                bool isLast = i == stateItems.Length - 1;
                // Worked example with an appearance and states A and B. Step 0 adds a marker at 0,
                // a fore range at 1 of length 4, and the text becomes "  A • ". Step 1 adds a
                // marker at 6, and the final text is "  A •   B".
                if (i < MAX_DISPLAYED_STATE_COUNT)
                {
                    if (appearance != null)
                    {
                        var machineState = state.Configuration as IMachineState;
                        var backgroundColor = machineState?.Color ?? Color.Empty;
                        // A one-character range over the first of the two spaces about to be
                        // appended, using the machine state's color. Configurations that are not
                        // IMachineState get Color.Empty.
                        var characterRangeFormatBackColor = new CharacterRangeWithFormat(stateText.Length, 1, backgroundColor, appearance.BackColor);
                        characterRangeWithFormatList.Add(characterRangeFormatBackColor);

                        // Remembers this marker so the range after the loop can cover everything
                        // from the next character to the end.
                        backgroundColorIndex = stateText.Length;

                        // The last state and the 16th state get no range of their own. Their text,
                        // and for the 16th every plain name after it, is covered by the single
                        // tail range after the loop.
                        if (i != MAX_DISPLAYED_STATE_COUNT - 1 && !isLast)
                        {
                            // Covers the second space, the name and the " •" of the separator:
                            // length name + 3. The trailing space of the separator is left to the
                            // next marker's position.
                            var characterRangeFormatForeColor = new CharacterRangeWithFormat(stateText.Length + 1, state.Configuration.Name.Length + 3,
                                appearance.ForeColor, appearance.BackColor);
                            characterRangeWithFormatList.Add(characterRangeFormatForeColor);
                        }
                    }

                    // The two spaces are added only for states under the cap. Later states have no
                    // marker slot and are appended directly after the previous separator.
                    stateText += "  ";
                }

                // Every state name is appended, including those past the cap. The cap limits the
                // formatting only.
                stateText += state.Configuration.Name;
                if (!isLast)
                {
                    stateText += " • ";
                }
            }

            // Example from above: 9 - 6 - 1 = 2 gives a range at 7 of length 2 over " B". With no
            // states the length is -1 and no range is added; with one state "  A" it is 2,
            // starting at 1.
            var foreColorLength = stateText.Length - backgroundColorIndex - 1;
            if (appearance != null && foreColorLength > 0)
            {
                var characterRangeFormatForeColor = new CharacterRangeWithFormat(backgroundColorIndex + 1, foreColorLength, appearance.ForeColor, appearance.BackColor);
                characterRangeWithFormatList.Add(characterRangeFormatForeColor);
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// The between-cursor statistics default to empty text. Derived items that support them
        /// override these.
        /// </summary>
        protected virtual string GetMinAmplitudeBetweenCursors() => string.Empty;

        protected virtual string GetMaxAmplitudeBetweenCursors() => string.Empty;

        protected virtual string GetAverageAmplitudeBetweenCursors() => string.Empty;

        protected double GetMainCursorIndex(ISeries1Index series, out IndexMode indexMode)
        {
            // Resolved on every call, because the plot model can replace its data cursor at any
            // time.
            var dataCursor = _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor;

            // Without a cursor, NaN and OutOfRange tell callers there is no position to read.
            if (dataCursor == null)
            {
                indexMode = IndexMode.OutOfRange;
                return double.NaN;
            }

            if (dataCursor is SingleDataCursor1Index singleDataCursor)
            {
                return singleDataCursor.GetIndexForSeries(series, out indexMode);
            }
            else if (dataCursor is DualDataCursor1Index dualDataCursor1Index)
            {
                return dualDataCursor1Index.GetIndexMainForSeries(series, out indexMode);
            }
            else
            {
                // Only single and dual 1-index cursors have a main index. Other cursor types make
                // this throw, so callers must only use it with those cursors.
                throw new InvalidOperationException();
            }
        }

        protected double GetDeltaCursorIndex(ISeries1Index series, out IndexMode indexMode)
        {
            // A delta position exists only on a dual 1-index cursor. Any other cursor, or no
            // cursor, makes this throw.
            var dualDataCursor = _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor as DualDataCursor1Index;

            if (dualDataCursor != null)
            {
                return dualDataCursor.GetIndexDeltaForSeries(series, out indexMode);
            }

            throw new InvalidOperationException();
        }

        protected IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(IDataSeries series)
        {
            var dataCursor = _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor;

            // Returns global states either when no cursor exists or when a subclass turns off
            // cursor-dependent states.
            if (dataCursor == null || !SupportsStatesAccordingToCursorPosition)
            {
                return GetGlobalStates();
            }

            // Each branch casts the series to the index shape the cursor needs. A series with a
            // different shape throws InvalidCastException.
            if (dataCursor is SingleDataCursor1Index dataCursorSingle)
            {
                return GetState(dataCursorSingle, (ISeries1Index)series);
            }

            if (dataCursor is DualDataCursor1Index DataCursorDual)
            {
                return GetState(DataCursorDual, (ISeries1Index)series);
            }

            if (dataCursor is SingleDataCursor2Indexes SingleDataCursor2Indexes)
            {
                return GetState(SingleDataCursor2Indexes, (ISeries2Indexes)series);
            }

            if (dataCursor is MirrorDataCursorBase MirrorDataCursorBase)
            {
                return GetState(MirrorDataCursorBase, (ISeries1Index)series);
            }

            // Reached for cursor types that none of the four branches handle.
            throw new NotSupportedException("data curor series should either be ScaleSeries1Index or ScaleSeries2Indexes type");
        }

        protected void NotifySelectedStateChanged()
        {
            // A new EventArgs instance is created on each raise.
            SelectedStateChanged?.Invoke(this, new EventArgs());
        }

        protected virtual void NotifyAllPropertiesChanged()
        {
            // Bulk operations turn UpdateEnabled off. Skipped notifications are only logged, and
            // the UpdateEnabled setter issues one on re-enable.
            if (!UpdateEnabled)
            {
                _logger.Trace("Notification ignored for legend item '{0}' (Timestamp:{1}, MainCursor:{2}).", Name, Timestamp, MainCursor);
                return;
            }

            // Visibility is recomputed before notifying. An erroring item, or one whose series are
            // all hidden, becomes invisible here regardless of earlier Visible assignments.
            _visible = SeriesList.Any(s => s.Visible) && !HasError;
            // A visible item with no states yet waits for its series to load them.
            // OnSeries1IndexStatesLoaded later raises the notification that shows them.
            if (Visible && !GetState().Any())
            {
                // The id list filters out series that are already subscribed, so repeated
                // notifications do not stack handlers.
                foreach (var series in SeriesList.Where(series => !_registeredSeriesForStateLoadedEvent.Contains(series.Id)))
                {
                    series.StatesLoaded += OnSeries1IndexStatesLoaded;
                    _registeredSeriesForStateLoadedEvent.Add(series.Id);
                }
            }
            // Raised even when states are still pending, so the other values update right away.
            NotifyPropertyChanged();
        }

        /// <summary>
        /// Derived items with a rotation-speed index to show when no cursor exists override this.
        /// </summary>
        protected virtual double GetCurrentSpeedIndex() => 0;

        /// <summary>
        /// Gets the probe location.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns></returns>
        protected static string GetProbeLocation(IDataSeries series)
        {
            // A series without configuration has no probe orientations, so there is nothing to
            // show.
            if (series.SeriesConfiguration == null)
            {
                return string.Empty;
            }

            // Entries without an angle are ignored. If none remain, the result is empty and no
            // convention suffix is written.
            var anglePairs = series.SeriesConfiguration.ProbeOrientations.Where(k => k.Value != null);
            if (!anglePairs.Any())
            {
                return string.Empty;
            }

            // Distinctness is judged on the reference-converted angles, while the text below uses
            // the default convention.
            bool hasMultipleAngles = anglePairs.Select(k => k.Value.ConvertToReference()).Distinct().Count() > 1;
            var result = new StringBuilder();

            if (hasMultipleAngles)
            {
                var i = 1;
                // With several distinct angles, each becomes "key:angle", or just the angle when
                // the key is empty, separated by single spaces. For example, keys X and Y give
                // "X:a1 Y:a2" before the convention suffix.
                foreach (var xyz in anglePairs)
                {
                    var probeOrientation = xyz.Key;
                    if (!string.IsNullOrEmpty(probeOrientation))
                    {
                        result.Append(probeOrientation);
                        result.Append(':');
                    }

                    result.Append(xyz.Value.ConvertTo(AngleConvention.DefaultConvention).ToString(DISPLAY_ANGLE_UNIT, false));

                    // Count() enumerates the filtered sequence again on each pass. It prevents a
                    // trailing space after the last angle.
                    if (i < anglePairs.Count())
                    {
                        result.Append(' ');
                    }

                    i++;
                }
            }
            else
            {
                // When every angle is the same, only the first one is printed, without its key.
                result.Append(anglePairs.First().Value.ConvertTo(AngleConvention.DefaultConvention).ToString(DISPLAY_ANGLE_UNIT, false));
            }

            // The default convention's abbreviation follows after a space, for example "a1 abbr",
            // whenever any angle text was written.
            if (result.Length > 0)
            {
                result.Append(' ');
                result.Append(AngleConvention.DefaultConvention.Abbreviation);
            }

            return result.ToString();
        }

        /// <summary>
        /// Gets the slow roll.
        /// </summary>
        /// <param name="series">The series.</param>
        /// <returns></returns>
        protected string GetSlowRoll(IDataSeries series)
        {
            // Series without slow-roll support show empty text rather than a placeholder.
            var slowRollSeries = series as ISlowRollSeries;
            if (slowRollSeries == null)
            {
                return string.Empty;
            }

            string referenceString, alternativeString;
            // When the helper cannot produce both texts, the result is empty instead of a
            // half-filled pair.
            if (!SeriesTextHelper.GetSlowRollValueTexts(slowRollSeries, DISPLAY_UNIT, DISPLAY_SLOWROLL_RECTIFIER, out referenceString, out alternativeString))
            {
                return string.Empty;
            }

            // Example: reference "R" and alternative "S" give "R @ S".
            return referenceString + COORDINATE_SEPARATOR + alternativeString;
        }

        /// <summary>
        /// Gets the rotation speed  as a text.
        /// </summary>
        /// <param name="plotModel">The plot model.</param>
        /// <param name="series">The series.</param>
        /// <param name="unit">The unit.</param>
        /// <param name="defaultIndex"></param>
        /// <returns></returns>
        protected static string GetRotationSpeed(PlotModel plotModel, IDataSeries series, Unit unit, double defaultIndex)
        {
            // The rotation-speed dimension is looked up on the series. xSeries is the dimension of
            // the plot's base axis, passed on to the helper.
            var rotSpeedSeries = series[SeriesDimensionType.RotationSpeed] as ISeriesDimensionFloat;
            var xSeries = series[plotModel.BaseDimensionType];
            if (rotSpeedSeries == null)
            {
                // A series without a rotation-speed dimension shows the "not available" resource
                // rather than empty text.
                return Resources.PlotLegend_NotAvailable;
            }

            if (unit == null)
            {
                // With no unit requested, the rotation-speed dimension's own unit is used.
                unit = rotSpeedSeries.Unit;
            }

            var cursor = plotModel.DataCursor;

            // Dispatch order: 1-index series by cursor type, then 2-index series. Any pairing not
            // handled falls through to empty text at the end.
            if (series is ISeries1Index series1Index)
            {
                if (cursor == null)
                {

                    // With no cursor, the caller's default index is read in BetweenTwoPoints mode.
                    return SeriesTextHelper.GetFloatValueText(series1Index, defaultIndex, IndexMode.BetweenTwoPoints, rotSpeedSeries, xSeries, ChartSeriesBaselineMode.Measure, false, unit, DISPLAY_UNIT);
                }
                else if (cursor is SingleDataCursor1Index dataCursor)
                {
                    var index = dataCursor.GetIndexForSeries(series1Index, out var indexMode);
                    return SeriesTextHelper.GetFloatValueText(series1Index, index, indexMode, rotSpeedSeries, xSeries, ChartSeriesBaselineMode.Measure, false, unit, DISPLAY_UNIT);
                }
                else if (cursor is DualDataCursor1Index DataCursorDual)
                {
                    // A dual cursor yields "main @ delta", each read with its own index mode.
                    var mainIndex = DataCursorDual.GetIndexMainForSeries(series1Index, out var indexMode1);
                    var deltaIndex = DataCursorDual.GetIndexDeltaForSeries(series1Index, out var indexMode2);

                    return SeriesTextHelper.GetFloatValueText(series1Index, mainIndex, indexMode1, rotSpeedSeries, xSeries, ChartSeriesBaselineMode.Measure, false, unit, DISPLAY_UNIT) +
                             COORDINATE_SEPARATOR + SeriesTextHelper.GetFloatValueText(series1Index, deltaIndex, indexMode2, rotSpeedSeries, xSeries, ChartSeriesBaselineMode.Measure, false, unit, DISPLAY_UNIT);
                }
                else if (cursor is MirrorDataCursorBase mirrorDataCursorBase)
                {
                    // Mirror cursors read CursorB, except DualMirrorDataCursor, which reads
                    // CursorA. A null helper result becomes empty text.
                    var cursorKey = CursorsKey.CursorB;
                    if (mirrorDataCursorBase is DualMirrorDataCursor)
                    {
                        cursorKey = CursorsKey.CursorA;
                    }

                    var indexOrApply = mirrorDataCursorBase.GetIndexForSeries(cursorKey, series1Index, out var indexMode);
                    // The null-coalescing operator applies to this branch only; the other branches
                    // return the helper's result as it is.
                    return SeriesTextHelper.GetFloatValueText(series1Index, indexOrApply, indexMode, rotSpeedSeries, xSeries, ChartSeriesBaselineMode.Measure, false, unit, DISPLAY_UNIT) ?? string.Empty;
                }
            }

            else if (series is ISeries2Indexes series2Indexes)
            {
                // 2-index series are handled only with a single 2-index cursor, using the linear
                // axis scale.
                if (cursor is SingleDataCursor2Indexes dataCursor2)
                {
                    dataCursor2.GetIndexesForSeries(series2Indexes, out var index1OrApply1, out var indexMode1, out var index2OrApply2, out var indexMode2);

                    return SeriesTextHelper.GetFloatValueText(series2Indexes, index1OrApply1, indexMode1, index2OrApply2, indexMode2, rotSpeedSeries, DISPLAY_UNIT, false, false, ch.AlraBex.Lantaria.Client.AxisSystem.AxisDisplayScale.Linear);
                }
            }

            // Reached for 1-index series under a cursor type not listed above, for 2-index series
            // without a 2-index cursor, and for series of any other shape.
            return string.Empty;
        }

        protected IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(ISeries1Index series, IndexMode indexMode, double index)
        {
            // Any mode other than OutOfRange is queried. The plot's live-data flag is passed
            // through to the series.
            if (!indexMode.Equals(IndexMode.OutOfRange))
            {
                return series.GetMachineUnitStates(index, _plotLegend.Plot.PlotViewModel.PlotModel.IsLiveData);
            }

            return Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
        }

        protected IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(ISeries2Indexes series, IndexMode index1Mode, IndexMode index2Mode, double index1, double index2)
        {
            // Both indexes must be in range; otherwise no states are reported.
            if (index1Mode.Equals(IndexMode.OutOfRange) || index2Mode.Equals(IndexMode.OutOfRange))
            {
                return Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
            }

            return series.GetMachineUnitStates(index1, index2, _plotLegend.Plot.PlotViewModel.PlotModel.IsLiveData);
        }

        protected SeverityLevel GetSeverityLevel(IStaticDataSeries series, IndexMode indexMode, double index)
        {
            // Severity is read only in range and only from a non-null series. Every other case
            // yields NotApplicable.
            if (indexMode != IndexMode.OutOfRange)
            {
                if (series == null) return SeverityLevel.NotApplicable;

                return series.GetSeverity(index);
            }
            return SeverityLevel.NotApplicable;
        }

        protected void CheckErrors()
        {
            // Errors are gathered from the plot's error manager for every series of this item.
            List<string> errors = new List<string>();
            foreach (var series in SeriesList)
            {
                if (_plotLegend.Plot.PlotViewModel.PlotModel.ErrorManager.TryGetErrors(series, out var itemErrors))
                {
                    errors.AddRange(itemErrors);
                }
            }

            // Any error at all marks the item as failed, and that hides it through the HasError
            // setter's full notification.
            if (errors.Any())
            {
                HasError = true;
                Errors = errors.Distinct();
            }
            else
            {
                HasError = false;
                Errors = null;
            }
        }
        protected virtual IEnumerable<DecimationInformation> GetDecimationInformationForSeriesDataIdentifier(IEnumerable<DecimationInformation> decimationInformation, ISeriesDataIdentifier seriesDataIdentifier)
        {
            // Only data-entity identifiers can be matched. Any other identifier contributes no
            // decimation entries.
            var seriesDataEntityDataIdentifier = seriesDataIdentifier as IDataEntitySeriesDataIdentifier;

            if (seriesDataEntityDataIdentifier == null)
            {
                return new DecimationInformation[0];
            }

            // An entry matches when its entity id is among the identifier's ids and its SubId is
            // equal. The result is lazy and is evaluated each time it is enumerated.
            return decimationInformation.Where(di => seriesDataEntityDataIdentifier.Ids.Contains(di.DataEntityIdentifier.Id) &&
                                                     di.DataEntityIdentifier.SubId == seriesDataEntityDataIdentifier.SubId);
        }

        protected LantariaQuality GetQuality(IDataSeries series)
        {
            // Without a cursor the series' global quality is used; otherwise quality is read at
            // the cursor position or range.
            var dataCursor = this.PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
            if (dataCursor == null)
            {
                return series.GlobalQuality;
            }
            else if (dataCursor is SingleDataCursor1Index dc1)
            {
                return GetQuality(dc1, (ISeries1Index)series);
            }
            else if (dataCursor is DualDataCursor1Index dc2)
            {
                return GetQuality(dc2, (ISeries1Index)series);
            }
            else if (dataCursor is SingleDataCursor2Indexes dc3)
            {
                return GetQuality(dc3, (ISeries2Indexes)series);
            }
            else if (dataCursor is MirrorDataCursorBase dc4)
            {
                return GetQuality(dc4, (ISeries1Index)series);
            }
            // A cursor type not listed above throws. GetQualityImage catches it, logs it and
            // returns no image.
            throw new NotSupportedException();
        }

        protected static LantariaQuality GetQuality(ISeries1Index series, IndexMode indexMode, double index)
        {
            // On a data point, the point and the one after it (for example 4 and 5 for index 4.0)
            // must have the same quality; otherwise the result is Uncertain.
            if (indexMode == IndexMode.OnDataPoint)
            {
                var quality1 = series.GetQuality((int)index);
                var quality2 = series.GetQuality((int)index + 1);
                if (quality1 == quality2)
                {
                    return quality1;
                }
                else
                {
                    return LantariaQuality.Uncertain;
                }
            }
            else if (!indexMode.Equals(IndexMode.OutOfRange))
            {
                // Other in-range modes pass the fractional index straight to the series.
                return series.GetQuality(index);
            }
            else
            {
                return LantariaQuality.Uncertain;
            }
        }

        protected IEnumerable<string> GetQualityErrors(IDataSeries series)
        {
            // Same dispatch as GetQuality(IDataSeries). Without a cursor, the series' own error
            // list is returned.
            var dataCursor = this.PlotLegend.Plot.PlotViewModel.PlotModel.DataCursor;
            if (dataCursor == null)
            {
                return series.GetQualityErrors();
            }
            else if (dataCursor is SingleDataCursor1Index dc1)
            {
                return GetQualityErrors(dc1, (ISeries1Index)series);
            }
            else if (dataCursor is DualDataCursor1Index dc2)
            {
                return GetQualityErrors(dc2, (ISeries1Index)series);
            }
            else if (dataCursor is SingleDataCursor2Indexes dc3)
            {
                return GetQualityErrors(dc3, (ISeries2Indexes)series);
            }
            else if (dataCursor is MirrorDataCursorBase dc4)
            {
                return GetQualityErrors(dc4, (ISeries1Index)series);
            }

            throw new NotSupportedException();
        }
        #endregion

        private bool IsDataCursorAttached()
        {
            // An item without series is never attached.
            if (!SeriesList.Any())
            {
                return false;
            }

            // A missing cursor gives a null series here, and no series of this item matches null.
            var dataCursorSeries = _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor?.Series;

            // Static object.Equals is used, so a null cursor series is handled without
            // dereferencing it.
            return SeriesList.Any(s => Equals(dataCursorSeries, s));
        }

        /// <summary>
        /// Gets the state text for the spectrum chart legend.
        /// </summary>
        /// <returns>
        /// The <see cref="string" />.
        /// </returns>
        private string GetStateText()
        {
            string text;
            List<CharacterRangeWithFormat> stateTexts;
            // No appearance means no ranges are built, only the plain "  A •   B" style text used
            // for State.
            GetStateTextAndFormat(null, out text, out stateTexts);
            return text;
        }

        private void RegisterDataCursorEvents()
        {
            // With no cursor there is nothing to subscribe to. OnPlotModelDataCursorChanged calls
            // this again once a cursor exists.
            if (_plotLegend?.Plot.PlotViewModel.PlotModel?.DataCursor == null)
            {
                return;
            }

            // Subscribes to the cursor that is current now. If the plot model replaces it,
            // OnPlotModelBeforeDataCursorChanged detaches from the old one first.
            _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor.PositionChanged += OnDataCursorPositionChanged;
            _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor.SeriesChanged += OnDataCursorSeriesChanged;
        }

        private void UnregisterDataCursorEvents()
        {
            if (_plotLegend?.Plot.PlotViewModel.PlotModel?.DataCursor == null)
            {
                return;
            }

            // Reads the cursor from the plot model again, so it only detaches from whichever
            // cursor is current at the time of the call.
            _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor.PositionChanged -= OnDataCursorPositionChanged;
            _plotLegend.Plot.PlotViewModel.PlotModel.DataCursor.SeriesChanged -= OnDataCursorSeriesChanged;
        }

        private void RegisterPlotModelEvents()
        {
            if (_plotLegend?.Plot.PlotViewModel.PlotModel == null)
            {
                return;
            }

            // The model reference is captured once, so every subscription below goes to the same
            // instance.
            var plotModel = _plotLegend.Plot.PlotViewModel.PlotModel;

            plotModel.BeforeDataCursorChanged += OnPlotModelBeforeDataCursorChanged;
            plotModel.DataCursorChanged += OnPlotModelDataCursorChanged;
            plotModel.SeriesDimensionTypeChanged += OnSeriesDimensionTypeChanged;

            // The error manager is optional; without one, CheckErrors is never triggered by
            // events.
            if (plotModel.ErrorManager != null)
            {
                plotModel.ErrorManager.PlotErrorsChanged += OnPlotModelErrorManagerPlotErrorsChanged;
            }

            // Only plot models that support alarm limits raise ShowAlarmLimitsChanged.
            if (plotModel is IAlarmLimitsPlotModel alarmLimitsPlotModel)
            {
                alarmLimitsPlotModel.ShowAlarmLimitsChanged += OnPlotModelShowAlarmLimitsChanged;
            }
        }

        private void UnregisterPlotModelEvents()
        {
            if (_plotLegend?.Plot.PlotViewModel.PlotModel == null)
            {
                return;
            }

            var plotModel = _plotLegend.Plot.PlotViewModel.PlotModel;

            // Mirrors RegisterPlotModelEvents, with the same optional error manager and
            // alarm-limit checks, so each subscription is removed exactly once.
            plotModel.BeforeDataCursorChanged -= OnPlotModelBeforeDataCursorChanged;
            plotModel.DataCursorChanged -= OnPlotModelDataCursorChanged;
            plotModel.SeriesDimensionTypeChanged -= OnSeriesDimensionTypeChanged;

            if (plotModel.ErrorManager != null)
            {
                plotModel.ErrorManager.PlotErrorsChanged -= OnPlotModelErrorManagerPlotErrorsChanged;
            }

            if (plotModel is IAlarmLimitsPlotModel alarmLimitsPlotModel)
            {
                alarmLimitsPlotModel.ShowAlarmLimitsChanged -= OnPlotModelShowAlarmLimitsChanged;
            }
        }

        private void RegisterPlotEvents()
        {
            // The decimation event lives on the view model's Model, not on PlotModel, and is
            // skipped when either is missing.
            if (_plotLegend?.Plot?.PlotViewModel.Model == null)
            {
                return;
            }

            // Decimation changes alter the point count shown by GetItemCount.
            _plotLegend.Plot.PlotViewModel.Model.DecimationInformationChanged += OnPlotDecimationInformationChanged;
        }

        private void UnregisterPlotEvents()
        {
            if (_plotLegend?.Plot?.PlotViewModel.Model == null)
            {
                return;
            }

            _plotLegend.Plot.PlotViewModel.Model.DecimationInformationChanged -= OnPlotDecimationInformationChanged;
        }

        private void RegisterPhysicalQuantityPreferencesSettingsEvents()
        {
            // A shared settings instance: it holds this handler until Dispose removes it.
            LantariaPhysicalQuantityPreferencesSettings.Instance.SettingsChanged += OnPhysicalQuantityPreferencesSettingsChanged;
        }

        private void UnRegisterPhysicalQuantityPreferencesSettingsEvents()
        {
            LantariaPhysicalQuantityPreferencesSettings.Instance.SettingsChanged -= OnPhysicalQuantityPreferencesSettingsChanged;
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            // A shared time-zone manager: it holds this handler until Dispose removes it.
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            TimestampTimeZoneReferenceManager.Instance.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }



        #region State Querying

        private IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(SingleDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            // Get cursor state at current cursor position
            var index = dataCursor.GetIndexForSeries(series1Index, out var indexMode);

            // Get series states at index
            return GetState(series1Index, indexMode, index);
        }

        private IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(SingleDataCursor2Indexes dataCursor, ISeries2Indexes series2Indexes)
        {
            // Get cursor state at current cursor position
            dataCursor.GetIndexesForSeries(series2Indexes, out var index1, out var indexMode1, out var index2, out var indexMode2);

            return GetState(series2Indexes, indexMode1, indexMode2, index1, index2);
        }

        /// <summary>
        /// States over the span between cursor A and cursor B. The min/max order makes the result
        /// independent of which cursor is on the left; for example, A = 7.5 and B = 3 query 3 to
        /// 7.5.
        /// </summary>
        private IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(DualDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            // Get cursor state at current cursor position
            var indexA = dataCursor.GetIndexAForSeries(series1Index, out var indexAMode);
            var indexB = dataCursor.GetIndexBForSeries(series1Index, out var indexBMode);

           // One cursor off the series is enough to report no states, even if the other cursor is
           // in range.
           if (indexAMode.Equals(IndexMode.OutOfRange) || indexBMode.Equals(IndexMode.OutOfRange))
           {
               return Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
           }

            var minIndex = Math.Min(indexA, indexB);
            var maxIndex = Math.Max(indexA, indexB);

            return series1Index.GetMachineUnitStates(minIndex, maxIndex, _plotLegend.Plot.PlotViewModel.PlotModel.IsLiveData);
        }

        private IEnumerable<KeyValuePair<ILantariaStateItem, bool>> GetState(MirrorDataCursorBase mirrorDataCursorBase, ISeries1Index series1Index)
        {
            // Mirror cursors of single type use CursorB alone, the same key GetRotationSpeed uses
            // for non-dual mirrors.
            if (mirrorDataCursorBase.DataCursorType.Equals(DataCursorType.SingleDataCursor))
            {
                // Get cursor state at current cursor position
                var index = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexMode);

                if (!indexMode.Equals(IndexMode.OutOfRange))
                {
                    return series1Index.GetMachineUnitStates(index, _plotLegend.Plot.PlotViewModel.PlotModel.IsLiveData);
                }
                else return Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
            }

            // Get cursor state at current cursor position
            var indexA = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorA, series1Index, out var indexAMode);
            var indexB = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexBMode);

            // The two-cursor mirror case follows the dual-cursor rules: both in range, otherwise
            // empty.
            if (indexAMode.Equals(IndexMode.OutOfRange) || indexBMode.Equals(IndexMode.OutOfRange))
            {
                return Enumerable.Empty<KeyValuePair<ILantariaStateItem, bool>>();
            }

            // Min/max ordering again lets either cursor be on the left.
            var minIndex = Math.Min(indexA, indexB);
            var maxIndex = Math.Max(indexA, indexB);

            return series1Index.GetMachineUnitStates(minIndex, maxIndex, _plotLegend.Plot.PlotViewModel.PlotModel.IsLiveData);
        }

        #endregion

        #region Quality Querying

        private static LantariaQuality GetQuality(SingleDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            // Every series read is bracketed by Begin/EndReadOperation. The finally block ends the
            // read even when a cursor lookup throws or a branch returns early.
            series1Index.BeginReadOperation();
            try
            {
                var index = dataCursor.GetIndexForSeries(series1Index, out var indexMode);
                return GetQuality(series1Index, indexMode, index);
            }
            finally
            {
                series1Index.EndReadOperation();
            }
        }

        private static LantariaQuality GetQuality(SingleDataCursor2Indexes dataCursor2Indexes, ISeries2Indexes series2Indexes)
        {
            series2Indexes.BeginReadOperation();
            try
            {
                dataCursor2Indexes.GetIndexesForSeries(series2Indexes, out var index1, out var indexMode1, out var index2, out var indexMode2);

                // Either index out of range gives Uncertain; otherwise the quality at both
                // indexes.
                return indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange)
                    ? LantariaQuality.Uncertain
                    : series2Indexes.GetQuality(index1, index2);
            }
            finally
            {
                series2Indexes.EndReadOperation();
            }
        }

        private static LantariaQuality GetQuality(DualDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            // Qualities are collected inside the read operation and combined after it ends.
            var qualities = new List<LantariaQuality>();
            series1Index.BeginReadOperation();
            try
            {
                var index1 = dataCursor.GetIndexAForSeries(series1Index, out var indexMode1);
                var index2 = dataCursor.GetIndexBForSeries(series1Index, out var indexMode2);

                // Either cursor off the series gives Uncertain without scanning.
                if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
                {
                    return LantariaQuality.Uncertain;
                }
                // The casts truncate both ends to whole point indexes. For example, 3.4 and 7.0
                // give min 3 and max 7.
                var min = (int)Math.Min(index1, index2);
                var max = (int)Math.Max(index1, index2);

                // When the larger index sits on a data point, the next point is included too, just
                // as the single-cursor case reads index and index + 1. For example, 7.0 on a point
                // turns max 7 into 8, so points 3 to 8 are scanned.
                if (index1 > index2 && indexMode1.Equals(IndexMode.OnDataPoint) || index2 > index1 && indexMode2.Equals(IndexMode.OnDataPoint))
                {
                    max++;
                }

                //this method is likely slow as it does the same in-memory search on each index of the range

                // Collect all qualities
                for (int i = min; i <= max; i++)
                {
                    // One lookup per point in the range, so the cost grows with the distance
                    // between the cursors.
                    qualities.Add(series1Index.GetQuality(i));
                }
            }
            finally
            {
                series1Index.EndReadOperation();
            }

            // The collected qualities are reduced to one value by the helper.
            return LantariaQualityHelper.GetGlobalQuality(qualities);
        }

        private static LantariaQuality GetQuality(MirrorDataCursorBase mirrorDataCursorBase, ISeries1Index series1Index)
        {
            var qualities = new List<LantariaQuality>();
            series1Index.BeginReadOperation();
            try
            {
                // A single-type mirror reads CursorB only. An out-of-range position gives
                // Uncertain, and anything else uses the fractional index directly.
                if (mirrorDataCursorBase.DataCursorType.Equals(DataCursorType.SingleDataCursor))
                {
                    var index = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexMode);
                    return indexMode.Equals(IndexMode.OutOfRange) ? LantariaQuality.Uncertain : series1Index.GetQuality(index);
                }
                var index1 = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorA, series1Index, out var indexMode1);
                var index2 = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexMode2);

                if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
                {
                    return LantariaQuality.Uncertain;
                }
                var min = (int)Math.Min(index1, index2);
                var max = (int)Math.Max(index1, index2);

                // Same range widening as the dual cursor: the larger index on a data point adds
                // one more point.
                if (index1 > index2 && indexMode1.Equals(IndexMode.OnDataPoint) || index2 > index1 && indexMode2.Equals(IndexMode.OnDataPoint))
                {
                    max++;
                }

                //this method is likely slow as it does the same in-memory search on each index of the range

                // Collect all qualities
                for (int i = min; i <= max; i++)
                {
                    qualities.Add(series1Index.GetQuality(i));
                }
            }
            finally
            {
                series1Index.EndReadOperation();
            }

            // Reached only for the two-cursor mirror case; the single-type branch already
            // returned.
            return LantariaQualityHelper.GetGlobalQuality(qualities);
        }

        private static IEnumerable<string> GetQualityErrors(SingleDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            // Same read bracketing as GetQuality, so errors and quality come from one consistent
            // view of the series.
            series1Index.BeginReadOperation();
            try
            {
                var index = dataCursor.GetIndexForSeries(series1Index, out var indexMode);
                return GetQualityErrors(series1Index, indexMode, index);
            }
            finally
            {
                series1Index.EndReadOperation();
            }
        }

        private static IEnumerable<string> GetQualityErrors(SingleDataCursor2Indexes dataCursor2Indexes, ISeries2Indexes series2Indexes)
        {
            series2Indexes.BeginReadOperation();
            try
            {
                dataCursor2Indexes.GetIndexesForSeries(series2Indexes, out var index1, out var indexMode1, out var index2, out var indexMode2);

                // Out of range yields the single localized out-of-range message instead of an
                // empty list, so the tooltip still explains the missing quality.
                return indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange)
                    ? new[] { Resources.QualityToolTip_OutOfRange }
                    : series2Indexes.GetQualityErrors(index1, index2);
            }
            finally
            {
                series2Indexes.EndReadOperation();
            }
        }

        private static IEnumerable<string> GetQualityErrors(DualDataCursor1Index dataCursor, ISeries1Index series1Index)
        {
            series1Index.BeginReadOperation();
            try
            {
                var index1 = dataCursor.GetIndexAForSeries(series1Index, out var indexMode1);
                var index2 = dataCursor.GetIndexBForSeries(series1Index, out var indexMode2);

                // Either cursor off the series yields the out-of-range message.
                if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
                {
                    return new[] { Resources.QualityToolTip_OutOfRange };
                }
                var min = (int)Math.Min(index1, index2);
                var max = (int)Math.Max(index1, index2);

                // Same range widening as the quality scan, so the errors listed match the quality
                // shown.
                if (index1 > index2 && indexMode1.Equals(IndexMode.OnDataPoint) || index2 > index1 && indexMode2.Equals(IndexMode.OnDataPoint))
                {
                    max++;
                }
                // Capacity is set to the number of points scanned, not to the number of errors,
                // since a point can report several.
                var errors = new List<string>(max - min + 1);
                for (int i = min; i <= max; i++)
                {
                    errors.AddRange(series1Index.GetQualityErrors(i));
                }

                // Errors repeated across points appear once, sorted alphabetically.
                return errors.Distinct().OrderBy(item => item);
            }
            finally
            {
                series1Index.EndReadOperation();
            }
        }

        private static IEnumerable<string> GetQualityErrors(MirrorDataCursorBase mirrorDataCursorBase, ISeries1Index series1Index)
        {
            series1Index.BeginReadOperation();
            try
            {
                // A single-type mirror reads CursorB only, like the matching quality method.
                if (mirrorDataCursorBase.DataCursorType.Equals(DataCursorType.SingleDataCursor))
                {
                    var index = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexMode);
                    return indexMode.Equals(IndexMode.OutOfRange)
                      ? new[] { Resources.QualityToolTip_OutOfRange }
                      : series1Index.GetQualityErrors(index);
                }
                var index1 = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorA, series1Index, out var indexMode1);
                var index2 = mirrorDataCursorBase.GetIndexForSeries(CursorsKey.CursorB, series1Index, out var indexMode2);

                if (indexMode1.Equals(IndexMode.OutOfRange) || indexMode2.Equals(IndexMode.OutOfRange))
                {
                    return new[] { Resources.QualityToolTip_OutOfRange };
                }
                var min = (int)Math.Min(index1, index2);
                var max = (int)Math.Max(index1, index2);

                // Same widening rule as every other range scan here.
                if (index1 > index2 && indexMode1.Equals(IndexMode.OnDataPoint) || index2 > index1 && indexMode2.Equals(IndexMode.OnDataPoint))
                {
                    max++;
                }

                //this method is likely slow as it does the same in-memory search on each index of the range

                var errors = new List<string>(max - min + 1);
                for (int i = min; i <= max; i++)
                {
                    errors.AddRange(series1Index.GetQualityErrors(i));
                }

                // Deduplicated and sorted like the dual-cursor variant.
                return errors.Distinct().OrderBy(item => item);
            }
            finally
            {
                series1Index.EndReadOperation();
            }
        }

        private static IEnumerable<string> GetQualityErrors(ISeries1Index series, IndexMode indexMode, double index)
        {
            // On a data point, the errors come from the point itself only when it and the next
            // point agree in quality, matching GetQuality for a single cursor.
            if (indexMode == IndexMode.OnDataPoint)
            {
                var quality1 = series.GetQuality((int)index);
                var quality2 = series.GetQuality((int)index + 1);
                if (quality1 == quality2)
                {
                    // Distinct and sorted for stable tooltip text.
                    return series.GetQualityErrors((int)index).Distinct().OrderBy(item => item);
                }
                else
                {
                    // When the two points differ, the only entry is the localized name of
                    // Uncertain, matching the Uncertain quality reported for the same position.
                    return new[] { LantariaQuality.Uncertain.ToLocalizedString() };
                }
            }
            else if (!indexMode.Equals(IndexMode.OutOfRange))
            {
                return series.GetQualityErrors(index);
            }
            else
            {
                // Out of range gives the same out-of-range message as the range variants.
                return new[] { Resources.QualityToolTip_OutOfRange };
            }
        }

        #endregion

        #region Misc
        /// <summary>
        /// Gets the item count.
        /// </summary>
        /// <returns></returns>
        private string GetItemCount()
        {
            // Gathers decimation entries for all series of this item. The sequence is lazy and is
            // re-evaluated by each Any and Sum call below.
            IEnumerable<DecimationInformation> decimationInformations = SeriesList.SelectMany(s => GetDecimationInformationForSeriesDataIdentifier(_plotLegend.Plot.PlotViewModel.Model.DecimationInformation, s.DataIdentifier));
            // No matching entry and a total of zero both show the no-data text and clear
            // ItemCountInformation.
            if (!decimationInformations.Any())
            {
                ItemCountInformation = string.Empty;
                return Resources.PlotLegend_NoData;
            }

            // Counts are summed over all matching entries. For example, 1000 and 500 show 1500.
            int undecimatedCount = decimationInformations.Sum(d => d.UndecimatedCount);
            bool maximumNumberOfPointsReached = decimationInformations.Any(di => di.MaximumNumberOfItemsReached);
            // A zero total is treated like no decimation data at all.
            if (undecimatedCount == 0)
            {
                ItemCountInformation = string.Empty;
                return Resources.PlotLegend_NoData;
            }

            // When no entry hit its item limit, the full count is shown and no partial-loading
            // note is set.
            if (!maximumNumberOfPointsReached)
            {
                ItemCountInformation = string.Empty;
                return string.Format(Resources.PlotLegend_DecimationInfoText, undecimatedCount);
            }

            // If any entry reached its limit, the partial-count text is shown and
            // ItemCountInformation carries the partial-loading note.
            ItemCountInformation = Resources.DecimationInfo_PartialLoading;
            return string.Format(Resources.PlotLegend_DecimationInfoText_Partial, undecimatedCount);
        }

        private Bitmap GetQualityImage()
        {
            try
            {
                // Exceptions from the derived quality lookup, including unsupported cursor types,
                // land in the catch below.
                var quality = this.GetQuality();
                // A quality without an entry in the map is turned into an exception, so it takes
                // the same logged null-image path.
                if (!m_qualityImage.TryGetValue(quality, out Bitmap image))
                {
                    throw new NotSupportedException($"'{quality}'");
                }
                return image;
            }
            catch (Exception ex)
            {
                // Failures are logged and produce no image rather than propagating into
                // RefreshValues.
                _logger.Error(ex, "An unexpected occured while retrieving the quality image legend item.");
                return null;
            }
        }
        /// <summary>
        /// The static map shares one Bitmap per quality across all legend items. Only Good, Bad and
        /// Uncertain have images.
        /// </summary>
        private static readonly Dictionary<LantariaQuality, Bitmap> m_qualityImage = new Dictionary<LantariaQuality, Bitmap>
        {
            { LantariaQuality.Good, Resources.QualityGood },
            { LantariaQuality.Bad, Resources.QualityBad },
            { LantariaQuality.Uncertain, Resources.QualityUncertain }
        };

        #endregion

        #region EventHandlers

        private void NotifyDataCursorAttachedChanged()
        {
            // Raised only by the DataCursorAttached setter after the flag changes.
            DataCursorAttachedChanged?.Invoke(this, EventArgs.Empty);
        }

        private void OnDataCursorPositionChanged(object sender, EventArgs e)
        {
            // Cursor movement changes every cursor-dependent value, so a full notification
            // follows.
            if (_isDisposed)
            {
                return;
            }

            NotifyAllPropertiesChanged();
        }

        private void OnDataCursorSeriesChanged(object sender, EventArgs eventArgs)
        {
            if (_isDisposed)
            {
                return;
            }

            // The cursor moved to another series, so attachment is recomputed. The setter may also
            // move the cursor onto this item's first series.
            DataCursorAttached = IsDataCursorAttached();
            NotifyAllPropertiesChanged();
        }

        private void OnPlotModelBeforeDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            if (_isDisposed)
            {
                return;
            }

            // Must run before the plot model swaps its cursor. Unregistering reads the current
            // cursor from the model, and after the swap the old cursor could no longer be
            // detached.
            UnregisterDataCursorEvents();
            NotifyAllPropertiesChanged();
        }

        private void OnPlotModelShowAlarmLimitsChanged(IAlarmLimitsPlotModel sender, EventArgs args)
        {
            if (_isDisposed)
            {
                return;
            }
            NotifyAllPropertiesChanged();
        }

        private void OnPlotModelDataCursorChanged(PlotModel plotModel, EventArgs e)
        {
            if (_isDisposed)
            {
                return;
            }

            // After the swap: recompute attachment, subscribe to the new cursor, then notify, so
            // listeners see values for the new cursor.
            DataCursorAttached = IsDataCursorAttached();
            RegisterDataCursorEvents();
            NotifyAllPropertiesChanged();
        }

        private void OnPlotModelErrorManagerPlotErrorsChanged(object sender, EventArgs<ISeries> eventArgs)
        {
            if (_isDisposed)
            {
                return;
            }

            // CheckErrors sets HasError, and that setter triggers the full notification itself.
            CheckErrors();
        }

        private void OnPlotDecimationInformationChanged(SeriesDocumentModel seriesDocumentModel, EventArgs args)
        {
            if (_isDisposed)
            {
                return;
            }

            NotifyAllPropertiesChanged();
        }

        private void OnPhysicalQuantityPreferencesSettingsChanged(object sender, EventArgs e)
        {
            if (_isDisposed)
            {
                return;
            }

            // A preference change only needs the text redrawn, so visibility is not recomputed and
            // UpdateEnabled is not consulted.
            NotifyPropertyChanged();
        }

        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            if (_isDisposed)
            {
                return;
            }

            NotifyAllPropertiesChanged();
        }

        private void OnSeriesDimensionTypeChanged(object sender, EventArgs eventArgs)
        {
            if (_isDisposed)
            {
                return;
            }

            NotifyAllPropertiesChanged();
        }

        private void OnSeries1IndexStatesLoaded(IDataSeries series, EventArgs args)
        {
            // A one-shot subscription: each series is detached and removed from the pending list
            // as soon as its states arrive.
            series.StatesLoaded -= OnSeries1IndexStatesLoaded;
            _registeredSeriesForStateLoadedEvent.Remove(series.Id);

            // Notifies only after every pending series has loaded and states actually exist.
            // Otherwise it waits for the remaining series or stays silent.
            if (!_registeredSeriesForStateLoadedEvent.Any() && GetState().Any())
            {
                NotifyPropertyChanged();
            }
        }

        #endregion
    }
}
