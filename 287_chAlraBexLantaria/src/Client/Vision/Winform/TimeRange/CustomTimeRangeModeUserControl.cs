/*
 * Lets the user edit a custom time range for historical data through a view model: three
 * radio-style check edits choose All, Relative or Absolute, the relative length and unit are bound
 * to the view model, and each absolute range gets its own child control in a table layout. The
 * constructor subscribes only to configuration changes, which stay subscribed until Dispose.
 * Activate subscribes to the loading and time-zone events, binds, activates the child rows and
 * finally the view model, and Deactivate undoes this. The Apply button doubles as Cancel while
 * data loads: UpdateControlState swaps its text and DialogResult, and the click handler reads
 * DialogResult together with the view model's FilterChanged and IsRunningFilter flags to decide
 * between cancelling and applying.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Vision.Properties;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using ch.AlraBex.Lantaria.Logging;
using ch.AlraBex.Lantaria.Client.DataHandling;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    internal class CustomTimeRangeModeUserControl : XtraUserControl, ITimeRangeModeUserControl
    {
        /// <summary>
        /// Shared by all instances and handed to ExecuteTask so failures of apply, cancel, back and
        /// forward operations are reported with this type's name.
        /// </summary>
        private static readonly Logger _logger = LoggerProvider.GetLogger(typeof(CustomTimeRangeModeUserControl).FullName);

        /// <summary>
        /// Holds every piece of state the control edits; the constructor guarantees it is never
        /// null.
        /// </summary>
        private readonly HistoricalDataCustomTimeRangeViewModel m_viewModel;

        /// <summary>
        /// Exposes the control itself, so the host can place it without knowing this concrete type.
        /// </summary>
        public XtraUserControl UserControl { get { return this; } }

        public string InformationMessage
        {
            get
            {
                return m_labelControlInformation.Text;
            }
            set
            {
                m_labelControlInformation.Text = value;
                // The label only takes up space when there is a message to show.
                m_labelControlInformation.Visible = value != String.Empty;
            }
        }

        /// <summary>
        /// The order matters: InitializeComponent creates the child controls, CreateControl forces
        /// their handles to exist, and the unit combo is filled before Bind runs so that the
        /// SelectedItem binding finds matching items.
        /// </summary>
        public CustomTimeRangeModeUserControl(HistoricalDataCustomTimeRangeViewModel viewModel)
        {
            if (viewModel == null)
            {
                throw new ArgumentNullException(nameof(viewModel));
            }
            m_viewModel = viewModel;

            InitializeComponent();
            CreateControl();
            PopulateUnitComboBox(m_imageComboBoxEditRelativeTimeUnit);
            RegisterViewModelEvents();
        }

        /// <summary>
        /// Data manager events come first so that loading started during activation already updates
        /// the buttons. Bind creates the absolute rows before the loop runs, so the loop activates
        /// exactly those rows. The view model is activated last, so any events it raises find the
        /// controls in place. The Cast relies on the table holding only absolute-time controls,
        /// because AddAbsoluteTimeRangeControl is the only method that adds to it.
        /// </summary>
        public void Activate()
        {
            RegisterDataManagerEvents();
            Bind();
            RegisterTimestampTimeZoneReferenceManagerEvents();
            foreach (CustomTimeRangeModeAbsoluteTimeUserControl customTimeRangeModeAbsoluteTimeUserControl in m_tableLayoutAbsoluteTimes.Controls.Cast<CustomTimeRangeModeAbsoluteTimeUserControl>())
            {
                customTimeRangeModeAbsoluteTimeUserControl.Activate();
            }
            m_viewModel.Activate();
        }

        /// <summary>
        /// The child rows are deactivated before Unbind clears the table; after the clear they
        /// would no longer be reachable to deactivate.
        /// </summary>
        public void Deactivate()
        {
            UnregisterDataManagerEvents();
            m_viewModel.Deactivate();
            foreach (CustomTimeRangeModeAbsoluteTimeUserControl customTimeRangeModeAbsoluteTimeUserControl in m_tableLayoutAbsoluteTimes.Controls.Cast<CustomTimeRangeModeAbsoluteTimeUserControl>())
            {
                customTimeRangeModeAbsoluteTimeUserControl.Deactivate();
            }
            Unbind();
            UnregisterTimestampTimeZoneReferenceManagerEvents();
        }

        /// <summary>
        /// Only the configuration subscription made in the constructor is undone here; the loading
        /// and time-zone subscriptions belong to the Activate/Deactivate pair.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                UnregisterViewModelEvents();
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Does nothing without a model, so in that case no bindings, rows or radio handlers exist.
        /// The radios are set from the view model before their CheckedChanged handlers are
        /// attached, so this initial state does not echo back into SetTimeRangePeriod.
        /// </summary>
        private void Bind()
        {
            if (m_viewModel.Model != null)
            {
                UpdateTimeRangePeriod(m_viewModel.TimeRangePeriod);
                m_viewModel.AbsolutePeriodsChanged += OnViewModelAbsolutePeriodsChanged;
                this.InvokeIfRequired(() =>
                            {
                                // OnPropertyChanged pushes each edit to the view model at once
                                // instead of waiting for the editor to lose focus.
                                m_spinEditRelativeTimeNumber.DataBindings.Add("EditValue", m_viewModel, "RelativeTimeLength", false, DataSourceUpdateMode.OnPropertyChanged);
                                m_imageComboBoxEditRelativeTimeUnit.DataBindings.Add("SelectedItem", m_viewModel, "RelativeTimeUnit", false, DataSourceUpdateMode.OnPropertyChanged);
                                foreach (HistoricalDataAbsoluteTimeRangeViewModel historicalDataAbsoluteTimeRangeViewModel in m_viewModel.AbsoluteTimeRanges)
                                {
                                    AddAbsoluteTimeRangeControl(historicalDataAbsoluteTimeRangeViewModel);
                                }
                            });
                
                m_checkEditAbsoluteTime.CheckedChanged += OnTimeRangePeriodChanged;
                m_checkEditAllTime.CheckedChanged += OnTimeRangePeriodChanged;
                m_checkEditRelativeTime.CheckedChanged += OnTimeRangePeriodChanged;

                CheckErrors();
            }
        }

        /// <summary>
        /// Mirrors Bind under the same model check: handlers are detached first, then the bindings
        /// and all absolute rows are removed.
        /// </summary>
        private void Unbind()
        {
            if (m_viewModel.Model != null)
            {
                m_viewModel.AbsolutePeriodsChanged -= OnViewModelAbsolutePeriodsChanged;
                m_checkEditAbsoluteTime.CheckedChanged -= OnTimeRangePeriodChanged;
                m_checkEditAllTime.CheckedChanged -= OnTimeRangePeriodChanged;
                m_checkEditRelativeTime.CheckedChanged -= OnTimeRangePeriodChanged;

                this.InvokeIfRequired(() =>
                                {
                                    m_spinEditRelativeTimeNumber.DataBindings.Clear();
                                    m_imageComboBoxEditRelativeTimeUnit.DataBindings.Clear();
                                    m_tableLayoutAbsoluteTimes.Controls.Clear();
                                });
            }
        }

        /// <summary>
        /// Data holds the ranges that were added and Data2 the ones that were removed. New rows are
        /// activated right away because the host is already active. A removed range without a
        /// matching row yields null and is skipped.
        /// </summary>
        private void OnViewModelAbsolutePeriodsChanged(object sender, ch.AlraBex.Lantaria.EventArgs<IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>, IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>> eventArgs)
        {
            if (eventArgs.Data != null)
            {
                foreach (HistoricalDataAbsoluteTimeRangeViewModel historicalDataAbsoluteTimeRangeViewModel in eventArgs.Data)
                {
                    AddAbsoluteTimeRangeControl(historicalDataAbsoluteTimeRangeViewModel).Activate();
                }
            }
            if (eventArgs.Data2 != null)
            {
                foreach (HistoricalDataAbsoluteTimeRangeViewModel historicalDataAbsoluteTimeRangeViewModel in eventArgs.Data2)
                {
                    RemoveAbsoluteTimeRangeControl(historicalDataAbsoluteTimeRangeViewModel)?.Deactivate();
                }
            }
        }
        /// <summary>
        /// The new control goes into column 0 of the next free row, so its row equals its position
        /// in Controls. For example, with two rows present it lands in row 2 and RowCount becomes
        /// 3. One AutoSize row style is added per control, so RowStyles stays index-aligned with
        /// Controls, which RemoveAbsoluteTimeRangeControl depends on.
        /// </summary>
        private CustomTimeRangeModeAbsoluteTimeUserControl AddAbsoluteTimeRangeControl(HistoricalDataAbsoluteTimeRangeViewModel absoluteTimeRange)
        {
            CustomTimeRangeModeAbsoluteTimeUserControl absoluteTimeUserControl = new CustomTimeRangeModeAbsoluteTimeUserControl(absoluteTimeRange);
            m_tableLayoutAbsoluteTimes.RowStyles.Add(new RowStyle(SizeType.AutoSize));
            m_tableLayoutAbsoluteTimes.Controls.Add(absoluteTimeUserControl, 0, m_tableLayoutAbsoluteTimes.Controls.Count);
            m_tableLayoutAbsoluteTimes.RowCount = m_tableLayoutAbsoluteTimes.Controls.Count;
            absoluteTimeUserControl.Dock = DockStyle.Top;
            absoluteTimeUserControl.AutoSize = true;
            m_panelForAbsolutes.HorizontalScroll.Enabled = false; // disable horizontal scroll
            return absoluteTimeUserControl;
        }

        /// <summary>
        /// Finds the first row whose view model equals the given one, shifts every later row up by
        /// one, and only then removes it. For example, removing index 1 of four rows moves rows 2
        /// and 3 to rows 1 and 2, sets RowCount to 3 and drops RowStyles[1]. Returns null and
        /// changes nothing when no row matches.
        /// </summary>
        private CustomTimeRangeModeAbsoluteTimeUserControl RemoveAbsoluteTimeRangeControl(HistoricalDataAbsoluteTimeRangeViewModel absoluteTimeRange)
        {
            CustomTimeRangeModeAbsoluteTimeUserControl absoluteTimeUserControl = m_tableLayoutAbsoluteTimes.Controls.Cast<CustomTimeRangeModeAbsoluteTimeUserControl>().FirstOrDefault(c => c.ViewModel.Equals(absoluteTimeRange));
            if (absoluteTimeUserControl != null)
            {
                var removedControlIndex = m_tableLayoutAbsoluteTimes.Controls.IndexOf(absoluteTimeUserControl);
                var controlsCount = m_tableLayoutAbsoluteTimes.Controls.Count;
                for (int i = removedControlIndex + 1; i < controlsCount; i++)
                {
                    m_tableLayoutAbsoluteTimes.SetRow(m_tableLayoutAbsoluteTimes.Controls[i], i - 1);
                }
                m_tableLayoutAbsoluteTimes.Controls.Remove(absoluteTimeUserControl);
                m_tableLayoutAbsoluteTimes.RowCount = m_tableLayoutAbsoluteTimes.Controls.Count;
                m_tableLayoutAbsoluteTimes.RowStyles.RemoveAt(removedControlIndex);
            }
            return absoluteTimeUserControl;
        }

        /// <summary>
        /// Each item shows the localized unit name and stores the DurationUnit as its value, which
        /// is what the SelectedItem binding compares against. Clearing first keeps repeated calls
        /// from duplicating items.
        /// </summary>
        private void PopulateUnitComboBox(ImageComboBoxEdit imageComboBoxEdit)
        {
            this.InvokeIfRequired(() =>
                        {
                            imageComboBoxEdit.Properties.Items.Clear();
                            foreach (DurationUnit durationUnit in m_viewModel.AvailableUnits)
                            {
                                imageComboBoxEdit.Properties.Items.Add(new ImageComboBoxItem(durationUnit.ToLocalizedString(true), durationUnit));
                            }
                        });
        }

        /// <summary>
        /// The three check edits share RadioGroupIndex 0, so checking one unchecks the others. Only
        /// the fields of the chosen mode are shown, and All hides both groups. Any other enum value
        /// throws NotSupportedException.
        /// </summary>
        private void UpdateTimeRangePeriod(TimeRangePeriod timeRangePeriod)
        {
            this.InvokeIfRequired(() =>
                        {
                            switch (timeRangePeriod)
                            {
                                case TimeRangePeriod.All:
                                    {
                                        m_checkEditAllTime.Checked = true;
                                        SetRelativeTimeFieldsVisibility(false);
                                        SetAbsoluteTimeFieldsVisibility(false);
                                        break;
                                    }
                                case TimeRangePeriod.Relative:
                                    {
                                        m_checkEditRelativeTime.Checked = true;
                                        SetRelativeTimeFieldsVisibility(true);
                                        SetAbsoluteTimeFieldsVisibility(false);
                                        break;
                                    }
                                case TimeRangePeriod.Absolute:
                                    {
                                        m_checkEditAbsoluteTime.Checked = true;
                                        SetRelativeTimeFieldsVisibility(false);
                                        SetAbsoluteTimeFieldsVisibility(true);
                                        break;
                                    }
                                default:
                                    {
                                        throw new NotSupportedException("Unhandled case");
                                    }
                            }
                        });
        }

        private void SetRelativeTimeFieldsVisibility(bool visible)
        {
            this.InvokeIfRequired(() =>
                        {
                            m_labelControlRelativeTimeLast.Visible = visible;
                            m_spinEditRelativeTimeNumber.Visible = visible;
                            m_imageComboBoxEditRelativeTimeUnit.Visible = visible;
                        });
        }

        private void SetAbsoluteTimeFieldsVisibility(bool visible)
        {
            this.InvokeIfRequired(() =>
                        {
                            m_panelForAbsolutes.Visible = visible;
                        });
        }

        /// <summary>
        /// Produces three states. While loading, the button becomes Cancel (disabled if a cancel is
        /// already under way) and the fields are locked. When idle with pending changes, Apply is
        /// bold. When idle with nothing pending, Apply is regular. DialogResult serves as the state
        /// marker that OnApplySimpleButtonClick reads back.
        /// </summary>
        private void UpdateControlState(bool filterChanged, bool dataLoading, bool isCancelling = false)
        {
            this.InvokeIfRequired(() =>
                        {
                            if (dataLoading)
                            {
                                m_simpleButtonApply.Font = new Font(m_simpleButtonApply.Font.FontFamily, m_simpleButtonApply.Font.Size, FontStyle.Regular);
                                m_simpleButtonApply.Text = Properties.Resources.CustomTimeRangeModeUserControl_Cancel;
                                m_simpleButtonApply.Enabled = !isCancelling;
                                m_simpleButtonApply.DialogResult = DialogResult.Cancel;
                                EnableFormsFields(false);
                                EnableBackAndForwardButtons(false);
                            }
                            else
                            {
                                if (filterChanged)
                                {
                                    m_simpleButtonApply.Font = new Font(m_simpleButtonApply.Font.FontFamily, m_simpleButtonApply.Font.Size, FontStyle.Bold);
                                    m_simpleButtonApply.Text = Properties.Resources.CustomTimeRangeModeUserControl_Apply;
                                    m_simpleButtonApply.Enabled = true;
                                    m_simpleButtonApply.DialogResult = DialogResult.OK;
                                    // EnableFormsFields also switches Back and Forward on, so
                                    // EnableBackAndForwardButtons must run after it to narrow them
                                    // to Absolute mode.
                                    EnableFormsFields(true);
                                    EnableBackAndForwardButtons(true);
                                }
                                else
                                {
                                    m_simpleButtonApply.Font = new Font(m_simpleButtonApply.Font.FontFamily, m_simpleButtonApply.Font.Size, FontStyle.Regular);
                                    m_simpleButtonApply.Enabled = true;
                                    m_simpleButtonApply.Text = Properties.Resources.CustomTimeRangeModeUserControl_Apply;
                                    m_simpleButtonApply.DialogResult = DialogResult.OK;
                                    EnableFormsFields(true);
                                    // For Relative this passes true, which enables the step label
                                    // while the buttons stay off, because those also require
                                    // Absolute. For All everything in the step group stays
                                    // disabled.
                                    EnableBackAndForwardButtons(m_viewModel.Model != null && m_viewModel.TimeRangePeriod!= TimeRangePeriod.All);
                                }
                            }
                        });
        }

        /// <summary>
        /// The step label follows the flag alone, while Back and Forward also need a model and the
        /// Absolute period.
        /// </summary>
        private void EnableBackAndForwardButtons(bool enabled)
        {
            this.InvokeIfRequired(() =>
                        {
                            m_labelControlStep.Enabled = enabled;
                            m_simpleButtonBack.Enabled = enabled && m_viewModel.Model != null && m_viewModel.TimeRangePeriod == TimeRangePeriod.Absolute;
                            m_simpleButtonForward.Enabled = enabled && m_viewModel.Model != null && m_viewModel.TimeRangePeriod == TimeRangePeriod.Absolute;
                        });
        }

        private void EnableFormsFields(bool enabled)
        {
            this.InvokeIfRequired(() =>
                        {
                            m_checkEditAbsoluteTime.Enabled = enabled;
                            m_checkEditAllTime.Enabled = enabled;
                            m_checkEditRelativeTime.Enabled = enabled;
                            m_tableLayoutAbsoluteTimes.Enabled = enabled;
                            m_imageComboBoxEditRelativeTimeUnit.Enabled = enabled;
                            m_labelControlLine.Enabled = enabled;
                            m_labelControlRelativeTimeLast.Enabled = enabled;
                            m_labelControlStep.Enabled = enabled;
                            m_labelControlTime.Enabled = enabled;
                            m_simpleButtonBack.Enabled = enabled;
                            m_simpleButtonForward.Enabled = enabled;
                            m_spinEditRelativeTimeNumber.Enabled = enabled;
                        });
        }

        /// <summary>
        /// The click handler has already cleared FilterChanged. On a LimitationException the flag
        /// is set again and the bold Apply state is restored so the user can retry, then the
        /// exception is rethrown to the caller.
        /// </summary>
        private void ApplyModificationsToModel()
        {
            if (m_viewModel.Model != null)
            {
                try
                {
                    m_viewModel.ApplyModifications();
                }
                catch (LimitationException)
                {
                    m_viewModel.FilterChanged = true;
                    UpdateControlState(m_viewModel.FilterChanged, false);
                    throw;
                }
            }
        }

        // TRUE  : there are errors
        // FALSE : no errors
        private bool CheckErrors()
        {
            // Returns true when any absolute row reports errors, and checks rows only in Absolute
            // mode with a model. The non-short-circuit |= calls CheckErrors on every row, even
            // after the first error.
            return this.InvokeIfRequired(() =>
            {
                if (m_viewModel.Model != null && m_viewModel.TimeRangePeriod == TimeRangePeriod.Absolute)
                {
                    bool hasErrors = false;
                    m_tableLayoutAbsoluteTimes.Controls.Cast<CustomTimeRangeModeAbsoluteTimeUserControl>().ForEach(e => hasErrors |= e.CheckErrors());
                    return hasErrors;
                }
                return false;
            });
        }

        private void RegisterViewModelEvents()
        {
            m_viewModel.ConfigurationChanged += OnModelConfigurationChanged;
        }

        private void UnregisterViewModelEvents()
        {
            m_viewModel.ConfigurationChanged -= OnModelConfigurationChanged;
        }

        /// <summary>
        /// These subscriptions exist only between Activate and Deactivate, so loading events reach
        /// an inactive control's buttons only through the explicit state updates.
        /// </summary>
        private void RegisterDataManagerEvents()
        {
            m_viewModel.DataManagerBeginLoadingItems += OnDataManagerBeginLoadingItems;
            m_viewModel.DataManagerLoadItemsFinished += OnDataManagerLoadItemsFinished;
        }

        private void RegisterTimestampTimeZoneReferenceManagerEvents()
        {
            m_viewModel.TimestampTimeZoneChanged += OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        private void UnregisterDataManagerEvents()
        {
            m_viewModel.DataManagerBeginLoadingItems -= OnDataManagerBeginLoadingItems;
            m_viewModel.DataManagerLoadItemsFinished -= OnDataManagerLoadItemsFinished;
        }

        private void UnregisterTimestampTimeZoneReferenceManagerEvents()
        {
            m_viewModel.TimestampTimeZoneChanged -= OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged;
        }

        /// <summary>
        /// Limits the absolute-ranges panel to the control's width and leaves 120 pixels of height
        /// for the other rows. For example, a 230 x 544 client area gives a maximum of 230 x 424,
        /// and the panel's AutoScroll handles any rows beyond that.
        /// </summary>
        private void OnSizeChanged(object sender, System.EventArgs e)
        {
            var maximumWidth = ClientSize.Width;
            var maximumHeight = ClientSize.Height - 120;
            m_panelForAbsolutes.MaximumSize = new Size(maximumWidth, maximumHeight);
        }

        /// <summary>
        /// IsRunningFilter is what lets a later click on the button take the cancel path.
        /// </summary>
        private void OnDataManagerBeginLoadingItems(DataManager sender, System.EventArgs args)
        {
            m_viewModel.IsRunningFilter = true;
            UpdateControlState(m_viewModel.FilterChanged, true);
        }

        private void OnDataManagerLoadItemsFinished(DataManager sender, System.EventArgs args)
        {
            m_viewModel.IsRunningFilter = false;
            UpdateControlState(m_viewModel.FilterChanged, false);
        }

        /// <summary>
        /// Every attempted change is logged. A value whose text parses above the editor's MaxValue
        /// (100000 in the designer) is rejected and the old value is kept.
        /// </summary>
        private void OnSpinEditRelativeTimeNumberEditValueChanging(object sender, ChangingEventArgs e)
        {
            UserActionLogger.Log(sender.GetType(), e.OldValue, e.NewValue);
            if ((e.NewValue != null) && (int.Parse(e.NewValue.ToString()) > ((SpinEdit)sender).Properties.MaxValue))
            {
                e.Cancel = true;
                e.NewValue = e.OldValue;
            }
        }
        /// <summary>
        /// Runs for each check edit whose state flips. The period is taken from whichever box is
        /// checked at that moment rather than from the sender, and nothing changes while no box is
        /// checked.
        /// </summary>
        private void OnTimeRangePeriodChanged(object sender, System.EventArgs e)
        {
            CheckEdit checkEdit = sender as CheckEdit;
            UserActionLogger.Log(checkEdit?.GetType(), checkEdit != null ? checkEdit.Text : string.Empty, checkEdit != null ? checkEdit.CheckState : CheckState.Indeterminate);
            if (m_checkEditAllTime.Checked)
            {
                m_viewModel.SetTimeRangePeriod(TimeRangePeriod.All);
            }
            else if (m_checkEditRelativeTime.Checked)
            {
                m_viewModel.SetTimeRangePeriod(TimeRangePeriod.Relative);
            }
            else if (m_checkEditAbsoluteTime.Checked)
            {
                m_viewModel.SetTimeRangePeriod(TimeRangePeriod.Absolute);
            }
        }

        /// <summary>
        /// Does nothing while any absolute row has errors. In the Cancel state with a filter still
        /// running, the button is disabled before the cancel request so it cannot be sent twice. In
        /// the OK state, the loading look is shown immediately before the apply runs. The remaining
        /// case is the Cancel state with nothing running, which simply returns the button to its
        /// idle state.
        /// </summary>
        private void OnApplySimpleButtonClick(object sender, System.EventArgs e)
        {
            UserActionLogger.Log(sender.GetType());
            if (!CheckErrors())
            {
                m_viewModel.FilterChanged = false;
                if (m_simpleButtonApply.DialogResult == DialogResult.Cancel && m_viewModel.IsRunningFilter)
                {
                    UpdateControlState(m_viewModel.FilterChanged, true, true);
                    m_simpleButtonApply.ExecuteTask(() => m_viewModel.DataManagerCancelRunningFilter(), _logger, Properties.Resources.ExceptionTitle_DisplayOperationCanceling);
                }
                else if (m_simpleButtonApply.DialogResult == DialogResult.OK)
                {
                    UpdateControlState(m_viewModel.FilterChanged, true);
                    m_simpleButtonApply.ExecuteTask(ApplyModificationsToModel, _logger, Properties.Resources.ExceptionTitle_DisplayOperationApplying);
                }
                else
                {
                    UpdateControlState(m_viewModel.FilterChanged, false);
                }
            }
        }

        /// <summary>
        /// Shifts the absolute range and applies it straight through the view model, so the
        /// LimitationException handling in ApplyModificationsToModel does not take part.
        /// </summary>
        private void OnBackSimpleButtonClick(object sender, System.EventArgs e)
        {
            UserActionLogger.Log();
            m_viewModel.MoveAbsoluteTimeRangeBack();
            m_simpleButtonBack.ExecuteTask(m_viewModel.ApplyModifications, _logger, Properties.Resources.ExceptionTitle_DisplayOperationApplying, false);
        }
        private void OnForwardSimpleButtonClick(object sender, System.EventArgs e)
        {
            UserActionLogger.Log();
            m_viewModel.MoveAbsoluteTimeRangeForward();
            m_simpleButtonForward.ExecuteTask(m_viewModel.ApplyModifications, _logger, Properties.Resources.ExceptionTitle_DisplayOperationApplying, false);
        }

        /// <summary>
        /// Only logs the choice; the value itself reaches the view model through the binding set up
        /// in Bind.
        /// </summary>
        private void OnImageComboBoxEditRelativeTimeUnitSelectedValueChanged(object sender, System.EventArgs e)
        {
            if (m_imageComboBoxEditRelativeTimeUnit.SelectedItem != null)
            {
                UserActionLogger.Log(sender.GetType(), m_imageComboBoxEditRelativeTimeUnit.SelectedItem);
            }
        }

        /// <summary>
        /// Brings the radios and field visibility back in line with the view model and marks the
        /// filter as pending, which makes Apply bold.
        /// </summary>
        private void OnModelConfigurationChanged(object sender, System.EventArgs eventArgs)
        {
            UpdateTimeRangePeriod(m_viewModel.TimeRangePeriod);
            m_viewModel.FilterChanged = true;
            UpdateControlState(m_viewModel.FilterChanged, false);
        }

        /// <summary>
        /// Asks the view model to refresh only when a model exists; this handler is subscribed only
        /// between Activate and Deactivate.
        /// </summary>
        private void OnTimestampTimeZoneReferenceManagerTimestampTimeZoneChanged(object sender, System.EventArgs eventArgs)
        {
            if (m_viewModel.Model != null)
            {
                m_viewModel.Refresh();
            }
        }

        #region Windows Form Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlInformation = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlLine = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelTimeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_imageComboBoxEditRelativeTimeUnit = new DevExpress.XtraEditors.ImageComboBoxEdit();
            this.m_spinEditRelativeTimeNumber = new DevExpress.XtraEditors.SpinEdit();
            this.m_labelControlRelativeTimeLast = new DevExpress.XtraEditors.LabelControl();
            this.m_panelForAbsolutes = new DevExpress.XtraEditors.XtraPanel();
            this.m_tableLayoutAbsoluteTimes = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelTimeConfigurationLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditAllTime = new DevExpress.XtraEditors.CheckEdit();
            this.m_checkEditAbsoluteTime = new DevExpress.XtraEditors.CheckEdit();
            this.m_labelControlTime = new DevExpress.XtraEditors.LabelControl();
            this.m_checkEditRelativeTime = new DevExpress.XtraEditors.CheckEdit();
            this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlStep = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonBack = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonForward = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonApply = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutPanelMainLayout.SuspendLayout();
            this.m_tableLayoutPanelTimeLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRelativeTimeUnit.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditRelativeTimeNumber.Properties)).BeginInit();
            this.m_panelForAbsolutes.SuspendLayout();
            this.m_tableLayoutPanelTimeConfigurationLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAllTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAbsoluteTime.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditRelativeTime.Properties)).BeginInit();
            this.m_tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMainLayout
            // 
            this.m_tableLayoutPanelMainLayout.ColumnCount = 1;
            this.m_tableLayoutPanelMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_labelControlInformation, 0, 4);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_labelControlLine, 0, 2);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_tableLayoutPanelTimeLayout, 0, 1);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_tableLayoutPanelTimeConfigurationLayout, 0, 0);
            this.m_tableLayoutPanelMainLayout.Controls.Add(this.m_tableLayoutPanelButtons, 0, 3);
            this.m_tableLayoutPanelMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMainLayout.Name = "m_tableLayoutPanelMainLayout";
            this.m_tableLayoutPanelMainLayout.RowCount = 6;
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMainLayout.Size = new System.Drawing.Size(230, 544);
            this.m_tableLayoutPanelMainLayout.TabIndex = 0;
            // 
            // m_labelControlInformation
            // 
            this.m_labelControlInformation.Appearance.Font = new System.Drawing.Font("Arial", 12.37F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, 0);
            this.m_labelControlInformation.Appearance.ForeColor = Color.Gray;
            this.m_labelControlInformation.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_labelControlInformation.Appearance.TextOptions.WordWrap = DevExpress.Utils.WordWrap.Wrap;
            this.m_labelControlInformation.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlInformation.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlInformation.Location = new System.Drawing.Point(3, 133);
            this.m_labelControlInformation.Name = "m_labelControlInformation";
            this.m_labelControlInformation.Size = new System.Drawing.Size(224, 408);
            this.m_labelControlInformation.TabIndex = 14;
            this.m_labelControlInformation.Text = "Information";
            // 
            // m_labelControlLine
            // 
            this.m_labelControlLine.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.None;
            this.m_labelControlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlLine.LineVisible = true;
            this.m_labelControlLine.Location = new System.Drawing.Point(3, 54);
            this.m_labelControlLine.Name = "m_labelControlLine";
            this.m_labelControlLine.Size = new System.Drawing.Size(224, 44);
            this.m_labelControlLine.TabIndex = 0;
            // 
            // m_tableLayoutPanelTimeLayout
            // 
            this.m_tableLayoutPanelTimeLayout.AutoSize = true;
            this.m_tableLayoutPanelTimeLayout.ColumnCount = 3;
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_imageComboBoxEditRelativeTimeUnit, 2, 0);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_spinEditRelativeTimeNumber, 1, 0);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_labelControlRelativeTimeLast, 0, 0);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_panelForAbsolutes, 0, 1);
            this.m_tableLayoutPanelTimeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTimeLayout.Location = new System.Drawing.Point(0, 25);
            this.m_tableLayoutPanelTimeLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelTimeLayout.Name = "m_tableLayoutPanelTimeLayout";
            this.m_tableLayoutPanelTimeLayout.RowCount = 2;
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTimeLayout.Size = new System.Drawing.Size(230, 26);
            this.m_tableLayoutPanelTimeLayout.TabIndex = 2;
            // 
            // m_imageComboBoxEditRelativeTimeUnit
            // 
            this.m_imageComboBoxEditRelativeTimeUnit.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_imageComboBoxEditRelativeTimeUnit.Location = new System.Drawing.Point(131, 3);
            this.m_imageComboBoxEditRelativeTimeUnit.Name = "m_imageComboBoxEditRelativeTimeUnit";
            this.m_imageComboBoxEditRelativeTimeUnit.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_imageComboBoxEditRelativeTimeUnit.Size = new System.Drawing.Size(96, 20);
            this.m_imageComboBoxEditRelativeTimeUnit.TabIndex = 5;
            this.m_imageComboBoxEditRelativeTimeUnit.SelectedValueChanged += new System.EventHandler(this.OnImageComboBoxEditRelativeTimeUnitSelectedValueChanged);
            // 
            // m_spinEditRelativeTimeNumber
            // 
            this.m_spinEditRelativeTimeNumber.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_spinEditRelativeTimeNumber.EditValue = new decimal(new int[] {
            1,
            0,
            0,
            0});
            this.m_spinEditRelativeTimeNumber.Location = new System.Drawing.Point(29, 3);
            this.m_spinEditRelativeTimeNumber.Name = "m_spinEditRelativeTimeNumber";
            this.m_spinEditRelativeTimeNumber.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_spinEditRelativeTimeNumber.Properties.Mask.EditMask = "n0";
            this.m_spinEditRelativeTimeNumber.Properties.MaxValue = new decimal(new int[] {
            100000,
            0,
            0,
            0});
            this.m_spinEditRelativeTimeNumber.Properties.MinValue = new decimal(new int[] {
            1,
            0,
            0,
            0});

            this.m_spinEditRelativeTimeNumber.Properties.EditValueChanging += OnSpinEditRelativeTimeNumberEditValueChanging;

            this.m_spinEditRelativeTimeNumber.Size = new System.Drawing.Size(96, 20);
            this.m_spinEditRelativeTimeNumber.TabIndex = 4;
            // 
            // m_labelControlRelativeTimeLast
            // 
            this.m_labelControlRelativeTimeLast.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlRelativeTimeLast.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlRelativeTimeLast.Name = "m_labelControlRelativeTimeLast";
            this.m_labelControlRelativeTimeLast.Size = new System.Drawing.Size(20, 13);
            this.m_labelControlRelativeTimeLast.TabIndex = 0;
            this.m_labelControlRelativeTimeLast.Text = "Last";
            // 
            // m_panelForAbsolutes
            // 
            this.m_panelForAbsolutes.AutoScroll = true;
            this.m_panelForAbsolutes.AutoSize = true;
            this.m_tableLayoutPanelTimeLayout.SetColumnSpan(this.m_panelForAbsolutes, 3);
            this.m_panelForAbsolutes.Controls.Add(this.m_tableLayoutAbsoluteTimes);
            this.m_panelForAbsolutes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelForAbsolutes.Location = new System.Drawing.Point(0, 26);
            this.m_panelForAbsolutes.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelForAbsolutes.Name = "m_panelForAbsolutes";
            this.m_panelForAbsolutes.Size = new System.Drawing.Size(230, 1);
            this.m_panelForAbsolutes.TabIndex = 11;
            // 
            // m_tableLayoutAbsoluteTimes
            // 
            this.m_tableLayoutAbsoluteTimes.AutoSize = true;
            this.m_tableLayoutAbsoluteTimes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutAbsoluteTimes.ColumnCount = 1;
            this.m_tableLayoutAbsoluteTimes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutAbsoluteTimes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutAbsoluteTimes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutAbsoluteTimes.Dock = System.Windows.Forms.DockStyle.Top;
            this.m_tableLayoutAbsoluteTimes.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutAbsoluteTimes.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutAbsoluteTimes.Name = "m_tableLayoutAbsoluteTimes";
            this.m_tableLayoutAbsoluteTimes.Size = new System.Drawing.Size(230, 0);
            this.m_tableLayoutAbsoluteTimes.TabIndex = 10;
            // 
            // m_tableLayoutPanelTimeConfigurationLayout
            // 
            this.m_tableLayoutPanelTimeConfigurationLayout.AutoSize = true;
            this.m_tableLayoutPanelTimeConfigurationLayout.ColumnCount = 4;
            this.m_tableLayoutPanelTimeConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeConfigurationLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeConfigurationLayout.Controls.Add(this.m_checkEditAllTime, 3, 0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Controls.Add(this.m_checkEditAbsoluteTime, 2, 0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Controls.Add(this.m_labelControlTime, 0, 0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Controls.Add(this.m_checkEditRelativeTime, 1, 0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTimeConfigurationLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelTimeConfigurationLayout.Name = "m_tableLayoutPanelTimeConfigurationLayout";
            this.m_tableLayoutPanelTimeConfigurationLayout.RowCount = 1;
            this.m_tableLayoutPanelTimeConfigurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeConfigurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.m_tableLayoutPanelTimeConfigurationLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 25F));
            this.m_tableLayoutPanelTimeConfigurationLayout.Size = new System.Drawing.Size(230, 25);
            this.m_tableLayoutPanelTimeConfigurationLayout.TabIndex = 1;
            // 
            // m_checkEditAllTime
            // 
            this.m_checkEditAllTime.EditValue = true;
            this.m_checkEditAllTime.Location = new System.Drawing.Point(172, 3);
            this.m_checkEditAllTime.Name = "m_checkEditAllTime";
            this.m_checkEditAllTime.Properties.AutoWidth = true;
            this.m_checkEditAllTime.Properties.Caption = "All";
            this.m_checkEditAllTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditAllTime.Properties.RadioGroupIndex = 0;
            this.m_checkEditAllTime.Size = new System.Drawing.Size(33, 19);
            this.m_checkEditAllTime.TabIndex = 3;
            // 
            // m_checkEditAbsoluteTime
            // 
            this.m_checkEditAbsoluteTime.Location = new System.Drawing.Point(102, 3);
            this.m_checkEditAbsoluteTime.Name = "m_checkEditAbsoluteTime";
            this.m_checkEditAbsoluteTime.Properties.AutoWidth = true;
            this.m_checkEditAbsoluteTime.Properties.Caption = "Absolute";
            this.m_checkEditAbsoluteTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditAbsoluteTime.Properties.RadioGroupIndex = 0;
            this.m_checkEditAbsoluteTime.Size = new System.Drawing.Size(64, 19);
            this.m_checkEditAbsoluteTime.TabIndex = 2;
            this.m_checkEditAbsoluteTime.TabStop = false;
            // 
            // m_labelControlTime
            // 
            this.m_labelControlTime.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlTime.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlTime.Name = "m_labelControlTime";
            this.m_labelControlTime.Size = new System.Drawing.Size(26, 13);
            this.m_labelControlTime.TabIndex = 0;
            this.m_labelControlTime.Text = "Time :";
            // 
            // m_checkEditRelativeTime
            // 
            this.m_checkEditRelativeTime.Location = new System.Drawing.Point(35, 3);
            this.m_checkEditRelativeTime.Name = "m_checkEditRelativeTime";
            this.m_checkEditRelativeTime.Properties.AutoWidth = true;
            this.m_checkEditRelativeTime.Properties.Caption = "Relative";
            this.m_checkEditRelativeTime.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_checkEditRelativeTime.Properties.RadioGroupIndex = 0;
            this.m_checkEditRelativeTime.Size = new System.Drawing.Size(61, 19);
            this.m_checkEditRelativeTime.TabIndex = 1;
            this.m_checkEditRelativeTime.TabStop = false;
            // 
            // m_tableLayoutPanelButtons
            // 
            this.m_tableLayoutPanelButtons.AutoSize = true;
            this.m_tableLayoutPanelButtons.ColumnCount = 5;
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_labelControlStep, 2, 0);
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonBack, 3, 0);
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonForward, 4, 0);
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonApply, 0, 0);
            this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 101);
            this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            this.m_tableLayoutPanelButtons.RowCount = 1;
            this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(230, 29);
            this.m_tableLayoutPanelButtons.TabIndex = 3;
            // 
            // m_labelControlStep
            // 
            this.m_labelControlStep.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlStep.Location = new System.Drawing.Point(69, 8);
            this.m_labelControlStep.Name = "m_labelControlStep";
            this.m_labelControlStep.Size = new System.Drawing.Size(26, 13);
            this.m_labelControlStep.TabIndex = 0;
            this.m_labelControlStep.Text = "Step :";
            // 
            // m_simpleButtonBack
            // 
            this.m_simpleButtonBack.Location = new System.Drawing.Point(101, 3);
            this.m_simpleButtonBack.Name = "m_simpleButtonBack";
            this.m_simpleButtonBack.Size = new System.Drawing.Size(60, 23);
            this.m_simpleButtonBack.TabIndex = 11;
            this.m_simpleButtonBack.Text = "<  Back";
            this.m_simpleButtonBack.Click += new EventHandler(this.OnBackSimpleButtonClick);
            // 
            // m_simpleButtonForward
            // 
            this.m_simpleButtonForward.Location = new System.Drawing.Point(167, 3);
            this.m_simpleButtonForward.Name = "m_simpleButtonForward";
            this.m_simpleButtonForward.Size = new System.Drawing.Size(60, 23);
            this.m_simpleButtonForward.TabIndex = 12;
            this.m_simpleButtonForward.Text = "F o r w a r d  >";
            this.m_simpleButtonForward.Click += new EventHandler(this.OnForwardSimpleButtonClick);
            // 
            // m_simpleButtonApply
            // 
            this.m_simpleButtonApply.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButtonApply.Name = "m_simpleButtonApply";
            this.m_simpleButtonApply.Size = new System.Drawing.Size(60, 23);
            this.m_simpleButtonApply.TabIndex = 10;
            this.m_simpleButtonApply.Text = "&Apply";
            this.m_simpleButtonApply.Click += new EventHandler(this.OnApplySimpleButtonClick);
            // 
            // CustomTimeRangeModeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMainLayout);
            this.MinimumSize = new System.Drawing.Size(230, 151);
            this.Name = "CustomTimeRangeModeUserControl";
            this.Size = new System.Drawing.Size(230, 544);
            this.SizeChanged += new EventHandler(this.OnSizeChanged);
            this.m_tableLayoutPanelMainLayout.ResumeLayout(false);
            this.m_tableLayoutPanelMainLayout.PerformLayout();
            this.m_tableLayoutPanelTimeLayout.ResumeLayout(false);
            this.m_tableLayoutPanelTimeLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_imageComboBoxEditRelativeTimeUnit.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_spinEditRelativeTimeNumber.Properties)).EndInit();
            this.m_panelForAbsolutes.ResumeLayout(false);
            this.m_panelForAbsolutes.PerformLayout();
            this.m_tableLayoutPanelTimeConfigurationLayout.ResumeLayout(false);
            this.m_tableLayoutPanelTimeConfigurationLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAllTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditAbsoluteTime.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_checkEditRelativeTime.Properties)).EndInit();
            this.m_tableLayoutPanelButtons.ResumeLayout(false);
            this.m_tableLayoutPanelButtons.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion

        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMainLayout;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimeConfigurationLayout;
        private CheckEdit m_checkEditAllTime;
        private CheckEdit m_checkEditAbsoluteTime;
        private LabelControl m_labelControlTime;
        private CheckEdit m_checkEditRelativeTime;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimeLayout;
        private ImageComboBoxEdit m_imageComboBoxEditRelativeTimeUnit;
        private SpinEdit m_spinEditRelativeTimeNumber;
        private LabelControl m_labelControlRelativeTimeLast;
        private LabelControl m_labelControlLine;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private SimpleButton m_simpleButtonApply;
        private LabelControl m_labelControlStep;
        private SimpleButton m_simpleButtonBack;
        private SimpleButton m_simpleButtonForward;
        private LabelControl m_labelControlInformation;
        /// <summary>
        /// Holds one absolute-time control per row, with each control's row equal to its index in
        /// Controls and one row style per control.
        /// </summary>
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutAbsoluteTimes;
        /// <summary>
        /// Scrolling container for the absolute rows; OnSizeChanged caps its height, and horizontal
        /// scrolling is turned off whenever a row is added.
        /// </summary>
        private XtraPanel m_panelForAbsolutes;
    }
}
