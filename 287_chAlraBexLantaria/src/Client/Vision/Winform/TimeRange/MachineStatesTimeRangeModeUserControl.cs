/*
 * A DevExpress WinForms control for browsing historical machine states. The user picks a machine
 * or machine train in a combo box, can hide individual states through a checked drop-down, and can
 * choose an all, relative or absolute time period; the grid shows the view model's StatesInfo
 * list. The constructor wires the grid, the nested TimeCriterionBinder and the state-manager
 * events. Activate binds the editors to the binder and subscribes to data-manager, selection and
 * time-zone events, and Deactivate removes them again. The binder converts between displayed and
 * universal timestamps and raises change events, which trigger error checks and repopulation.
 * Double-click or Enter pushes the selected rows to the view model, and "Load Next" asks for 100
 * more items.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using DevExpress.Data.Filtering;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Common.Configuration.DataEntities;
using ch.AlraBex.Lantaria.Common.Configuration.Items.States;
using ch.AlraBex.Lantaria.Common.Configuration.Machinery;
using ch.AlraBex.Lantaria.Common.Configuration.States;
using ch.AlraBex.Lantaria.Client.DataHandling.DataSet;
using ch.AlraBex.Lantaria.Client.DataHandling;
using ch.AlraBex.Lantaria.Client.Vision.Winform;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.TimeDisplay;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
	using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
	using CheckState = System.Windows.Forms.CheckState;
	/// <summary>
	/// Serves as one mode page of the time range control through ITimeRangeModeUserControl; the
	/// host calls Activate when the page is shown and Deactivate when it is hidden, and the two
	/// calls must stay paired.
	/// </summary>
	internal class MachineStatesTimeRangeModeUserControl : DevExpress.XtraEditors.XtraUserControl, ITimeRangeModeUserControl
	{
		#region Private attributes

		/// <summary>
		/// Shared logger, handed to every ExecuteTask call and used by the catch blocks in Dispose
		/// and CustomDrawCell.
		/// </summary>
		private static readonly Logger _logger = LoggerProvider.GetLogger(ClassNameExtractor.Extract());

		/// <summary>
		/// Same grey as the From/Duration cells and the count label set in the designer; used for
		/// all text drawn on the empty grid.
		/// </summary>
		private static readonly System.Drawing.Color _defaultGreyItemForeColor = System.Drawing.Color.FromArgb(95, 95, 95);

		/// <summary>
		/// Holds all state shown by this control; checked for null in the constructor and never
		/// replaced afterwards.
		/// </summary>
		private readonly HistoricalDataMachinesOperatingConditionsTimeRangeViewModel _viewModel;
		/// <summary>
		/// Created after InitializeComponent because it marshals through this control; its
		/// ViewModel is assigned at the end of the constructor.
		/// </summary>
		private readonly TimeCriterionBinder _binder;

		/// <summary>
		/// The four error texts are computed together in CheckAbsoluteTimeErrors and written again
		/// by the matching Validating handlers, so each editor ends validation with the last
		/// computed message.
		/// </summary>
		private string _dateEditAbsoluteTimeFromErrorText;
		private string _dateEditAbsoluteTimeToErrorText;
		private string _timeEditAbsoluteTimeFromErrorText;
		private string _timeEditAbsoluteTimeToErrorText;
		/// <summary>
		/// Set by SetNumberOfLoadedItems from the states manager; controls whether the "Load Next"
		/// link is shown.
		/// </summary>
		private bool _hasRemainingItems;

		#endregion

		#region Private fields.

		// same nomenclature as in lantaria configurator
		private const string NAME_SEPARATOR = "/";

		#endregion

		#region Designer fields

		/// <summary>
		/// Owns the image collection and tooltip controller created in InitializeComponent;
		/// disposed only on explicit disposal.
		/// </summary>
		private System.ComponentModel.IContainer components;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelMain;
		private System.Windows.Forms.TableLayoutPanel _selectionTableLayoutPanelOptions;
		private DevExpress.XtraEditors.LabelControl _labelControlNoMachinesSelected;
		/// <summary>
		/// Each item's value is an IMachineStatesContainerOwner; EditValue is bound to the binder's
		/// MachineStatesContainerOwner, so the selection here drives the view model.
		/// </summary>
		private DevExpress.XtraEditors.ImageComboBoxEdit _imageComboBoxEditMachines;
		/// <summary>
		/// DataSource is the view model's StatesInfo list; row handles are mapped back into that
		/// list with GetDataSourceRowIndex.
		/// </summary>
		private DevExpress.XtraGrid.GridControl _gridControlMachineStates;
		private DevExpress.XtraGrid.Views.Grid.GridView _gridViewMachineStates;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelOptions;
		private DevExpress.XtraEditors.LabelControl _labelControlSeparationLine;
		/// <summary>
		/// Holds one MachineStateListBoxItem per state of the selected owner; unchecked items are
		/// hidden from the grid by a filter.
		/// </summary>
		private DevExpress.XtraEditors.CheckedComboBoxEdit _checkedComboBoxEditMachineStates;
		private DevExpress.XtraEditors.LabelControl _labelControlRelativeTimeLast;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelAbsoluteTime;
		private DevExpress.XtraEditors.TimeEdit _timeEditAbsoluteTimeTo;
		private DevExpress.XtraEditors.DateEdit _dateEditAbsoluteTimeTo;
		private DevExpress.XtraEditors.LabelControl _labelControlAbsoluteTimeTo;
		private DevExpress.XtraEditors.LabelControl _labelControlAbsoluteTimeFrom;
		private DevExpress.XtraEditors.DateEdit _dateEditAbsoluteTimeFrom;
		private DevExpress.XtraEditors.TimeEdit _timeEditAbsoluteTimeFrom;
		private DevExpress.XtraEditors.ImageComboBoxEdit _imageComboBoxEditRelativeTimeUnit;
		/// <summary>
		/// Bound to the binder's RelativeTimeNumber; the designer limits it to 1..100000.
		/// </summary>
		private DevExpress.XtraEditors.SpinEdit _spinEditRelativeTimeNumber;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelTimeConfiguration;
		private DevExpress.XtraEditors.CheckEdit _checkEditAllTime;
		private DevExpress.XtraEditors.CheckEdit _checkEditAbsoluteTime;
		private DevExpress.XtraEditors.LabelControl _labelControlTime;
		private DevExpress.XtraEditors.CheckEdit _checkEditRelativeTime;
		private DevExpress.XtraGrid.Columns.GridColumn _gridColumnName;
		private DevExpress.XtraGrid.Columns.GridColumn _gridColumnFrom;
		private DevExpress.XtraGrid.Columns.GridColumn _gridColumnDuration;
		private DevExpress.Utils.ToolTipController _toolTipController;
		private DevExpress.Utils.ImageCollection _imageCollection;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelBottom;
		/// <summary>
		/// Shows the number of rows the grid view shows after filtering, not the size of
		/// StatesInfo.
		/// </summary>
		private DevExpress.XtraEditors.LabelControl _labelControlCount;
		private DevExpress.XtraEditors.LabelControl _labelControlNext;
		/// <summary>
		/// Toggles advanced mode; its text, image and bold font come from SetMoreOptionsButtonText.
		/// </summary>
		private DevExpress.XtraEditors.CheckButton _checkButtonMoreOptions;
		private DevExpress.XtraEditors.LabelControl _labelControlInformation;
		private System.Windows.Forms.TableLayoutPanel _tableLayoutPanelCancel;
		private DevExpress.XtraEditors.LabelControl _labelControlLoading;
		/// <summary>
		/// Shown together with _labelControlLoading only while data is loading and no cancel is in
		/// progress.
		/// </summary>
		private DevExpress.XtraEditors.SimpleButton _simpleButtonCancel;
		private DevExpress.XtraEditors.LabelControl _labelControlBottomSeparator;
		private DevExpress.XtraEditors.LabelControl _labelControlRefresh;
		private DevExpress.XtraGrid.Columns.GridColumn _gridColumnColor;
		private DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit _repositoryItemColorPickEdit;

		#endregion

		#region Public properties

		/// <summary>
		/// The control returns itself so the host can place it in its layout.
		/// </summary>
		public DevExpress.XtraEditors.XtraUserControl UserControl => this;

		public string InformationMessage
		{
			get
			{
				return _labelControlInformation.Text;
			}
			set
			{
				_labelControlInformation.Text = value;
				// Only the exact empty string hides the label; any other value, null included,
				// leaves it visible.
				_labelControlInformation.Visible = !string.Empty.Equals(value);
			}
		}

		#endregion

		#region Constructors

		/// <summary>
		/// Order matters here: the designer controls must exist before items or data sources are
		/// set, and the binder must exist before it receives the view model.
		/// </summary>
		public MachineStatesTimeRangeModeUserControl(HistoricalDataMachinesOperatingConditionsTimeRangeViewModel viewModel)
		{
			// A null view model throws ArgumentNullException before any control is built.
			_viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel));

			InitializeComponent();

			// Fills the unit combo before Bind adds the RelativeTimeUnit binding, so the bound
			// unit value has an item to match.
			PopulateUnitComboBox(_imageComboBoxEditRelativeTimeUnit);

			_gridControlMachineStates.DataSource = _viewModel.StatesInfo;

			_binder = new TimeCriterionBinder(this);

			_timeEditAbsoluteTimeFrom.SetTimeFormat();
			_timeEditAbsoluteTimeTo.SetTimeFormat();

			// CreateControl forces the window handle to exist; Control.Invoke and BeginInvoke,
			// used by the marshalling helpers, need a handle.
			CreateControl();

			// These handlers stay subscribed for the whole lifetime of the control, unlike the
			// ones added in Activate; Dispose removes only the ItemsAdded/ItemsUpdated pair.
			_viewModel.DataManagerConfigurationChanged += OnDataManagerConfigurationChanged;

			_viewModel.StatesManagerLoadItemsFinished += OnStatesManagerLoadItemsFinished;
			_viewModel.StatesManagerLoadItemsStarted += OnStatesManagerLoadItemsStarted;
			_viewModel.StatesManagerItemsAdded += OnStatesManagerItemCollectionItemsAdded;
			_viewModel.StatesManagerItemsUpdated += OnStatesManagerItemCollectionItemsUpdated;

			// Until this assignment every binder getter returns a default value, so the view model
			// is set last.
			_binder.ViewModel = _viewModel;

			// With no model there is nothing to show, so any leftover state rows are cleared.
			if (_viewModel.Model is null)
			{
				_viewModel.ClearStateInfos();
			}
		}

		#endregion

		#region Public methods

		/// <summary>
		/// Bind runs first so the machine combo's EditValue binding exists before
		/// PopulateMachinesComboBox picks a selection, which then flows through the binder into the
		/// view model.
		/// </summary>
		public void Activate()
		{
			Bind();

			_gridViewMachineStates.DoubleClick += OnGridViewMachineStatesDoubleClick;
			_gridViewMachineStates.KeyDown += OnGridViewMachineStatesKeyDown;

			_viewModel.MachineUnitsSelectionChanged += OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;
			PopulateMachinesComboBox();

			_viewModel.DataManagerEntitiesAdded += OnDataManagerEntitiesAdded;
			_viewModel.DataManagerEntitiesRemoved += OnDataManagerEntitiesRemoved;
			_viewModel.DataManagerBeginLoadingItems += OnDataManagerBeginLoadingItems;
			_viewModel.DataManagerLoadItemsFinished += OnDataManagerLoadItemsFinished;

			_viewModel.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;

			// The view model is activated after every handler is attached, so any event it raises
			// while activating reaches this control.
			_viewModel.Activate();
		}

		/// <summary>
		/// Reverses Activate; the final UpdateControlState(false) hides the loading label and
		/// cancel button and enables the grid again.
		/// </summary>
		public void Deactivate()
		{
			Unbind();

			_viewModel.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;

			_viewModel.DataManagerEntitiesAdded -= OnDataManagerEntitiesAdded;
			_viewModel.DataManagerEntitiesRemoved -= OnDataManagerEntitiesRemoved;
			_viewModel.DataManagerBeginLoadingItems -= OnDataManagerBeginLoadingItems;
			_viewModel.DataManagerLoadItemsFinished -= OnDataManagerLoadItemsFinished;

			_viewModel.Deactivate();

			_gridViewMachineStates.DoubleClick -= OnGridViewMachineStatesDoubleClick;
			_gridViewMachineStates.KeyDown -= OnGridViewMachineStatesKeyDown;

			_viewModel.MachineUnitsSelectionChanged -= OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;

			UpdateControlState(false);
		}

		#endregion

		#region Protected methods

		/// <summary>
		/// Event removal is wrapped in try/catch, so a failure while reading the view model's
		/// providers is only logged and the rest of the disposal still runs.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (!(_viewModel.ConfigurationTreeModelsMachinesProvider is null))
				{
					// if TreeModelsMachinesProvider hasn't been disposed yet, because there is an issue in the Dispose method of TimeRangeControl
					//   disconnect event handler otherwise we keep TreeViewModel alive
					_viewModel.MachineUnitsSelectionChanged -= OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged;
				}

				if (!(_viewModel.StatesManagerItemCollection is null))
				{
					_viewModel.StatesManagerItemsAdded -= OnStatesManagerItemCollectionItemsAdded;
					_viewModel.StatesManagerItemsUpdated -= OnStatesManagerItemCollectionItemsUpdated;
				}
			}
			catch (Exception ex)
			{
				_logger.Error(ex, $"Error in {nameof(Dispose)} in {nameof(MachineStatesTimeRangeModeUserControl)}");
			}

			// The designer components are disposed only when Dispose is called explicitly, not
			// from a finalizer.
			if (disposing)
			{
				components?.Dispose();
			}

			base.Dispose(disposing);
		}

		#endregion

		#region Private methods

		/// <summary>
		/// Button text and advanced-option visibility both depend on IsConfiguredWithAdvancedMode,
		/// so they are refreshed together.
		/// </summary>
		private void UpdateAdvancedOptionsAndMoreOptionButtonGui()
		{
			SetMoreOptionsButtonText();
			SetAdvancedOptionsVisibility();
		}

		/// <summary>
		/// Does nothing without a model; otherwise it sets visibility, reloads the times, adds data
		/// bindings on the UI thread and attaches the change handlers, in that order.
		/// </summary>
		private void Bind()
		{
			if (!(_viewModel.Model is null))
			{
				UpdateAdvancedOptionsAndMoreOptionButtonGui();
				SetBottomButtonsVisibility();

				// Each binder setter writes to the view model and raises its change event only
				// when its converted value differs from the stored one.
				_binder.AbsoluteToTime = _viewModel.AbsoluteToTime;
				_binder.AbsoluteFromTime = _viewModel.AbsoluteFromTime;
				_binder.RelativeTime = _viewModel.RelativeTime;

				// OnPropertyChanged makes each edit write through to the binder at once; the date
				// and time editors of one bound end share the same binder property.
				this.InvokeIfRequired(() =>
				{
					_spinEditRelativeTimeNumber.DataBindings.Add("EditValue", _binder, "RelativeTimeNumber", false, DataSourceUpdateMode.OnPropertyChanged);
					_imageComboBoxEditRelativeTimeUnit.DataBindings.Add("EditValue", _binder, "RelativeTimeUnit", false, DataSourceUpdateMode.OnPropertyChanged);

					_dateEditAbsoluteTimeFrom.DataBindings.Add("DateTime", _binder, "AbsoluteFromTime", false, DataSourceUpdateMode.OnPropertyChanged);
					_timeEditAbsoluteTimeFrom.DataBindings.Add("Time", _binder, "AbsoluteFromTime", false, DataSourceUpdateMode.OnPropertyChanged);

					_dateEditAbsoluteTimeTo.DataBindings.Add("DateTime", _binder, "AbsoluteToTime", false, DataSourceUpdateMode.OnPropertyChanged);
					_timeEditAbsoluteTimeTo.DataBindings.Add("Time", _binder, "AbsoluteToTime", false, DataSourceUpdateMode.OnPropertyChanged);

					// Unlike the other bindings, this one enables formatting (true), because the
					// values are machine objects rather than plain values.
					_imageComboBoxEditMachines.DataBindings.Add("EditValue", _binder, "MachineStatesContainerOwner", true, DataSourceUpdateMode.OnPropertyChanged);
				});

				// OnPropertyChanged means in this context after all data is correctly set
				_binder.AbsoluteFromTimeChanged += OnBinderAbsoluteFromTimeChanged;
				_binder.AbsoluteToTimeChanged += OnBinderAbsoluteToTimeChanged;

				// A change to a different machine rebuilds the state filter list and the option
				// visibility.
				_binder.MachineUnitChanged += OnBinderMachineUnitChanged;

				// All three radios share one handler; each one fires CheckedChanged both when it
				// is checked and when it is unchecked, and the handler ignores the unchecked case.
				_checkEditAbsoluteTime.CheckedChanged += OnTimeRangePeriodChanged;
				_checkEditAllTime.CheckedChanged += OnTimeRangePeriodChanged;
				_checkEditRelativeTime.CheckedChanged += OnTimeRangePeriodChanged;

				// Marks times that are already invalid when binding starts, before the user edits
				// anything.
				CheckAbsoluteTimeErrors();
			}
		}

		/// <summary>
		/// Mirrors Bind and uses the same model guard; handlers are detached before the bindings
		/// are cleared.
		/// </summary>
		private void Unbind()
		{
			if (!(_viewModel.Model is null))
			{
				_binder.AbsoluteFromTimeChanged -= OnBinderAbsoluteFromTimeChanged;
				_binder.AbsoluteToTimeChanged -= OnBinderAbsoluteToTimeChanged;

				_binder.MachineUnitChanged -= OnBinderMachineUnitChanged;

				_checkEditAbsoluteTime.CheckedChanged -= OnTimeRangePeriodChanged;
				_checkEditAllTime.CheckedChanged -= OnTimeRangePeriodChanged;
				_checkEditRelativeTime.CheckedChanged -= OnTimeRangePeriodChanged;

				this.InvokeIfRequired(() =>
				{
					_spinEditRelativeTimeNumber.DataBindings.Clear();
					_imageComboBoxEditRelativeTimeUnit.DataBindings.Clear();

					_dateEditAbsoluteTimeFrom.DataBindings.Clear();
					_timeEditAbsoluteTimeFrom.DataBindings.Clear();

					_dateEditAbsoluteTimeTo.DataBindings.Clear();
					_timeEditAbsoluteTimeTo.DataBindings.Clear();

					_imageComboBoxEditMachines.DataBindings.Clear();
				});
			}
		}

		/// <summary>
		/// True when a model exists, the period is All and every state in the filter is checked; an
		/// empty filter list counts as all checked (0 == 0). A false result makes the More options
		/// button bold.
		/// </summary>
		private bool IsDefaultConfiguration()
		{
			return _viewModel.Model is { }
				&& _viewModel.TimeRangePeriod == TimeRangePeriod.All
				&& _checkedComboBoxEditMachineStates.Properties.Items.GetCheckedValues().Count == _checkedComboBoxEditMachineStates.Properties.Items.Count;
		}

		/// <summary>
		/// Each item shows the localized unit name and carries the unit itself as value, so the
		/// RelativeTimeUnit binding matches items by value.
		/// </summary>
		private void PopulateUnitComboBox(ImageComboBoxEdit imageComboBoxEdit)
		{
			this.InvokeIfRequired(() =>
			{
				imageComboBoxEdit.Properties.Items.Clear();
				foreach (var timeUnit in _viewModel.AvailableUnits)
				{
					imageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(timeUnit.ToLocalizedString(true), timeUnit));
				}
			});
		}

		/// <summary>
		/// Runs later on the UI thread through BeginInvokeInMainThread. It rebuilds the list only
		/// when the selected owner is an IStateGroupOwner with a non-null states group.
		/// </summary>
		private void PopulateMachineStatesComboBox()
		{
			this.BeginInvokeInMainThread(() =>
			{
				if (!(_viewModel.Model is null))
				{
					if (_binder.MachineStatesContainerOwner is IStateGroupOwner stateGroupOwner && stateGroupOwner.GetStatesGroup() is { } statesGroup)
					{
						// The handler is detached while items are rebuilt so that adding items
						// does not write a new unselected-id list back to the view model; it is
						// attached again at the end.
						_checkedComboBoxEditMachineStates.Properties.EditValueChanged -= OnCheckedComboBoxEditMachineStatesEditValueChanged;
						_checkedComboBoxEditMachineStates.Properties.Items.Clear();

						foreach (var sc in statesGroup.GetChildren().OfType<IMachineState>().OrderBy(c => c.Name))
						{
							// States are sorted by name, and an id listed in
							// UnselectedMachineOperationConditionIds comes back unchecked, so
							// hidden states survive a rebuild.
							_ = _checkedComboBoxEditMachineStates.Properties.Items.Add(new MachineStateListBoxItem(sc), _viewModel.UnselectedMachineOperationConditionIds.Contains(sc.Id) ? CheckState.Unchecked : CheckState.Checked);
						}

						// One row more than the item count; for example 5 states give 6 drop-down
						// rows.
						_checkedComboBoxEditMachineStates.Properties.DropDownRows = _checkedComboBoxEditMachineStates.Properties.Items.Count + 1;

						_checkedComboBoxEditMachineStates.Properties.EditValueChanged += OnCheckedComboBoxEditMachineStatesEditValueChanged;
					}

					// Filtering and the button font are updated even when no states group was
					// found, using whatever items the list still holds.
					FilterGridView();
					SetMoreOptionsButtonText(); // not optimal position of code. Would be better to evaluate the trigger.
				}
			});
		}

		/// <summary>
		/// Builds the machine list from the active, non-null, distinct owners sorted by name, with
		/// the data-entity owners added through Union. The query is lazy, so the queued UI block
		/// enumerates it again and sees the provider's state at that later time.
		/// </summary>
		private void PopulateMachinesComboBox()
		{
			if (!(_viewModel.Model is null))
			{
				{
					IEnumerable<IMachineStatesContainerOwner> machineUnits = _viewModel.ConfigurationTreeModelsMachinesProvider.MachineStatesContainerOwners.Where(m => (m is object) && m.IsActive).Distinct().OrderBy(mu => mu.Name);

					// When exactly one machine is available and it is not the current one, it
					// becomes the view model's owner right away and the state filter is rebuilt.
					if (machineUnits.Count() == 1 && !object.Equals(_viewModel.MachineStatesContainerOwner, machineUnits.First()))
					{
						// Set machine if there is only one on the trainDisplay:
						_viewModel.MachineStatesContainerOwner = machineUnits.First();
						// trigger an update to ensure the twisted perception
						PopulateMachineStatesComboBox();
					}

					// Union drops duplicates and appends the data-entity owners after the sorted
					// configured ones.
					machineUnits = machineUnits.Union(_viewModel.MachineUnitsDataEntities);

					this.BeginInvokeInMainThread(() =>
					{
						// If the combo already holds the same owners, nothing is rebuilt and the
						// current selection stays.
						if (_imageComboBoxEditMachines.Properties.Items.Select(i => i is { } ? (IMachineStatesContainerOwner)i.Value : null).OfType<IMachineStatesContainerOwner>().ToArray().ContentEquals(machineUnits))
						{
							return;
						}

						_imageComboBoxEditMachines.Properties.Items.Clear();

						foreach (var mu in machineUnits)
						{
							var isAvailableContainer = false;

							// An owner is listed only if it has active transient or custom state
							// slots, or, for a MachineTrain, configured machine states or
							// transient state groups.
							if (mu.MachineStatesContainer.TransientMachineStatesSlotCollection.ActiveElements.Any()
								|| mu.MachineStatesContainer.CustomMachineStatesSlotCollection.ActiveElements.Any())
							{
								isAvailableContainer = true;
							}
							else if (mu is MachineTrain mc)
							{
								if (mc.MachineStatesGroup.MachineStates.Any()
									|| mc.MachineStatesGroup.TransientMachineStatesGroups.Any())
								{
									isAvailableContainer = true;
								}
							}

							if (isAvailableContainer)
							{
								var text = mu.Name;
								if (mu is Machine machine)
								{
									// A single machine is labelled with its train name joined by
									// the chart name builder's separator and identifier constants,
									// so the text matches the chart naming.
									text = $"{machine.MachineTrain.Name} {FooChartDataPointsNameBuilder.AXIS_SEPARATOR} {FooChartDataPointsNameBuilder.MACHINE_IDENTIFIER}{FooChartDataPointsNameBuilder.NAME_SEPARATOR} {machine.Name}";
								}

								var item = new ImageComboBoxItem(text, mu);
								var index = _imageComboBoxEditMachines.Properties.Items.Add(item);
								
								// The item whose Id equals the remembered MachineUnitId is
								// selected as soon as it is added.
								if (_viewModel.MachineUnitId.HasValue)
								{
									if (mu.Id.Equals(_viewModel.MachineUnitId))
									{
										_imageComboBoxEditMachines.SelectedIndex = index;
									}
								}
							}
						}					

						// With no listed machine, the combo and count are hidden, the "no
						// machines" label is shown and the state rows are cleared.
						if (_imageComboBoxEditMachines.Properties.Items.Count > 0)
						{
							_imageComboBoxEditMachines.Visible = true;
							_labelControlNoMachinesSelected.Visible = false;
							_labelControlCount.Visible = true;
						}
						else
						{
							_imageComboBoxEditMachines.Visible = false;
							_labelControlNoMachinesSelected.Visible = true;
							_labelControlCount.Visible = false;
							_viewModel.ClearStateInfos();
						}

						// When nothing matched MachineUnitId, the first item is selected, and that
						// selection reaches the view model through the EditValue binding.
						if (_imageComboBoxEditMachines.SelectedIndex == -1 && _imageComboBoxEditMachines.Properties.Items.Count > 0)
						{
							_imageComboBoxEditMachines.SelectedIndex = 0;
						}
						else if (_imageComboBoxEditMachines.Properties.Items.Count == 0 && _binder != null) // Won't be displayed after edit. Is there such a case?
						{
							_imageComboBoxEditMachines.EditValue = null;
						}
						
						SetAdvancedOptionsVisibility();
					});
				}
			}
		}

		/// <summary>
		/// Bold means the filter or period differs from the default. Image index 1 ("More.png") is
		/// shown outside advanced mode and index 0 ("Less.png") inside it, matching the key names
		/// set in the designer.
		/// </summary>
		private void SetMoreOptionsButtonText()
		{
			this.InvokeIfRequired(() =>
			{
				_checkButtonMoreOptions.Font = new System.Drawing.Font(_checkButtonMoreOptions.Font.FontFamily, _checkButtonMoreOptions.Font.Size, IsDefaultConfiguration() ? System.Drawing.FontStyle.Regular : System.Drawing.FontStyle.Bold);
				_checkButtonMoreOptions.Text = !_viewModel.IsConfiguredWithAdvancedMode ? Resources.LiveDataTimeRangeModeUserControl_MoreOptions : Resources.LiveDataTimeRangeModeUserControl_LessOptions;
				_checkButtonMoreOptions.ImageIndex = !_viewModel.IsConfiguredWithAdvancedMode ? 1 : 0;
			});
		}

		/// <summary>
		/// Next appears only when more items remain, Refresh only when an owner is selected, and
		/// the "|" separator only when both are visible.
		/// </summary>
		private void SetBottomButtonsVisibility()
		{
			this.InvokeIfRequired(() =>
			{
				_labelControlNext.Visible = _hasRemainingItems;
				_labelControlRefresh.Visible = _viewModel.MachineStatesContainerOwner is object;
				_labelControlBottomSeparator.Visible = _labelControlNext.Visible && _labelControlRefresh.Visible;
			});
		}

		/// <summary>
		/// The state filter needs a model, advanced mode and a selected owner; the separation line
		/// needs only a model and advanced mode.
		/// </summary>
		private void SetAdvancedOptionsVisibility()
		{
			this.InvokeIfRequired(() =>
			{
				_checkedComboBoxEditMachineStates.Visible = !(_viewModel.Model is null) && _viewModel.IsConfiguredWithAdvancedMode && (_viewModel.MachineStatesContainerOwner is object);
				_labelControlSeparationLine.Visible = !(_viewModel.Model is null) && _viewModel.IsConfiguredWithAdvancedMode;

				SetTimeRangePeriodFieldsVisibility();
			});
		}

		/// <summary>
		/// In advanced mode it shows the radio row, checks the radio that matches the view model's
		/// period and shows that period's fields. Outside advanced mode every time control is
		/// hidden, whatever the period.
		/// </summary>
		private void SetTimeRangePeriodFieldsVisibility()
		{
			this.InvokeIfRequired(() =>
			{
				if (!(_viewModel.Model is null) && _viewModel.IsConfiguredWithAdvancedMode)
				{
					_labelControlTime.Visible = true;
					_checkEditRelativeTime.Visible = true;
					_checkEditAbsoluteTime.Visible = true;
					_checkEditAllTime.Visible = true;

					switch (_viewModel.TimeRangePeriod)
					{
						case TimeRangePeriod.All:
							_checkEditAllTime.Checked = true;

							SetRelativeTimeFieldsVisibility(false);
							SetAbsoluteTimeFieldsVisibility(false);
							// Each return leaves the marshalled lambda once the fields for that
							// period are set.
							return;
						case TimeRangePeriod.Relative:
							_checkEditRelativeTime.Checked = true;

							SetRelativeTimeFieldsVisibility(true);
							SetAbsoluteTimeFieldsVisibility(false);
							return;
						case TimeRangePeriod.Absolute:
							_checkEditAbsoluteTime.Checked = true;

							SetRelativeTimeFieldsVisibility(false);
							SetAbsoluteTimeFieldsVisibility(true);
							return;
						default:
							// Any period other than All, Relative or Absolute throws here.
							throw new NotSupportedException(nameof(_viewModel.TimeRangePeriod));
					}
				}
				else
				{
					_labelControlTime.Visible = false;
					_checkEditRelativeTime.Visible = false;
					_checkEditAbsoluteTime.Visible = false;
					_checkEditAllTime.Visible = false;

					SetRelativeTimeFieldsVisibility(false);
					SetAbsoluteTimeFieldsVisibility(false);
				}
			});
		}

		private void SetRelativeTimeFieldsVisibility(bool visible)
		{
			this.InvokeIfRequired(() =>
			{
				_labelControlRelativeTimeLast.Visible = visible;
				_spinEditRelativeTimeNumber.Visible = visible;
				_imageComboBoxEditRelativeTimeUnit.Visible = visible;
			});
		}

		private void SetAbsoluteTimeFieldsVisibility(bool visible)
		{
			this.InvokeIfRequired(() =>
			{
				_labelControlAbsoluteTimeFrom.Visible = visible;
				_dateEditAbsoluteTimeFrom.Visible = visible;
				_timeEditAbsoluteTimeFrom.Visible = visible;

				_labelControlAbsoluteTimeTo.Visible = visible;
				_dateEditAbsoluteTimeTo.Visible = visible;
				_timeEditAbsoluteTimeTo.Visible = visible;
			});
		}

		/// <summary>
		/// Set maximum number of loaded items in view.
		/// </summary>
		private void SetNumberOfLoadedItems()
		{
			// The remaining-items flag is read before queueing, so the queued UI block and
			// SetBottomButtonsVisibility use the same value.
			_hasRemainingItems = _viewModel.StatesManagerHasRemainingItems();

			this.BeginInvokeInMainThread(() =>
			{
				// RowCount counts the rows the grid view shows after filtering, so hidden states
				// are not included in the total.
				_labelControlCount.Text = string.Format(Resources.TimeRangeModeUserControl_Total, _gridColumnName.View.RowCount);
				_labelControlNext.Text = Resources.TimeRangeModeUserControl_Next;

				SetBottomButtonsVisibility();
			});
		}

		/// <summary>
		/// The selected rows are read on the calling thread and copied to an array before the task
		/// runs; afterwards the view model marks them, the counts update, and RefreshData makes
		/// CustomDrawCell show them bold.
		/// </summary>
		private void SetSelectedStates()
		{
			if (!(_viewModel.Model is null))
			{
				var selectedStates = GetSelectedStates().ToArray();

				this.ExecuteTask(() =>
				{
					_viewModel.SelectedStateItems = selectedStates;
					_viewModel.UpdateSelectedStatesInList();

					SetNumberOfLoadedItems();

					this.BeginInvokeInMainThread(() =>
					{
						_gridViewMachineStates.RefreshData();
					});
				}, _logger, "Set selected line state attributes");
			}
		}

		/// <summary>
		/// Each selected row handle is mapped through its data-source index into StatesInfo. The
		/// result is lazy, so callers copy it with ToArray or ToList. Several rows can be selected
		/// because MultiSelect is on.
		/// </summary>
		private IEnumerable<ILantariaStateItem> GetSelectedStates()
		{
			return _gridViewMachineStates.GetSelectedRows().Select(h => _viewModel.StatesInfo[_gridViewMachineStates.GetDataSourceRowIndex(h)].StateItem);
		}

		/// <summary>
		/// Combines one "Name not equal" term per unchecked state; with B and C unchecked the
		/// criteria is And(Not(Name = B), Not(Name = C)). When nothing is unchecked, the existing
		/// filter is left untouched.
		/// </summary>
		private void FilterGridView()
		{
			this.InvokeIfRequired(() =>
			{
				var notSelectedMachineStates = _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i.CheckState == CheckState.Unchecked).Select(i => i.Value).OfType<MachineStateListBoxItem>().Select(i => i.Condition);

				if (notSelectedMachineStates.Any())
				{
					_gridColumnName.View.ActiveFilterCriteria = CriteriaOperator.And(notSelectedMachineStates.Select(n => (CriteriaOperator)new NotOperator(new BinaryOperator(nameof(IConfigurationNode.Name), n.Name))));
				}
			});
		}

		/// <summary>
		/// <para>- Check that from date is set to bigger or equals to:</para>
		/// <para>- 12:30 PM 6/1/2015 for from and 07:30 AM 6/1/2015 for to</para>
		/// <para>- AND</para>
		/// <para>- Check that from date is set to bigger or equals to:</para>
		/// <para>- 12:30 PM 6/2/2015 for from and 07:30 AM 6/1/2015 for to.</para>
		/// </summary>
		private void CheckAbsoluteTimeErrors()
		{
			// Runs only in absolute mode. When From >= To, a From date later than the To date
			// flags the date editors; otherwise the time editors are flagged. For example, 10:00
			// to 09:00 on the same day marks the times, and equal From and To also count as an
			// error.
			this.InvokeIfRequired(() =>
			{
				if (_viewModel.TimeRangePeriod == TimeRangePeriod.Absolute)
				{
					_dateEditAbsoluteTimeFromErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date > _binder.AbsoluteToTime.Date
						? Resources.TimeRangeUserControl_FromDateBiggerThanToDate
						: string.Empty;
					_dateEditAbsoluteTimeFrom.ErrorText = _dateEditAbsoluteTimeFromErrorText;
					_dateEditAbsoluteTimeToErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date > _binder.AbsoluteToTime.Date
						? Resources.TimeRangeUserControl_ToDateSmallerThanFromDate
						: string.Empty;
					_dateEditAbsoluteTimeTo.ErrorText = _dateEditAbsoluteTimeToErrorText;

					_timeEditAbsoluteTimeFromErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date <= _binder.AbsoluteToTime.Date
						? Resources.TimeRangeUserControl_FromTimeBiggerThanToTime
						: string.Empty;
					_timeEditAbsoluteTimeFrom.ErrorText = _timeEditAbsoluteTimeFromErrorText;
					_timeEditAbsoluteTimeToErrorText = _binder.AbsoluteFromTime >= _binder.AbsoluteToTime && _binder.AbsoluteFromTime.Date <= _binder.AbsoluteToTime.Date
						? Resources.TimeRangeUserControl_ToTimeSmallerThanFromTime
						: string.Empty;
					_timeEditAbsoluteTimeTo.ErrorText = _timeEditAbsoluteTimeToErrorText;
				}
			});
		}

		/// <summary>
		/// The cancel button and loading label show, and the grid is disabled, only while loading
		/// and not cancelling; (true, true) gives the idle look at once, before the cancel request
		/// completes.
		/// </summary>
		private void UpdateControlState(bool dataLoading, bool isCancelling = false)
		{
			this.InvokeIfRequired(() =>
			{
				var cancellingLoadingItemsVisible = dataLoading && !isCancelling;

				_simpleButtonCancel.Visible = cancellingLoadingItemsVisible;
				_labelControlLoading.Visible = cancellingLoadingItemsVisible;
				_gridControlMachineStates.Enabled = !cancellingLoadingItemsVisible;
			});
		}

		#endregion

		#region Event handlers

		/// <summary>
		/// The UI is reset before the cancel request is sent, so the cancel button cannot be
		/// pressed twice while the request runs.
		/// </summary>
		private void OnSimpleButtonCancelClick(object sender, EventArgs e)
		{
			UpdateControlState(true, true);

			_simpleButtonCancel.ExecuteTask(() =>
			{
				_viewModel.DataManagerCancelRunningFilter();
			}, _logger, "Cancel running filter", true);
		}

		/// <summary>
		/// Bolds every cell of a row whose state item is among SelectedStateItemsInformation;
		/// exceptions are only logged at debug level so cell painting goes on.
		/// </summary>
		private void OnGridViewMachineStatesCustomDrawCell(object sender, RowCellCustomDrawEventArgs e)
		{
			try
			{
				if (!(_viewModel.Model is null))
				{
					int dataSourceRowIndex = _gridViewMachineStates.GetDataSourceRowIndex(e.RowHandle);
					
					if (_viewModel.SelectedStateItemsInformation.Any(s => s.Is(_viewModel.StatesInfo[dataSourceRowIndex].StateItem)))
					{
						e.Appearance.Font = new System.Drawing.Font(e.Appearance.Font, System.Drawing.FontStyle.Bold);
					}
				}
			}
			catch (Exception ex)
			{
				_logger.Debug(ex, "Error in OnGridViewMachineStatesCustomDrawCell");
			}
		}

		/// <summary>
		/// Paints the empty grid white and centres either a loading message or a hint. Vertical
		/// start = top + (height - sum of line heights) / 2; for example, a height of 158 with two
		/// 15-pixel lines starts 64 pixels down.
		/// </summary>
		private void OnGridViewMachineStatesCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
		{
			System.Drawing.Font font = new System.Drawing.Font(_gridControlMachineStates.Font.FontFamily, _gridControlMachineStates.Font.Size * 1.5f, _gridControlMachineStates.Font.Style);

			e.Graphics.FillRectangle(new System.Drawing.SolidBrush(System.Drawing.Color.White), e.Bounds);

			if (_viewModel.IsLoadingData)
			{
				var textInfo = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_LoadingStates, font);
				var startPointVertical = e.Bounds.Y + ((e.Bounds.Height - textInfo.Height) / 2);
				e.Graphics.DrawString(Resources.TimeRangeModeUserControl_LoadingStates, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo.Width) / 2), startPointVertical);
			}
			else
			{
				// The hint is drawn only once the binder exists, and only this branch sets
				// e.Handled.
				if (!(_binder is null))
				{
					// The following messages are managed under specific conditions.
					if (!(_viewModel.MachineStatesContainerOwner is null))
					{
						var textInfo1 = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_NoMatchesFound, font);
						var textInfo2 = e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_CheckFilterCriteria, font);

						var startPointVertical = e.Bounds.Y + ((e.Bounds.Height - textInfo1.Height - textInfo2.Height) / 2);

						e.Graphics.DrawString(Resources.TimeRangeModeUserControl_NoMatchesFound, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo1.Width) / 2), startPointVertical);
						e.Graphics.DrawString(Resources.TimeRangeModeUserControl_CheckFilterCriteria, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo2.Width) / 2), startPointVertical + textInfo1.Height);
					}
					else // Display the complete message only if there is no machine at all or no machine selected.
					{
						// An empty resource line is measured as a zero size and is not drawn, so
						// the remaining lines stay centred without a gap.
						var textInfo1 = !string.Empty.Equals(Resources.TimeRangeModeUserControl_SelectMachineLine1) ? e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_SelectMachineLine1, font) : new System.Drawing.SizeF();
						var textInfo2 = !string.Empty.Equals(Resources.TimeRangeModeUserControl_SelectMachineLine2) ? e.Graphics.MeasureString(Resources.TimeRangeModeUserControl_SelectMachineLine2, font) : new System.Drawing.SizeF();
						var textInfo3 = !string.Empty.Equals(Resources.MachineStatesTimeRangeModeUserControl_SelectMachineLine3) ? e.Graphics.MeasureString(Resources.MachineStatesTimeRangeModeUserControl_SelectMachineLine3, font) : new System.Drawing.SizeF();

						var startPointVertical = e.Bounds.Y + ((e.Bounds.Height - textInfo1.Height - textInfo2.Height - textInfo3.Height) / 2);

						if (!string.Empty.Equals(Resources.TimeRangeModeUserControl_SelectMachineLine1))
						{
							e.Graphics.DrawString(Resources.TimeRangeModeUserControl_SelectMachineLine1, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo1.Width) / 2), startPointVertical);
						}

						if (!string.Empty.Equals(Resources.TimeRangeModeUserControl_SelectMachineLine2))
						{
							e.Graphics.DrawString(Resources.TimeRangeModeUserControl_SelectMachineLine2, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo2.Width) / 2), startPointVertical + textInfo1.Height);
						}

						if (!string.Empty.Equals(Resources.MachineStatesTimeRangeModeUserControl_SelectMachineLine3))
						{
							e.Graphics.DrawString(Resources.MachineStatesTimeRangeModeUserControl_SelectMachineLine3, font, new System.Drawing.SolidBrush(_defaultGreyItemForeColor), e.Bounds.X + ((e.Bounds.Width - textInfo3.Width) / 2), startPointVertical + textInfo1.Height + textInfo2.Height);
						}
					}

					e.Handled = true; // allows to set the text of the grid.
				}
			}
		}

		/// <summary>
		/// Drops StatesInfo entries that are no longer in the manager's collection, then asks for
		/// 100 items after the last one; for example, 250 remaining rows give NumberOfItemsToLoad =
		/// 350.
		/// </summary>
		private void OnLabelControlNextClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Next button in machine states time range mode clicked.", "The next elements are added to the view.");

			var stateItems = _viewModel.StatesManagerItemCollection.StateItems;
			var lastStateItem = stateItems.Last();

			if (!(lastStateItem is null))
			{
				_viewModel.RemoveStateInfos(_viewModel.StatesInfo.Where(stateInfo => !stateItems.Any(stateInfo.Is)).ToArray());

				var numberOfItemsToLoad = _viewModel.StatesInfo.Count + 100;

				this.ExecuteTask(() =>
				{
					_viewModel.NumberOfItemsToLoad = numberOfItemsToLoad;
					_viewModel.StatesManagerLoadNextItems(lastStateItem, 100);
				}, _logger, "Load next items");
			}
		}

		/// <summary>
		/// Only the radio that became checked sets the view model's period; the CheckedChanged from
		/// the radio being unchecked returns early, so a switch applies the period once.
		/// </summary>
		private void OnTimeRangePeriodChanged(object sender, EventArgs e)
		{
			var checkEdit = sender as CheckEdit;
			UserActionLogger.Log("One of the time range check edit is clicked.", "{0} to {1}", (checkEdit is null) ? string.Empty : checkEdit.Text, (checkEdit is null) ? CheckState.Indeterminate : checkEdit.CheckState);

			this.ExecuteTask(() =>
			{
				if (sender == _checkEditAllTime && _checkEditAllTime.Checked)
				{
					_viewModel.SetTimeRangePeriod(TimeRangePeriod.All);
				}
				else if (sender == _checkEditRelativeTime && _checkEditRelativeTime.Checked)
				{
					_viewModel.SetTimeRangePeriod(TimeRangePeriod.Relative);
				}
				else if (sender == _checkEditAbsoluteTime && _checkEditAbsoluteTime.Checked)
				{
					_viewModel.SetTimeRangePeriod(TimeRangePeriod.Absolute);
				}
				else
				{
					return;
				}

				SetTimeRangePeriodFieldsVisibility();
				SetMoreOptionsButtonText();
			}, _logger, "Set time range period");
		}

		/// <summary>
		/// Rejects values above the spin edit's MaxValue (100000 from the designer); for example,
		/// 150000 is cancelled and the old value is restored.
		/// </summary>
		private void OnSpinEditRelativeTimeNumberEditValueChanging(object sender, ChangingEventArgs e)
		{
			UserActionLogger.Log("Changing of the value of the number part of the relative time.", "{0} to {1}", e.OldValue, e.NewValue);

			if (int.Parse(e.NewValue.ToString()) > ((SpinEdit)sender).Properties.MaxValue)
			{
				e.Cancel = true;
				e.NewValue = e.OldValue;
			}
		}

		/// <summary>
		/// Flips advanced mode on each CheckedChanged without reading the button's own checked
		/// state, and only when the machine-states time range model exists.
		/// </summary>
		private void OnCheckButtonMoreOptionsCheckedChanged(object sender, EventArgs e)
		{
			UserActionLogger.Log("More options/Fewer Options check button is clicked.", "");

			this.ExecuteTask(() =>
			{
				if (!(_viewModel.Model?.HistoricalDataMachineStatesTimeRangeModel is null))
				{
					_viewModel.IsConfiguredWithAdvancedMode = !_viewModel.IsConfiguredWithAdvancedMode;
					UpdateAdvancedOptionsAndMoreOptionButtonGui();
				}
			}, _logger, "More options / fewer options check button clicked");
		}
		/// <summary>
		/// The active filter is cleared first, so FilterGridView rebuilds it from the current
		/// unchecked set, and the grid stays unfiltered when every state is checked again.
		/// </summary>
		private void OnCheckedComboBoxEditMachineStatesEditValueChanged(object sender, EventArgs eventArgs)
		{
			UserActionLogger.Log("Machine state dropdown checkbox list is modified.", "{0}", string.Join(" | ", _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i.CheckState == CheckState.Unchecked).Select(el => el.Value)));

			_gridColumnName.View.ActiveFilter.Clear();

			// Ids are read from the combo before the task runs, then stored as
			// UnselectedMachineOperationConditionIds so later rebuilds keep them unchecked.
			var unselectedMachineStatesIds = _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i.CheckState == CheckState.Unchecked).Select(i => i.Value).OfType<MachineStateListBoxItem>().Select(i => i.Condition.Id).ToArray();

			this.ExecuteTask(() =>
			{
				_viewModel.UnselectedMachineOperationConditionIds = unselectedMachineStatesIds;

				FilterGridView();
				SetNumberOfLoadedItems();
				SetMoreOptionsButtonText(); // not optimal position of code. Would be better to evaluate the trigger.
			}, _logger, "Update unselected machine operation conditions");
		}

		/// <summary>
		/// Logs name, begin time and duration of each selected state; the duration is taken from
		/// the difference of the UTC end and begin values, so both ends use the same reference.
		/// </summary>
		private void OnGridViewMachineStatesDoubleClick(object sender, EventArgs eventArgs)
		{
			var states = GetSelectedStates().Select(si => $"{si.Configuration.Name}{NAME_SEPARATOR}{si.TimeStampBegin}{NAME_SEPARATOR}{MachineStateInfo.GetDuration(si.TimeStampEnd.ToUniversalTime() - si.TimeStampBegin.ToUniversalTime())}");

			UserActionLogger.Log("Double clicking on states grid.", "{0}", string.Join(ApplicationLogger.PROPERTIES_SEPARATOR, states));

			SetSelectedStates();
		}

		/// <summary>
		/// Only Return is handled; it logs the same data as a double-click, joined with ", ", and
		/// pushes the selection.
		/// </summary>
		private void OnGridViewMachineStatesKeyDown(object sender, KeyEventArgs keyEventArgs)
		{
			if (keyEventArgs.KeyCode == Keys.Return)
			{
				var states = GetSelectedStates().Select(si => $"{si.Configuration.Name}{NAME_SEPARATOR}{si.TimeStampBegin}{NAME_SEPARATOR}{MachineStateInfo.GetDuration(si.TimeStampEnd.ToUniversalTime() - si.TimeStampBegin.ToUniversalTime())}");

				UserActionLogger.Log("Pressing enter key on states grid.", "{0}", string.Join(", ", states));

				SetSelectedStates();
			}
		}

		/// <summary>
		/// Builds the grid context menu. Refresh comes first; when a row was hit, Hide for that
		/// row's state and Convert follow; then there is one Show item per unchecked state. The
		/// first item after Refresh starts a new group.
		/// </summary>
		private void OnGridViewMachineStatesPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
		{
			UserActionLogger.Log("Mouse right button click on states grid.", "");

			ILantariaStateItem lantariaStateItem = null;

			if (e.HitInfo.HitTest != GridHitTest.EmptyRow)
			{
				int dataSourceRowIndex = _gridViewMachineStates.GetDataSourceRowIndex(e.HitInfo.RowHandle);

				// The row under the mouse is used only when its data-source index is within
				// StatesInfo; otherwise the row-specific items are left out.
				if (dataSourceRowIndex >= 0 && _viewModel.StatesInfo.Count > dataSourceRowIndex)
				{
					lantariaStateItem = _viewModel.StatesInfo[dataSourceRowIndex].StateItem;
				}
			}

			if (e.Menu is null)
			{
				e.Menu = new GridViewMenu(_gridViewMachineStates);
			}

			e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Resources.TimeRangeModeUserControl_Refresh, OnRefreshPopupMenuItemClick));

			var openNewBeginGroup = true;

			if (!(lantariaStateItem is null))
			{
				// hide current machine state
				var hideMenuItem = new DevExpress.Utils.Menu.DXMenuItem(string.Format(Resources.TimeRangeModeUserControl_Hide, lantariaStateItem.Configuration.Name), OnHidePopupMenuItemClick)
				{
					BeginGroup = true,
					Tag = lantariaStateItem.Configuration,
				};

				hideMenuItem.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Hide;
				e.Menu.Items.Add(hideMenuItem);

				// Convert uses every selected row, not only the row under the mouse.
				e.Menu.Items.Add(new DevExpress.Utils.Menu.DXMenuItem(Resources.TimeRangeModeUserControl_ConvertToCustomHistorical, OnConvertToCustomHistoricalPopupMenuItemClick));

				openNewBeginGroup = false;
			}

			// show different non filtered machine conditions
			var notSelectedMachineStates = _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i.CheckState == CheckState.Unchecked).Select(i => i.Value).OfType<MachineStateListBoxItem>();

			foreach (var notSelectedMachineState in notSelectedMachineStates)
			{
				var showMenuItem = new DevExpress.Utils.Menu.DXMenuItem(string.Format(Resources.TimeRangeModeUserControl_Show, notSelectedMachineState.Condition.Name), OnShowPopupMenuItemClick)
				{
					BeginGroup = openNewBeginGroup,
					Tag = notSelectedMachineState.Condition,
				};

				showMenuItem.Appearance.TextOptions.HotkeyPrefix = DevExpress.Utils.HKeyPrefix.Hide;
				e.Menu.Items.Add(showMenuItem);

				openNewBeginGroup = false;
			}
		}

		/// <summary>
		/// Both this menu item and the Refresh link call RefreshStates.
		/// </summary>
		private void OnRefreshPopupMenuItemClick(object sender, EventArgs eventArgs)
		{
			UserActionLogger.Log("Machine states grid popup menu item Refresh clicked.", "");

			_viewModel.RefreshStates();
		}

		/// <summary>
		/// The menu item's Tag holds the state configuration; the first filter item with the same
		/// name is unchecked, which hides that state from the grid.
		/// </summary>
		private void OnHidePopupMenuItemClick(object sender, EventArgs eventArgs)
		{
			var menuItem = sender as DevExpress.Utils.Menu.DXMenuItem;

			if (menuItem?.Tag is IMachineState)
			{
				UserActionLogger.Log("Machine states grid popup menu item Hide clicked.", "{0}", menuItem.Caption);

				// The Hide part of the menu item has to match the configured machine state item name.
				var machineStateItem = _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i is object).Select(i => i.Value).OfType<MachineStateListBoxItem>().FirstOrDefault(m => m.Condition.Name == ((ILantariaStateEntity)menuItem.Tag).Name);

				if (!(machineStateItem is null))
				{
					_checkedComboBoxEditMachineStates.Properties.Items[machineStateItem].CheckState = CheckState.Unchecked;
				}
			}
		}

		/// <summary>
		/// Same lookup as Hide, but the matching filter item is checked again so the state
		/// reappears.
		/// </summary>
		private void OnShowPopupMenuItemClick(object sender, EventArgs eventArgs)
		{
			var menuItem = sender as DevExpress.Utils.Menu.DXMenuItem;

			if (menuItem?.Tag is IMachineState)
			{
				UserActionLogger.Log("Machine states grid popup menu item Show clicked.", "{0}", menuItem.Caption);

				// The Show part of the menu item has to match the configured machine state item name.
				var machineStateItem = _checkedComboBoxEditMachineStates.Properties.Items.Where(i => i is object).Select(i => i.Value).OfType<MachineStateListBoxItem>().FirstOrDefault(m => m.Condition.Name == ((ILantariaStateEntity)menuItem.Tag).Name);

				if (!(machineStateItem is null))
				{
					_checkedComboBoxEditMachineStates.Properties.Items[machineStateItem].CheckState = CheckState.Checked;
				}
			}
		}

		/// <summary>
		/// The selected state items are copied before the task so the conversion works on a fixed
		/// list.
		/// </summary>
		private void OnConvertToCustomHistoricalPopupMenuItemClick(object sender, EventArgs eventArgs)
		{
			UserActionLogger.Log("Convert to custom historical menu item clicked.", "");
			var statesItems = _gridViewMachineStates.GetSelectedRows().Select(rh => _viewModel.StatesInfo[_gridViewMachineStates.GetDataSourceRowIndex(rh)].StateItem).ToList();

			this.ExecuteTask(() =>
			{
				_viewModel.ConvertStatesToCustomHistorical(statesItems);
			}, _logger, "Convert states To custom historical data");
		}

		/// <summary>
		/// Only a pointer over a row cell gets a tooltip; the cell info uses the row handle and
		/// column, and the text shows from, to and duration, which may contain HTML because
		/// AllowHtmlText is set.
		/// </summary>
		private void OnToolTipControllerGetActiveObjectInfo(object sender, ToolTipControllerGetActiveObjectInfoEventArgs e)
		{
			var hitInfo = _gridViewMachineStates.CalcHitInfo(e.ControlMousePosition);
			if (hitInfo.InRowCell)
			{
                var machineStateInfo = new MachineStateInfo(_viewModel.StatesInfo[_gridViewMachineStates.GetDataSourceRowIndex(hitInfo.RowHandle)].StateItem);
                var textToolTip = string.Format(Resources.TimeRangeModeUserControl_StateToolTip, machineStateInfo.From, machineStateInfo.To, machineStateInfo.DurationDescription);

                var toolTipInfo = new ToolTipControlInfo(new CellToolTipInfo(hitInfo.RowHandle, hitInfo.Column, "test"), textToolTip);
				e.Info = toolTipInfo;
			}
		}

		/// <summary>
		/// The Validating handlers reapply the error text cached by CheckAbsoluteTimeErrors and log
		/// the edited text.
		/// </summary>
		private void OnDateEditAbsoluteTimeFromValidating(object sender, CancelEventArgs e)
		{
			UserActionLogger.Log("Validating(DateEdit) of from absolute time.", "{0}", sender is DateEdit ? ((DateEdit)sender).Text : string.Empty);
			_dateEditAbsoluteTimeFrom.ErrorText = _dateEditAbsoluteTimeFromErrorText;
		}

		private void OnDateEditAbsoluteTimeToValidating(object sender, CancelEventArgs e)
		{
			UserActionLogger.Log("Validating(DateEdit) of to absolute time.", "{0}", sender is DateEdit ? ((DateEdit)sender).Text : string.Empty);
			_dateEditAbsoluteTimeTo.ErrorText = _dateEditAbsoluteTimeToErrorText;
		}

		private void OnTimeEditAbsoluteTimeFromValidating(object sender, CancelEventArgs e)
		{
			UserActionLogger.Log("Validating(TimeEdit) of from absolute time.", "{0}", sender is TimeEdit ? ((TimeEdit)sender).Text : string.Empty);
			_timeEditAbsoluteTimeFrom.ErrorText = _timeEditAbsoluteTimeFromErrorText;
		}

		private void OnTimeEditAbsoluteTimeToValidating(object sender, CancelEventArgs e)
		{
			UserActionLogger.Log("Validating(TimeEdit) of to absolute time.", "{0}", sender is TimeEdit ? ((TimeEdit)sender).Text : string.Empty);
			_timeEditAbsoluteTimeTo.ErrorText = _timeEditAbsoluteTimeToErrorText;
		}

		/// <summary>
		/// Empties the context menu of the date and time editors, so they show no menu entries.
		/// </summary>
		private void OnBeforeShowMenu(object sender, BeforeShowMenuEventArgs e)
		{
			e.Menu?.Items?.Clear();
		}

		private void OnLabelControlRefreshClick(object sender, EventArgs e)
		{
			UserActionLogger.Log("Machine states refresh button clicked.", "");
			_viewModel.RefreshStates();
		}

		#endregion

		#region Manager/Model event handlers

		/// <summary>
		/// Loading started: the cancel button and loading label appear and the grid is disabled.
		/// </summary>
		private void OnDataManagerBeginLoadingItems(DataManager sender, System.EventArgs args)
		{
			UpdateControlState(true);
		}

		private void OnDataManagerLoadItemsFinished(DataManager sender, System.EventArgs args)
		{
			UpdateControlState(false);
		}

		/// <summary>
		/// Added or removed data entities change MachineUnitsDataEntities, which is part of the
		/// machine list, so the combo is rebuilt.
		/// </summary>
		private void OnDataManagerEntitiesRemoved(DataManager sender, EventArgs<IEnumerable<IDataEntity>> args)
		{
			PopulateMachinesComboBox();
		}

		private void OnDataManagerEntitiesAdded(DataManager sender, EventArgs<IEnumerable<IDataEntity>> args)
		{
			PopulateMachinesComboBox();
		}

		/// <summary>
		/// Unlike the other rebuild triggers, this one runs through ExecuteTask, so exceptions are
		/// handled with the given logger and description.
		/// </summary>
		private void OnDataManagerConfigurationChanged(DataManager sender, EventArgs args)
		{
			this.ExecuteTask(() => { PopulateMachinesComboBox(); }, _logger, "Populate machines");
		}

		/// <summary>
		/// Updates the count and Next link first, then queues a grid repaint.
		/// </summary>
		private void OnStatesManagerLoadItemsFinished(MachineStatesTimeRangeModeManager sender, EventArgs args)
		{
			SetNumberOfLoadedItems();

			this.BeginInvokeInMainThread(() =>
			{
				_gridControlMachineStates.Refresh();
			});
		}

		/// <summary>
		/// Repainting lets the empty-grid area switch to the loading message while IsLoadingData is
		/// set.
		/// </summary>
		private void OnStatesManagerLoadItemsStarted(MachineStatesTimeRangeModeManager sender, EventArgs args)
		{
			this.InvokeIfRequired(() =>
			{
				_gridControlMachineStates.Refresh();
			});
		}

		private void OnStatesManagerItemCollectionItemsAdded(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
			this.InvokeIfRequired(() =>
			{
				_gridViewMachineStates.BestFitColumns();
			});
		}

		/// <summary>
		/// Logs a warning for each updated item whose identifier has no entry in StatesInfo, then
		/// refits the columns.
		/// </summary>
		private void OnStatesManagerItemCollectionItemsUpdated(StateItemCollection stateItemCollection, ItemsEventArgs<ILantariaStateItem> args)
		{
			this.InvokeIfRequired(() =>
			{
				foreach (ILantariaStateItem stateItem in args.Items)
				{
					if (_viewModel.StatesInfo.FirstOrDefault(si => si.StateItem.Identifier.Equals(stateItem.Identifier)) is null)
					{
						_logger.Warning("StatesInfo should contain StateItem with Guid");
					}
				}

				_gridViewMachineStates.BestFitColumns();
			});
		}

		#endregion

		#region ConfigurationTreeModelsProvider event handler

		private void OnConfigurationTreeModelsMachinesProviderMachineUnitsSelectionChanged(object sender, EventArgs<IEnumerable<IMachineStatesContainerOwner>> args)
		{
			PopulateMachinesComboBox();
		}

		#endregion

		#region TimestampTimeZoneReferenceManager event handlers

		/// <summary>
		/// The binder raises its from and to change events so the bound editors read the times
		/// again in the new zone, and the grid re-reads its displayed values.
		/// </summary>
		private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, System.EventArgs eventArgs)
		{
			_binder.RefreshAbsoluteFromTime();
			_binder.RefreshAbsoluteToTime();
			_gridViewMachineStates.RefreshData();
		}

		#endregion

		#region TimeCriterionBinder event handlers

		private void OnBinderAbsoluteToTimeChanged(object sender, System.EventArgs args)
		{
			CheckAbsoluteTimeErrors();
		}

		private void OnBinderAbsoluteFromTimeChanged(object sender, System.EventArgs args)
		{
			CheckAbsoluteTimeErrors();
		}

		/// <summary>
		/// The filter list is rebuilt for the new machine, and the option visibility then follows
		/// whether an owner is set.
		/// </summary>
		private void OnBinderMachineUnitChanged(object sender, System.EventArgs args)
		{
			PopulateMachineStatesComboBox();
			SetAdvancedOptionsVisibility();
		}

		#endregion

		#region Designer methods

		/// <summary>
		/// Builds the layout: a five-row main table holding the selection row, the options, the
		/// grid (which takes the spare height), the bottom links and the information label. It also
		/// hooks the designer-wired events. The three period radios share RadioGroupIndex 0, so
		/// only one can be checked.
		/// </summary>
		private void InitializeComponent()
		{
			this.components = new System.ComponentModel.Container();
			System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MachineStatesTimeRangeModeUserControl));
			this._tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
			this._labelControlInformation = new DevExpress.XtraEditors.LabelControl();
			this._selectionTableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this._checkButtonMoreOptions = new DevExpress.XtraEditors.CheckButton();
			this._imageCollection = new DevExpress.Utils.ImageCollection(this.components);
			this._labelControlNoMachinesSelected = new DevExpress.XtraEditors.LabelControl();
			this._imageComboBoxEditMachines = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this._gridControlMachineStates = new DevExpress.XtraGrid.GridControl();
			this._gridViewMachineStates = new DevExpress.XtraGrid.Views.Grid.GridView();
			this._gridColumnColor = new DevExpress.XtraGrid.Columns.GridColumn();
			this._repositoryItemColorPickEdit = new DevExpress.XtraEditors.Repository.RepositoryItemColorPickEdit();
			this._gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridColumnFrom = new DevExpress.XtraGrid.Columns.GridColumn();
			this._gridColumnDuration = new DevExpress.XtraGrid.Columns.GridColumn();
			this._toolTipController = new DevExpress.Utils.ToolTipController(this.components);
			this._tableLayoutPanelOptions = new System.Windows.Forms.TableLayoutPanel();
			this._tableLayoutPanelAbsoluteTime = new System.Windows.Forms.TableLayoutPanel();
			this._imageComboBoxEditRelativeTimeUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
			this._spinEditRelativeTimeNumber = new DevExpress.XtraEditors.SpinEdit();
			this._timeEditAbsoluteTimeTo = new DevExpress.XtraEditors.TimeEdit();
			this._labelControlRelativeTimeLast = new DevExpress.XtraEditors.LabelControl();
			this._dateEditAbsoluteTimeTo = new DevExpress.XtraEditors.DateEdit();
			this._labelControlAbsoluteTimeTo = new DevExpress.XtraEditors.LabelControl();
			this._labelControlAbsoluteTimeFrom = new DevExpress.XtraEditors.LabelControl();
			this._dateEditAbsoluteTimeFrom = new DevExpress.XtraEditors.DateEdit();
			this._timeEditAbsoluteTimeFrom = new DevExpress.XtraEditors.TimeEdit();
			this._tableLayoutPanelTimeConfiguration = new System.Windows.Forms.TableLayoutPanel();
			this._checkEditAllTime = new DevExpress.XtraEditors.CheckEdit();
			this._checkEditAbsoluteTime = new DevExpress.XtraEditors.CheckEdit();
			this._labelControlTime = new DevExpress.XtraEditors.LabelControl();
			this._checkEditRelativeTime = new DevExpress.XtraEditors.CheckEdit();
			this._labelControlSeparationLine = new DevExpress.XtraEditors.LabelControl();
			this._checkedComboBoxEditMachineStates = new DevExpress.XtraEditors.CheckedComboBoxEdit();
			this._tableLayoutPanelCancel = new System.Windows.Forms.TableLayoutPanel();
			this._labelControlLoading = new DevExpress.XtraEditors.LabelControl();
			this._simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
			this._tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
			this._labelControlRefresh = new DevExpress.XtraEditors.LabelControl();
			this._labelControlCount = new DevExpress.XtraEditors.LabelControl();
			this._labelControlNext = new DevExpress.XtraEditors.LabelControl();
			this._labelControlBottomSeparator = new DevExpress.XtraEditors.LabelControl();
			this._tableLayoutPanelMain.SuspendLayout();
			this._selectionTableLayoutPanelOptions.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._imageCollection)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._imageComboBoxEditMachines.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridControlMachineStates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._gridViewMachineStates)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._repositoryItemColorPickEdit)).BeginInit();
			this._tableLayoutPanelOptions.SuspendLayout();
			this._tableLayoutPanelAbsoluteTime.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._imageComboBoxEditRelativeTimeUnit.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._spinEditRelativeTimeNumber.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._timeEditAbsoluteTimeTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeTo.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeFrom.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._timeEditAbsoluteTimeFrom.Properties)).BeginInit();
			this._tableLayoutPanelTimeConfiguration.SuspendLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAllTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAbsoluteTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditRelativeTime.Properties)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this._checkedComboBoxEditMachineStates.Properties)).BeginInit();
			this._tableLayoutPanelCancel.SuspendLayout();
			this._tableLayoutPanelBottom.SuspendLayout();
			this.SuspendLayout();
			// 
			// _tableLayoutPanelMain
			// 
			this._tableLayoutPanelMain.ColumnCount = 1;
			this._tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelMain.Controls.Add(this._labelControlInformation, 0, 4);
			this._tableLayoutPanelMain.Controls.Add(this._selectionTableLayoutPanelOptions, 0, 0);
			this._tableLayoutPanelMain.Controls.Add(this._gridControlMachineStates, 0, 2);
			this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelOptions, 0, 1);
			this._tableLayoutPanelMain.Controls.Add(this._tableLayoutPanelBottom, 0, 3);
			this._tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
			this._tableLayoutPanelMain.Name = "_tableLayoutPanelMain";
			this._tableLayoutPanelMain.RowCount = 5;
			this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelMain.Size = new System.Drawing.Size(403, 455);
			this._tableLayoutPanelMain.TabIndex = 0;
			// 
			// _labelControlInformation
			// 
			this._labelControlInformation.Appearance.Font = new System.Drawing.Font("Segoe UI", 12.37F);
			this._labelControlInformation.Appearance.ForeColor = System.Drawing.Color.Gray;
			this._labelControlInformation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
			this._labelControlInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
			this._labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
			this._labelControlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelControlInformation.Location = new System.Drawing.Point(3, 395);
			this._labelControlInformation.Name = "_labelControlInformation";
			this._labelControlInformation.Size = new System.Drawing.Size(397, 57);
			this._labelControlInformation.TabIndex = 12;
			this._labelControlInformation.Text = "_labelControlInformation";
			// 
			// _selectionTableLayoutPanelOptions
			// 
			this._selectionTableLayoutPanelOptions.AutoSize = true;
			this._selectionTableLayoutPanelOptions.ColumnCount = 3;
			this._selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._selectionTableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._selectionTableLayoutPanelOptions.Controls.Add(this._checkButtonMoreOptions, 2, 0);
			this._selectionTableLayoutPanelOptions.Controls.Add(this._labelControlNoMachinesSelected, 0, 0);
			this._selectionTableLayoutPanelOptions.Controls.Add(this._imageComboBoxEditMachines, 1, 0);
			this._selectionTableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this._selectionTableLayoutPanelOptions.Location = new System.Drawing.Point(0, 0);
			this._selectionTableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
			this._selectionTableLayoutPanelOptions.Name = "_selectionTableLayoutPanelOptions";
			this._selectionTableLayoutPanelOptions.RowCount = 2;
			this._selectionTableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._selectionTableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._selectionTableLayoutPanelOptions.Size = new System.Drawing.Size(403, 26);
			this._selectionTableLayoutPanelOptions.TabIndex = 3;
			// 
			// _checkButtonMoreOptions
			// 
			this._checkButtonMoreOptions.Anchor = (System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right);
			this._checkButtonMoreOptions.ImageIndex = 1;
			this._checkButtonMoreOptions.ImageList = this._imageCollection;
			this._checkButtonMoreOptions.ImageLocation = DevExpress.XtraEditors.Controls.ImageLocation.MiddleRight;
			this._checkButtonMoreOptions.Location = new System.Drawing.Point(290, 3);
			this._checkButtonMoreOptions.Name = "_checkButtonMoreOptions";
			this._checkButtonMoreOptions.Size = new System.Drawing.Size(110, 20);
			this._checkButtonMoreOptions.TabIndex = 3;
			this._checkButtonMoreOptions.Text = "_checkButtonMoreOptions";
			this._checkButtonMoreOptions.CheckedChanged += new System.EventHandler(this.OnCheckButtonMoreOptionsCheckedChanged);
			// 
			// _imageCollection
			// 
			this._imageCollection.ImageStream = ((DevExpress.Utils.ImageCollectionStreamer)(resources.GetObject("_imageCollection.ImageStream")));
			this._imageCollection.Images.SetKeyName(0, "Less.png");
			this._imageCollection.Images.SetKeyName(1, "More.png");
			// 
			// _labelControlNoMachinesSelected
			// 
			this._labelControlNoMachinesSelected.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlNoMachinesSelected.Enabled = false;
			this._labelControlNoMachinesSelected.Location = new System.Drawing.Point(3, 6);
			this._labelControlNoMachinesSelected.Name = "_labelControlNoMachinesSelected";
			this._labelControlNoMachinesSelected.Size = new System.Drawing.Size(98, 13);
			this._labelControlNoMachinesSelected.TabIndex = 1;
			this._labelControlNoMachinesSelected.Text = "_noMachinesSelected";
			// 
			// _imageComboBoxEditMachines
			// 
			this._imageComboBoxEditMachines.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageComboBoxEditMachines.Location = new System.Drawing.Point(107, 3);
			this._imageComboBoxEditMachines.Name = "_imageComboBoxEditMachines";
			this._imageComboBoxEditMachines.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._imageComboBoxEditMachines.Size = new System.Drawing.Size(177, 20);
			this._imageComboBoxEditMachines.TabIndex = 2;
			// 
			// _gridControlMachineStates
			// 
			this._gridControlMachineStates.Dock = System.Windows.Forms.DockStyle.Fill;
			this._gridControlMachineStates.Location = new System.Drawing.Point(3, 212);
			this._gridControlMachineStates.MainView = this._gridViewMachineStates;
			this._gridControlMachineStates.Name = "_gridControlMachineStates";
			this._gridControlMachineStates.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this._repositoryItemColorPickEdit});
			this._gridControlMachineStates.Size = new System.Drawing.Size(397, 158);
			this._gridControlMachineStates.TabIndex = 9;
			this._gridControlMachineStates.ToolTipController = this._toolTipController;
			this._gridControlMachineStates.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this._gridViewMachineStates});
			// 
			// _gridViewMachineStates
			// 
			this._gridViewMachineStates.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this._gridColumnColor,
            this._gridColumnName,
            this._gridColumnFrom,
            this._gridColumnDuration});
			this._gridViewMachineStates.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
			this._gridViewMachineStates.GridControl = this._gridControlMachineStates;
			this._gridViewMachineStates.Name = "_gridViewMachineStates";
			this._gridViewMachineStates.OptionsBehavior.Editable = false;
			this._gridViewMachineStates.OptionsFilter.AllowFilterEditor = false;
			this._gridViewMachineStates.OptionsMenu.EnableColumnMenu = false;
			this._gridViewMachineStates.OptionsMenu.EnableFooterMenu = false;
			this._gridViewMachineStates.OptionsMenu.EnableGroupPanelMenu = false;
			this._gridViewMachineStates.OptionsPrint.PrintHorzLines = false;
			this._gridViewMachineStates.OptionsPrint.PrintVertLines = false;
			this._gridViewMachineStates.OptionsSelection.EnableAppearanceFocusedCell = false;
			this._gridViewMachineStates.OptionsSelection.MultiSelect = true;
			this._gridViewMachineStates.OptionsView.ShowColumnHeaders = false;
			this._gridViewMachineStates.OptionsView.ShowFilterPanelMode = DevExpress.XtraGrid.Views.Base.ShowFilterPanelMode.Never;
			this._gridViewMachineStates.OptionsView.ShowGroupPanel = false;
			this._gridViewMachineStates.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
			this._gridViewMachineStates.OptionsView.ShowIndicator = false;
			this._gridViewMachineStates.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
			this._gridViewMachineStates.CustomDrawCell += new DevExpress.XtraGrid.Views.Base.RowCellCustomDrawEventHandler(this.OnGridViewMachineStatesCustomDrawCell);
			this._gridViewMachineStates.PopupMenuShowing += new DevExpress.XtraGrid.Views.Grid.PopupMenuShowingEventHandler(this.OnGridViewMachineStatesPopupMenuShowing);
			this._gridViewMachineStates.CustomDrawEmptyForeground += new DevExpress.XtraGrid.Views.Base.CustomDrawEventHandler(this.OnGridViewMachineStatesCustomDrawEmptyForeground);
			// 
			// _gridColumnColor
			// 
			this._gridColumnColor.ColumnEdit = this._repositoryItemColorPickEdit;
			this._gridColumnColor.FieldName = "Color";
			this._gridColumnColor.Name = "_gridColumnColor";
			this._gridColumnColor.OptionsColumn.AllowEdit = false;
			this._gridColumnColor.OptionsColumn.AllowSize = false;
			this._gridColumnColor.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.False;
			this._gridColumnColor.OptionsColumn.FixedWidth = true;
			this._gridColumnColor.OptionsColumn.ReadOnly = true;
			this._gridColumnColor.OptionsColumn.ShowCaption = false;
			this._gridColumnColor.OptionsColumn.ShowInCustomizationForm = false;
			this._gridColumnColor.OptionsColumn.ShowInExpressionEditor = false;
			this._gridColumnColor.OptionsFilter.AllowFilter = false;
			this._gridColumnColor.Visible = true;
			this._gridColumnColor.VisibleIndex = 0;
			this._gridColumnColor.Width = 30;
			// 
			// _repositoryItemColorPickEdit
			// 
			this._repositoryItemColorPickEdit.AutoHeight = false;
			this._repositoryItemColorPickEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._repositoryItemColorPickEdit.Name = "_repositoryItemColorPickEdit";
			// 
			// _gridColumnName
			// 
			this._gridColumnName.Caption = "Name";
			this._gridColumnName.FieldName = "Name";
			this._gridColumnName.Name = "_gridColumnName";
			this._gridColumnName.Visible = true;
			this._gridColumnName.VisibleIndex = 1;
			this._gridColumnName.Width = 120;
			// 
			// _gridColumnFrom
			// 
			this._gridColumnFrom.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((byte)(95)), ((byte)(95)), ((byte)(95)));
			this._gridColumnFrom.AppearanceCell.Options.UseForeColor = true;
			this._gridColumnFrom.Caption = "From";
			this._gridColumnFrom.FieldName = "FromTime";
			this._gridColumnFrom.Name = "_gridColumnFrom";
			this._gridColumnFrom.Visible = true;
			this._gridColumnFrom.VisibleIndex = 2;
			this._gridColumnFrom.Width = 120;
			// 
			// _gridColumnDuration
			// 
			this._gridColumnDuration.AppearanceCell.ForeColor = System.Drawing.Color.FromArgb(((byte)(95)), ((byte)(95)), ((byte)(95)));
			this._gridColumnDuration.AppearanceCell.Options.UseForeColor = true;
			this._gridColumnDuration.Caption = "Duration";
			this._gridColumnDuration.FieldName = "Duration";
			this._gridColumnDuration.Name = "_gridColumnDuration";
			this._gridColumnDuration.Visible = true;
			this._gridColumnDuration.VisibleIndex = 3;
			this._gridColumnDuration.Width = 125;
			// 
			// _toolTipController
			// 
			this._toolTipController.AllowHtmlText = true;
			this._toolTipController.GetActiveObjectInfo += new DevExpress.Utils.ToolTipControllerGetActiveObjectInfoEventHandler(this.OnToolTipControllerGetActiveObjectInfo);
			// 
			// _tableLayoutPanelOptions
			// 
			this._tableLayoutPanelOptions.AutoSize = true;
			this._tableLayoutPanelOptions.ColumnCount = 1;
			this._tableLayoutPanelOptions.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelOptions.Controls.Add(this._tableLayoutPanelAbsoluteTime, 0, 3);
			this._tableLayoutPanelOptions.Controls.Add(this._tableLayoutPanelTimeConfiguration, 0, 2);
			this._tableLayoutPanelOptions.Controls.Add(this._labelControlSeparationLine, 0, 1);
			this._tableLayoutPanelOptions.Controls.Add(this._checkedComboBoxEditMachineStates, 0, 0);
			this._tableLayoutPanelOptions.Controls.Add(this._tableLayoutPanelCancel, 0, 4);
			this._tableLayoutPanelOptions.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelOptions.Location = new System.Drawing.Point(0, 26);
			this._tableLayoutPanelOptions.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelOptions.Name = "_tableLayoutPanelOptions";
			this._tableLayoutPanelOptions.RowCount = 5;
			this._tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOptions.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelOptions.Size = new System.Drawing.Size(403, 183);
			this._tableLayoutPanelOptions.TabIndex = 5;
			// 
			// _tableLayoutPanelAbsoluteTime
			// 
			this._tableLayoutPanelAbsoluteTime.AutoSize = true;
			this._tableLayoutPanelAbsoluteTime.ColumnCount = 3;
			this._tableLayoutPanelOptions.SetColumnSpan(this._tableLayoutPanelAbsoluteTime, 4);
			this._tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelAbsoluteTime.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._imageComboBoxEditRelativeTimeUnit, 2, 0);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._spinEditRelativeTimeNumber, 1, 0);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._timeEditAbsoluteTimeTo, 2, 2);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._labelControlRelativeTimeLast, 0, 0);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._dateEditAbsoluteTimeTo, 1, 2);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._labelControlAbsoluteTimeTo, 0, 2);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._labelControlAbsoluteTimeFrom, 0, 1);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._dateEditAbsoluteTimeFrom, 1, 1);
			this._tableLayoutPanelAbsoluteTime.Controls.Add(this._timeEditAbsoluteTimeFrom, 2, 1);
			this._tableLayoutPanelAbsoluteTime.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelAbsoluteTime.Location = new System.Drawing.Point(0, 70);
			this._tableLayoutPanelAbsoluteTime.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelAbsoluteTime.Name = "_tableLayoutPanelAbsoluteTime";
			this._tableLayoutPanelAbsoluteTime.RowCount = 3;
			this._tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelAbsoluteTime.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelAbsoluteTime.Size = new System.Drawing.Size(403, 78);
			this._tableLayoutPanelAbsoluteTime.TabIndex = 7;
			// 
			// _imageComboBoxEditRelativeTimeUnit
			// 
			this._imageComboBoxEditRelativeTimeUnit.Dock = System.Windows.Forms.DockStyle.Fill;
			this._imageComboBoxEditRelativeTimeUnit.Location = new System.Drawing.Point(219, 3);
			this._imageComboBoxEditRelativeTimeUnit.Name = "_imageComboBoxEditRelativeTimeUnit";
			this._imageComboBoxEditRelativeTimeUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._imageComboBoxEditRelativeTimeUnit.Size = new System.Drawing.Size(181, 20);
			this._imageComboBoxEditRelativeTimeUnit.TabIndex = 10;
			// 
			// _spinEditRelativeTimeNumber
			// 
			this._spinEditRelativeTimeNumber.Dock = System.Windows.Forms.DockStyle.Fill;
			this._spinEditRelativeTimeNumber.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._spinEditRelativeTimeNumber.Location = new System.Drawing.Point(33, 3);
			this._spinEditRelativeTimeNumber.Name = "_spinEditRelativeTimeNumber";
			this._spinEditRelativeTimeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._spinEditRelativeTimeNumber.Properties.EditValueChangedDelay = 500;
			this._spinEditRelativeTimeNumber.Properties.Mask.EditMask = "n0";
			this._spinEditRelativeTimeNumber.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
			this._spinEditRelativeTimeNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
			this._spinEditRelativeTimeNumber.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnSpinEditRelativeTimeNumberEditValueChanging);
			this._spinEditRelativeTimeNumber.Size = new System.Drawing.Size(180, 20);
			this._spinEditRelativeTimeNumber.TabIndex = 9;
			// 
			// _timeEditAbsoluteTimeTo
			// 
			this._timeEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._timeEditAbsoluteTimeTo.EditValue = new System.DateTime(0);
			this._timeEditAbsoluteTimeTo.Location = new System.Drawing.Point(219, 55);
			this._timeEditAbsoluteTimeTo.Name = "_timeEditAbsoluteTimeTo";
			this._timeEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatString = "HH:mm:ss";
			this._timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this._timeEditAbsoluteTimeTo.Properties.EditFormat.FormatString = "HH:mm:ss";
			this._timeEditAbsoluteTimeTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this._timeEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._timeEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
			this._timeEditAbsoluteTimeTo.Properties.Validating += new System.ComponentModel.CancelEventHandler(this.OnTimeEditAbsoluteTimeToValidating);
			this._timeEditAbsoluteTimeTo.Size = new System.Drawing.Size(181, 20);
			this._timeEditAbsoluteTimeTo.TabIndex = 8;
			// 
			// _labelControlRelativeTimeLast
			// 
			this._labelControlRelativeTimeLast.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlRelativeTimeLast.Location = new System.Drawing.Point(3, 6);
			this._labelControlRelativeTimeLast.Name = "_labelControlRelativeTimeLast";
			this._labelControlRelativeTimeLast.Size = new System.Drawing.Size(20, 13);
			this._labelControlRelativeTimeLast.TabIndex = 1;
			this._labelControlRelativeTimeLast.Text = "Last";
			// 
			// _dateEditAbsoluteTimeTo
			// 
			this._dateEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dateEditAbsoluteTimeTo.EditValue = null;
			this._dateEditAbsoluteTimeTo.Location = new System.Drawing.Point(33, 55);
			this._dateEditAbsoluteTimeTo.Name = "_dateEditAbsoluteTimeTo";
			this._dateEditAbsoluteTimeTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this._dateEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._dateEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._dateEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
			this._dateEditAbsoluteTimeTo.Properties.Validating += new System.ComponentModel.CancelEventHandler(this.OnDateEditAbsoluteTimeToValidating);
			this._dateEditAbsoluteTimeTo.Size = new System.Drawing.Size(180, 20);
			this._dateEditAbsoluteTimeTo.TabIndex = 7;
			// 
			// _labelControlAbsoluteTimeTo
			// 
			this._labelControlAbsoluteTimeTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlAbsoluteTimeTo.Location = new System.Drawing.Point(3, 58);
			this._labelControlAbsoluteTimeTo.Name = "_labelControlAbsoluteTimeTo";
			this._labelControlAbsoluteTimeTo.Size = new System.Drawing.Size(12, 13);
			this._labelControlAbsoluteTimeTo.TabIndex = 6;
			this._labelControlAbsoluteTimeTo.Text = "To";
			// 
			// _labelControlAbsoluteTimeFrom
			// 
			this._labelControlAbsoluteTimeFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlAbsoluteTimeFrom.Location = new System.Drawing.Point(3, 32);
			this._labelControlAbsoluteTimeFrom.Name = "_labelControlAbsoluteTimeFrom";
			this._labelControlAbsoluteTimeFrom.Size = new System.Drawing.Size(24, 13);
			this._labelControlAbsoluteTimeFrom.TabIndex = 0;
			this._labelControlAbsoluteTimeFrom.Text = "From";
			// 
			// _dateEditAbsoluteTimeFrom
			// 
			this._dateEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this._dateEditAbsoluteTimeFrom.EditValue = null;
			this._dateEditAbsoluteTimeFrom.Location = new System.Drawing.Point(33, 29);
			this._dateEditAbsoluteTimeFrom.Name = "_dateEditAbsoluteTimeFrom";
			this._dateEditAbsoluteTimeFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
			this._dateEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._dateEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._dateEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
			this._dateEditAbsoluteTimeFrom.Properties.Validating += new System.ComponentModel.CancelEventHandler(this.OnDateEditAbsoluteTimeFromValidating);
			this._dateEditAbsoluteTimeFrom.Size = new System.Drawing.Size(180, 20);
			this._dateEditAbsoluteTimeFrom.TabIndex = 1;
			// 
			// _timeEditAbsoluteTimeFrom
			// 
			this._timeEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
			this._timeEditAbsoluteTimeFrom.EditValue = new System.DateTime(0);
			this._timeEditAbsoluteTimeFrom.Location = new System.Drawing.Point(219, 29);
			this._timeEditAbsoluteTimeFrom.Name = "_timeEditAbsoluteTimeFrom";
			this._timeEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
			this._timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatString = "HH:mm:ss";
			this._timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this._timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatString = "HH:mm:ss";
			this._timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
			this._timeEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
			this._timeEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
			this._timeEditAbsoluteTimeFrom.Properties.Validating += new System.ComponentModel.CancelEventHandler(this.OnTimeEditAbsoluteTimeFromValidating);
			this._timeEditAbsoluteTimeFrom.Size = new System.Drawing.Size(181, 20);
			this._timeEditAbsoluteTimeFrom.TabIndex = 5;
			// 
			// _tableLayoutPanelTimeConfiguration
			// 
			this._tableLayoutPanelTimeConfiguration.AutoSize = true;
			this._tableLayoutPanelTimeConfiguration.ColumnCount = 4;
			this._tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelTimeConfiguration.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelTimeConfiguration.Controls.Add(this._checkEditAllTime, 3, 0);
			this._tableLayoutPanelTimeConfiguration.Controls.Add(this._checkEditAbsoluteTime, 2, 0);
			this._tableLayoutPanelTimeConfiguration.Controls.Add(this._labelControlTime, 0, 0);
			this._tableLayoutPanelTimeConfiguration.Controls.Add(this._checkEditRelativeTime, 1, 0);
			this._tableLayoutPanelTimeConfiguration.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelTimeConfiguration.Location = new System.Drawing.Point(0, 45);
			this._tableLayoutPanelTimeConfiguration.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelTimeConfiguration.Name = "_tableLayoutPanelTimeConfiguration";
			this._tableLayoutPanelTimeConfiguration.RowCount = 1;
			this._tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this._tableLayoutPanelTimeConfiguration.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
			this._tableLayoutPanelTimeConfiguration.Size = new System.Drawing.Size(403, 25);
			this._tableLayoutPanelTimeConfiguration.TabIndex = 5;
			// 
			// _checkEditAllTime
			// 
			this._checkEditAllTime.EditValue = true;
			this._checkEditAllTime.Location = new System.Drawing.Point(172, 3);
			this._checkEditAllTime.Name = "_checkEditAllTime";
			this._checkEditAllTime.Properties.AutoWidth = true;
			this._checkEditAllTime.Properties.Caption = "All";
			this._checkEditAllTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._checkEditAllTime.Properties.RadioGroupIndex = 0;
			this._checkEditAllTime.Size = new System.Drawing.Size(33, 19);
			this._checkEditAllTime.TabIndex = 3;
			// 
			// _checkEditAbsoluteTime
			// 
			this._checkEditAbsoluteTime.Location = new System.Drawing.Point(102, 3);
			this._checkEditAbsoluteTime.Name = "_checkEditAbsoluteTime";
			this._checkEditAbsoluteTime.Properties.AutoWidth = true;
			this._checkEditAbsoluteTime.Properties.Caption = "Absolute";
			this._checkEditAbsoluteTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._checkEditAbsoluteTime.Properties.RadioGroupIndex = 0;
			this._checkEditAbsoluteTime.Size = new System.Drawing.Size(64, 19);
			this._checkEditAbsoluteTime.TabIndex = 2;
			this._checkEditAbsoluteTime.TabStop = false;
			// 
			// _labelControlTime
			// 
			this._labelControlTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlTime.Location = new System.Drawing.Point(3, 6);
			this._labelControlTime.Name = "_labelControlTime";
			this._labelControlTime.Size = new System.Drawing.Size(26, 13);
			this._labelControlTime.TabIndex = 0;
			this._labelControlTime.Text = "Time: ";
			// 
			// _checkEditRelativeTime
			// 
			this._checkEditRelativeTime.Location = new System.Drawing.Point(35, 3);
			this._checkEditRelativeTime.Name = "_checkEditRelativeTime";
			this._checkEditRelativeTime.Properties.AutoWidth = true;
			this._checkEditRelativeTime.Properties.Caption = "Relative";
			this._checkEditRelativeTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
			this._checkEditRelativeTime.Properties.RadioGroupIndex = 0;
			this._checkEditRelativeTime.Size = new System.Drawing.Size(61, 19);
			this._checkEditRelativeTime.TabIndex = 1;
			this._checkEditRelativeTime.TabStop = false;
			// 
			// _labelControlSeparationLine
			// 
			this._labelControlSeparationLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
			this._labelControlSeparationLine.Dock = System.Windows.Forms.DockStyle.Fill;
			this._labelControlSeparationLine.LineVisible = true;
			this._labelControlSeparationLine.Location = new System.Drawing.Point(3, 29);
			this._labelControlSeparationLine.Name = "_labelControlSeparationLine";
			this._labelControlSeparationLine.Size = new System.Drawing.Size(397, 13);
			this._labelControlSeparationLine.TabIndex = 1;
			// 
			// _checkedComboBoxEditMachineStates
			// 
			this._checkedComboBoxEditMachineStates.Dock = System.Windows.Forms.DockStyle.Fill;
			this._checkedComboBoxEditMachineStates.Location = new System.Drawing.Point(3, 3);
			this._checkedComboBoxEditMachineStates.Name = "_checkedComboBoxEditMachineStates";
			this._checkedComboBoxEditMachineStates.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
			this._checkedComboBoxEditMachineStates.Properties.PopupSizeable = false;
			this._checkedComboBoxEditMachineStates.Properties.ShowButtons = false;
			this._checkedComboBoxEditMachineStates.Properties.ShowPopupCloseButton = false;
			this._checkedComboBoxEditMachineStates.Size = new System.Drawing.Size(397, 20);
			this._checkedComboBoxEditMachineStates.TabIndex = 2;
			// 
			// _tableLayoutPanelCancel
			// 
			this._tableLayoutPanelCancel.AutoSize = true;
			this._tableLayoutPanelCancel.ColumnCount = 2;
			this._tableLayoutPanelCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelCancel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
			this._tableLayoutPanelCancel.Controls.Add(this._labelControlLoading, 0, 0);
			this._tableLayoutPanelCancel.Controls.Add(this._simpleButtonCancel, 1, 0);
			this._tableLayoutPanelCancel.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelCancel.Location = new System.Drawing.Point(3, 151);
			this._tableLayoutPanelCancel.Name = "_tableLayoutPanelCancel";
			this._tableLayoutPanelCancel.RowCount = 1;
			this._tableLayoutPanelCancel.RowStyles.Add(new System.Windows.Forms.RowStyle());
			this._tableLayoutPanelCancel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
			this._tableLayoutPanelCancel.Size = new System.Drawing.Size(397, 29);
			this._tableLayoutPanelCancel.TabIndex = 8;
			// 
			// _labelControlLoading
			// 
			this._labelControlLoading.Anchor = System.Windows.Forms.AnchorStyles.Left;
			this._labelControlLoading.Location = new System.Drawing.Point(3, 8);
			this._labelControlLoading.Name = "_labelControlLoading";
			this._labelControlLoading.Size = new System.Drawing.Size(49, 13);
			this._labelControlLoading.TabIndex = 0;
			this._labelControlLoading.Text = "Loading...";
			this._labelControlLoading.Visible = false;
			// 
			// _simpleButtonCancel
			// 
			this._simpleButtonCancel.Anchor = System.Windows.Forms.AnchorStyles.Right;
			this._simpleButtonCancel.Location = new System.Drawing.Point(319, 3);
			this._simpleButtonCancel.Name = "_simpleButtonCancel";
			this._simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
			this._simpleButtonCancel.TabIndex = 1;
			this._simpleButtonCancel.Text = "_Cancel";
			this._simpleButtonCancel.Visible = false;
			this._simpleButtonCancel.Click += new System.EventHandler(this.OnSimpleButtonCancelClick);
			// 
			// _tableLayoutPanelBottom
			// 
			this._tableLayoutPanelBottom.AutoSize = true;
			this._tableLayoutPanelBottom.ColumnCount = 5;
			this._tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
			this._tableLayoutPanelBottom.Controls.Add(this._labelControlRefresh, 2, 0);
			this._tableLayoutPanelBottom.Controls.Add(this._labelControlCount, 0, 0);
			this._tableLayoutPanelBottom.Controls.Add(this._labelControlNext, 4, 0);
			this._tableLayoutPanelBottom.Controls.Add(this._labelControlBottomSeparator, 3, 0);
			this._tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
			this._tableLayoutPanelBottom.Location = new System.Drawing.Point(0, 373);
			this._tableLayoutPanelBottom.Margin = new System.Windows.Forms.Padding(0);
			this._tableLayoutPanelBottom.Name = "_tableLayoutPanelBottom";
			this._tableLayoutPanelBottom.RowCount = 1;
			this._tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
			this._tableLayoutPanelBottom.Size = new System.Drawing.Size(403, 19);
			this._tableLayoutPanelBottom.TabIndex = 6;
			// 
			// _labelControlRefresh
			// 
			this._labelControlRefresh.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
			this._labelControlRefresh.Appearance.ForeColor = System.Drawing.Color.Blue;
			this._labelControlRefresh.Cursor = System.Windows.Forms.Cursors.Hand;
			this._labelControlRefresh.Location = new System.Drawing.Point(276, 0);
			this._labelControlRefresh.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
			this._labelControlRefresh.Name = "_labelControlRefresh";
			this._labelControlRefresh.Size = new System.Drawing.Size(38, 13);
			this._labelControlRefresh.TabIndex = 2;
			this._labelControlRefresh.Text = "Refresh";
			this._labelControlRefresh.Click += new System.EventHandler(this.OnLabelControlRefreshClick);
			// 
			// _labelControlCount
			// 
			this._labelControlCount.Appearance.ForeColor = System.Drawing.Color.FromArgb(((byte)(95)), ((byte)(95)), ((byte)(95)));
			this._labelControlCount.Location = new System.Drawing.Point(3, 0);
			this._labelControlCount.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
			this._labelControlCount.Name = "_labelControlCount";
			this._labelControlCount.Size = new System.Drawing.Size(87, 13);
			this._labelControlCount.TabIndex = 0;
			this._labelControlCount.Text = "Total: 50 elements";
			// 
			// _labelControlNext
			// 
			this._labelControlNext.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Underline);
			this._labelControlNext.Appearance.ForeColor = System.Drawing.Color.Blue;
			this._labelControlNext.Cursor = System.Windows.Forms.Cursors.Hand;
			this._labelControlNext.Location = new System.Drawing.Point(336, 0);
			this._labelControlNext.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
			this._labelControlNext.Name = "_labelControlNext";
			this._labelControlNext.Size = new System.Drawing.Size(64, 13);
			this._labelControlNext.TabIndex = 0;
			this._labelControlNext.Text = "Load Next...";
			this._labelControlNext.Click += new System.EventHandler(this.OnLabelControlNextClick);
			// 
			// _labelControlBottomSeparator
			// 
			this._labelControlBottomSeparator.Location = new System.Drawing.Point(320, 0);
			this._labelControlBottomSeparator.Margin = new System.Windows.Forms.Padding(3, 0, 3, 6);
			this._labelControlBottomSeparator.Name = "_labelControlBottomSeparator";
			this._labelControlBottomSeparator.Size = new System.Drawing.Size(10, 13);
			this._labelControlBottomSeparator.TabIndex = 1;
			this._labelControlBottomSeparator.Text = "|";
			// 
			// MachineStatesTimeRangeModeUserControl
			// 
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.Controls.Add(this._tableLayoutPanelMain);
			this.MinimumSize = new System.Drawing.Size(200, 200);
			this.Name = "MachineStatesTimeRangeModeUserControl";
			this.Size = new System.Drawing.Size(403, 455);
			this._tableLayoutPanelMain.ResumeLayout(false);
			this._tableLayoutPanelMain.PerformLayout();
			this._selectionTableLayoutPanelOptions.ResumeLayout(false);
			this._selectionTableLayoutPanelOptions.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._imageCollection)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._imageComboBoxEditMachines.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridControlMachineStates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._gridViewMachineStates)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._repositoryItemColorPickEdit)).EndInit();
			this._tableLayoutPanelOptions.ResumeLayout(false);
			this._tableLayoutPanelOptions.PerformLayout();
			this._tableLayoutPanelAbsoluteTime.ResumeLayout(false);
			this._tableLayoutPanelAbsoluteTime.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._imageComboBoxEditRelativeTimeUnit.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._spinEditRelativeTimeNumber.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._timeEditAbsoluteTimeTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeTo.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._dateEditAbsoluteTimeFrom.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._timeEditAbsoluteTimeFrom.Properties)).EndInit();
			this._tableLayoutPanelTimeConfiguration.ResumeLayout(false);
			this._tableLayoutPanelTimeConfiguration.PerformLayout();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAllTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditAbsoluteTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkEditRelativeTime.Properties)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this._checkedComboBoxEditMachineStates.Properties)).EndInit();
			this._tableLayoutPanelCancel.ResumeLayout(false);
			this._tableLayoutPanelCancel.PerformLayout();
			this._tableLayoutPanelBottom.ResumeLayout(false);
			this._tableLayoutPanelBottom.PerformLayout();
			this.ResumeLayout(false);

		}

		#endregion

		#region Nested types

		/// <summary>
		/// Adapter for WinForms data binding between the editors and the view model. Setters run in
		/// ExecuteTask and raise events named after their property plus "Changed", which WinForms
		/// binding listens to so bound editors refresh.
		/// </summary>
		private class TimeCriterionBinder
		{
			/// <summary>
			/// Without a view model every getter returns a default value and every setter does
			/// nothing.
			/// </summary>
			public HistoricalDataMachinesOperatingConditionsTimeRangeViewModel ViewModel { private get; set; }

			/// <summary>
			/// A write happens only when the new duration differs; both the number and unit events
			/// fire because a Duration carries both parts.
			/// </summary>
			public Duration RelativeTime
			{
				get
				{
					return (ViewModel is null) ? default : ViewModel.RelativeTime;
				}
				set
				{
					_control.ExecuteTask(() =>
					{
						if (ViewModel is object && !object.Equals(ViewModel.RelativeTime, value))
						{
							ViewModel.RelativeTime = value;
							_control.InvokeIfRequired(() =>
							{
								NotifyRelativeTimeNumberChanged();
								NotifyRelativeTimeUnitChanged();
							});
						}

					}, _logger, "Set relative time", true);
				}
			}

			public event EventHandler RelativeTimeNumberChanged;

			public event EventHandler RelativeTimeUnitChanged;

			/// <summary>
			/// The getter converts the stored universal time into the display zone; the setter
			/// converts back to universal time and writes only when the result differs.
			/// </summary>
			public DateTime AbsoluteFromTime
			{
				get
				{
					if (ViewModel is null)
					{
						return default;
					}

					return TimestampTimeZoneReferenceManager.Instance.Convert(ViewModel.AbsoluteFromTime);
				}
				set
				{
					_control.ExecuteTask(() =>
					{
						var timestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value);

						if (ViewModel is object && !object.Equals(ViewModel.AbsoluteFromTime, timestamp))
						{
							ViewModel.AbsoluteFromTime = timestamp;
							_control.InvokeIfRequired(() => NotifyAbsoluteFromTimeChanged());
						}

					}, _logger, "Set absolute from time", true);
				}
			}

			public event EventHandler AbsoluteFromTimeChanged;

			/// <summary>
			/// Same conversion and change check as AbsoluteFromTime, for the end of the range.
			/// </summary>
			public DateTime AbsoluteToTime
			{
				get
				{
					if (ViewModel is null)
					{
						return default;
					}

					return TimestampTimeZoneReferenceManager.Instance.Convert(ViewModel.AbsoluteToTime);
				}
				set
				{
					_control.ExecuteTask(() =>
					{
						var timestamp = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value);

						if (ViewModel is object && !object.Equals(ViewModel.AbsoluteToTime, timestamp))
						{
							ViewModel.AbsoluteToTime = timestamp;
							_control.InvokeIfRequired(() => NotifyAbsoluteToTimeChanged());
						}
					}, _logger, "Set absolute to time", true);
				}
			}

			public event EventHandler AbsoluteToTimeChanged;

			/// <summary>
			/// Text form in the invariant culture; text that is not an integer is ignored. For
			/// example, "12" gives a Duration of 12 in the current unit.
			/// </summary>
			public string RelativeTimeNumber
			{
				get
				{
					return RelativeTime.Value.ToString(CultureInfo.InvariantCulture);
				}
				set
				{
					if (int.TryParse(value, out var relativeTimeValue))
					{
						RelativeTime = new Duration(relativeTimeValue, RelativeTime.Unit);
					}
				}
			}

			/// <summary>
			/// Changing the unit keeps the current number.
			/// </summary>
			public DurationUnit RelativeTimeUnit
			{
				get
				{
					return RelativeTime.Unit;
				}
				set
				{
					RelativeTime = new Duration(RelativeTime.Value, value);
				}
			}

			/// <summary>
			/// Writes whenever the owner is not Equal, but raises MachineUnitChanged only when the
			/// Ids differ or either side is null; a different instance with the same Id updates
			/// silently.
			/// </summary>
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
						if (ViewModel is object && !object.Equals(ViewModel.MachineStatesContainerOwner, value))
						{
							bool changedForDifferentMachine;

							if (value != null && ViewModel.MachineStatesContainerOwner != null)
							{
								changedForDifferentMachine = !value.Id.Equals(ViewModel.MachineStatesContainerOwner.Id);
							}
							else
							{
								changedForDifferentMachine = true;
							}

							ViewModel.MachineStatesContainerOwner = value;

							if (changedForDifferentMachine)
							{
								_control.InvokeIfRequired(() => NotifyMachineUnitChanged());
							}
						}
					}, _logger, "Set MachineStatesContainerOwner", true);
				}
			}

			public event EventHandler MachineUnitChanged;

			public TimeCriterionBinder(Control control)
			{
				_control = control;
			}

			/// <summary>
			/// Raises the change event without changing anything, so bindings read the getter again
			/// after a time-zone change.
			/// </summary>
			public void RefreshAbsoluteFromTime()
			{
				_control.ExecuteTask(() =>
				{
					if (ViewModel is object)
					{
						_control.InvokeIfRequired(() => NotifyAbsoluteFromTimeChanged());
					}
				}, _logger, "Refresh absolute from state time", true);
			}

			public void RefreshAbsoluteToTime()
			{
				_control.ExecuteTask(() =>
				{
					if (ViewModel is object)
					{
						_control.InvokeIfRequired(() => NotifyAbsoluteToTimeChanged());
					}
				}, _logger, "Refresh absolute to state time", true);
			}

			private void NotifyRelativeTimeNumberChanged()
			{
				RelativeTimeNumberChanged?.Invoke(this, System.EventArgs.Empty);
			}

			private void NotifyRelativeTimeUnitChanged()
			{
				RelativeTimeUnitChanged?.Invoke(this, System.EventArgs.Empty);
			}

			private void NotifyAbsoluteFromTimeChanged()
			{
				AbsoluteFromTimeChanged?.Invoke(this, System.EventArgs.Empty);
			}

			private void NotifyAbsoluteToTimeChanged()
			{
				AbsoluteToTimeChanged?.Invoke(this, System.EventArgs.Empty);
			}

			private void NotifyMachineUnitChanged()
			{
				MachineUnitChanged?.Invoke(this, System.EventArgs.Empty);
			}

			/// <summary>
			/// Used both for ExecuteTask and for marshalling the change events to the UI thread.
			/// </summary>
			private readonly Control _control;
		}

		/// <summary>
		/// Wraps a state in the filter drop-down; ToString gives the text shown for the item, and a
		/// null state throws.
		/// </summary>
		private class MachineStateListBoxItem
		{
			public IMachineState Condition
			{
				get;
			}

			public MachineStateListBoxItem(IMachineState condition)
			{
				Condition = condition ?? throw new ArgumentNullException(nameof(condition));
			}

			public override string ToString()
			{
				return Condition.Name;
			}
		}

		#endregion
	}
}
