/*
 * Binds a track bar and two step buttons to a PlotTimeNavigationControlViewModel, where the slider
 * position is the current timestamp index. The view model drives the view through events: range
 * changes, value and index requests, button and visibility refreshes, and jumps to the first or
 * last position. Each handler runs its control work through InvokeIfRequired. User input flows the
 * other way: a slider move writes CurrentIndex and calls TrigUpdateModelValues, and the buttons
 * call SetPreviousData or SetNextData on monitored tasks. A mouse flag held under a lock tells the
 * view model whether a change comes from dragging the slider.
 */
using System;
using System.ComponentModel;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Client.Plot.Properties;
using ch.AlraBex.Lantaria.Service;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public partial class PlotTimeNavigationControl : XtraUserControl
    {
        #region Constructors

        public PlotTimeNavigationControl()
        {
            InitializeComponent();

            // With Minimum 0 and the designer's Maximum 0, the slider starts with a single
            // position until OnNumberOfTimestampsModified sets a range.
            m_trackBarControl.Properties.Minimum = 0;
        }

        #endregion

        #region Event Handlers

        /// <summary>
        /// The ViewModel setter calls this for every non-null value it receives.
        /// </summary>
        public void RegisterViewModelEvents()
        {
            ViewModel.RequestTrackBarUpdate += OnRequestTrackBarUpdate;
            ViewModel.NumberOfTimestampsModified += OnNumberOfTimestampsModified;
            ViewModel.RequestChangeTrackBarValue += OnRequestChangeTrackBarValue;
            ViewModel.RequestUpdateTableLayoutVisibility += OnRequestUpdateTableLayoutVisibility;
            ViewModel.RequestUpdateButtons += OnRequestUpdateButtons;
            ViewModel.RequestUpdateCurrentIndex += OnRequestUpdateCurrentIndex;
            ViewModel.SetFirstDataRequested += OnSetFirstDataRequested;
            ViewModel.SetLastDataRequested += OnSetLastDataRequested;
        }

        

        private void OnSetLastDataRequested(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                m_trackBarControl.MoveEnd();
            });
        }

        private void OnSetFirstDataRequested(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                m_trackBarControl.MoveBegin();
            });
        }

        /// <summary>
        /// Copies the slider position back into the view model's CurrentIndex.
        /// </summary>
        private void OnRequestUpdateCurrentIndex(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                return ViewModel.CurrentIndex = m_trackBarControl.Value;
            });
        }

        /// <summary>
        /// Next is disabled at Maximum and Previous at 0; with Maximum 0, both are disabled.
        /// </summary>
        private void OnRequestUpdateButtons(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                m_nextDataButton.Enabled = !(m_trackBarControl.Value == m_trackBarControl.Properties.Maximum);
                m_previousDataButton.Enabled = m_trackBarControl.Value != 0;
            });
        }

        /// <summary>
        /// The whole row is hidden while the slider has only its single position 0.
        /// </summary>
        private void OnRequestUpdateTableLayoutVisibility(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                m_tableLayoutPanel.Visible = m_trackBarControl.Properties.Maximum > 0;
            });
        }

        private void OnRequestChangeTrackBarValue(object sender, RequestChangeTrackBarValueEventArgs eventArgs)
        {
            ChangeTrackBarValue(eventArgs.Index, eventArgs.PropagateSync, eventArgs.BoundToEnd,
                eventArgs.SetRequestedTimestamp);
        }

        /// <summary>
        /// needIndexUpdate is computed before Maximum changes, so "at the end" compares against the
        /// old range. For example, with value 10 and Maximum 10, a new count of 12 moves the slider
        /// to 12 and keeps it bound to the end. With value 5 and Maximum 10, the same count leaves
        /// it at 5, while value 8 with a new count of 5 pulls it to 5. A null count sets Maximum to
        /// 0 and moves the slider there.
        /// </summary>
        private void OnNumberOfTimestampsModified(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                bool needIndexUpdate = m_trackBarControl.Value == m_trackBarControl.Properties.Maximum ||
                                       !ViewModel.NumberOfTimestamps.HasValue ||
                                       m_trackBarControl.Value > ViewModel.NumberOfTimestamps.GetValueOrDefault();

                m_trackBarControl.Properties.Maximum = ViewModel.NumberOfTimestamps.GetValueOrDefault();
                if (needIndexUpdate)
                {
                    // The move goes through the non-propagating path, with boundToEnd and
                    // setRequestedTimestamp both true.
                    ChangeTrackBarValue(m_trackBarControl.Properties.Maximum, false, true, true);
                }
            });
        }

        /// <summary>
        /// The slider is written only when it differs from CurrentIndex. During the write,
        /// ValueChanged is detached and the firing mode is set to Default, so the echo does not
        /// re-enter OnTrackBarControlValueChanged and call TrigUpdateModelValues again. Buffered
        /// mode is restored afterwards.
        /// </summary>
        private void OnRequestTrackBarUpdate(object sender, EventArgs e)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                if (ViewModel.CurrentIndex.HasValue)
                {
                    if (m_trackBarControl.Value != ViewModel.CurrentIndex.Value)
                    {
                        m_trackBarControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;
                        m_trackBarControl.Properties.ValueChanged -= OnTrackBarControlValueChanged;
                        m_trackBarControl.Value = ViewModel.CurrentIndex.Value;
                        m_trackBarControl.Properties.ValueChanged += OnTrackBarControlValueChanged;
                        m_trackBarControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
                    }
                }
            });
        }

        #endregion  


        #region Dispose

        /// <summary>
        /// Besides removing all eight handlers, this disposes the view model itself, so the view
        /// model shares this control's lifetime.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (ViewModel != null)
            {
                ViewModel.RequestTrackBarUpdate -= OnRequestTrackBarUpdate;
                ViewModel.NumberOfTimestampsModified -= OnNumberOfTimestampsModified;
                ViewModel.RequestChangeTrackBarValue -= OnRequestChangeTrackBarValue;
                ViewModel.RequestUpdateTableLayoutVisibility -= OnRequestUpdateTableLayoutVisibility;
                ViewModel.RequestUpdateButtons -= OnRequestUpdateButtons;
                ViewModel.RequestUpdateCurrentIndex -= OnRequestUpdateCurrentIndex;
                ViewModel.SetFirstDataRequested -= OnSetFirstDataRequested;
                ViewModel.SetLastDataRequested -= OnSetLastDataRequested;
                
                ViewModel.Dispose();
            }

            if (disposing)
            {
                components?.Dispose();
            }

            base.Dispose(disposing);
        }
    
        #endregion Dispose


        #region Private Methods

        /// <summary>
        /// With propagateSync, the value is set from a monitored task while ValueChanged stays
        /// attached, so a change reaches the view model through OnTrackBarControlValueChanged.
        /// Otherwise, the handler is detached around the write and TrigUpdateModelValues is called
        /// directly on a monitored task with false as its first argument. Buffered firing is
        /// restored at the end.
        /// </summary>
        private void ChangeTrackBarValue(int value, bool propagateSync, bool boundToEnd, bool setRequestedTimestamp)
        {
            m_trackBarControl.InvokeIfRequired(() =>
            {
                m_trackBarControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Default;

                if (propagateSync)
                {
                    MonitoredTask.ExecuteTask(() =>
                    {
                        m_trackBarControl.InvokeIfRequired(() =>
                        {
                            m_trackBarControl.Value = value;
                        });
                    }, $"{nameof(ChangeTrackBarValue)}_1");
                }
                else
                {
                    m_trackBarControl.Properties.ValueChanged -= OnTrackBarControlValueChanged;
                    m_trackBarControl.Value = value;
                    m_trackBarControl.Properties.ValueChanged += OnTrackBarControlValueChanged;

                    MonitoredTask.ExecuteTask(() =>
                    {
                        ViewModel.TrigUpdateModelValues(false, boundToEnd, setRequestedTimestamp);
                    }, $"{nameof(ChangeTrackBarValue)}_2");
                }

                m_trackBarControl.Properties.EditValueChangedFiringMode = EditValueChangedFiringMode.Buffered;
            });
        }

        /// <summary>
        /// True between MouseDown and MouseUp on the slider; read by
        /// OnTrackBarControlEditValueChanging.
        /// </summary>
        private bool _isMouseDown;

        /// <summary>
        /// Guards _isMouseDown together with the view model's IsModifyingValueFromSlider flag.
        /// </summary>
        private readonly object _mouseStateLock = new object();

        #endregion //Private Methods

        #region User Events

        /// <summary>
        /// The button click only starts the view model call on a monitored task; this handler
        /// changes no controls itself.
        /// </summary>
        private void OnPreviousDataButtonClick(object sender, EventArgs eventArgs)
        {
            MonitoredTask.ExecuteTask(() => ViewModel.SetPreviousData(), $"{nameof(OnPreviousDataButtonClick)}");
        }

        private void OnNextDataButtonClick(object sender, EventArgs eventArgs)
        {
            MonitoredTask.ExecuteTask(() => ViewModel.SetNextData(), $"{nameof(OnNextDataButtonClick)}");
        }

        /// <summary>
        /// boundToEnd is true exactly when the slider sits on Maximum; with Maximum 20, value 20
        /// passes true and 19 passes false.
        /// </summary>
        private void OnTrackBarControlValueChanged(object sender, EventArgs e)
        {
            ViewModel.CurrentIndex = m_trackBarControl.Value;
            ViewModel.TrigUpdateModelValues(true, m_trackBarControl.Value == m_trackBarControl.Properties.Maximum, true);
        }

        /// <summary>
        /// Releasing the mouse clears both flags, ending any slider drag.
        /// </summary>
        private void OnTrackBarControlMouseUp(object sender, MouseEventArgs e)
        {
            lock (_mouseStateLock)
            {
                _isMouseDown = false;
                ViewModel.IsModifyingValueFromSlider = false;
            }
        }

        /// <summary>
        /// Only edits made while the mouse button is held set IsModifyingValueFromSlider; edits
        /// made without it leave the flag unchanged.
        /// </summary>
        private void OnTrackBarControlEditValueChanging(object sender, ChangingEventArgs e)
        {
            lock (_mouseStateLock)
            {
                if (_isMouseDown)
                {
                    ViewModel.IsModifyingValueFromSlider = true;
                }
            }
        }

        private void OnTrackBarControlMouseDown(object sender, MouseEventArgs e)
        {
            lock (_mouseStateLock)
            {
                _isMouseDown = true;
            }
        }

        #endregion //User Events

        #region Public Properties

        [Browsable(false)]
        public PlotTimeNavigationControlViewModel ViewModel
        {
            get { return _viewModel; }
            // A null value is stored but subscribes nothing.
            set
            {
                _viewModel = value;
                if (value != null)
                {
                    RegisterViewModelEvents();
                }
            }
        }

        /// <summary>
        /// Write-only passthrough to the button's tooltip.
        /// </summary>
        public string PreviousDataToolTip
        {
            set { m_previousDataButton.ToolTip = value; }
        }

        public string NextDataToolTip
        {
            set { m_nextDataButton.ToolTip = value; }
        }

        /// <summary>
        /// Backing field for ViewModel; Dispose reads it to unsubscribe and dispose the view model.
        /// </summary>
        private PlotTimeNavigationControlViewModel _viewModel;

        #endregion
    }
}
