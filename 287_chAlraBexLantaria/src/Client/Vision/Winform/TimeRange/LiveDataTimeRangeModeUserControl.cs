/*
 * Hosts the WinForms panel for live-data time ranges. It has a duration/number-of-items combo, an
 * interval spin edit and a unit combo for one standard configuration and two advanced ones. Each
 * set is tied through a nested TimeCriterionBinder to its own
 * LiveDataTimeRangeSingleConfigurationViewModel taken from the owning LiveDataTimeRangeViewModel.
 * Each binder writes editor changes into its view model and turns the view model's
 * ConfigurationChanged into per-property change events. The constructor builds the editors and
 * attaches the binders, Activate adds the data bindings and data-manager subscriptions, and
 * Deactivate removes both, so the two calls come in pairs.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;

using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;

using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Logging;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    /// <summary>
    /// User control class that can be used to configure a live data time range.
    /// </summary>
    internal class LiveDataTimeRangeModeUserControl : XtraUserControl, ITimeRangeModeUserControl
    {
        /// <summary>
        /// Class that allows to bind a control with a <see cref="LiveDataTimeRangeSingleConfigurationViewModel"/> joining events together and
        /// pushing data to avoid having to do it in the user control code.
        /// </summary>
        public class TimeCriterionBinder
        {
           #region Events

           /// <summary>
           /// An event that notifies that the configuration for how the data should be loaded (see <see cref="LiveDataTimeRangeSingleConfigurationViewModel"/> for further details) has changed.
           /// </summary>
           public event EventHandler DataLoadingConfigChanged;

           /// <summary>
           /// An event that notifies that the duration unit (<see cref="DurationUnit"/>) used for interval between acquired items has changed.
           /// </summary>
           public event EventHandler IntervalDurationUnitChanged;

           /// <summary>
           /// Event notifying that the number of items text has changed.
           /// </summary>
           public event EventHandler NumberOfItemsTextChanged;

           /// <summary>
           /// Event notifying that the update rate has changed.
           /// </summary>
           public event EventHandler<TimeCriterionBinder, EventArgs> UpdateRateChanged;

           #endregion
           #region Fields

           /// <summary>
           /// Owning control; every setter routes its view-model write through ExecuteTask on it,
           /// and ConfigurationChanged handling goes through its InvokeIfRequired.
           /// </summary>
           private readonly Control _control;
           /// <summary>
           /// Configuration this binder mirrors; null until the ViewModel setter runs, and the
           /// getters fall back to defaults while it is null.
           /// </summary>
           private LiveDataTimeRangeSingleConfigurationViewModel _viewModel;
           /// <summary>
           /// Last computed interval between acquired items, kept so UpdateRateChanged is raised
           /// only when the value actually differs.
           /// </summary>
           private TimeSpan _updateRate;

           #endregion
           #region Properties

           /// <summary>
           /// The view model instance.
           /// </summary>
           public LiveDataTimeRangeSingleConfigurationViewModel ViewModel
           {
              get { return _viewModel; }
              set
              {
                 // UpdateRate is recomputed from the new view model's interval before subscribing,
                 // so it is current before any ConfigurationChanged arrives. The value must not be
                 // null, because RegisterViewModelEvents dereferences it.
                 _viewModel = value;
                 UpdateIntervalBetweenAcquiredItem();
                 RegisterViewModelEvents();
              }
           }

           /// <summary>
           /// The update rate <see cref="TimeSpan"/>.
           /// </summary>
           public TimeSpan UpdateRate
           {
              get { return _updateRate; }
              private set
              {
                 // Equality guard: computing the same TimeSpan again, e.g. 5 minutes after
                 // re-selecting the same unit, raises no event.
                 if(_updateRate != value)
                 {
                    _updateRate = value;
                    NotifyUpdateRateChanged();
                 }
              }
           }

           /// <summary>
           /// The data loading config (either a <see cref="Duration"/> or an <c>int</c> number of items).
           /// </summary>
           public object DataLoadingConfig
           {
              get
              {
                 // With no view model yet, a default Duration is returned, so the bound duration
                 // combo receives a Duration-typed value rather than null.
                 if(ViewModel == null)
                 {
                    return new Duration();
                 }

                 // The flag picks which stored value is live. With IsDataLoadedForANumberOfItems
                 // true and NumberOfItemsToLoad 500, the result is a boxed int 500; otherwise it
                 // is the DurationToLoad Duration.
                 return !ViewModel.IsDataLoadedForANumberOfItems ? ViewModel.DurationToLoad : ViewModel.NumberOfItemsToLoad;
              }
              set
              {
                 // The type of the incoming value chooses the mode: a Duration selects duration
                 // loading and an int selects item-count loading. Any other value, including null
                 // or the Custom entry's text, matches no case and leaves the view model
                 // unchanged.
                 _control.ExecuteTask(() =>
                                      {
                                         if(ViewModel != null)
                                         {
                                            switch(value)
                                            {
                                               case Duration duration:
                                                  ViewModel.DurationToLoad = duration;
                                                  ViewModel.IsDataLoadedForANumberOfItems = false;
                                                  break;
                                               case int numberOfItems:
                                                  ViewModel.NumberOfItemsToLoad = numberOfItems;
                                                  ViewModel.IsDataLoadedForANumberOfItems = true;
                                                  break;
                                            }
                                         }
                                      }, _logger);
              }
           }

           /// <summary>
           /// The <see cref="DurationUnit"/> used for interval.
           /// </summary>
           public DurationUnit IntervalDurationUnit
           {
              // Falls back to the enum's default while no view model is attached.
              get { return ViewModel?.IntervalDurationUnit ?? default(DurationUnit); }
              set
              {
                 // Only a real change is written; UpdateRate is then recomputed from the new unit
                 // and the current count.
                 _control.ExecuteTask(() =>
                                      {
                                         if(ViewModel != null)
                                         {
                                            if(ViewModel.IntervalDurationUnit != value)
                                            {
                                               ViewModel.IntervalDurationUnit = value;
                                               UpdateIntervalBetweenAcquiredItem();
                                            }
                                         }
                                      }, _logger);
              }
           }

           /// <summary>
           /// The value of the interval next to the <see cref="IntervalDurationUnit"/> unit.
           /// </summary>
           public int IntervalNumberOfItems
           {
              // Zero while no view model is attached; a zero count also makes
              // UpdateIntervalBetweenAcquiredItem skip recomputation.
              get { return ViewModel?.IntervalNumberOfItems ?? 0; }
              set
              {
                 // Only a real change is written, followed by an UpdateRate recomputation.
                 // Example: count 10 with unit Second yields a 10-second Duration converted to
                 // TimeSpan.
                 _control.ExecuteTask(() =>
                                      {
                                         if(ViewModel != null)
                                         {
                                            if(ViewModel.IntervalNumberOfItems != value)
                                            {
                                               ViewModel.IntervalNumberOfItems = value;
                                               UpdateIntervalBetweenAcquiredItem();
                                            }
                                         }
                                      }, _logger);
              }
           }

           /// <summary>
           /// Text representation (and setter) for IntervalNumberOfItems
           /// </summary>
           public string NumberOfItemsText
           {
              // Invariant-culture formatting keeps the text independent of the user's locale
              // settings.
              get { return IntervalNumberOfItems.ToString(CultureInfo.InvariantCulture); }
              set
              {
                 // The parse result is assigned whatever TryParse returns. Text such as "abc"
                 // therefore sets the count to 0, which UpdateIntervalBetweenAcquiredItem ignores,
                 // so UpdateRate keeps its previous value.
                 int.TryParse(value, out var returnedIntervalNumberOfItems); // <-- No valid -> 0
                 IntervalNumberOfItems = returnedIntervalNumberOfItems;
              }
           }

           #endregion
           #region Constructors

           /// <summary>
           /// A null control throws ArgumentNullException here rather than on first use, because
           /// every setter and the ConfigurationChanged handler run through this control.
           /// </summary>
           public TimeCriterionBinder(Control control)
           {
              _control = control ?? throw new ArgumentNullException(nameof(control));
           }

           #endregion
           #region Methods

           /// <summary>
           /// Builds a Duration from the count and unit, then uses Duration's explicit TimeSpan
           /// conversion; a zero count returns early and never reaches the conversion. Example: 3
           /// and Minute give a 3-minute Duration, and UpdateRateChanged fires only if UpdateRate
           /// was not already 3 minutes.
           /// </summary>
           private void UpdateIntervalBetweenAcquiredItem()
           {
              if(IntervalNumberOfItems == 0)
              {
                 return;
              }
              UpdateRate = (TimeSpan) new Duration(IntervalNumberOfItems, IntervalDurationUnit);
           }

           #endregion
           #region Event Registration

           /// <summary>
           /// Called from the ViewModel setter on each assignment, so the binder reacts to every
           /// ConfigurationChanged of the view model currently assigned.
           /// </summary>
           private void RegisterViewModelEvents()
           {
              _viewModel.ConfigurationChanged += OnModelConfigurationChanged;
           }

           private void UnregisterViewModelEvents()
           {
              _viewModel.ConfigurationChanged -= OnModelConfigurationChanged;
           }

           #endregion
           #region Event Firing

           /// <summary>
           /// These events follow the PropertyNameChanged naming that WinForms Binding watches, so
           /// bound editors re-read DataLoadingConfig and IntervalDurationUnit when the matching
           /// event fires.
           /// </summary>
           private void NotifyDataLoadingConfigChanged()
           {
              DataLoadingConfigChanged?.Invoke(this, EventArgs.Empty);
           }

           private void NotifyIntervalDurationUnitChanged()
           {
              IntervalDurationUnitChanged?.Invoke(this, EventArgs.Empty);
           }

           private void NotifyNumberOfItemsTextChanged()
           {
              NumberOfItemsTextChanged?.Invoke(this, EventArgs.Empty);
           }

           /// <summary>
           /// UpdateRateChanged passes the binder as a typed sender, so subscribers can read
           /// UpdateRate from the sender directly.
           /// </summary>
           private void NotifyUpdateRateChanged()
           {
              UpdateRateChanged?.Invoke(this, EventArgs.Empty);
           }

           #endregion
           #region Event Handling

           /// <summary>
           /// Any configuration change recomputes UpdateRate first and then raises the three change
           /// events, so listeners that read UpdateRate during those events see the new value. The
           /// work runs through InvokeIfRequired on the owning control, like this control's other
           /// editor updates, because the triggered handlers set editor values.
           /// </summary>
           private void OnModelConfigurationChanged(object sender, EventArgs eventArgs)
           {
              _control.InvokeIfRequired(() =>
                                        {
                                           UpdateIntervalBetweenAcquiredItem();
                                           NotifyDataLoadingConfigChanged();
                                           NotifyIntervalDurationUnitChanged();
                                           NotifyNumberOfItemsTextChanged();
                                        });
           }

           #endregion
        }

        #region Fields

        /// <summary>
        /// Shared by the nested binders and by every ExecuteTask call in this control.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LiveDataTimeRangeModeUserControl));
        /// <summary>
        /// One binder per configuration: standard, variables and other. Each duration combo's Tag
        /// points to its binder, so the static editor handlers can find the right one.
        /// </summary>
        private readonly TimeCriterionBinder _standardConfigurationTimeCriterionBinder;
        private readonly TimeCriterionBinder _advancedVariablesConfigurationTimeCriterionBinder;
        private readonly TimeCriterionBinder _advancedOtherConfigurationTimeCriterionBinder;
        /// <summary>
        /// Owning view model. It supplies the three configuration view models, the selectable combo
        /// values, the advanced-mode flag and the data-manager operations.
        /// </summary>
        private readonly LiveDataTimeRangeViewModel _viewModel;

        /// <summary>
        /// Holds components that need disposal, such as m_imageCollection, which
        /// InitializeComponent creates with this container; Dispose releases it.
        /// </summary>
        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private TableLayoutPanel m_tableLayoutPanelPauseClearData;
        private SimpleButton m_simpleButtonPauseResume;
        private SimpleButton m_simpleButtonClearData;
        private FlowLayoutPanel m_flowLayoutPanelMoreOptions;
        private CheckButton m_checkButtonMoreOptions;
        private TableLayoutPanel m_tableLayoutPanelFields;
        private LabelControl m_labelControlIntervalLine;
        private LabelControl m_labelControlDurationLine;
        private LabelControl m_labelControlDuration;
        private LabelControl m_labelControlInterval;
        private LabelControl m_labelControlLine;
        private LabelControl m_labelControlDurationVariables;
        private LabelControl m_labelControlDurationOther;
        private ImageComboBoxEdit m_imageComboBoxEditIntervalOther;
        private ImageComboBoxEdit m_imageComboBoxEditIntervdralaNixbles;
        private SpinEdit m_spinEditIntervalOther;
        private ImageComboBoxEdit m_imageComboBoxEditDurationVariables;
        private LabelControl m_labelControlIntervdralaNixbles;
        private LabelControl m_labelControlIntervalOther;
        private SpinEdit m_spinEditInterval;
        private ImageComboBoxEdit m_imageComboBoxEditInterval;
        private ImageComboBoxEdit m_imageComboBoxEditDuration;
        private ImageCollection m_imageCollection;
        private SpinEdit m_spinEditIntervdralaNixbles;
        private ImageComboBoxEdit m_imageComboBoxEditDurationOther;
        private LabelControl m_labelControlOtherTitle;
        private LabelControl m_labelControlVariablesTitle;
        private LabelControl m_labelControlInformation;

        #endregion
        #region Properties

        /// <inheritdoc />
        public XtraUserControl UserControl => this;

        /// <inheritdoc />
        public string InformationMessage
        {
           get { return m_labelControlInformation.Text; }
           set
           {
              // Any non-empty text shows the label, and an empty string hides it.
              m_labelControlInformation.Text = value;
              m_labelControlInformation.Visible = value != string.Empty;
           }
        }

        #endregion
        #region Constructors

        /// <summary>
        /// Order matters here. InitializeComponent runs before anything touches the editors. The
        /// combos are filled and each duration combo's Tag is set before CreateControl forces
        /// handle creation. Only then are the configuration view models attached, which computes
        /// each binder's UpdateRate and subscribes it to ConfigurationChanged. The advanced-mode
        /// change handler is attached last and stays for the control's lifetime, since Deactivate
        /// does not remove it.
        /// </summary>
        public LiveDataTimeRangeModeUserControl(LiveDataTimeRangeViewModel viewModel)
        {
           InitializeComponent();

           _viewModel = viewModel;

           _standardConfigurationTimeCriterionBinder = new TimeCriterionBinder(this);
           _advancedVariablesConfigurationTimeCriterionBinder = new TimeCriterionBinder(this);
           _advancedOtherConfigurationTimeCriterionBinder = new TimeCriterionBinder(this);

           // With no Model this shows the pause text; otherwise the text reflects whether the data
           // manager is running.
           UpdatePauseButtonText();

           // Starts in the standard layout; Bind later applies the view model's real advanced-mode
           // state.
           SetAdvancedOptionsVisibility(false);

           Populate(m_imageComboBoxEditDuration, m_imageComboBoxEditInterval, _standardConfigurationTimeCriterionBinder);
           Populate(m_imageComboBoxEditDurationVariables, m_imageComboBoxEditIntervdralaNixbles, _advancedVariablesConfigurationTimeCriterionBinder);
           Populate(m_imageComboBoxEditDurationOther, m_imageComboBoxEditIntervalOther, _advancedOtherConfigurationTimeCriterionBinder);
           // Forces handle creation for this control and its children before the configuration
           // view models are attached.
           CreateControl();

           _standardConfigurationTimeCriterionBinder.ViewModel = _viewModel.StandardConfigurationViewModel;
           _advancedOtherConfigurationTimeCriterionBinder.ViewModel = _viewModel.OtherConfigurationViewModel;
           _advancedVariablesConfigurationTimeCriterionBinder.ViewModel = _viewModel.VariablesConfigurationViewModel;

           _viewModel.IsConfiguredWithAdvancedModeChanged += OnModelIsConfiguredWithAdvancedModeChanged;
        }

        #endregion
        #region Methods

        /// <inheritdoc />
        public void Activate()
        {
           // Handlers are subscribed before Bind and before the view model's Activate, so any
           // start or stop notification from then on updates the pause button.
           _viewModel.DataManagerDataAcquisitionStarted += OnDataManagerDataAcquisitionStartedStopped;
           _viewModel.DataManagerDataAcquisitionStopped += OnDataManagerDataAcquisitionStartedStopped;
           _viewModel.DataManagerLoadItemsFinished += OnDataManagerLoadItemsFinished;

           // Adds the data bindings. Calling Activate twice without Deactivate would add a second
           // binding to the same editor property, which WinForms rejects.
           Bind();

           UpdatePauseButtonText();
           _viewModel.Activate();
        }

        /// <inheritdoc />
        public void Deactivate()
        {
           // Reverses Activate: the handlers are detached first, then the view model is
           // deactivated and the bindings are cleared.
           _viewModel.DataManagerDataAcquisitionStarted -= OnDataManagerDataAcquisitionStartedStopped;
           _viewModel.DataManagerDataAcquisitionStopped -= OnDataManagerDataAcquisitionStartedStopped;
           _viewModel.DataManagerLoadItemsFinished -= OnDataManagerLoadItemsFinished;

           _viewModel.Deactivate();
           Unbind();
        }

        /// <inheritdoc />
        protected override void Dispose(bool disposing)
        {
           // The components container is released only on explicit disposal; the base class then
           // disposes the child controls.
           if(disposing)
           {
              components?.Dispose();
           }

           base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing when the view model has no Model, so the editors stay unbound with their
        /// initial values. Each binder is first loaded from its configuration view model and gets
        /// its DataLoadingConfigChanged handler. The more-options button and layout are synced
        /// next. The editors are bound last, so the bindings read already-initialized binder
        /// values.
        /// </summary>
        private void Bind()
        {
           if(_viewModel.Model == null)
           {
              return;
           }

           this.InvokeIfRequired(() =>
                                 {
                                    InitializeBinder(_standardConfigurationTimeCriterionBinder, _viewModel.StandardConfigurationViewModel);
                                    _standardConfigurationTimeCriterionBinder.DataLoadingConfigChanged += OnStandardConfigurationTimeCriterionBinderDataLoadingConfigChanged;

                                    InitializeBinder(_advancedVariablesConfigurationTimeCriterionBinder, _viewModel.VariablesConfigurationViewModel);
                                    _advancedVariablesConfigurationTimeCriterionBinder.DataLoadingConfigChanged += OnVariablesConfigurationTimeCriterionBinderDataLoadingConfigChanged;

                                    InitializeBinder(_advancedOtherConfigurationTimeCriterionBinder, _viewModel.OtherConfigurationViewModel);
                                    _advancedOtherConfigurationTimeCriterionBinder.DataLoadingConfigChanged += OnOtherConfigurationTimeCriterionBinderDataLoadingConfigChanged;

                                    m_checkButtonMoreOptions.Checked = _viewModel.IsConfiguredWithAdvancedMode;
                                    UpdateAdvancedOptionsAndMoreOptionButtonGui();

                                    Bind(m_imageComboBoxEditDuration, m_spinEditInterval, m_imageComboBoxEditInterval, _standardConfigurationTimeCriterionBinder);
                                    Bind(m_imageComboBoxEditDurationVariables, m_spinEditIntervdralaNixbles, m_imageComboBoxEditIntervdralaNixbles, _advancedVariablesConfigurationTimeCriterionBinder);
                                    Bind(m_imageComboBoxEditDurationOther, m_spinEditIntervalOther, m_imageComboBoxEditIntervalOther, _advancedOtherConfigurationTimeCriterionBinder);
                                 });
        }

        /// <summary>
        /// Uses the same Model guard as Bind. Each editor's bindings are cleared before its
        /// binder's DataLoadingConfigChanged handler is detached.
        /// </summary>
        private void Unbind()
        {
           if(_viewModel.Model == null)
           {
              return;
           }

           Unbind(m_imageComboBoxEditDuration, m_spinEditInterval, m_imageComboBoxEditInterval);
           _standardConfigurationTimeCriterionBinder.DataLoadingConfigChanged -= OnStandardConfigurationTimeCriterionBinderDataLoadingConfigChanged;

           Unbind(m_imageComboBoxEditDurationVariables, m_spinEditIntervdralaNixbles, m_imageComboBoxEditIntervdralaNixbles);
           _advancedVariablesConfigurationTimeCriterionBinder.DataLoadingConfigChanged -= OnVariablesConfigurationTimeCriterionBinderDataLoadingConfigChanged;

           Unbind(m_imageComboBoxEditDurationOther, m_spinEditIntervalOther, m_imageComboBoxEditIntervalOther);
           _advancedOtherConfigurationTimeCriterionBinder.DataLoadingConfigChanged -= OnOtherConfigurationTimeCriterionBinderDataLoadingConfigChanged;
        }

        /// <summary>
        /// Feeds the configuration's current mode value, count and unit back through the binder's
        /// setters. The count and unit setters skip equal values, so on an unchanged configuration
        /// only DataLoadingConfig, which has no equality check, is rewritten.
        /// </summary>
        private void InitializeBinder(TimeCriterionBinder binder, LiveDataTimeRangeSingleConfigurationViewModel configurationViewModel)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    binder.DataLoadingConfig = configurationViewModel.IsDataLoadedForANumberOfItems ? configurationViewModel.NumberOfItemsToLoad : configurationViewModel.DurationToLoad;
                                    binder.IntervalNumberOfItems = configurationViewModel.IntervalNumberOfItems;
                                    binder.IntervalDurationUnit = configurationViewModel.IntervalDurationUnit;
                                 });
        }

        /// <summary>
        /// The spin edit writes IntervalNumberOfItems back only on validation, i.e. when focus
        /// leaves or Enter is pressed (ValidateOnEnterKey is set in InitializeComponent), so
        /// partial typing is not pushed. The unit and duration combos write on every property
        /// change. Formatting is disabled, so EditValue must hold the raw DurationUnit, Duration or
        /// int objects that the populate methods store in the items.
        /// </summary>
        private void Bind(ImageComboBoxEdit durationImageComboBoxEdit, SpinEdit intervalSpinEdit, ImageComboBoxEdit intervalImageComboBoxEdit, TimeCriterionBinder timeCriterionBinder)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    intervalSpinEdit.DataBindings.Add(nameof(SpinEdit.NumericValue), timeCriterionBinder, nameof(TimeCriterionBinder.IntervalNumberOfItems), false, DataSourceUpdateMode.OnValidation);
                                    intervalImageComboBoxEdit.DataBindings.Add(nameof(ComboBoxEdit.EditValue), timeCriterionBinder, nameof(TimeCriterionBinder.IntervalDurationUnit), false, DataSourceUpdateMode.OnPropertyChanged);
                                    durationImageComboBoxEdit.DataBindings.Add(nameof(ComboBoxEdit.EditValue), timeCriterionBinder, nameof(TimeCriterionBinder.DataLoadingConfig), false, DataSourceUpdateMode.OnPropertyChanged);
                                 });
        }

        /// <summary>
        /// Clearing DataBindings drops every binding on each editor, not only the ones Bind added.
        /// </summary>
        private void Unbind(ImageComboBoxEdit durationImageComboBoxEdit, SpinEdit intervalSpinEdit, ImageComboBoxEdit intervalImageComboBoxEdit)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    intervalSpinEdit.DataBindings.Clear();
                                    intervalImageComboBoxEdit.DataBindings.Clear();
                                    durationImageComboBoxEdit.DataBindings.Clear();
                                 });
        }

        /// <summary>
        /// Fills one configuration's interval unit combo and duration combo; the binder is stored
        /// only on the duration combo.
        /// </summary>
        private void Populate(ImageComboBoxEdit durationImageComboBoxEdit, ImageComboBoxEdit intervalImageComboBoxEdit, TimeCriterionBinder timeCriterionBinder)
        {
           PopulateIntervalComboBox(intervalImageComboBoxEdit);
           PopulateDurationComboBox(durationImageComboBoxEdit, timeCriterionBinder);
        }

        /// <summary>
        /// The selection handler is detached while items are cleared and refilled, so changes
        /// caused by the refill are not logged as user actions. The -= before += keeps repeated
        /// calls from attaching it twice. Each item shows the unit's localized text and carries the
        /// DurationUnit itself as its value, which the IntervalDurationUnit binding reads and
        /// writes.
        /// </summary>
        private void PopulateIntervalComboBox(ImageComboBoxEdit intervalImageComboBoxEdit)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    intervalImageComboBoxEdit.SelectedValueChanged -= OnIntervalImageComboBoxEditSelectedValueChanged;
                                    intervalImageComboBoxEdit.Properties.Items.Clear();

                                    foreach(DurationUnit durationUnit in _viewModel.AvailableIntervalUnits)
                                    {
                                       intervalImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(durationUnit.ToLocalizedString(true), durationUnit));
                                    }

                                    intervalImageComboBoxEdit.SelectedValueChanged += OnIntervalImageComboBoxEditSelectedValueChanged;
                                 });
        }

        /// <summary>
        /// Both edit handlers are detached during the refill for the same reason as in
        /// PopulateIntervalComboBox. Values come from AvailableDurationsAndNumberOfItems sorted
        /// with the default comparer: Duration values become duration items, int values become
        /// item-count items, and any other type is skipped. A final entry holds only the localized
        /// Custom text, which the EditValueChanging handler intercepts.
        /// </summary>
        private void PopulateDurationComboBox(ImageComboBoxEdit durationImageComboBoxEdit, TimeCriterionBinder timeCriterionBinder)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    durationImageComboBoxEdit.EditValueChanged -= OnDurationImageComboBoxEditEditValueChanged;
                                    durationImageComboBoxEdit.EditValueChanging -= OnDurationImageComboBoxEditEditValueChanging;

                                    durationImageComboBoxEdit.Properties.Items.Clear();

                                    foreach(object valueObject in _viewModel.AvailableDurationsAndNumberOfItems.OrderBy(d => d))
                                    {
                                       switch(valueObject)
                                       {
                                          case Duration duration:
                                             durationImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(DurationToDisplayableText(duration), duration));
                                             break;
                                          case int numberOfItemsToLoad:
                                             durationImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(NumberOfItemsToDisplayableText(numberOfItemsToLoad), valueObject)); // <-- Add items acquired through settings
                                             break;
                                       }
                                    }
                                    // The Tag carries the binder so the static EditValueChanging
                                    // handler and the DataLoadingConfigChanged handlers can reach
                                    // the right configuration from the combo alone.
                                    durationImageComboBoxEdit.Tag = timeCriterionBinder;
                                    durationImageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(Properties.Resources.LiveDataTimeRangeModeUserControl_Custom));

                                    durationImageComboBoxEdit.EditValueChanged += OnDurationImageComboBoxEditEditValueChanged;
                                    durationImageComboBoxEdit.EditValueChanging += OnDurationImageComboBoxEditEditValueChanging;
                                 });
        }

        /// <summary>
        /// True shows the more-options text with image index 1, keyed "expand" in
        /// InitializeComponent. False shows the fewer-options text with index 0, keyed "collapse".
        /// </summary>
        private void SetMoreOptionsButtonText(bool displayMoreOptions)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    m_checkButtonMoreOptions.Text = displayMoreOptions
                                                                       ? Properties.Resources.LiveDataTimeRangeModeUserControl_MoreOptions
                                                                       : Properties.Resources.LiveDataTimeRangeModeUserControl_FewerOptions;
                                    m_checkButtonMoreOptions.ImageIndex = displayMoreOptions ? 1 : 0;
                                 });
        }

        /// <summary>
        /// The standard and advanced editors are always shown oppositely. With visible true, the
        /// standard duration, interval and separator are hidden, and both advanced sets appear with
        /// their titles and separators.
        /// </summary>
        private void SetAdvancedOptionsVisibility(bool visible)
        {
           this.InvokeIfRequired(() =>
                                 {
                                    m_labelControlDuration.Visible = !visible;
                                    m_imageComboBoxEditDuration.Visible = !visible;

                                    m_labelControlInterval.Visible = !visible;
                                    m_spinEditInterval.Visible = !visible;
                                    m_imageComboBoxEditInterval.Visible = !visible;
                                    m_labelControlLine.Visible = !visible;

                                    m_labelControlDurationVariables.Visible = visible;
                                    m_imageComboBoxEditDurationVariables.Visible = visible;

                                    m_labelControlDurationOther.Visible = visible;
                                    m_imageComboBoxEditDurationOther.Visible = visible;
                                    m_labelControlDurationLine.Visible = visible;

                                    m_labelControlIntervdralaNixbles.Visible = visible;
                                    m_spinEditIntervdralaNixbles.Visible = visible;
                                    m_imageComboBoxEditIntervdralaNixbles.Visible = visible;

                                    m_labelControlIntervalOther.Visible = visible;
                                    m_spinEditIntervalOther.Visible = visible;
                                    m_imageComboBoxEditIntervalOther.Visible = visible;
                                    m_labelControlIntervalLine.Visible = visible;

                                    m_labelControlVariablesTitle.Visible = visible;
                                    m_labelControlOtherTitle.Visible = visible;
                                 });
        }

        /// <summary>
        /// Rounds the value to one decimal and picks singular or plural by the unrounded value. 1.5
        /// with Hour gives "1.5" and the plural hours text; 1 and 0.5 both get the singular, since
        /// only values above 1 are plural. Second and any unlisted unit take the default branch and
        /// use the seconds texts. The number uses the current culture, as interpolated strings do.
        /// </summary>
        private static string DurationToDisplayableText(Duration duration)
        {
           string DisplayableDuration;

           switch(duration.Unit)
           {
              case DurationUnit.Day:
                 DisplayableDuration = $"{Math.Round(duration.Value, 1)} {(duration.Value > 1 ? Properties.Resources.Duration_Days : Properties.Resources.Duration_Day)}";
                 break;
              case DurationUnit.Hour:
                 DisplayableDuration = $"{Math.Round(duration.Value, 1)} {(duration.Value > 1 ? Properties.Resources.Duration_Hours : Properties.Resources.Duration_Hour)}";
                 break;
              case DurationUnit.Minute:
                 DisplayableDuration = $"{Math.Round(duration.Value, 1)} {(duration.Value > 1 ? Properties.Resources.Duration_Minutes : Properties.Resources.Duration_Minute)}";
                 break;
              default:
                 DisplayableDuration = $"{Math.Round(duration.Value, 1)} {(duration.Value > 1 ? Properties.Resources.Duration_Seconds : Properties.Resources.Duration_Second)}";
                 break;
           }

           return DisplayableDuration;
        }

        /// <summary>
        /// Counts above 1 give the count followed by the items text, e.g. 500 gives "500 " plus
        /// that text; a count of 1, 0 or below gives the Duration_Last resource text alone.
        /// </summary>
        private static string NumberOfItemsToDisplayableText(int numberOfItemsToLoad)
        {
           if(numberOfItemsToLoad > 1)
           {
              return $"{numberOfItemsToLoad} {Properties.Resources.LiveDataTimeRangeModeUserControl_Items}";
           }

           return Properties.Resources.Duration_Last;
        }

        /// <summary>
        /// With no Model both arguments are false, so the button shows the fewer-options text and
        /// the standard editors stay visible.
        /// </summary>
        private void UpdateAdvancedOptionsAndMoreOptionButtonGui()
        {
           SetMoreOptionsButtonText(_viewModel.Model != null && _viewModel.IsConfiguredWithAdvancedMode == false);

           SetAdvancedOptionsVisibility(_viewModel.Model != null && _viewModel.IsConfiguredWithAdvancedMode);
        }

        /// <summary>
        /// Without a Model the button shows the pause text. With a Model, a running data manager
        /// shows pause and a stopped one shows resume, matching what
        /// OnSimpleButtonPauseResumeMouseUp does on the next click.
        /// </summary>
        private void UpdatePauseButtonText()
        {
           this.InvokeIfRequired(() =>
                                 {
                                    if(_viewModel.Model != null)
                                    {
                                       m_simpleButtonPauseResume.Text = _viewModel.DataManagerStarted
                                                                           ? Properties.Resources.PauseResumeSimpleButton_PauseText
                                                                           : Properties.Resources.PauseResumeSimpleButton_ResumeText;
                                    }
                                    else
                                    {
                                       m_simpleButtonPauseResume.Text = Properties.Resources.PauseResumeSimpleButton_PauseText;
                                    }
                                 });
        }

        /// <summary>
        /// Runs when the advanced-mode flag changes. Entering advanced mode seeds both the
        /// variables and the other configurations with all five standard settings. Leaving it
        /// copies the other configuration back into the standard one, so the variables
        /// configuration's values are not carried over. The layout update runs even without a
        /// Model, which then forces the standard layout.
        /// </summary>
        private void UpdateAdvancedModeState()
        {
           if(_viewModel.Model != null)
           {
              if(_viewModel.IsConfiguredWithAdvancedMode)
              {
                 _viewModel.VariablesConfigurationViewModel.IsDataLoadedForANumberOfItems = _viewModel.StandardConfigurationViewModel.IsDataLoadedForANumberOfItems;
                 _viewModel.VariablesConfigurationViewModel.DurationToLoad = _viewModel.StandardConfigurationViewModel.DurationToLoad;
                 _viewModel.VariablesConfigurationViewModel.NumberOfItemsToLoad = _viewModel.StandardConfigurationViewModel.NumberOfItemsToLoad;
                 _viewModel.VariablesConfigurationViewModel.IntervalNumberOfItems = _viewModel.StandardConfigurationViewModel.IntervalNumberOfItems;
                 _viewModel.VariablesConfigurationViewModel.IntervalDurationUnit = _viewModel.StandardConfigurationViewModel.IntervalDurationUnit;

                 _viewModel.OtherConfigurationViewModel.IsDataLoadedForANumberOfItems = _viewModel.StandardConfigurationViewModel.IsDataLoadedForANumberOfItems;
                 _viewModel.OtherConfigurationViewModel.DurationToLoad = _viewModel.StandardConfigurationViewModel.DurationToLoad;
                 _viewModel.OtherConfigurationViewModel.NumberOfItemsToLoad = _viewModel.StandardConfigurationViewModel.NumberOfItemsToLoad;
                 _viewModel.OtherConfigurationViewModel.IntervalNumberOfItems = _viewModel.StandardConfigurationViewModel.IntervalNumberOfItems;
                 _viewModel.OtherConfigurationViewModel.IntervalDurationUnit = _viewModel.StandardConfigurationViewModel.IntervalDurationUnit;
              }
              else
              {
                 _viewModel.StandardConfigurationViewModel.IsDataLoadedForANumberOfItems = _viewModel.OtherConfigurationViewModel.IsDataLoadedForANumberOfItems;
                 _viewModel.StandardConfigurationViewModel.DurationToLoad = _viewModel.OtherConfigurationViewModel.DurationToLoad;
                 _viewModel.StandardConfigurationViewModel.NumberOfItemsToLoad = _viewModel.OtherConfigurationViewModel.NumberOfItemsToLoad;
                 _viewModel.StandardConfigurationViewModel.IntervalNumberOfItems = _viewModel.OtherConfigurationViewModel.IntervalNumberOfItems;
                 _viewModel.StandardConfigurationViewModel.IntervalDurationUnit = _viewModel.OtherConfigurationViewModel.IntervalDurationUnit;
              }
           }

           UpdateAdvancedOptionsAndMoreOptionButtonGui();
        }

        #endregion
        #region Event Handling

        /// <summary>
        /// Reads the value from the combo's Tag binder, which PopulateDurationComboBox set to the
        /// standard binder. Setting EditValue raises EditValueChanged, which adds a list entry when
        /// the value is not one of the offered choices.
        /// </summary>
        private void OnStandardConfigurationTimeCriterionBinderDataLoadingConfigChanged(object sender, EventArgs e)
        {
           // DataBinding doesn't work for this input
           m_imageComboBoxEditDuration.EditValue = (m_imageComboBoxEditDuration.Tag as TimeCriterionBinder)?.DataLoadingConfig;
        }

        /// <summary>
        /// Same as the standard handler, for the variables combo and its binder.
        /// </summary>
        private void OnVariablesConfigurationTimeCriterionBinderDataLoadingConfigChanged(object sender, EventArgs e)
        {
           // DataBinding doesn't work for this input
           m_imageComboBoxEditDurationVariables.EditValue = (m_imageComboBoxEditDurationVariables.Tag as TimeCriterionBinder)?.DataLoadingConfig;
        }

        /// <summary>
        /// Same as the standard handler, for the other combo and its binder.
        /// </summary>
        private void OnOtherConfigurationTimeCriterionBinderDataLoadingConfigChanged(object sender, EventArgs e)
        {
           // DataBinding doesn't work for this input
           m_imageComboBoxEditDurationOther.EditValue = (m_imageComboBoxEditDurationOther.Tag as TimeCriterionBinder)?.DataLoadingConfig;
        }

        /// <summary>
        /// Refreshes the pause button text through ExecuteTask under this handler's name; unlike on
        /// start and stop, the view model's Started flag is not touched here.
        /// </summary>
        private void OnDataManagerLoadItemsFinished(Client.DataHandling.DataManager sender, EventArgs args)
        {
           this.ExecuteTask(UpdatePauseButtonText, _logger, nameof(OnDataManagerLoadItemsFinished), false);
        }

        /// <summary>
        /// Shared by start and stop: the view model's Started flag is synced from the data manager
        /// before the button text is refreshed.
        /// </summary>
        private void OnDataManagerDataAcquisitionStartedStopped(Client.DataHandling.DataManager sender, EventArgs args)
        {
           _viewModel.Started = _viewModel.DataManagerStarted;
           this.ExecuteTask(UpdatePauseButtonText, _logger, nameof(OnDataManagerDataAcquisitionStartedStopped), false);
        }

        private void OnModelIsConfiguredWithAdvancedModeChanged(object sender, EventArgs eventArgs)
        {
           UpdateAdvancedModeState();
        }

        /// <summary>
        /// Intercepts selection of the Custom entry. The change is cancelled, so the combo never
        /// holds the Custom text, and a modal dialog is seeded with the binder's current duration
        /// or item count plus its interval as a Duration. On OK, IsSizeConfigured decides whether
        /// the dialog's item count or duration goes to the binder's DataLoadingConfig, which writes
        /// the view model. Any other dialog result leaves everything unchanged, and the dialog is
        /// disposed after use.
        /// </summary>
        private static void OnDurationImageComboBoxEditEditValueChanging(object sender, ChangingEventArgs e)
        {
           if(Equals(e.NewValue, Properties.Resources.LiveDataTimeRangeModeUserControl_Custom))
           {
              e.Cancel = true;

              if(sender is ImageComboBoxEdit imageComboBoxEdit)
              {
                 using(CustomDurationEditorDialog customDurationEditorDialog = new CustomDurationEditorDialog())
                 {
                    if(imageComboBoxEdit.Tag is TimeCriterionBinder timeCriterionBinder)
                    {
                       switch(timeCriterionBinder.DataLoadingConfig)
                       {
                          case Duration duration:
                             customDurationEditorDialog.Bind(duration, new Duration(timeCriterionBinder.IntervalNumberOfItems, timeCriterionBinder.IntervalDurationUnit));
                             break;
                          case int numOfItems:
                             customDurationEditorDialog.Bind(numOfItems, new Duration(timeCriterionBinder.IntervalNumberOfItems, timeCriterionBinder.IntervalDurationUnit));
                             break;
                       }

                       if(customDurationEditorDialog.ShowDialog() == DialogResult.OK)
                       {
                          timeCriterionBinder.DataLoadingConfig = customDurationEditorDialog.IsSizeConfigured ? customDurationEditorDialog.NumberOfItems : customDurationEditorDialog.Duration;
                       }
                    }
                 }
              }
           }
        }

        /// <summary>
        /// Logs the selection, then keeps the list to the offered values plus at most one extra
        /// entry. Every Duration or int item not in AvailableDurationsAndNumberOfItems is removed,
        /// and if the current EditValue is not offered either, an item for the binder's
        /// DataLoadingConfig is inserted at the top. Example: with one hour and one day offered, a
        /// custom three-hour duration inserts a three-hour item first, and choosing one hour
        /// afterwards removes it again.
        /// </summary>
        private void OnDurationImageComboBoxEditEditValueChanged(object sender, EventArgs e)
        {
           if(sender is ImageComboBoxEdit imageComboBoxEdit)
           {
              if(imageComboBoxEdit.SelectedItem != null)
              {
                 UserActionLogger.Log(nameof(LiveDataTimeRangeModeUserControl), nameof(OnDurationImageComboBoxEditEditValueChanged), imageComboBoxEdit.Name, imageComboBoxEdit.SelectedItem);
              }

              // ToArray snapshots the items, so removing from Properties.Items inside the loop
              // does not disturb the enumeration.
              foreach(ImageComboBoxItem imageComboBoxItem in imageComboBoxEdit.Properties.Items.OfType<ImageComboBoxItem>().ToArray())
              {
                 if(imageComboBoxItem.Value is Duration || imageComboBoxItem.Value is int)
                 {
                    if(_viewModel.AvailableDurationsAndNumberOfItems.Contains(imageComboBoxItem.Value) == false)
                    {
                       imageComboBoxEdit.Properties.Items.Remove(imageComboBoxItem);
                    }
                 }
              }

              if(imageComboBoxEdit.EditValue is Duration || imageComboBoxEdit.EditValue is int)
              {
                 if(_viewModel.AvailableDurationsAndNumberOfItems.Contains(imageComboBoxEdit.EditValue) == false)
                 {
                    if(imageComboBoxEdit.Tag is TimeCriterionBinder timeCriterionBinder)
                    {
                       // The inserted item is built from the binder's DataLoadingConfig rather
                       // than from EditValue; the two hold the same value when the change came
                       // from the DataLoadingConfigChanged handlers.
                       switch(timeCriterionBinder.DataLoadingConfig)
                       {
                          case Duration duration:
                             imageComboBoxEdit.Properties.Items.Insert(0, new ImageComboBoxItem(DurationToDisplayableText(duration), duration));
                             break;
                          case int numOfItems:
                             imageComboBoxEdit.Properties.Items.Insert(0, new ImageComboBoxItem(NumberOfItemsToDisplayableText(numOfItems), timeCriterionBinder.DataLoadingConfig)); // <-- Add items acquired through settings
                             break;
                       }
                    }
                 }
              }
           }
        }

        /// <summary>
        /// Only logs; the unit itself reaches the binder through the IntervalDurationUnit data
        /// binding.
        /// </summary>
        private static void OnIntervalImageComboBoxEditSelectedValueChanged(object sender, EventArgs e)
        {
           if(sender is ImageComboBoxEdit imageComboBoxEdit)
           {
              if(imageComboBoxEdit.SelectedItem != null)
              {
                 UserActionLogger.Log(nameof(LiveDataTimeRangeModeUserControl), nameof(OnIntervalImageComboBoxEditSelectedValueChanged), imageComboBoxEdit.Name, imageComboBoxEdit.SelectedItem);
              }
           }
        }

        /// <summary>
        /// Logs the old and new values without cancelling; the value reaches the binder through the
        /// NumericValue binding on validation.
        /// </summary>
        private void OnSpinEditIntervalValueChanging(object sender, ChangingEventArgs e)
        {
           UserActionLogger.Log(
              nameof(LiveDataTimeRangeModeUserControl),
              nameof(OnSpinEditIntervalValueChanging),
              e.OldValue,
              e.NewValue);
        }

        /// <summary>
        /// Same logging as the standard spin edit, for the variables interval.
        /// </summary>
        private void OnSpinEditIntervdralaNixblesValueChanging(object sender, ChangingEventArgs e)
        {
           UserActionLogger.Log(
              nameof(LiveDataTimeRangeModeUserControl),
              nameof(OnSpinEditIntervdralaNixblesValueChanging),
              e.OldValue,
              e.NewValue);
        }

        /// <summary>
        /// Same logging as the standard spin edit, for the other interval.
        /// </summary>
        private void OnSpinEditIntervalOtherValueChanging(object sender, ChangingEventArgs e)
        {
           UserActionLogger.Log(
              nameof(LiveDataTimeRangeModeUserControl),
              nameof(OnSpinEditIntervalOtherValueChanging),
              e.OldValue,
              e.NewValue);
        }

        /// <summary>
        /// Flips the view model's advanced-mode flag when a Model exists. The copying between
        /// configurations and the layout change happen in
        /// OnModelIsConfiguredWithAdvancedModeChanged, which the constructor attached to that
        /// flag's change event.
        /// </summary>
        private void OnMoreOptionsCheckButtonClick(object sender, EventArgs e)
        {
           UserActionLogger.Log(
              nameof(LiveDataTimeRangeModeUserControl), 
              nameof(OnMoreOptionsCheckButtonClick));

           m_checkButtonMoreOptions.ExecuteTask(() =>
                            {
                               if(_viewModel.Model != null)
                               {
                                  _viewModel.IsConfiguredWithAdvancedMode = !_viewModel.IsConfiguredWithAdvancedMode;
                               }
                            }, _logger);
        }

        /// <summary>
        /// Acts only on a left-button release inside the button's client area, so pressing and then
        /// dragging off the button does nothing.
        /// </summary>
        private void OnSimpleButtonClearDataMouseUp(object sender, MouseEventArgs e)
        {
           if(e.Button == MouseButtons.Left)
           {
              Rectangle clientRectangle = m_simpleButtonClearData.ClientRectangle;
              if(clientRectangle.Contains(e.Location))
              {
                 UserActionLogger.Log(nameof(LiveDataTimeRangeModeUserControl), nameof(OnSimpleButtonClearDataMouseUp));

                 m_simpleButtonClearData.ExecuteTask(() =>
                                  {
                                     _viewModel.DataManagerClearData();
                                  }, _logger);
              }
           }
        }

        /// <summary>
        /// Uses the same release check as clear data. A click stops a running data manager or
        /// starts a stopped one, and the button text follows through the started/stopped handlers
        /// subscribed in Activate.
        /// </summary>
        private void OnSimpleButtonPauseResumeMouseUp(object sender, MouseEventArgs e)
        {
           if(e.Button == MouseButtons.Left)
           {
              Rectangle clientRectangle = m_simpleButtonPauseResume.ClientRectangle;
              if(clientRectangle.Contains(e.Location))
              {
                 UserActionLogger.Log(nameof(LiveDataTimeRangeModeUserControl), nameof(OnSimpleButtonPauseResumeMouseUp));

                 m_simpleButtonClearData.ExecuteTask(() =>
                                  {
                                     if(_viewModel.DataManagerStarted)
                                     {
                                        _viewModel.DataManagerStop();
                                     }
                                     else
                                     {
                                        _viewModel.DataManagerStart();
                                     }
                                  }, _logger);
              }
           }
        }

        /// <summary>
        /// Attached in InitializeComponent to the three spin edits; emptying the popup menu's items
        /// leaves them with no context menu entries.
        /// </summary>
        private void OnBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
        {
           var dxPopupMenu = e.Menu;

           // Remove ALL item from SpinEdit
           if(dxPopupMenu?.Items != null)
           {
              dxPopupMenu.Items.Clear();
           }
        }

        #endregion
        #region Component Designer generated code

        /// <summary>
        /// The main table stacks the more-options button, the fields table, the pause and
        /// clear-data buttons and the information label. The fields table holds the standard set in
        /// rows 0 to 2 and the variables and other sets in rows 3 to 10. The three spin edits
        /// accept digits only and range from 1 to int.MaxValue, so a count of 0 cannot be entered
        /// there. The image collection is created with components, so Dispose releases it.
        /// </summary>
        private void InitializeComponent()
        {
           components = new Container();
           ComponentResourceManager resources = new ComponentResourceManager(typeof(LiveDataTimeRangeModeUserControl));
           m_tableLayoutPanelMain = new TableLayoutPanel();
           m_labelControlInformation = new LabelControl();
           m_tableLayoutPanelFields = new TableLayoutPanel();
           m_labelControlOtherTitle = new LabelControl();
           m_labelControlVariablesTitle = new LabelControl();
           m_labelControlIntervalLine = new LabelControl();
           m_labelControlDurationLine = new LabelControl();
           m_labelControlDuration = new LabelControl();
           m_labelControlInterval = new LabelControl();
           m_labelControlLine = new LabelControl();
           m_labelControlDurationVariables = new LabelControl();
           m_labelControlDurationOther = new LabelControl();
           m_spinEditIntervdralaNixbles = new SpinEdit();
           m_imageComboBoxEditIntervalOther = new ImageComboBoxEdit();
           m_imageComboBoxEditIntervdralaNixbles = new ImageComboBoxEdit();
           m_spinEditIntervalOther = new SpinEdit();
           m_imageComboBoxEditDurationVariables = new ImageComboBoxEdit();
           m_imageComboBoxEditDurationOther = new ImageComboBoxEdit();
           m_labelControlIntervdralaNixbles = new LabelControl();
           m_labelControlIntervalOther = new LabelControl();
           m_spinEditInterval = new SpinEdit();
           m_imageComboBoxEditInterval = new ImageComboBoxEdit();
           m_imageComboBoxEditDuration = new ImageComboBoxEdit();
           m_tableLayoutPanelPauseClearData = new TableLayoutPanel();
           m_simpleButtonPauseResume = new SimpleButton();
           m_simpleButtonClearData = new SimpleButton();
           m_flowLayoutPanelMoreOptions = new FlowLayoutPanel();
           m_checkButtonMoreOptions = new CheckButton();
           m_imageCollection = new ImageCollection(components);
           m_tableLayoutPanelMain.SuspendLayout();
           m_tableLayoutPanelFields.SuspendLayout();
           ((ISupportInitialize) m_spinEditIntervdralaNixbles.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditIntervalOther.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditIntervdralaNixbles.Properties).BeginInit();
           ((ISupportInitialize) m_spinEditIntervalOther.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditDurationVariables.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditDurationOther.Properties).BeginInit();
           ((ISupportInitialize) m_spinEditInterval.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditInterval.Properties).BeginInit();
           ((ISupportInitialize) m_imageComboBoxEditDuration.Properties).BeginInit();
           m_tableLayoutPanelPauseClearData.SuspendLayout();
           m_flowLayoutPanelMoreOptions.SuspendLayout();
           ((ISupportInitialize) m_imageCollection).BeginInit();
           SuspendLayout();
           // 
           // m_tableLayoutPanelMain
           // 
           m_tableLayoutPanelMain.ColumnCount = 1;
           m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
           m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 20F));
           m_tableLayoutPanelMain.Controls.Add(m_labelControlInformation, 0, 3);
           m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelFields, 0, 1);
           m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelPauseClearData, 0, 2);
           m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelMoreOptions, 0, 0);
           m_tableLayoutPanelMain.Dock = DockStyle.Fill;
           m_tableLayoutPanelMain.Location = new Point(0, 0);
           m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
           m_tableLayoutPanelMain.RowCount = 4;
           m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
           m_tableLayoutPanelMain.Size = new Size(295, 368);
           m_tableLayoutPanelMain.TabIndex = 1;
           // 
           // m_labelControlInformation
           // 
           m_labelControlInformation.Appearance.Font = new Font("Tahoma", 12.37F, FontStyle.Regular, GraphicsUnit.Point, 0);
           m_labelControlInformation.Appearance.ForeColor = Color.Gray;
           m_labelControlInformation.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
           m_labelControlInformation.Appearance.TextOptions.WordWrap = WordWrap.NoWrap;
           m_labelControlInformation.AutoSizeMode = LabelAutoSizeMode.None;
           m_labelControlInformation.Dock = DockStyle.Fill;
           m_labelControlInformation.Location = new Point(3, 320);
           m_labelControlInformation.Name = "m_labelControlInformation";
           m_labelControlInformation.Size = new Size(289, 45);
           m_labelControlInformation.TabIndex = 4;
           m_labelControlInformation.Text = "Information";
           // 
           // m_tableLayoutPanelFields
           // 
           m_tableLayoutPanelFields.AutoSize = true;
           m_tableLayoutPanelFields.ColumnCount = 3;
           m_tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle());
           m_tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
           m_tableLayoutPanelFields.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 50F));
           m_tableLayoutPanelFields.Controls.Add(m_labelControlOtherTitle, 0, 7);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlVariablesTitle, 0, 3);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlIntervalLine, 0, 10);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlDurationLine, 0, 6);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlDuration, 0, 0);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlInterval, 0, 1);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlLine, 0, 2);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlDurationVariables, 0, 4);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlDurationOther, 0, 5);
           m_tableLayoutPanelFields.Controls.Add(m_spinEditIntervdralaNixbles, 1, 5);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditIntervalOther, 2, 9);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditIntervdralaNixbles, 2, 5);
           m_tableLayoutPanelFields.Controls.Add(m_spinEditIntervalOther, 1, 9);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditDurationVariables, 1, 4);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditDurationOther, 1, 8);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlIntervdralaNixbles, 0, 8);
           m_tableLayoutPanelFields.Controls.Add(m_labelControlIntervalOther, 0, 9);
           m_tableLayoutPanelFields.Controls.Add(m_spinEditInterval, 1, 1);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditInterval, 2, 1);
           m_tableLayoutPanelFields.Controls.Add(m_imageComboBoxEditDuration, 1, 0);
           m_tableLayoutPanelFields.Dock = DockStyle.Fill;
           m_tableLayoutPanelFields.Location = new Point(0, 26);
           m_tableLayoutPanelFields.Margin = new Padding(0);
           m_tableLayoutPanelFields.Name = "m_tableLayoutPanelFields";
           m_tableLayoutPanelFields.RowCount = 11;
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle());
           m_tableLayoutPanelFields.RowStyles.Add(new RowStyle(SizeType.Absolute, 20F));
           m_tableLayoutPanelFields.Size = new Size(295, 262);
           m_tableLayoutPanelFields.TabIndex = 2;
           // 
           // m_labelControlOtherTitle
           // 
           m_labelControlOtherTitle.Anchor = AnchorStyles.Left;
           m_labelControlOtherTitle.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
           m_tableLayoutPanelFields.SetColumnSpan(m_labelControlOtherTitle, 3);
           m_labelControlOtherTitle.Location = new Point(3, 169);
           m_labelControlOtherTitle.Name = "m_labelControlOtherTitle";
           m_labelControlOtherTitle.Padding = new Padding(0, 0, 0, 5);
           m_labelControlOtherTitle.Size = new Size(179, 18);
           m_labelControlOtherTitle.TabIndex = 21;
           m_labelControlOtherTitle.Text = "Other data";
           // 
           // m_labelControlVariablesTitle
           // 
           m_labelControlVariablesTitle.Anchor = AnchorStyles.Left;
           m_labelControlVariablesTitle.Appearance.Font = new Font("Tahoma", 8.25F, FontStyle.Bold);
           m_tableLayoutPanelFields.SetColumnSpan(m_labelControlVariablesTitle, 3);
           m_labelControlVariablesTitle.Location = new Point(3, 74);
           m_labelControlVariablesTitle.Name = "m_labelControlVariablesTitle";
           m_labelControlVariablesTitle.Padding = new Padding(0, 0, 0, 5);
           m_labelControlVariablesTitle.Size = new Size(55, 18);
           m_labelControlVariablesTitle.TabIndex = 20;
           m_labelControlVariablesTitle.Text = "Variables";
           // 
           // m_labelControlIntervalLine
           // 
           m_labelControlIntervalLine.AutoSizeMode = LabelAutoSizeMode.None;
           m_tableLayoutPanelFields.SetColumnSpan(m_labelControlIntervalLine, 3);
           m_labelControlIntervalLine.Dock = DockStyle.Fill;
           m_labelControlIntervalLine.LineVisible = true;
           m_labelControlIntervalLine.Location = new Point(3, 245);
           m_labelControlIntervalLine.Name = "m_labelControlIntervalLine";
           m_labelControlIntervalLine.Size = new Size(289, 14);
           m_labelControlIntervalLine.TabIndex = 15;
           // 
           // m_labelControlDurationLine
           // 
           m_labelControlDurationLine.AutoSizeMode = LabelAutoSizeMode.None;
           m_tableLayoutPanelFields.SetColumnSpan(m_labelControlDurationLine, 3);
           m_labelControlDurationLine.Dock = DockStyle.Fill;
           m_labelControlDurationLine.LineVisible = true;
           m_labelControlDurationLine.Location = new Point(3, 150);
           m_labelControlDurationLine.Name = "m_labelControlDurationLine";
           m_labelControlDurationLine.Size = new Size(289, 13);
           m_labelControlDurationLine.TabIndex = 11;
           // 
           // m_labelControlDuration
           // 
           m_labelControlDuration.Anchor = AnchorStyles.Left;
           m_labelControlDuration.Location = new Point(3, 6);
           m_labelControlDuration.Name = "m_labelControlDuration";
           m_labelControlDuration.Size = new Size(41, 13);
           m_labelControlDuration.TabIndex = 0;
           m_labelControlDuration.Text = "Duration:";
           // 
           // m_labelControlInterval
           // 
           m_labelControlInterval.Anchor = AnchorStyles.Left;
           m_labelControlInterval.Location = new Point(3, 32);
           m_labelControlInterval.Name = "m_labelControlInterval";
           m_labelControlInterval.Size = new Size(38, 13);
           m_labelControlInterval.TabIndex = 1;
           m_labelControlInterval.Text = "Interval:";
           // 
           // m_labelControlLine
           // 
           m_labelControlLine.AutoSizeMode = LabelAutoSizeMode.None;
           m_tableLayoutPanelFields.SetColumnSpan(m_labelControlLine, 3);
           m_labelControlLine.Dock = DockStyle.Fill;
           m_labelControlLine.LineVisible = true;
           m_labelControlLine.Location = new Point(3, 55);
           m_labelControlLine.Name = "m_labelControlLine";
           m_labelControlLine.Size = new Size(289, 13);
           m_labelControlLine.TabIndex = 7;
           // 
           // m_labelControlDurationVariables
           // 
           m_labelControlDurationVariables.Anchor = AnchorStyles.Left;
           m_labelControlDurationVariables.Location = new Point(3, 101);
           m_labelControlDurationVariables.Name = "m_labelControlDurationVariables";
           m_labelControlDurationVariables.Size = new Size(41, 13);
           m_labelControlDurationVariables.TabIndex = 9;
           m_labelControlDurationVariables.Text = "Duration:";
           // 
           // m_labelControlDurationOther
           // 
           m_labelControlDurationOther.Anchor = AnchorStyles.Left;
           m_labelControlDurationOther.Location = new Point(3, 127);
           m_labelControlDurationOther.Name = "m_labelControlDurationOther";
           m_labelControlDurationOther.Size = new Size(38, 13);
           m_labelControlDurationOther.TabIndex = 10;
           m_labelControlDurationOther.Text = "Interval:";
           // 
           // m_spinEditIntervdralaNixbles
           // 
           m_spinEditIntervdralaNixbles.Dock = DockStyle.Fill;
           m_spinEditIntervdralaNixbles.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditIntervdralaNixbles.Location = new Point(50, 124);
           m_spinEditIntervdralaNixbles.Name = "m_spinEditIntervdralaNixbles";
           m_spinEditIntervdralaNixbles.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
           m_spinEditIntervdralaNixbles.Properties.Mask.EditMask = @"\d+";
           m_spinEditIntervdralaNixbles.Properties.Mask.MaskType = MaskType.RegEx;
           m_spinEditIntervdralaNixbles.Properties.Mask.ShowPlaceHolders = false;
           m_spinEditIntervdralaNixbles.Properties.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
           m_spinEditIntervdralaNixbles.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditIntervdralaNixbles.Properties.ValidateOnEnterKey = true;
           m_spinEditIntervdralaNixbles.Properties.BeforeShowMenu += OnBeforeShowMenu;
           m_spinEditIntervdralaNixbles.Size = new Size(118, 20);
           m_spinEditIntervdralaNixbles.TabIndex = 6;
           m_spinEditIntervdralaNixbles.EditValueChanging += OnSpinEditIntervdralaNixblesValueChanging;
           // 
           // m_imageComboBoxEditIntervalOther
           // 
           m_imageComboBoxEditIntervalOther.Dock = DockStyle.Fill;
           m_imageComboBoxEditIntervalOther.Location = new Point(174, 219);
           m_imageComboBoxEditIntervalOther.Name = "m_imageComboBoxEditIntervalOther";
           m_imageComboBoxEditIntervalOther.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditIntervalOther.Size = new Size(118, 20);
           m_imageComboBoxEditIntervalOther.TabIndex = 9;
           // 
           // m_imageComboBoxEditIntervdralaNixbles
           // 
           m_imageComboBoxEditIntervdralaNixbles.Dock = DockStyle.Fill;
           m_imageComboBoxEditIntervdralaNixbles.Location = new Point(174, 124);
           m_imageComboBoxEditIntervdralaNixbles.Name = "m_imageComboBoxEditIntervdralaNixbles";
           m_imageComboBoxEditIntervdralaNixbles.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditIntervdralaNixbles.Size = new Size(118, 20);
           m_imageComboBoxEditIntervdralaNixbles.TabIndex = 7;
           // 
           // m_spinEditIntervalOther
           // 
           m_spinEditIntervalOther.Dock = DockStyle.Fill;
           m_spinEditIntervalOther.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditIntervalOther.Location = new Point(50, 219);
           m_spinEditIntervalOther.Name = "m_spinEditIntervalOther";
           m_spinEditIntervalOther.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
           m_spinEditIntervalOther.Properties.Mask.EditMask = @"\d+";
           m_spinEditIntervalOther.Properties.Mask.MaskType = MaskType.RegEx;
           m_spinEditIntervalOther.Properties.Mask.ShowPlaceHolders = false;
           m_spinEditIntervalOther.Properties.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
           m_spinEditIntervalOther.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditIntervalOther.Properties.ValidateOnEnterKey = true;
           m_spinEditIntervalOther.Properties.BeforeShowMenu += OnBeforeShowMenu;
           m_spinEditIntervalOther.Size = new Size(118, 20);
           m_spinEditIntervalOther.TabIndex = 8;
           m_spinEditIntervalOther.EditValueChanging += OnSpinEditIntervalOtherValueChanging;
           // 
           // m_imageComboBoxEditDurationVariables
           // 
           m_tableLayoutPanelFields.SetColumnSpan(m_imageComboBoxEditDurationVariables, 2);
           m_imageComboBoxEditDurationVariables.Dock = DockStyle.Fill;
           m_imageComboBoxEditDurationVariables.Location = new Point(50, 98);
           m_imageComboBoxEditDurationVariables.Name = "m_imageComboBoxEditDurationVariables";
           m_imageComboBoxEditDurationVariables.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditDurationVariables.Properties.DropDownRows = 20;
           m_imageComboBoxEditDurationVariables.Properties.ShowPopupShadow = false;
           m_imageComboBoxEditDurationVariables.Size = new Size(242, 20);
           m_imageComboBoxEditDurationVariables.TabIndex = 4;
           // 
           // m_imageComboBoxEditDurationOther
           // 
           m_tableLayoutPanelFields.SetColumnSpan(m_imageComboBoxEditDurationOther, 2);
           m_imageComboBoxEditDurationOther.Dock = DockStyle.Fill;
           m_imageComboBoxEditDurationOther.Location = new Point(50, 193);
           m_imageComboBoxEditDurationOther.Name = "m_imageComboBoxEditDurationOther";
           m_imageComboBoxEditDurationOther.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditDurationOther.Properties.DropDownRows = 20;
           m_imageComboBoxEditDurationOther.Properties.ShowPopupShadow = false;
           m_imageComboBoxEditDurationOther.Size = new Size(242, 20);
           m_imageComboBoxEditDurationOther.TabIndex = 5;
           // 
           // m_labelControlIntervdralaNixbles
           // 
           m_labelControlIntervdralaNixbles.Anchor = AnchorStyles.Left;
           m_labelControlIntervdralaNixbles.Location = new Point(3, 196);
           m_labelControlIntervdralaNixbles.Name = "m_labelControlIntervdralaNixbles";
           m_labelControlIntervdralaNixbles.Size = new Size(41, 13);
           m_labelControlIntervdralaNixbles.TabIndex = 13;
           m_labelControlIntervdralaNixbles.Text = "Duration:";
           // 
           // m_labelControlIntervalOther
           // 
           m_labelControlIntervalOther.Anchor = AnchorStyles.Left;
           m_labelControlIntervalOther.Location = new Point(3, 222);
           m_labelControlIntervalOther.Name = "m_labelControlIntervalOther";
           m_labelControlIntervalOther.Size = new Size(38, 13);
           m_labelControlIntervalOther.TabIndex = 14;
           m_labelControlIntervalOther.Text = "Interval:";
           // 
           // m_spinEditInterval
           // 
           m_spinEditInterval.Dock = DockStyle.Fill;
           m_spinEditInterval.EditValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditInterval.Location = new Point(50, 29);
           m_spinEditInterval.Name = "m_spinEditInterval";
           m_spinEditInterval.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton() });
           m_spinEditInterval.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
           m_spinEditInterval.Properties.Mask.EditMask = @"\d+";
           m_spinEditInterval.Properties.Mask.MaskType = MaskType.RegEx;
           m_spinEditInterval.Properties.Mask.ShowPlaceHolders = false;
           m_spinEditInterval.Properties.MaxValue = new decimal(new int[] { int.MaxValue, 0, 0, 0 });
           m_spinEditInterval.Properties.MinValue = new decimal(new int[] { 1, 0, 0, 0 });
           m_spinEditInterval.Properties.ValidateOnEnterKey = true;
           m_spinEditInterval.Properties.BeforeShowMenu += OnBeforeShowMenu;
           m_spinEditInterval.Size = new Size(118, 20);
           m_spinEditInterval.TabIndex = 2;
           m_spinEditInterval.EditValueChanging += OnSpinEditIntervalValueChanging;
           // 
           // m_imageComboBoxEditInterval
           // 
           m_imageComboBoxEditInterval.Dock = DockStyle.Fill;
           m_imageComboBoxEditInterval.Location = new Point(174, 29);
           m_imageComboBoxEditInterval.Name = "m_imageComboBoxEditInterval";
           m_imageComboBoxEditInterval.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditInterval.Size = new Size(118, 20);
           m_imageComboBoxEditInterval.TabIndex = 3;
           // 
           // m_imageComboBoxEditDuration
           // 
           m_tableLayoutPanelFields.SetColumnSpan(m_imageComboBoxEditDuration, 2);
           m_imageComboBoxEditDuration.Dock = DockStyle.Fill;
           m_imageComboBoxEditDuration.Location = new Point(50, 3);
           m_imageComboBoxEditDuration.Name = "m_imageComboBoxEditDuration";
           m_imageComboBoxEditDuration.Properties.Buttons.AddRange(new EditorButton[] { new EditorButton(ButtonPredefines.Combo) });
           m_imageComboBoxEditDuration.Properties.DropDownRows = 20;
           m_imageComboBoxEditDuration.Properties.ShowPopupShadow = false;
           m_imageComboBoxEditDuration.Size = new Size(242, 20);
           m_imageComboBoxEditDuration.TabIndex = 1;
           // 
           // m_tableLayoutPanelPauseClearData
           // 
           m_tableLayoutPanelPauseClearData.AutoSize = true;
           m_tableLayoutPanelPauseClearData.ColumnCount = 3;
           m_tableLayoutPanelMain.SetColumnSpan(m_tableLayoutPanelPauseClearData, 3);
           m_tableLayoutPanelPauseClearData.ColumnStyles.Add(new ColumnStyle());
           m_tableLayoutPanelPauseClearData.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
           m_tableLayoutPanelPauseClearData.ColumnStyles.Add(new ColumnStyle());
           m_tableLayoutPanelPauseClearData.Controls.Add(m_simpleButtonPauseResume, 0, 0);
           m_tableLayoutPanelPauseClearData.Controls.Add(m_simpleButtonClearData, 2, 0);
           m_tableLayoutPanelPauseClearData.Dock = DockStyle.Fill;
           m_tableLayoutPanelPauseClearData.Location = new Point(0, 288);
           m_tableLayoutPanelPauseClearData.Margin = new Padding(0);
           m_tableLayoutPanelPauseClearData.Name = "m_tableLayoutPanelPauseClearData";
           m_tableLayoutPanelPauseClearData.RowCount = 1;
           m_tableLayoutPanelPauseClearData.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
           m_tableLayoutPanelPauseClearData.RowStyles.Add(new RowStyle(SizeType.Absolute, 29F));
           m_tableLayoutPanelPauseClearData.Size = new Size(295, 29);
           m_tableLayoutPanelPauseClearData.TabIndex = 3;
           // 
           // m_simpleButtonPauseResume
           // 
           m_simpleButtonPauseResume.Location = new Point(3, 3);
           m_simpleButtonPauseResume.Name = "m_simpleButtonPauseResume";
           m_simpleButtonPauseResume.Size = new Size(75, 23);
           m_simpleButtonPauseResume.TabIndex = 10;
           m_simpleButtonPauseResume.Text = "Pause";
           m_simpleButtonPauseResume.MouseUp += OnSimpleButtonPauseResumeMouseUp;
           // 
           // m_simpleButtonClearData
           // 
           m_simpleButtonClearData.Location = new Point(217, 3);
           m_simpleButtonClearData.Name = "m_simpleButtonClearData";
           m_simpleButtonClearData.Size = new Size(75, 23);
           m_simpleButtonClearData.TabIndex = 11;
           m_simpleButtonClearData.Text = "Clear data";
           m_simpleButtonClearData.MouseUp += OnSimpleButtonClearDataMouseUp;
           // 
           // m_flowLayoutPanelMoreOptions
           // 
           m_flowLayoutPanelMoreOptions.AutoSize = true;
           m_tableLayoutPanelMain.SetColumnSpan(m_flowLayoutPanelMoreOptions, 3);
           m_flowLayoutPanelMoreOptions.Controls.Add(m_checkButtonMoreOptions);
           m_flowLayoutPanelMoreOptions.Dock = DockStyle.Fill;
           m_flowLayoutPanelMoreOptions.Location = new Point(0, 0);
           m_flowLayoutPanelMoreOptions.Margin = new Padding(0);
           m_flowLayoutPanelMoreOptions.Name = "m_flowLayoutPanelMoreOptions";
           m_flowLayoutPanelMoreOptions.RightToLeft = RightToLeft.Yes;
           m_flowLayoutPanelMoreOptions.Size = new Size(295, 26);
           m_flowLayoutPanelMoreOptions.TabIndex = 1;
           // 
           // m_checkButtonMoreOptions
           // 
           m_checkButtonMoreOptions.ImageIndex = 1;
           m_checkButtonMoreOptions.ImageList = m_imageCollection;
           m_checkButtonMoreOptions.ImageLocation = ImageLocation.MiddleRight;
           m_checkButtonMoreOptions.Location = new Point(182, 3);
           m_checkButtonMoreOptions.Name = "m_checkButtonMoreOptions";
           m_checkButtonMoreOptions.Size = new Size(110, 20);
           m_checkButtonMoreOptions.TabIndex = 1;
           m_checkButtonMoreOptions.Text = "More options";
           m_checkButtonMoreOptions.Click += OnMoreOptionsCheckButtonClick;
           // 
           // m_imageCollection
           // 
           m_imageCollection.ImageStream = (ImageCollectionStreamer) resources.GetObject("m_imageCollection.ImageStream");
           m_imageCollection.Images.SetKeyName(0, "collapse");
           m_imageCollection.Images.SetKeyName(1, "expand");
           // 
           // LiveDataTimeRangeModeUserControl
           // 
           AutoScaleDimensions = new SizeF(6F, 13F);
           AutoScaleMode = AutoScaleMode.Font;
           AutoSize = true;
           Controls.Add(m_tableLayoutPanelMain);
           Margin = new Padding(0);
           MinimumSize = new Size(165, 325);
           Name = "LiveDataTimeRangeModeUserControl";
           Size = new Size(295, 368);
           m_tableLayoutPanelMain.ResumeLayout(false);
           m_tableLayoutPanelMain.PerformLayout();
           m_tableLayoutPanelFields.ResumeLayout(false);
           m_tableLayoutPanelFields.PerformLayout();
           ((ISupportInitialize) m_spinEditIntervdralaNixbles.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditIntervalOther.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditIntervdralaNixbles.Properties).EndInit();
           ((ISupportInitialize) m_spinEditIntervalOther.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditDurationVariables.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditDurationOther.Properties).EndInit();
           ((ISupportInitialize) m_spinEditInterval.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditInterval.Properties).EndInit();
           ((ISupportInitialize) m_imageComboBoxEditDuration.Properties).EndInit();
           m_tableLayoutPanelPauseClearData.ResumeLayout(false);
           m_flowLayoutPanelMoreOptions.ResumeLayout(false);
           ((ISupportInitialize) m_imageCollection).EndInit();
           ResumeLayout(false);
        }

        #endregion
    }
}
