/*
 * Shows the alarm states of one machine unit in a grid and lets the user narrow them by point,
 * measurements, severity and a time range (all, relative or absolute). The editors are data-bound
 * to the nested TimeCriterionBinder, which converts and writes each value into the view model and
 * raises its own change events; the control reacts to those by refilling the dependent combo
 * boxes, checking the absolute range and updating the options button. Subscriptions made in the
 * constructor last until Dispose, while Activate and Deactivate form a pair that attaches and
 * removes bindings and load events. Work that touches the view model runs through ExecuteTask, and
 * UI updates are marshalled back with InvokeIfRequired or posted with BeginInvokeInMainThread, so
 * many handlers here finish asynchronously.
 */
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.TimeDisplay;

using DevExpress.Utils;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;

using System;
using System.Collections.Generic;
using System.Data;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    internal partial class AlarmsTimeRangeModeUserControl : XtraUserControl, ITimeRangeModeUserControl
    {
        #region Fields

        /// <summary>
        /// Placed between the machine train name and the machine name when a Machine is listed in
        /// the machine combo box.
        /// </summary>
        private const string NAME_SEPARATOR = "/";
        /// <summary>
        /// Same grey as the cell colours of the From and Duration columns; used for the text drawn
        /// into an empty grid.
        /// </summary>
        private static readonly Color _defaultGreyItemForeColor = Color.FromArgb(95, 95, 95);
        /// <summary>
        /// Passed to every ExecuteTask call so failures inside background work are logged under
        /// this control's name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(AlarmsTimeRangeModeUserControl));

        /// <summary>
        /// Holds all filter and selection state; the control keeps only display state and cached
        /// error texts.
        /// </summary>
        private readonly HistoricalDataAlarmsTimeRangeViewModel _viewModel;
        /// <summary>
        /// Acts as the data source for every editor binding set up in Bind, standing between the
        /// editors and the view model.
        /// </summary>
        private readonly TimeCriterionBinder _binder;
        /// <summary>
        /// Cached by SetNumberOfLoadedItems and read by SetBottomButtonsVisibility to decide
        /// whether the Next link is shown.
        /// </summary>
        private bool _hasRemainingItems;
        /// <summary>
        /// The four error texts are computed together by CheckAbsoluteTimeErrors and put back onto
        /// their editors by the matching Validating handlers.
        /// </summary>
        private string _dateEditAbsoluteTimeFromErrorText;
        private string _dateEditAbsoluteTimeToErrorText;
        private string _timeEditAbsoluteTimeFromErrorText;
        private string _timeEditAbsoluteTimeToErrorText;

        #endregion Fields

        #region Creation

        /// <summary>
        /// Initializes a new instance of the <see cref="T:ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange.AlarmsTimeRangeModeUserControl" /> class.
        /// </summary>
        /// <param name="viewModel"> The machine alarms time range mode view model. </param>
        /// <exception cref="T:System.ArgumentNullException"> <paramref name="viewModel" /> is <c>null</c>. </exception>
        public AlarmsTimeRangeModeUserControl(HistoricalDataAlarmsTimeRangeViewModel viewModel)
        {
            // Checked before anything else, because InitializeComponent wires handlers and the
            // following calls read the view model.
            _viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

            // Builds all child controls; the fields below are null until this returns.
            InitializeComponent();
            // Runs after InitializeComponent so it applies to the created time editors and comes
            // after the format settings made during initialisation.
            m_timeEditAbsoluteTimeFrom.SetTimeFormat();
            m_timeEditAbsoluteTimeTo.SetTimeFormat();

            // The unit items must exist before Bind attaches the EditValue binding, so the bound
            // DurationUnit can match an item.
            PopulateUnitComboBox(m_imageComboBoxEditRelativeTimeUnit);
            // The grid's rows are the StatesInfo list; later code turns grid row handles into
            // indexes of this same list with GetDataSourceRowIndex.
            m_gridAlarms.DataSource = _viewModel.StatesInfo;

            // The control is handed to the binder as the target for its ExecuteTask and
            // InvokeIfRequired calls.
            _binder = new TimeCriterionBinder(this) { ViewModel = _viewModel };

            // Forces creation of the control and its children, so a window handle exists for the
            // marshalling helpers before the control is shown.
            CreateControl();

            // These subscriptions stay for the whole lifetime of the control and are removed only
            // in Dispose, unlike those made in Activate.
            RegisterEvents();
        }

        #endregion Creation

        #region Properties

        /// <summary>
        /// Gets the user control.
        /// </summary>
        public XtraUserControl UserControl
        {
            get
            {
                // Lets the hosting code place this control through the ITimeRangeModeUserControl
                // interface.
                return this;
            }
        }

        /// <summary>
        /// Gets or sets the test message to show the user.
        /// </summary>
        /// <remarks>
        ///     Empty string to hide the control.
        /// </remarks>
        public string InformationMessage
        {
            get
            {
                return m_labelControlInformation.Text;
            }
            set
            {
                // The setter may be called from any thread; the update is marshalled to the UI
                // thread.
                m_labelControlInformation.InvokeIfRequired(() =>
                {
                    m_labelControlInformation.Text = value;
                    // Only exactly string.Empty hides the label; any other value, null included,
                    // leaves it visible.
                    m_labelControlInformation.Visible = value != string.Empty;
                });
            }
        }
        #endregion

        #region Public methods

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Bind runs first so the editors show the view model's values before the combo boxes
            // are filled and loading starts.
            Bind();
            m_gridViewAlarms.DoubleClick += OnGridViewAlarmsDoubleClick;
            m_gridViewAlarms.KeyDown += OnGridViewAlarmsKeyDown;
            _viewModel.MachineUnitsSelectionChanged += OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;
            // Both combo boxes are filled before the view model is activated, so the machine list
            // and severity filter are in place when states arrive.
            PopulateMachinesComboBox();
            PopulateSeveritiesComboBox();
            // The data manager events are attached before the view model is activated, so load
            // start and finish raised during activation still update the loading UI.
            _viewModel.DataManagerEntitiesAdded += OnDataManagerEntitiesAdded;
            _viewModel.DataManagerEntitiesRemoved += OnDataManagerEntitiesRemoved;
            _viewModel.DataManagerBeginLoadingItems += OnDataManagerBeginLoadingItems;
            _viewModel.DataManagerLoadItemsFinished += OnDataManagerLoadItemsFinished;
            _viewModel.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
            // Called last, after every handler above is attached.
            _viewModel.Activate();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // Removes bindings and binder handlers first so editor changes made while deactivating
            // no longer reach the view model.
            Unbind();
            _viewModel.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
            _viewModel.DataManagerEntitiesAdded -= OnDataManagerEntitiesAdded;
            _viewModel.DataManagerEntitiesRemoved -= OnDataManagerEntitiesRemoved;
            _viewModel.DataManagerBeginLoadingItems -= OnDataManagerBeginLoadingItems;
            _viewModel.DataManagerLoadItemsFinished -= OnDataManagerLoadItemsFinished;
            // Load events were removed just above, so load notifications raised while the view
            // model deactivates do not reach this control.
            _viewModel.Deactivate();
            m_gridViewAlarms.DoubleClick -= OnGridViewAlarmsDoubleClick;
            m_gridViewAlarms.KeyDown -= OnGridViewAlarmsKeyDown;
            _viewModel.MachineUnitsSelectionChanged -= OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;
            // Hides the loading label and cancel button and re-enables the grid in case
            // deactivation happens during a load.
            UpdateControlState(false);
        }
        #endregion Public methods

        #region Protected methods
        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">
        /// <c>true</c> if managed resources should be disposed; otherwise, <c>false</c>.
        /// </param>
        protected override void Dispose(bool disposing)
        {
            // Removes the subscriptions made in RegisterEvents; any failure is logged and not
            // thrown, so the components and base class are still disposed.
            try
            {
                // Also removes the Activate subscription, in case the control is disposed without
                // Deactivate having run.
                if (_viewModel.ConfigurationTreeModelsMachinesProvider != null)
                {
                    _viewModel.MachineUnitsSelectionChanged -= OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;
                }

                // The added and updated handlers are removed only when the view model has a state
                // item collection; the three removals below always run.
                if (_viewModel.StatesManagerItemCollection != null)
                {
                    _viewModel.StatesManagerItemsAdded -= OnStatesManagerItemCollectionItemsAdded;
                    _viewModel.StatesManagerItemsUpdated -= OnStatesManagerItemCollectionItemsUpdated;
                }

                _viewModel.DataManagerConfigurationChanged -= OnDataManagerConfigurationChanged;
                _viewModel.StatesManagerLoadItemsFinished -= OnStatesManagerLoadItemsFinished;
                _viewModel.StatesManagerLoadItemsStarted -= OnStatesManagerLoadItemsStarted;
            }
            catch (Exception ex)
            {
                _logger.Error(ex, "Cleanup failed.");
            }

            // components owns the image collection and the tooltip controller created during
            // initialisation.
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
        #endregion Protected methods

        #region Private methods

        #region Helpers
        /// <summary>
        /// Lists every unit offered by the view model, showing its localized name and storing the
        /// DurationUnit itself as item value, which is what the RelativeTimeUnit binding compares
        /// against.
        /// </summary>
        private void PopulateUnitComboBox(ImageComboBoxEdit imageComboBoxEdit)
        {
            this.InvokeIfRequired(() =>
            {
                // Cleared first so a repeated call does not list a unit twice.
                imageComboBoxEdit.Properties.Items.Clear();
                foreach (DurationUnit durationUnit in _viewModel.AvailableUnits)
                {
                    imageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(durationUnit.ToLocalizedString(true), durationUnit));
                }
            });
        }

        #endregion Helpers

        #region Controls management
        #region Data Binding
        /// <summary>
        /// Binds this instance.
        /// </summary>
        private void Bind()
        {
            //Panels
            UpdateAdvancedOptionsAndMoreOptionButtonGui();
            // Uses the cached remaining-items flag, so the Next link reflects the last load seen
            // before deactivation.
            SetBottomButtonsVisibility();

            //Reactivate Binding
            _binder.AbsoluteToTime = _viewModel.AbsoluteToTime;
            // Each assignment passes through a binder setter, which writes the view model and
            // raises the binder's change event only when the value differs from what the view
            // model holds.
            _binder.AbsoluteFromTime = _viewModel.AbsoluteFromTime;
            _binder.RelativeTime = _viewModel.RelativeTime;


            // All bindings use DataSourceUpdateMode.OnPropertyChanged, so the binder is written as
            // soon as an editor's value changes, not when focus leaves it.
            this.InvokeIfRequired(() =>
            {
                //Relative Time
                _ = m_spinEditRelativeTimeNumber.DataBindings.Add(nameof(m_spinEditRelativeTimeNumber.EditValue), _binder, $"{nameof(TimeCriterionBinder.RelativeTimeNumber)}", false, DataSourceUpdateMode.OnPropertyChanged);
                // Relies on the unit combo box already holding DurationUnit values, filled in the
                // constructor.
                _ = m_imageComboBoxEditRelativeTimeUnit.DataBindings.Add(nameof(m_imageComboBoxEditRelativeTimeUnit.EditValue), _binder, $"{nameof(TimeCriterionBinder.RelativeTimeUnit)}", false, DataSourceUpdateMode.OnPropertyChanged);

                //Absolute Time
                _ = m_dateEditAbsoluteTimeFrom.DataBindings.Add(nameof(m_dateEditAbsoluteTimeFrom.EditValue), _binder, $"{nameof(TimeCriterionBinder.AbsoluteFromTime)}", false, DataSourceUpdateMode.OnPropertyChanged);
                // The date editor and the time editor of each bound pair share one DateTime
                // property, so a change in either writes the full value and the other editor
                // re-reads it when the binder raises the change event.
                _ = m_timeEditAbsoluteTimeFrom.DataBindings.Add(nameof(m_timeEditAbsoluteTimeFrom.EditValue), _binder, $"{nameof(TimeCriterionBinder.AbsoluteFromTime)}", false, DataSourceUpdateMode.OnPropertyChanged);
                _ = m_dateEditAbsoluteTimeTo.DataBindings.Add(nameof(m_dateEditAbsoluteTimeTo.EditValue), _binder, $"{nameof(TimeCriterionBinder.AbsoluteToTime)}", false, DataSourceUpdateMode.OnPropertyChanged);
                _ = m_timeEditAbsoluteTimeTo.DataBindings.Add(nameof(m_timeEditAbsoluteTimeTo.EditValue), _binder, $"{nameof(TimeCriterionBinder.AbsoluteToTime)}", false, DataSourceUpdateMode.OnPropertyChanged);

                //Point
                _ = m_imageComboBoxEditMachineTrains.DataBindings.Add(nameof(m_imageComboBoxEditMachineTrains.EditValue), _binder, $"{nameof(TimeCriterionBinder.MachineStatesContainerOwner)}", true, DataSourceUpdateMode.OnPropertyChanged);
                // Formatting is enabled for the combo box bindings, whose values are objects
                // rather than strings.
                _ = m_imageComboBoxEditPoint.DataBindings.Add(nameof(m_imageComboBoxEditPoint.EditValue), _binder, $"{nameof(TimeCriterionBinder.Point)}", true, DataSourceUpdateMode.OnPropertyChanged);

                //Measurements
                _ = m_imageComboBoxEditMeasurements.DataBindings.Add(nameof(m_imageComboBoxEditMeasurements.EditValue), _binder, $"{nameof(TimeCriterionBinder.Measurements)}", true, DataSourceUpdateMode.OnPropertyChanged);
            });

            // Values
            _binder.AbsoluteFromTimeChanged += OnBinderAbsoluteFromTimeChanged;
            // Every absolute time change re-runs the range check; machine, point and measurement
            // changes cascade into refilling the dependent combo boxes.
            _binder.AbsoluteToTimeChanged += OnBinderAbsoluteToTimeChanged;
            _binder.MachineUnitChanged += OnBinderMachineUnitChanged;
            _binder.PointChanged += OnBinderPointChanged;
            _binder.MeasurementsChanged += OnBinderMeasurementsChanged;

            //Radio Buttons
            m_checkEditAbsoluteTime.CheckedChanged += OnTimeRangePeriodChanged;
            // All three radio buttons share one handler, which works out the chosen period from
            // the sender.
            m_checkEditAllTime.CheckedChanged += OnTimeRangePeriodChanged;
            m_checkEditRelativeTime.CheckedChanged += OnTimeRangePeriodChanged;

            // Shows range errors for the values already present when the control is activated,
            // before any edit triggers a check.
            CheckAbsoluteTimeErrors();
        }

        /// <summary>
        /// Unbinds this instance.
        /// </summary>
        private void Unbind()
        {
            //Values
            _binder.AbsoluteFromTimeChanged -= OnBinderAbsoluteFromTimeChanged;
            // Mirrors Bind so each handler is attached at most once across repeated Activate and
            // Deactivate calls.
            _binder.AbsoluteToTimeChanged -= OnBinderAbsoluteToTimeChanged;
            _binder.MachineUnitChanged -= OnBinderMachineUnitChanged;
            _binder.PointChanged -= OnBinderPointChanged;
            _binder.MeasurementsChanged -= OnBinderMeasurementsChanged;

            //Radio Buttons
            m_checkEditAbsoluteTime.CheckedChanged -= OnTimeRangePeriodChanged;
            // Detached before the bindings are cleared, so radio changes during deactivation do
            // not set a period in the view model.
            m_checkEditAllTime.CheckedChanged -= OnTimeRangePeriodChanged;
            m_checkEditRelativeTime.CheckedChanged -= OnTimeRangePeriodChanged;

            //Binding
            this.InvokeIfRequired(() =>
            {
                //Duration
                m_spinEditRelativeTimeNumber.DataBindings.Clear();
                // Clearing is required before the next Bind, because adding a second binding for
                // the same property of a control raises an exception in WinForms.
                m_imageComboBoxEditRelativeTimeUnit.DataBindings.Clear();

                //Absolute Time
                m_dateEditAbsoluteTimeFrom.DataBindings.Clear();
                m_timeEditAbsoluteTimeFrom.DataBindings.Clear();
                m_dateEditAbsoluteTimeTo.DataBindings.Clear();
                m_timeEditAbsoluteTimeTo.DataBindings.Clear();

                //Points
                m_imageComboBoxEditMachineTrains.DataBindings.Clear();
                m_imageComboBoxEditPoint.DataBindings.Clear();
                m_imageComboBoxEditMeasurements.DataBindings.Clear();
            });
        }

        /// <summary>
        /// Runs only in Absolute mode; in other modes the cached texts and editor errors keep their
        /// previous values.
        /// </summary>
        private void CheckAbsoluteTimeErrors()
        {
            this.InvokeIfRequired(() =>
            {
                if (_viewModel.TimeRangePeriod == Client.Vision.TimeRange.TimeRangePeriod.Absolute)
                {
                    // When From is not before To, the fault is put on the date editors only if
                    // From's date is later than To's date, and otherwise on the time editors. For
                    // example From 11 Mar 08:00 and To 10 Mar 20:00 marks both date editors, while
                    // From 10 Mar 14:00 and To 10 Mar 09:00, or equal values, marks both time
                    // editors. An empty text clears the shown error.
                    _dateEditAbsoluteTimeFromErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date > _binder.AbsoluteToTime.Date ? Resources.TimeRangeUserControl_FromDateBiggerThanToDate : string.Empty;
                    m_dateEditAbsoluteTimeFrom.ErrorText = _dateEditAbsoluteTimeFromErrorText;

                    _dateEditAbsoluteTimeToErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date > _binder.AbsoluteToTime.Date ? Resources.TimeRangeUserControl_ToDateSmallerThanFromDate : string.Empty;
                    m_dateEditAbsoluteTimeTo.ErrorText = _dateEditAbsoluteTimeToErrorText;

                    // The time condition uses Date <= rather than equality; together with From >=
                    // To this holds only when both dates are equal.
                    _timeEditAbsoluteTimeFromErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date <= _binder.AbsoluteToTime.Date ? Resources.TimeRangeUserControl_FromTimeBiggerThanToTime : string.Empty;
                    m_timeEditAbsoluteTimeFrom.ErrorText = _timeEditAbsoluteTimeFromErrorText;

                    _timeEditAbsoluteTimeToErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date <= _binder.AbsoluteToTime.Date ? Resources.TimeRangeUserControl_ToTimeSmallerThanFromTime : string.Empty;
                    m_timeEditAbsoluteTimeTo.ErrorText = _timeEditAbsoluteTimeToErrorText;
                }
            });
        }

        #endregion Data Binding

        #region Configuration Panels
        /// <summary>
        /// The button text must be set before visibility changes, since both read
        /// IsConfiguredWithAdvancedMode.
        /// </summary>
        private void UpdateAdvancedOptionsAndMoreOptionButtonGui()
        {
            //More Options Button
            SetMoreOptionsButtonText();

            SetAdvancedOptionsVisibility();
        }

        private void SetMoreOptionsButtonText()
        {
            this.InvokeIfRequired(() =>
            {
                // Bold text marks that the filter differs from the default configuration, even
                // while the advanced panel is collapsed; a new Font keeps the current family and
                // size.
                m_checkButtonMoreOptions.Font = new Font(m_checkButtonMoreOptions.Font.FontFamily, m_checkButtonMoreOptions.Font.Size, _viewModel.IsDefaultConfiguration() ? FontStyle.Regular : FontStyle.Bold);
                m_checkButtonMoreOptions.Text = _viewModel.IsConfiguredWithAdvancedMode ? Resources.LiveDataTimeRangeModeUserControl_LessOptions : Resources.LiveDataTimeRangeModeUserControl_MoreOptions;
                // Indexes into the designer's image collection, one image for each state of the
                // button.
                m_checkButtonMoreOptions.ImageIndex = _viewModel.IsConfiguredWithAdvancedMode ? 0 : 1;
            });
        }

        /// <summary>
        /// Sets the visibility of the advanced options panel.
        /// </summary>
        private void SetAdvancedOptionsVisibility()
        {
            this.InvokeIfRequired(() =>
            {
                // Point, measurement and severity editors need a model, advanced mode and a
                // selected machine unit; the separation line below needs only the first two.
                var visible = _viewModel.Model != null && _viewModel.IsConfiguredWithAdvancedMode && _viewModel.MachineStatesContainerOwner != null;
                m_imageComboBoxEditPoint.Visible = visible;
                m_imageComboBoxEditMeasurements.Visible = visible;
                m_checkedComboBoxEditSeverities.Visible = visible;
                m_labelControlSeparationLine.Visible = _viewModel.Model != null && _viewModel.IsConfiguredWithAdvancedMode;

                // The time range row follows the same advanced-mode rule, so it is refreshed
                // together with the other options.
                SetTimeRangePeriodFieldsVisibility();
            });
        }

        #endregion Configuration Panels

        #region Severities Advanced Panel

        /// <summary>
        /// Posted to the UI thread and run later, so callers return before the list is rebuilt.
        /// </summary>
        private void PopulatePointsComboBox()
        {
            this.BeginInvokeInMainThread(() =>
            {
                // Detached while rebuilding so clearing and reselecting neither logs a user action
                // nor clears the measurements through the point handler.
                m_imageComboBoxEditPoint.SelectedValueChanged -= OnImageComboBoxEditPointSelectedValueChanged;
                m_imageComboBoxEditPoint.Properties.Items.Clear();
                // A leading item with a null value and the NullText caption lets the user pick no
                // point.
                _ = m_imageComboBoxEditPoint.Properties.Items.Add(new ImageComboBoxItem(m_imageComboBoxEditPoint.Properties.NullText, null));
                // Reset before the loop; if no point matches PointId the combo box stays on the
                // null entry.
                m_imageComboBoxEditPoint.EditValue = null;

                foreach (IPoint point in _viewModel.MachineUnitPoints)
                {
                    int index = m_imageComboBoxEditPoint.Properties.Items.Add(new ImageComboBoxItem(point.PointName, point));

                    // Restores the selection stored in the view model by comparing Ids, not object
                    // references.
                    if (_viewModel.PointId.HasValue && point.Id.Equals(_viewModel.PointId))
                    {
                        m_imageComboBoxEditPoint.SelectedIndex = index;
                    }
                }

                m_imageComboBoxEditPoint.SelectedValueChanged += OnImageComboBoxEditPointSelectedValueChanged;
            });
        }

        /// <summary>
        /// Rebuilds the measurement list from the view model's grouped static data entities, one
        /// item per group.
        /// </summary>
        private void PopulateMeasurementsComboBox()
        {
            this.BeginInvokeInMainThread(() =>
            {
                m_imageComboBoxEditMeasurements.SelectedValueChanged -= OnImageComboBoxEditMeasurementsSelectedValueChanged;

                //Measurements
                m_imageComboBoxEditMeasurements.Properties.Items.Clear();
                _ = m_imageComboBoxEditMeasurements.Properties.Items.Add(new ImageComboBoxItem(m_imageComboBoxEditMeasurements.Properties.NullText, null));
                m_imageComboBoxEditMeasurements.EditValue = null;

                foreach (var measurements in _viewModel.StaticDataEntities)
                {
                    // The item's value is the whole group as an array, so choosing one entry
                    // selects every entity sharing that key.
                    var index = m_imageComboBoxEditMeasurements.Properties.Items.Add(new ImageComboBoxItem(measurements.Key, measurements.ToArray()));

                    // A group is selected when any of its entities has an Id in MeasurementIds;
                    // when several groups match, the last one listed stays selected.
                    if (measurements.Any(e => _viewModel.MeasurementIds.Any(m => m.Equals(e.Id))))
                    {
                        m_imageComboBoxEditMeasurements.SelectedIndex = index;
                    }
                }

                m_imageComboBoxEditMeasurements.SelectedValueChanged += OnImageComboBoxEditMeasurementsSelectedValueChanged;
            });
        }

        /// <summary>
        /// Detaching the EditValueChanged handler keeps the rebuild from overwriting
        /// UnselectedSeverities in the view model with whatever is checked halfway through.
        /// </summary>
        private void PopulateSeveritiesComboBox()
        {
            this.BeginInvokeInMainThread(() =>
            {
                m_checkedComboBoxEditSeverities.Properties.EditValueChanged -= OnCheckedComboBoxEditSeveritiesEditValueChanged;
                m_checkedComboBoxEditSeverities.Properties.Items.Clear();

                foreach (SeverityLevel severityLevel in SeverityLevel.StandardSeverities)
                {
                    // Every standard severity is listed, checked unless the view model marks it
                    // unselected.
                    m_checkedComboBoxEditSeverities.Properties.Items.Add(new SeverityListBoxItem(severityLevel), _viewModel.UnselectedSeverities.Contains(severityLevel) ? CheckState.Unchecked : CheckState.Checked);
                }

                // Sizes the drop-down to the item count plus one row, so five severities open with
                // six rows.
                m_checkedComboBoxEditSeverities.Properties.DropDownRows = m_checkedComboBoxEditSeverities.Properties.Items.Count + 1;
                m_checkedComboBoxEditSeverities.Properties.EditValueChanged += OnCheckedComboBoxEditSeveritiesEditValueChanged;
                // Re-applies the grid filter from the restored severity choice and updates the
                // options button, whose boldness depends on it.
                FilterGridView();
                SetMoreOptionsButtonText();
            });
        }

        private void PopulateMachinesComboBox()
        {
            // Nothing is listed until the view model has a model.
            if (_viewModel.Model != null)
            {
                // Update machine on selection return.
                var selection = _viewModel.MachineUnitsSelection;
                // When exactly one unit is selected elsewhere and it is not the current one, it
                // becomes current and the point, measurement and severity lists are refilled for
                // it.
                if (selection.Count() == 1 && _viewModel.MachineStatesContainerOwner != selection.First())
                {
                    _viewModel.MachineStatesContainerOwner = selection.First();
                    PopulatePointsComboBox();
                    PopulateMeasurementsComboBox();
                    PopulateSeveritiesComboBox();
                }

                // Union keeps the selected units first and drops duplicates, so a unit both
                // selected and present in the data entities is listed once.
                var allMachineUnits = selection.Union(_viewModel.MachineUnitsDataEntities);

                this.BeginInvokeInMainThread(() =>
                {
                    // The values currently listed, compared below with the wanted units so the
                    // list is rebuilt only when they differ.
                    var machineUnitItems = m_imageComboBoxEditMachineTrains.Properties.Items.OfType<ImageComboBoxItem>().Where(i => i != null).Select(i => i.Value).OfType<IMachineStatesContainerOwner>().ToArray();

                    m_imageComboBoxEditMachineTrains.SelectedValueChanged -= OnImageComboBoxEditMachineTrainsSelectedValueChanged;


                    // Skipping the rebuild when nothing changed keeps the user's current selection
                    // and avoids a needless clear.
                    if (!machineUnitItems.ContentEquals(allMachineUnits))
                    {
                        m_imageComboBoxEditMachineTrains.Properties.Items.Clear();

                        //Machine Units
                        foreach (IMachineStatesContainerOwner machineUnit in allMachineUnits)
                        {
                            string display = machineUnit.Name;
                            // A Machine is shown with its train name in front, for example "Train
                            // A / Pump 1"; other unit kinds show only their own name.
                            if (machineUnit is Machine machine)
                            {
                                display = $"{machine.MachineTrain.Name} {NAME_SEPARATOR} {machine.Name}";
                            }

                            var index = new ImageComboBoxItem(display, machineUnit);
                            _ = m_imageComboBoxEditMachineTrains.Properties.Items.Add(index);

                            // Restores the remembered unit by Id, since the listed objects may be
                            // new instances.
                            if (_viewModel.MachineUnitId.HasValue && machineUnit.Id.Equals(_viewModel.MachineUnitId))
                            {
                                m_imageComboBoxEditMachineTrains.SelectedItem = index;
                            }
                        }
                    }

                    // With at least one unit the combo box and the count label are shown; with
                    // none, the hint label replaces them and the grid's state infos are cleared.
                    if (m_imageComboBoxEditMachineTrains.Properties.Items.Count > 0)
                    {
                        m_imageComboBoxEditMachineTrains.Visible = true;
                        m_labelControlNoMachinesSelected.Visible = false;
                        m_labelControlCount.Visible = true;
                    }
                    else
                    {
                        m_labelControlNoMachinesSelected.Visible = true;
                        m_imageComboBoxEditMachineTrains.Visible = false;
                        m_labelControlCount.Visible = false;
                        _viewModel.ClearStateInfos();
                    }

                    // Falls back to the first unit when no remembered unit was found. Only the
                    // SelectedValueChanged handler is detached at this point; the EditValue data
                    // binding, while attached, is not.
                    if (m_imageComboBoxEditMachineTrains.SelectedIndex == -1 && m_imageComboBoxEditMachineTrains.Properties.Items.Count > 0)
                    {
                        m_imageComboBoxEditMachineTrains.SelectedIndex = 0;
                    }
                    else if (m_imageComboBoxEditMachineTrains.Properties.Items.Count == 0 && _binder != null)
                    {
                        m_imageComboBoxEditMachineTrains.EditValue = null;
                    }

                    // Visibility of the advanced editors depends on whether a unit is now
                    // selected.
                    SetAdvancedOptionsVisibility();
                    // Reattached last, so only user changes after the rebuild are logged and clear
                    // point and measurements.
                    m_imageComboBoxEditMachineTrains.SelectedValueChanged += OnImageComboBoxEditMachineTrainsSelectedValueChanged;
                });
            }
        }
        #endregion Severities Advanced Panel

        #endregion Controls management

        /// <summary>
        /// Registers the events require by the viewmodel.
        /// </summary>
        private void RegisterEvents()
        {
            // The load and item events drive the count label, column widths and grid refresh for
            // the whole lifetime of the control.
            _viewModel.DataManagerConfigurationChanged += OnDataManagerConfigurationChanged;
            _viewModel.StatesManagerLoadItemsFinished += OnStatesManagerLoadItemsFinished;
            _viewModel.StatesManagerLoadItemsStarted += OnStatesManagerLoadItemsStarted;
            _viewModel.StatesManagerItemsAdded += OnStatesManagerItemCollectionItemsAdded;
            _viewModel.StatesManagerItemsUpdated += OnStatesManagerItemCollectionItemsUpdated;
        }

        /// <summary>
        /// Sets the relative selected alarm and event items.
        /// </summary>
        private void SetSelectedStates()
        {
            // Ignored while no model is present.
            if (_viewModel.Model != null)
            {
                // The selected rows are read here on the UI thread and copied into an array before
                // the background task uses them.
                var selectedStates = GetSelectedStates().ToArray();
                this.ExecuteTask(() =>
                {
                    _viewModel.SelectedStateItems = selectedStates;
                    _viewModel.UpdateSelectedStatesInList();
                    SetNumberOfLoadedItems();
                    // The grid refresh is posted back to the UI thread so the bold marking of
                    // selected rows is redrawn.
                    this.BeginInvokeInMainThread(() => m_gridViewAlarms.RefreshData());
                }, _logger, "Updating selection.", false, null);
            }
        }

        private IEnumerable<ILantariaStateItem> GetSelectedStates()
        {
            // Row handles go through GetDataSourceRowIndex, so the mapping into StatesInfo stays
            // right when the view is filtered. The query is deferred and must be enumerated on the
            // UI thread.
            return m_gridViewAlarms.GetSelectedRows().Select((h) => _viewModel.StatesInfo[m_gridViewAlarms.GetDataSourceRowIndex(h)].StateItem);
        }

        /// <summary>
        /// Sets the visibility of the bottom buttons.
        /// </summary>
        private void SetBottomButtonsVisibility()
        {
            this.InvokeIfRequired(() =>
            {
                // The separator between the two links is shown only when both are visible.
                m_labelControlNext.Visible = _hasRemainingItems;
                m_labelControlRefresh.Visible = _viewModel.MachineStatesContainerOwner != null;
                m_labelControlBottomSeparator.Visible = m_labelControlNext.Visible && m_labelControlRefresh.Visible;
            });
        }

        private void SetTimeRangePeriodFieldsVisibility()
        {
            this.InvokeIfRequired(() =>
            {
                // Outside advanced mode, or without a model, all time range controls are hidden
                // whatever period is stored.
                if (_viewModel.Model != null && _viewModel.IsConfiguredWithAdvancedMode)
                {
                    m_labelControlTime.Visible = true;
                    m_checkEditRelativeTime.Visible = true;
                    m_checkEditAbsoluteTime.Visible = true;
                    m_checkEditAllTime.Visible = true;

                    // The radio button matching the stored period is checked and only its input
                    // fields are shown; a period not listed here raises NotSupportedException.
                    switch (_viewModel.TimeRangePeriod)
                    {
                        case Client.Vision.TimeRange.TimeRangePeriod.All:
                            m_checkEditAllTime.Checked = true;
                            SetRelativeTimeFieldsVisibility(false);
                            SetAbsoluteTimeFieldsVisibility(false);
                            break;
                        case Client.Vision.TimeRange.TimeRangePeriod.Relative:
                            m_checkEditRelativeTime.Checked = true;
                            SetRelativeTimeFieldsVisibility(true);
                            SetAbsoluteTimeFieldsVisibility(false);
                            break;
                        case Client.Vision.TimeRange.TimeRangePeriod.Absolute:
                            m_checkEditAbsoluteTime.Checked = true;
                            SetRelativeTimeFieldsVisibility(false);
                            SetAbsoluteTimeFieldsVisibility(true);
                            break;
                        default:
                            throw new NotSupportedException(nameof(_viewModel.TimeRangePeriod));
                    }
                }
                else
                {
                    m_labelControlTime.Visible = false;
                    m_checkEditRelativeTime.Visible = false;
                    m_checkEditAbsoluteTime.Visible = false;
                    m_checkEditAllTime.Visible = false;
                    SetRelativeTimeFieldsVisibility(false);
                    SetAbsoluteTimeFieldsVisibility(false);
                }
            });
        }
        /// <summary>
        /// Shows or hides the three relative time controls together.
        /// </summary>
        private void SetRelativeTimeFieldsVisibility(bool visible)
        {
            this.InvokeIfRequired(() =>
            {
                m_labelControlRelativeTimeLast.Visible = visible;
                m_spinEditRelativeTimeNumber.Visible = visible;
                m_imageComboBoxEditRelativeTimeUnit.Visible = visible;
            });
        }

        /// <summary>
        /// Shows or hides all six absolute time controls, From and To, as one group.
        /// </summary>
        private void SetAbsoluteTimeFieldsVisibility(bool visible)
        {
            this.InvokeIfRequired(() =>
            {
                m_labelControlAbsoluteTimeFrom.Visible = visible;
                m_dateEditAbsoluteTimeFrom.Visible = visible;
                m_timeEditAbsoluteTimeFrom.Visible = visible;
                m_labelControlAbsoluteTimeTo.Visible = visible;
                m_dateEditAbsoluteTimeTo.Visible = visible;
                m_timeEditAbsoluteTimeTo.Visible = visible;
            });
        }

        /// <summary>
        /// Sets the number of items loaded in the user interface.
        /// </summary>
        private void SetNumberOfLoadedItems()
        {
            // Read on the calling thread before the UI update is posted;
            // SetBottomButtonsVisibility then uses the new value.
            _hasRemainingItems = _viewModel.StatesManagerHasRemainingItems();

            this.BeginInvokeInMainThread(() =>
            {
                // RowCount of the alarms view counts the rows left after the severity filter, not
                // every entry in StatesInfo.
                m_labelControlCount.Text = string.Format(Resources.TimeRangeModeUserControl_Total, m_gridColumnName.View.RowCount);
                m_labelControlNext.Text = string.Format(Resources.TimeRangeModeUserControl_Next);
                SetBottomButtonsVisibility();
            });
        }

        /// <summary>
        /// Filters the grid view.
        /// </summary>
        private void FilterGridView()
        {
            // Adds no filter when nothing is unselected; the severity change handler clears the
            // old filter before calling this, so checking every severity again shows all rows.
            this.InvokeIfRequired(() =>
            {
                if (_viewModel.Model?.HistoricalDataAlarmsTimeRangeModel != null && _viewModel.UnselectedSeverities.Any())
                {
                    // Each hidden severity becomes a Not (SeverityLevel = name) term and all terms
                    // are joined with And; hiding severities A and B keeps only rows whose
                    // SeverityLevel is neither A nor B.
                    m_gridColumnName.View.ActiveFilterCriteria = DevExpress.Data.Filtering.CriteriaOperator.And(_viewModel.UnselectedSeverities.Select(n => new DevExpress.Data.Filtering.NotOperator(new DevExpress.Data.Filtering.BinaryOperator("SeverityLevel", n.GetName(false)))));
                }
            });
        }

        /// <summary>
        /// Updates the state of the control.
        /// </summary>
        /// <param name="dataLoading">if set to <c>true</c> [data loading].</param>
        /// <param name="isCancelling">if set to <c>true</c> [is cancelling].</param>
        private void UpdateControlState(bool dataLoading, bool isCancelling = false)
        {
            // Loading UI shows only while loading and not cancelling; the grid is disabled for the
            // same span.
            this.InvokeIfRequired(() =>
            {
                // Passing isCancelling hides the cancel button and loading label at once and
                // re-enables the grid, without waiting for the load-finished event.
                var show = dataLoading && !isCancelling;
                m_simpleButtonCancel.Visible = show;
                m_labelControlLoading.Visible = show;
                m_gridAlarms.Enabled = !show;
            });
        }

        void OnSimpleButtonCancelClick(object sender, EventArgs e)
        {
            UpdateControlState(true, true);
            // Cancelling runs as a task on the button, so the UI thread is not blocked while the
            // running filter stops.
            m_simpleButtonCancel.ExecuteTask(() => _viewModel.DataManagerCancelRunningFilter(), _logger, "Filter cancelling.", true, null);
        }
        #endregion Private methods

        #region Event Handler
        #region Components Event Handler
        /// <summary>
        /// Draws rows whose state item is among the view model's selected states in bold.
        /// </summary>
        void OnGridViewAlarmsCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
        {
            try
            {
                if (_viewModel.Model != null)
                {
                    int dataSourceRowIndex = m_gridViewAlarms.GetDataSourceRowIndex(e.RowHandle);
                    // Runs for every painted cell; any exception is logged at Debug level and
                    // swallowed so painting goes on.
                    if (_viewModel.SelectedStateItemsInformation.Any(s => s.Is(_viewModel.StatesInfo[dataSourceRowIndex].StateItem)))
                    {
                        e.Appearance.Font = new Font(e.Appearance.Font, FontStyle.Bold);
                    }
                }
            }
            catch (Exception ex)
            {
                _logger.Debug(ex, "Painting: Failed to paint row.");
            }
        }

        void OnGridViewAlarmsDoubleClick(object sender, EventArgs eventArgs)
        {
            // Each selected alarm is written as name, begin and duration; the duration is taken
            // from the difference of the UTC values of end and begin.
            string[] states = GetSelectedStates().Select(si => $"{((LantariaAlarmStateValue)si.StateValue).GetName(false)} @  {si.TimeStampBegin} @  {MachineStateInfo.GetDuration(si.TimeStampEnd.ToUniversalTime() - si.TimeStampBegin.ToUniversalTime(), false)}").ToArray();
            UserActionLogger.Log("Alarms enlarged", "User enlarged the alarms: {0}.", new object[] { string.Join(", ", states) });
            // Double-click and Enter both push the current grid selection into the view model;
            // they differ only in the logged label.
            SetSelectedStates();
        }

        void OnGridViewAlarmsKeyDown(object sender, KeyEventArgs keyEventArgs)
        {
            // Other keys are ignored here.
            if (keyEventArgs.KeyCode == Keys.Enter)
            {
                string[] states = GetSelectedStates().Select(si => $"{((LantariaAlarmStateValue)si.StateValue).GetName(false)} @  {si.TimeStampBegin} @  {MachineStateInfo.GetDuration(si.TimeStampEnd.ToUniversalTime() - si.TimeStampBegin.ToUniversalTime(), false)}").ToArray();
                UserActionLogger.Log("Alarms selected", "User selected the alarms: {0}.", new object[] { string.Join(", ", states) });
                SetSelectedStates();
            }
        }

        void OnGridViewAlarmsDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            // Messages are drawn at one and a half times the grid font size.
            Font textFont = new(m_gridAlarms.Font.FontFamily, m_gridAlarms.Font.Size * 1.5f, m_gridAlarms.Font.Style);
            e.Graphics.FillRectangle(new SolidBrush(Color.White), e.Bounds);

            // Shows one of three messages: loading, no matches for the selected unit, or a prompt
            // of up to three lines to select a machine.
            if (_viewModel.IsLoadingData)
            {
                SizeF sizeLoading = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_LoadingStates, textFont);
                float paddingTopLoading = e.Bounds.Y + ((e.Bounds.Height - sizeLoading.Height) / 2);

                e.Graphics.DrawString(Resources.TimeRangeModeUserControl_LoadingStates, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - sizeLoading.Width) / 2), paddingTopLoading);
            }
            else if (_binder != null)
            {
                if (_viewModel.MachineStatesContainerOwner != null)
                {
                    SizeF textSize = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_NoMatchesFound, textFont);
                    SizeF info = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_CheckFilterCriteria, textFont);
                    float paddingTop = e.Bounds.Y + ((e.Bounds.Height - textSize.Height - info.Height) / 2);

                    e.Graphics.DrawString(Resources.TimeRangeModeUserControl_NoMatchesFound, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textSize.Width) / 2), paddingTop);
                    e.Graphics.DrawString(Resources.TimeRangeModeUserControl_CheckFilterCriteria, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - info.Width) / 2), paddingTop + textSize.Height);
                }
                else
                {
                    // An empty resource line counts as zero height and is not drawn, so the
                    // remaining lines stay centred.
                    SizeF size1 = Resources.TimeRangeModeUserControl_SelectMachineLine1 != string.Empty ? e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_SelectMachineLine1, textFont) : new SizeF(0, 0);
                    SizeF size2 = Resources.TimeRangeModeUserControl_SelectMachineLine2 != string.Empty ? e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_SelectMachineLine2, textFont) : new SizeF(0, 0);
                    SizeF size3 = Resources.AlarmsTimeRangeModeUserControl_SelectMachineLine3 != string.Empty ? e.Graphics.MeasureString(Resources.AlarmsTimeRangeModeUserControl_SelectMachineLine3, textFont) : new SizeF(0, 0);
                    float paddingTopText = e.Bounds.Y + ((e.Bounds.Height - size1.Height - size2.Height - size3.Height) / 2);

                    if (Resources.TimeRangeModeUserControl_SelectMachineLine1 != string.Empty)
                    {
                        e.Graphics.DrawString(Resources.TimeRangeModeUserControl_SelectMachineLine1, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - size1.Width) / 2), paddingTopText);
                    }

                    if (Resources.TimeRangeModeUserControl_SelectMachineLine2 != string.Empty)
                    {
                        e.Graphics.DrawString(Resources.TimeRangeModeUserControl_SelectMachineLine2, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - size2.Width) / 2), paddingTopText + size1.Height);
                    }

                    if (Resources.AlarmsTimeRangeModeUserControl_SelectMachineLine3 != string.Empty)
                    {
                        e.Graphics.DrawString(Resources.AlarmsTimeRangeModeUserControl_SelectMachineLine3, textFont, new SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - size3.Width) / 2), paddingTopText + size1.Height + size2.Height);
                    }
                }

                // Set only outside the loading branch; while loading, the grid still draws its
                // default empty text after this text.
                e.Handled = true;
            }
        }

        void OnLabelControlNextClick(object sender, EventArgs e)
        {
            UserActionLogger.Log("Next events clicked.", "User clicked on the see more element on the bottom of the grid.", Array.Empty<object>());

            //verify if no machine were selected before click occurred.
            if (_viewModel.Model == null)
            {
                // Without a model no unit is selected and there is nothing to load.
                return;
            }
            IEnumerable<ILantariaStateItem> stateItems = _viewModel.StatesManagerItemCollection.StateItems;
            // Loading continues after the last state item the manager holds; with no items nothing
            // happens.
            ILantariaStateItem lastStateItem = stateItems.LastOrDefault();

            if (lastStateItem != null)
            {
                // First drops grid entries that no longer have a matching item in the manager, so
                // the grid and the manager agree before more items arrive.
                MachineStateInfo[] statesInfoToRemove = _viewModel.StatesInfo.Where((stateInfo) => (!stateItems.Any(stateInfo.Is))).ToArray();
                _viewModel.RemoveStateInfos(statesInfoToRemove);

                this.ExecuteTask(() =>
                {
                    // Raises the load target by one page of 100; with 250 entries shown it becomes
                    // 350.
                    _viewModel.NumberOfItemsToLoad = _viewModel.StatesInfo.Count + 100;
                    _viewModel.StatesManagerLoadNextItems(lastStateItem, 100);
                }, _logger, "Loading more data.", false, null);
            }
        }

        /// <summary>
        /// A change in a radio group fires for the button turned off and the one turned on; only
        /// the one turned on sets a period.
        /// </summary>
        void OnTimeRangePeriodChanged(object sender, EventArgs e)
        {
            var checkBox = sender as CheckEdit;
            UserActionLogger.Log("{0} clicked", "User clicked on the '{0}' checkbox (CheckState: {1}).", new object[] { checkBox?.Text ?? string.Empty, checkBox?.CheckState ?? CheckState.Indeterminate });

            this.ExecuteTask(() =>
            {
                if (sender == m_checkEditAllTime && m_checkEditAllTime.Checked)
                {
                    _viewModel.SetTimeRangePeriod(Client.Vision.TimeRange.TimeRangePeriod.All);
                }
                else if (sender == m_checkEditRelativeTime && m_checkEditRelativeTime.Checked)
                {
                    _viewModel.SetTimeRangePeriod(Client.Vision.TimeRange.TimeRangePeriod.Relative);
                }
                else if (sender == m_checkEditAbsoluteTime && m_checkEditAbsoluteTime.Checked)
                {
                    _viewModel.SetTimeRangePeriod(Client.Vision.TimeRange.TimeRangePeriod.Absolute);
                }
                else
                {
                    // The unchecked sender stops here, so switching from Relative to Absolute sets
                    // the period once.
                    return;
                }

                // Refreshes the time fields and the options button for the new period.
                SetTimeRangePeriodFieldsVisibility();
                SetMoreOptionsButtonText();
            }, _logger, "Updating Time mode", false, null);
        }

        void OnSpinEditRelativeTimeNumberEditValueChanging(object sender, ChangingEventArgs e)
        {
            UserActionLogger.Log("Spinedit value changed", "The spinedit number has changed from {0} to {1}.", e.OldValue, e.NewValue);
            // Typed values above MaxValue are rejected and the old value kept; with a maximum of
            // 100000, entering 100001 is cancelled.
            if (int.Parse(e.NewValue.ToString()) > ((SpinEdit)sender).Properties.MaxValue)
            {
                e.Cancel = true;
                e.NewValue = e.OldValue;
            }
        }

        void OnCheckButtonMoreOptionsCheckedChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("More options button clicked.", "User clicked on the more options button.", Array.Empty<object>());
            this.ExecuteTask(() =>
            {
                if (_viewModel?.Model != null)
                {
                    // Toggles between the collapsed and advanced layouts; the choice is stored in
                    // the view model.
                    _viewModel.IsConfiguredWithAdvancedMode = !_viewModel.IsConfiguredWithAdvancedMode;
                    UpdateAdvancedOptionsAndMoreOptionButtonGui();
                }
            }, _logger, "Updating configuration.", false, null);
        }

        void OnCheckedComboBoxEditSeveritiesEditValueChanged(object sender, EventArgs eventArgs)
        {
            // The log lists the severities that are now hidden, each shown through
            // SeverityListBoxItem.ToString.
            UserActionLogger.Log("Severities changed", "Severities displayed changed to '{0}'.", new object[] { string.Join(", ", (from CheckedListBoxItem cb in m_checkedComboBoxEditSeverities.Properties.Items where cb.CheckState == CheckState.Unchecked select cb.Value)) });
            // Cleared first because FilterGridView sets a filter only when at least one severity
            // is unselected; without this, checking all severities would keep the last filter.
            m_gridColumnName.View.ActiveFilter.Clear();

            this.ExecuteTask(() =>
            {
                // The unchecked items become the view model's unselected severities, then the
                // filter, row count and button are updated.
                _viewModel.UnselectedSeverities = (from CheckedListBoxItem i in m_checkedComboBoxEditSeverities.Properties.Items where i.CheckState == CheckState.Unchecked select i.Value).OfType<SeverityListBoxItem>().Select(s => s.SeverityLevel);
                FilterGridView();
                SetNumberOfLoadedItems();
                SetMoreOptionsButtonText();
            }, _logger, "Severities updated.", false, null);
        }

        void OnGridViewAlarmsPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            UserActionLogger.Log("Context menu opened.", "User opened the context menu on the grid.", Array.Empty<object>());

            ILantariaStateItem stateItem = null;
            // A state item is found only when the menu opens over a row; the index is checked
            // against StatesInfo before use.
            if (e.HitInfo.HitTest != GridHitTest.EmptyRow)
            {
                int index = m_gridViewAlarms.GetDataSourceRowIndex(e.HitInfo.RowHandle);
                if (index >= 0 && _viewModel.StatesInfo.Count > index)
                {
                    stateItem = _viewModel.StatesInfo[index].StateItem;
                }
            }

            if (e.Menu == null)
            {
                // A new grid menu is created when DevExpress supplies none for the hit area.
                e.Menu = new GridViewMenu(m_gridViewAlarms);
            }

            // Refresh is always offered; converting and hiding are added only over a row.
            e.Menu.Items.Add(new DXMenuItem(Resources.TimeRangeModeUserControl_Refresh, OnRefreshPopupMenuItemClick));
            // Starts a group at the first entry after Refresh; once a row entry has started one,
            // the show entries join it.
            bool IsFirstItem = true;
            if (stateItem != null)
            {
                e.Menu.Items.Add(new DXMenuItem(Resources.TimeRangeModeUserControl_ConvertToCustomHistorical, OnConvertToCustomHistoricalPopupMenuItemClick) { BeginGroup = true });
                // The hide entry carries the clicked row's severity in its Tag for the click
                // handler.
                SeverityLevel severityLevel = Common.Configuration.StatesDefinitionProvider.AlarmState.GetSeverityLevel(stateItem.StateValue);
                e.Menu.Items.Add(new DXMenuItem(string.Format(Resources.TimeRangeModeUserControl_Hide, severityLevel.GetName(false)), OnHidePopupMenuItemClick) { Tag = severityLevel });
                IsFirstItem = false;
            }

            // One show entry per severity that is currently unchecked.
            foreach (SeverityListBoxItem checkedListBoxItem in m_checkedComboBoxEditSeverities.Properties.Items.OfType<CheckedListBoxItem>().Where(i => i.CheckState == CheckState.Unchecked).Select(i => i.Value).OfType<SeverityListBoxItem>())
            {
                e.Menu.Items.Add(new DXMenuItem(string.Format(Resources.TimeRangeModeUserControl_Show, checkedListBoxItem.SeverityLevel.GetName(false)), OnShowPopupMenuItemClick) { BeginGroup = IsFirstItem, Tag = checkedListBoxItem.SeverityLevel });
                IsFirstItem = false;
            }
        }

        void OnRefreshPopupMenuItemClick(object sender, EventArgs eventArgs)
        {
            UserActionLogger.Log("Refresh item selected.", "User selected the refresh item on the context menu.", Array.Empty<object>());
            _viewModel.RefreshStates();
        }

        /// <summary>
        /// Finds the severity entry whose level matches the menu item's Tag and unchecks it, which
        /// hides that severity through the normal severity change path.
        /// </summary>
        void OnHidePopupMenuItemClick(object sender, EventArgs eventArgs)
        {
            if (sender is DXMenuItem menuItem)
            {
                if (menuItem.Tag is SeverityLevel)
                {
                    UserActionLogger.Log("Hide specific severity level.", "User hid the severity level '{0}'.", new object[] { menuItem.Caption });
                    var item = m_checkedComboBoxEditSeverities.Properties.Items.Where(i => (i != null) && (i.Value is SeverityListBoxItem)).Select(i => (SeverityListBoxItem)i.Value).FirstOrDefault(m => (SeverityLevel)menuItem.Tag == m.SeverityLevel);
                    // Items are looked up by value, the SeverityListBoxItem found above.
                    m_checkedComboBoxEditSeverities.Properties.Items[item].CheckState = CheckState.Unchecked;
                }
            }
        }

        /// <summary>
        /// Mirror of the hide handler, checking the severity again.
        /// </summary>
        void OnShowPopupMenuItemClick(object sender, EventArgs eventArgs)
        {
            if (sender is DXMenuItem menuItem)
            {
                if (menuItem.Tag is SeverityLevel)
                {
                    UserActionLogger.Log("Show specific severity level.", "User showed the severity level '{0}'.", new object[] { menuItem.Caption });
                    var item = m_checkedComboBoxEditSeverities.Properties.Items.Where(i => (i != null) && (i.Value is SeverityListBoxItem)).Select(i => (SeverityListBoxItem)i.Value).FirstOrDefault(m => (SeverityLevel)menuItem.Tag == m.SeverityLevel);
                    m_checkedComboBoxEditSeverities.Properties.Items[item].CheckState = CheckState.Checked;
                }
            }
        }

        void OnConvertToCustomHistoricalPopupMenuItemClick(object sender, EventArgs eventArgs)
        {
            UserActionLogger.Log("Convert to custom historical item.", "User selected the convert item to custom historical on the context menu.", Array.Empty<object>());
            // Converts every selected row, not only the one under the pointer.
            List<ILantariaStateItem> statesItems = m_gridViewAlarms.GetSelectedRows().Select((rh) => _viewModel.StatesInfo[m_gridViewAlarms.GetDataSourceRowIndex(rh)].StateItem).ToList();
            this.ExecuteTask(() => _viewModel.ConvertStatesToCustomHistorical(statesItems), _logger, "Converting.", false, null);
        }

        void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
        {
            GridHitInfo info = m_gridViewAlarms.CalcHitInfo(e.ControlMousePosition);
            // Tooltips appear only over row cells.
            if (info.InRowCell)
            {
                MachineStateInfo stateInfo = new(_viewModel.StatesInfo[m_gridViewAlarms.GetDataSourceRowIndex(info.RowHandle)].StateItem);
                string toolTip = string.Format(Resources.TimeRangeModeUserControl_StateToolTip, stateInfo.From, stateInfo.To, stateInfo.DurationDescription);

                // The tooltip object is keyed on row handle and column, so moving to another cell
                // shows a new tooltip.
                ToolTipControlInfo newInfo = new(new CellToolTipInfo(info.RowHandle, info.Column, "user"), toolTip);

                e.Info = newInfo;
            }
        }

        /// <summary>
        /// A new machine makes the previous point and measurement choice meaningless, so both
        /// editors are reset.
        /// </summary>
        void OnImageComboBoxEditMachineTrainsSelectedValueChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("Machine selection changed.", "User changed the machine selection to '{0}'.", new object[] { m_imageComboBoxEditMachineTrains.SelectedItem ?? string.Empty });

            m_imageComboBoxEditPoint.EditValue = null;
            m_imageComboBoxEditMeasurements.EditValue = null;
        }

        void OnImageComboBoxEditPointSelectedValueChanged(object sender, EventArgs e)
        {
            UserActionLogger.Log("Point selection changed.", "User changed the point selection to '{0}'.", new object[] { m_imageComboBoxEditPoint.SelectedItem ?? string.Empty });
            // Measurements depend on the point and are reset with it.
            m_imageComboBoxEditMeasurements.EditValue = null;
        }

        void OnImageComboBoxEditMeasurementsSelectedValueChanged(object sender, EventArgs e)
        {
            // Log only; the binding carries the value.
            if (m_imageComboBoxEditMeasurements.SelectedItem != null)
            {
                UserActionLogger.Log("Measurement selection changed.", "User changed the measurement item selection to '{0}'", new object[] { m_imageComboBoxEditMeasurements.SelectedItem });
            }
        }

        void OnImageComboBoxEditRelativeTimeUnitSelectedValueChanged(object sender, EventArgs e)
        {
            if (m_imageComboBoxEditRelativeTimeUnit.SelectedItem != null)
            {
                UserActionLogger.Log("Time unit selection changed.", "User changed the Time unit selection to '{0}'.", new object[] { m_imageComboBoxEditRelativeTimeUnit.SelectedItem });
            }
        }

        /// <summary>
        /// Never sets e.Cancel, so focus may always leave; it only puts back the error text last
        /// computed by CheckAbsoluteTimeErrors.
        /// </summary>
        private void OnDateEditAbsoluteTimeFromValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UserActionLogger.Log("Validating the date and time.", "Validating the date '{0}'.", new object[] { sender is DateEdit dateEdit ? dateEdit.Text : string.Empty });
            m_dateEditAbsoluteTimeFrom.ErrorText = _dateEditAbsoluteTimeFromErrorText;
        }

        private void OnDateEditAbsoluteTimeToValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UserActionLogger.Log("Changing the date to.", "Changing the date to '{0}'.", new object[] { sender is DateEdit dateEdit ? dateEdit.Text : string.Empty });
            m_dateEditAbsoluteTimeTo.ErrorText = _dateEditAbsoluteTimeToErrorText;
        }

        private void OnTimeEditAbsoluteTimeFromValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UserActionLogger.Log("Validating the+ date and time.", "Validating the time '{0}'.", new object[] { sender is TimeEdit timeEdit ? timeEdit.Text : string.Empty });
            m_timeEditAbsoluteTimeFrom.ErrorText = _timeEditAbsoluteTimeFromErrorText;
        }

        private void OnTimeEditAbsoluteTimeToValidating(object sender, System.ComponentModel.CancelEventArgs e)
        {
            UserActionLogger.Log("Changing the time to.", "Changing the time to '{0}'.", new object[] { sender is TimeEdit timeEdit ? timeEdit.Text : string.Empty });
            m_timeEditAbsoluteTimeTo.ErrorText = _timeEditAbsoluteTimeToErrorText;
        }

        /// <summary>
        /// Removes every entry from the context menu of the date and time editors.
        /// </summary>
        private void OnBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
            e.Menu?.Items?.Clear();
        }

        #endregion Components Event Handler

        #region Controls References Event Handler
        /// <summary>
        /// Called when the refresh text label is clicked.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="e"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnLabelControlRefreshClick(object sender, EventArgs e)
        {
            UserActionLogger.Log("Refresh clicked.", "User clicked on the refresh item on the grid.", Array.Empty<object>());
            // Same action as the Refresh entry of the grid's context menu.
            _viewModel.RefreshStates();
        }

        /// <summary>
        /// Called when the data manager starts loading items.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnDataManagerBeginLoadingItems(Client.DataHandling.DataManager sender, EventArgs args)
        {
            // Shows the loading label and cancel button and disables the grid.
            UpdateControlState(true);
        }

        /// <summary>
        /// Called when the data manager has finished loading items.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnDataManagerLoadItemsFinished(Client.DataHandling.DataManager sender, EventArgs args)
        {
            // Loading finished normally; restores the idle state.
            UpdateControlState(false);
        }
        #endregion Controls References Event Handler

        #region Viewmodel Events Handler
        /// <summary>
        /// Called when a list of IDataEntities has been removed from the data manager.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="ch.AlraBex.Lantaria.EventArgs{T}" /> instance containing the event data. </param>
        void OnDataManagerEntitiesRemoved(Client.DataHandling.DataManager sender, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<IDataEntity>> args)
        {
            // The unit list is built partly from the data manager's entities, so it is refreshed
            // when they change.
            PopulateMachinesComboBox();
        }

        /// <summary>
        /// Called when a list of IDataEntities has been added to the data manager.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="ch.AlraBex.Lantaria.EventArgs{T}" /> instance containing the event data. </param>
        void OnDataManagerEntitiesAdded(Client.DataHandling.DataManager sender, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<IDataEntity>> args)
        {
            PopulateMachinesComboBox();
        }

        /// <summary>
        /// Called when the datamanager configuration has changed.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnDataManagerConfigurationChanged(Client.DataHandling.DataManager sender, EventArgs args)
        {
            // Each populate call posts its own UI work; the task only starts them.
            this.ExecuteTask(() =>
            {
                PopulateMachinesComboBox();
                PopulateMeasurementsComboBox();
                PopulatePointsComboBox();
            }, _logger, "Updating configuration.", false, null);
        }

        /// <summary>
        /// Called when load items has finished on the stateManager.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnStatesManagerLoadItemsFinished(AlarmsTimeRangeModeStatesManager sender, EventArgs args)
        {
            // Updates the count and the Next link, then redraws the grid with the loaded rows.
            SetNumberOfLoadedItems();
            this.BeginInvokeInMainThread(() => m_gridAlarms.Refresh());
        }

        /// <summary>
        /// Called when load items has started on the stateManager.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="System.EventArgs" /> instance containing the event data. </param>
        void OnStatesManagerLoadItemsStarted(AlarmsTimeRangeModeStatesManager sender, EventArgs args)
        {
            // Redraws so the empty grid shows the loading message.
            this.InvokeIfRequired(() => m_gridAlarms.Refresh());
        }

        /// <summary>
        /// Called when new items are added on the stateManager.
        /// </summary>
        /// <param name="stateItemCollection"> The sender. </param>
        /// <param name="args"> The <see cref="ch.AlraBex.Lantaria.Client.DataHandling.DataSet.ItemsEventArgs{T}" /> instance containing the event data. </param>
        void OnStatesManagerItemCollectionItemsAdded(Client.DataHandling.DataSet.StateItemCollection stateItemCollection, Client.DataHandling.DataSet.ItemsEventArgs<ILantariaStateItem> args)
        {
            this.InvokeIfRequired(() =>
            {
                // Column widths are refitted to the new content.
                m_gridViewAlarms.BestFitColumns();
            });
        }

        /// <summary>
        /// Called when new items are updated on the stateManager.
        /// </summary>
        /// <param name="stateItemCollection"> The sender. </param>
        /// <param name="args"> The <see cref="ch.AlraBex.Lantaria.Client.DataHandling.DataSet.ItemsEventArgs{T}" /> instance containing the event data. </param>
        void OnStatesManagerItemCollectionItemsUpdated(Client.DataHandling.DataSet.StateItemCollection stateItemCollection, Client.DataHandling.DataSet.ItemsEventArgs<ILantariaStateItem> args)
        {
            this.InvokeIfRequired(() =>
            {
                foreach (ILantariaStateItem stateItem in args.Items)
                {
                    // Only logs a warning for updated items that have no row in the view model;
                    // the grid is not changed for them.
                    if (_viewModel.StatesInfo.FirstOrDefault(si => si.StateItem.Identifier.Equals(stateItem.Identifier)) == null)
                    {
                        _logger.Warning("Missing states in the viewmodel. Unable to update state views. (Should not occur)");
                    }
                }
                m_gridViewAlarms.BestFitColumns();
            });
        }

        /// <summary>
        /// Called when selection changed on datamanager.
        /// </summary>
        /// <param name="sender"> The sender. </param>
        /// <param name="args"> The <see cref="ch.AlraBex.Lantaria.EventArgs{T}" /> instance containing the event data. </param>
        void OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged(object sender, ch.AlraBex.Lantaria.EventArgs<System.Collections.Generic.IEnumerable<IMachineStatesContainerOwner>> args)
        {
            PopulateMachinesComboBox();
        }

        /// <summary>
        /// Called when the timestamp time zone changed.
        /// </summary>
        /// <param name="sender"> The object which sent the event. </param>
        /// <param name="eventArgs"> The <see cref="T:System.EventArgs" /> instance containing the event data. </param>
        void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, EventArgs eventArgs)
        {
            // Re-raises the absolute time events without changing the stored values, so the bound
            // editors re-read the times converted for the new time zone.
            _binder.RefreshAbsoluteFromTime();
            _binder.RefreshAbsoluteToTime();
            // Redraws grid rows so their timestamps follow the new time zone.
            m_gridViewAlarms.RefreshData();
        }

        #region Binder Event Handler
        /// <summary>
        /// Both absolute time events lead to the same range check over From and To.
        /// </summary>
        void OnBinderAbsoluteToTimeChanged(object sender, EventArgs args)
        {
            CheckAbsoluteTimeErrors();
        }

        void OnBinderAbsoluteFromTimeChanged(object sender, EventArgs args)
        {
            CheckAbsoluteTimeErrors();
        }

        /// <summary>
        /// A new unit refreshes points, measurements, the options button and whether the advanced
        /// editors are shown.
        /// </summary>
        void OnBinderMachineUnitChanged(object sender, EventArgs args)
        {
            PopulatePointsComboBox();
            PopulateMeasurementsComboBox();
            SetMoreOptionsButtonText();
            SetAdvancedOptionsVisibility();
        }

        /// <summary>
        /// A new point refreshes the measurements it offers.
        /// </summary>
        void OnBinderPointChanged(object sender, EventArgs args)
        {
            PopulateMeasurementsComboBox();
            SetMoreOptionsButtonText();
        }

        void OnBinderMeasurementsChanged(object sender, EventArgs args)
        {
            // The measurement choice is written to the view model in a background task; the
            // options button is updated in every case.
            if (_viewModel.Model != null)
            {
                this.ExecuteTask(() => _viewModel.Measurements = _binder.Measurements, _logger, "Updating measurement.", false, null);
            }
            SetMoreOptionsButtonText();
        }
        #endregion Binder Event Handler
        #endregion Viewmodel Events Handler
        #endregion Event Handler

        #region Nested types

        /// <summary>
        /// Binds the time criterion controls to the view model.
        /// </summary>
        private class TimeCriterionBinder
        {
            /// <summary>
            /// Target for the binder's ExecuteTask and InvokeIfRequired calls.
            /// </summary>
            private readonly Control _control;

            public TimeCriterionBinder(Control control)
            {
                _control = control;
            }

            /// <summary>
            /// The events follow the PropertyName plus Changed naming, which WinForms data binding
            /// uses to learn that a bound property changed and to refresh its editors.
            /// </summary>
            public event EventHandler RelativeTimeNumberChanged;
            public event EventHandler RelativeTimeUnitChanged;
            public event EventHandler AbsoluteFromTimeChanged;
            public event EventHandler AbsoluteToTimeChanged;
            public event EventHandler MachineUnitChanged;
            public event EventHandler PointChanged;
            public event EventHandler MeasurementsChanged;

            /// <summary>
            /// Set after construction; until it is set every getter returns a default value and
            /// every setter does nothing.
            /// </summary>
            public HistoricalDataAlarmsTimeRangeViewModel ViewModel { private get; set; }

            public Duration RelativeTime
            {
                get
                {
                    // Falls back to the default Duration when no view model is set.
                    return ViewModel?.RelativeTime ?? default(Duration);
                }
                set
                {
                    // Writes in a task, then raises the number and unit events on the UI thread;
                    // the equality test stops a binding write of the same value from raising
                    // events again.
                    _control.ExecuteTask(() =>
                    {
                        if (ViewModel != null && !object.Equals(ViewModel.RelativeTime, value))
                        {
                            ViewModel.RelativeTime = value;
                            _control.InvokeIfRequired(() =>
                            {
                                NotifyRelativeTimeNumberChanged();
                                NotifyRelativeTimeUnitChanged();
                            });
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            public DateTime AbsoluteFromTime
            {
                get
                {
                    if (ViewModel == null)
                    {
                        return default(DateTime);
                    }

                    // The stored value goes through the time zone reference manager's Convert
                    // before it is shown.
                    return TimestampTimeZoneReferenceManager.Instance.Convert(ViewModel.AbsoluteFromTime);
                }
                set
                {
                    _control.ExecuteTask(() =>
                    {
                        // The edited value is converted with ConvertToUniversalTime and compared
                        // after conversion, so an edit that maps to the stored value raises no
                        // event.
                        DateTime universalTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value);
                        if (ViewModel != null && !object.Equals(ViewModel.AbsoluteFromTime, universalTime))
                        {
                            ViewModel.AbsoluteFromTime = universalTime;
                            _control.InvokeIfRequired(NotifyAbsoluteFromTimeChanged);
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            public DateTime AbsoluteToTime
            {
                get
                {
                    if (ViewModel == null)
                    {
                        return default(DateTime);
                    }

                    return TimestampTimeZoneReferenceManager.Instance.Convert(ViewModel.AbsoluteToTime);
                }
                set
                {
                    _control.ExecuteTask(() =>
                    {
                        DateTime universalTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value);
                        if (ViewModel != null && !object.Equals(ViewModel.AbsoluteToTime, universalTime))
                        {
                            ViewModel.AbsoluteToTime = universalTime;
                            // Same conversion and comparison as the From time, raising only the To
                            // event.
                            _control.InvokeIfRequired(NotifyAbsoluteToTimeChanged);
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            public string RelativeTimeNumber
            {
                get
                {
                    // Invariant culture keeps the text a plain integer that int.TryParse below
                    // reads back.
                    return RelativeTime.Value.ToString(CultureInfo.InvariantCulture);
                }
                set
                {
                    // Text that is not an integer is ignored; "12" with unit U becomes a Duration
                    // of 12 in U.
                    if (int.TryParse(value, out int number))
                    {
                        RelativeTime = new Duration(number, RelativeTime.Unit);
                    }
                }
            }

            public DurationUnit RelativeTimeUnit
            {
                get
                {
                    return RelativeTime.Unit;
                }
                set
                {
                    // Keeps the number and changes only the unit.
                    RelativeTime = new Duration(RelativeTime.Value, value);
                }
            }

            public IMachineStatesContainerOwner MachineStatesContainerOwner
            {
                get
                {
                    return ViewModel?.MachineStatesContainerOwner;
                }
                set
                {
                    _control.ExecuteTask(() =>
                    {
                        if (ViewModel != null && !object.Equals(ViewModel.MachineStatesContainerOwner, value))
                        {
                            // The change event depends on Id, so assigning another object with the
                            // same Id updates the view model but raises no event; a change to or
                            // from null always raises it.
                            bool hasChanged = value == null || ViewModel.MachineStatesContainerOwner == null || !value.Id.Equals(ViewModel.MachineStatesContainerOwner.Id);
                            ViewModel.MachineStatesContainerOwner = value;
                            if (hasChanged)
                            {
                                _control.InvokeIfRequired(NotifyMachineUnitChanged);
                            }
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            public IPoint Point
            {
                get
                {
                    return ViewModel?.Point;
                }
                set
                {
                    _control.ExecuteTask(() =>
                    {
                        if (ViewModel != null && !object.Equals(ViewModel.Point, value))
                        {
                            bool hasChanged = value == null || ViewModel.Point == null || !value.Id.Equals(ViewModel.Point.Id);
                            ViewModel.Point = value;
                            if (hasChanged)
                            {
                                // A new point clears the measurements through their own setter
                                // before the point event is raised.
                                Measurements = null;
                                _control.InvokeIfRequired(NotifyPointChanged);
                            }
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            public IEnumerable<IStaticDataEntity> Measurements
            {
                get
                {
                    if (ViewModel != null)
                    {
                        if (ViewModel.Measurements == null)
                        {
                            // The getter never returns null; callers get an empty array.
                            return new IStaticDataEntity[0];
                        }

                        return ViewModel.Measurements;
                    }

                    return new IStaticDataEntity[0];
                }
                set
                {
                    _control.ExecuteTask(() =>
                    {
                        if (ViewModel != null && !object.Equals(ViewModel.Measurements, value))
                        {
                            // Measurements are compared by their Ids through ContentEquals, so the
                            // same entities in new objects raise no event.
                            bool hasChanged = value == null || ViewModel.Measurements == null || !ViewModel.Measurements.Select(m => m.Id).ToArray().ContentEquals(value.Select(m => m.Id).ToArray());
                            ViewModel.Measurements = value;
                            if (hasChanged)
                            {
                                _control.InvokeIfRequired(NotifyMeasurementsChanged);
                            }
                        }
                    }, _logger, string.Empty, true, null);
                }
            }

            /// <summary>
            /// Raises the From event without changing the value, so bindings read the getter again.
            /// </summary>
            public void RefreshAbsoluteFromTime()
            {
                _control.ExecuteTask(() =>
                {
                    if (ViewModel != null)
                    {
                        _control.InvokeIfRequired(NotifyAbsoluteFromTimeChanged);
                    }
                }, _logger, string.Empty, true, null);
            }

            /// <summary>
            /// Same as RefreshAbsoluteFromTime, for the To time.
            /// </summary>
            public void RefreshAbsoluteToTime()
            {
                _control.ExecuteTask(() =>
                {
                    if (ViewModel != null)
                    {
                        _control.InvokeIfRequired(NotifyAbsoluteToTimeChanged);
                    }
                }, _logger, string.Empty, true, null);
            }

            /// <summary>
            /// Each Notify method raises one event with no arguments and does nothing when no
            /// handler is attached.
            /// </summary>
            private void NotifyRelativeTimeNumberChanged()
            {
                RelativeTimeNumberChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyRelativeTimeUnitChanged()
            {
                RelativeTimeUnitChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyAbsoluteFromTimeChanged()
            {
                AbsoluteFromTimeChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyAbsoluteToTimeChanged()
            {
                AbsoluteToTimeChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyMachineUnitChanged()
            {
                MachineUnitChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyPointChanged()
            {
                PointChanged?.Invoke(this, EventArgs.Empty);
            }

            private void NotifyMeasurementsChanged()
            {
                MeasurementsChanged?.Invoke(this, EventArgs.Empty);
            }
        }

        /// <summary>
        /// Severity entry shown in the severities combo box.
        /// </summary>
        private class SeverityListBoxItem
        {
            /// <summary>
            /// Wraps a SeverityLevel so the checked combo box holds an object that ToString turns
            /// into the display name.
            /// </summary>
            public SeverityListBoxItem(SeverityLevel severityLevel)
            {
                SeverityLevel = severityLevel;
            }

            public SeverityLevel SeverityLevel { get; }

            public override string ToString()
            {
                // This name is what the combo box shows and what the severity log line joins.
                return SeverityLevel.GetName(false);
            }
        }

        #endregion Nested types
    }
}
