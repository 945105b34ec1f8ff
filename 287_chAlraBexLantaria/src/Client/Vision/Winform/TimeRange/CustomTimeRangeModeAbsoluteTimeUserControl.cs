using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    internal partial class CustomTimeRangeModeAbsoluteTimeUserControl : XtraUserControl
    {
        #region constants

        /// <summary>
        /// Upper bound on the number of spans. The New button is hidden once the count reaches this
        /// value, so at most 20 spans can be added through this control.
        /// </summary>
        public const int MAXIMUM_TIME_RANGES = 20;

        #endregion

        #region constructors

        /// <summary>
        /// Initializes a new instance of the <see cref="CustomTimeRangeModeAbsoluteTimeUserControl"/> class.
        /// </summary>
        /// <param name="viewModel">The view model</param>
        public CustomTimeRangeModeAbsoluteTimeUserControl(HistoricalDataAbsoluteTimeRangeViewModel viewModel)
        {
            m_viewModel = viewModel ?? throw new ArgumentNullException(nameof(viewModel), "Value cannot be null");

            InitializeComponent();
            // Forces creation of the handle and child controls before the time formats are applied
            // and before any cross-thread InvokeIfRequired calls are made.
            CreateControl();
            m_timeEditAbsoluteTimeFrom.SetTimeFormat();
            m_timeEditAbsoluteTimeTo.SetTimeFormat();
        }

        #endregion

        #region public members

        /// <summary>
        /// Return the user control
        /// </summary>
        public XtraUserControl UserControl => this;

        /// <summary>
        /// View model
        /// </summary>
        public HistoricalDataAbsoluteTimeRangeViewModel ViewModel => m_viewModel;

        /// <summary>
        /// Activates this instance.
        /// </summary>
        public void Activate()
        {
            // Binding comes before event registration, and the control state and errors are set
            // once by hand, because events raised before registration are not seen.
            Bind();
            RegisterViewModelEvents();
            UpdateControlState(m_viewModel.TotalCount,
                               m_viewModel.IsLastElement);
            UpdateErrors();
        }

        /// <summary>
        /// Deactivates this instance.
        /// </summary>
        public void Deactivate()
        {
            // Every Bind must be matched by an Unbind. Activating twice without it would add a
            // second binding for the same "EditValue" property, which WinForms rejects with an
            // exception.
            Unbind();
            UnregisterViewModelEvents();
        }

        /// <summary>
        /// Do error checking of all fields in view to check if everything
        /// wants to accept new values.
        /// </summary>
        public bool CheckErrors()
        {
            // The result is inverted: true means the span has errors and must not be accepted.
            return !ViewModel.IsValidTimeRange;
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }

        #endregion

        #region private members

        #region fields

        /// <summary>
        /// View model
        /// </summary>
        private readonly HistoricalDataAbsoluteTimeRangeViewModel m_viewModel;

        #endregion

        #region methods

        /// <summary>
        /// Binds this instance.
        /// </summary>
        private void Bind()
        {
            // Nothing is bound while the view model has no Model. Unbind checks the same
            // condition, so the two stay symmetric.
            if (m_viewModel.Model != null)
            {
                this.InvokeIfRequired(() =>
                {
                    // The date and time editors for one end both bind to the same view model
                    // property. Editing either one writes the whole DateTime, and
                    // OnPropertyChanged pushes each change at once rather than on validation.
                    m_dateEditAbsoluteTimeFrom.DataBindings.Add("EditValue", m_viewModel, "AbsoluteFrom", false, DataSourceUpdateMode.OnPropertyChanged);
                    m_timeEditAbsoluteTimeFrom.DataBindings.Add("EditValue", m_viewModel, "AbsoluteFrom", false, DataSourceUpdateMode.OnPropertyChanged);
                    m_dateEditAbsoluteTimeTo.DataBindings.Add("EditValue", m_viewModel, "AbsoluteTo", false, DataSourceUpdateMode.OnPropertyChanged);
                    m_timeEditAbsoluteTimeTo.DataBindings.Add("EditValue", m_viewModel, "AbsoluteTo", false, DataSourceUpdateMode.OnPropertyChanged);
                });

                CheckErrors();
            }
        }

        /// <summary>
        /// Unbinds this instance.
        /// </summary>
        private void Unbind()
        {
            if (m_viewModel.Model != null)
            {
                this.InvokeIfRequired(() =>
                {
                    m_dateEditAbsoluteTimeFrom.DataBindings.Clear();
                    m_timeEditAbsoluteTimeFrom.DataBindings.Clear();
                    m_dateEditAbsoluteTimeTo.DataBindings.Clear();
                    m_timeEditAbsoluteTimeTo.DataBindings.Clear();
                });
            }
        }

        /// <summary>
        /// Updates the control state.
        /// </summary>
        /// <param name="timeRangeCount">The time range count.</param>
        /// <param name="isLastTimeRange">If set to <c>true</c> than the time range is a last time range.</param>
        private void UpdateControlState(int timeRangeCount,
                                        bool isLastTimeRange)
        {
            // The view model events may arrive off the UI thread, so control properties are
            // changed through InvokeIfRequired.
            this.InvokeIfRequired(() => 
            {
                // Examples: with 1 span, Delete is hidden so the last span cannot be removed. With
                // 2 or more spans, every entry shows Delete.
                m_simpleButtonDelete.Visible = timeRangeCount > 1; // we need at least one time range;
                // Only the last entry offers New, and only below the limit. For example, 19 spans
                // show New and 20 spans do not.
                m_simpleButtonNew.Visible = isLastTimeRange && timeRangeCount < MAXIMUM_TIME_RANGES;
                // The separator line is drawn only between entries, never under the last one.
                m_labelControlLine.Visible = !isLastTimeRange;
            });
        }

        /// <summary>
        /// Registers the view model events.
        /// </summary>
        private void RegisterViewModelEvents()
        {
            m_viewModel.IsValidTimeRangeChanged += OnIsValidChanged;
            m_viewModel.ConfigurationChanged += OnConfigurationChanged;
        }

        /// <summary>
        /// Unregisters the view model events.
        /// </summary>
        private void UnregisterViewModelEvents()
        {
            m_viewModel.IsValidTimeRangeChanged -= OnIsValidChanged;
            m_viewModel.ConfigurationChanged -= OnConfigurationChanged;
        }

        /// <summary>
        /// Called when [configuration changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnConfigurationChanged(object sender, 
                                            EventArgs e)
        {
            UpdateControlState(m_viewModel.TotalCount,
                               m_viewModel.IsLastElement);
        }

        /// <summary>
        /// Called when [valid changed].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnIsValidChanged(object sender, 
                                      EventArgs e)
        {
            UpdateErrors();
        }

        /// <summary>
        /// Updates the errors.
        /// </summary>
        private void UpdateErrors()
        {
            // Errors are shown only on the two time editors; the date editors never carry error
            // text.
            this.InvokeIfRequired(() =>
            {
                if (m_viewModel.IsValidTimeRange)
                {
                    m_timeEditAbsoluteTimeFrom.ErrorText = string.Empty;
                    m_timeEditAbsoluteTimeTo.ErrorText = string.Empty;
                }
                else
                {
                    // Both ends are flagged at once because the view model reports validity for
                    // the span as a whole, not per field.
                    m_timeEditAbsoluteTimeFrom.ErrorText = Properties.Resources.TimeRangeUserControl_FromDateBiggerThanToDate;
                    m_timeEditAbsoluteTimeTo.ErrorText = Properties.Resources.TimeRangeUserControl_ToDateSmallerThanFromDate;
                }
            });
        }

        /// <summary>
        /// Clears the context menu of the date and time editors.
        /// </summary>
        private void OnBeforeShowMenu(object sender,
                                      DevExpress.XtraEditors.Controls.BeforeShowMenuEventArgs e)
        {
            // Emptying the item list leaves the editors with no context menu entries. Menu or
            // Items may be null, in which case nothing happens.
            e.Menu?.Items?.Clear();
        }

        /// <summary>
        /// Called when [new clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnNewClicked(object sender, EventArgs e)
        {
            m_viewModel.HandleNew();
        }

        /// <summary>
        /// Called when [deleted clicked].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="EventArgs" /> instance containing the event data.</param>
        private void OnDeletedClicked(object sender, EventArgs e)
        {
            m_viewModel.HandleDelete();
        }

        /// <summary>
        /// Called when [validating].
        /// </summary>
        /// <param name="sender">The sender.</param>
        /// <param name="e">The <see cref="CancelEventArgs" /> instance containing the event data.</param>
        private void OnAbsoluteTimeValidating(object sender, 
                                              CancelEventArgs e)
        {
            // Validation is never cancelled here, so focus can always leave the field. This only
            // refreshes the error text from the view model.
            UpdateErrors();
        }

        #endregion

        #endregion
    }
}
