/*
 * Adapts a LightningChart WinForms control to the IChartAdapter contract. The chart sits inside a
 * parent container that it shares with an optional header label and an error panel. That container
 * is sized and placed as a percentage of its own parent, and mouse and key input from every child
 * control is re-raised as this adapter's events. Updates are batched with a locked nesting
 * counter. The outermost EndUpdate is deferred through MonitoredTask.ExecuteTask for up to 200 ms
 * and then finished on the main thread, so quick bursts of Begin/End pairs share one chart
 * EndUpdate. Control work goes through InvokeIfRequired, which needs Chart.Owner, so the chart
 * must be attached to a layout before updates or visibility changes.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Windows.Forms;
using Arction.WinForms.Charting;
using ch.AlraBex.Lantaria.Client.Plot;
using ch.AlraBex.Lantaria.Client.Plot.Lightning.Properties;
using ch.AlraBex.Lantaria.Threading;
using Arction.WinForms.Charting.Axes;

namespace ch.AlraBex.Lantaria.Client.Chart.Lightning
{
    /// <summary>
    /// Subclasses supply Chart, GetChartAxis and GetViewHeight, and may override the resize, mouse
    /// and axis adapter hooks, which are empty here.
    /// </summary>
    public abstract class LightningChartAdapter : IChartAdapter, IDisposable
    {
        /// <summary>
        /// Padding in pixels between the error panel edge and its bordered label.
        /// </summary>
        private const int ERROR_BORDER_MARGIN = 5;
        /// <summary>
        /// Longest time, in milliseconds, that the outermost EndUpdate waits before the chart's own
        /// EndUpdate is issued.
        /// </summary>
        private const int REFRESH_DELAY = 200;
        /// <summary>
        /// Height of the header label; the chart and error panel are shifted down by this much
        /// while a header is shown.
        /// </summary>
        protected const int ELEMENT_HEADER_HEIGHT_PIXEL = 14;
        private static readonly Logger _logger = LoggerProvider.GetLogger(nameof(LightningChartAdapter));
        /// <summary>
        /// Warning chart messages whose text contains any of these substrings are not logged.
        /// </summary>
        private static readonly string[] _ignoredLogs = { "LCTransferEventQuery" };
        /// <summary>
        /// One identifier per adapter instance, passed to the logger's Warning overload together
        /// with a five-minute span for chart warnings.
        /// </summary>
        private readonly Guid _lightningChartChartMessageLogMessageIdentifier = Guid.NewGuid();

        private float _leftLocationInPercent;
        private float _topLocationInPercent;
        private float _heightInPercent;
        private float _widthInPercent;
        private static readonly Color _errorColor = Color.Gray;

        public abstract Client.Chart.Chart Chart { get; }

        /// <summary>
        /// Font and colour of the error text, applied when the error label is created in
        /// InitializeErrorMessage.
        /// </summary>
        private readonly Font _errorFont = new Font("MS Shell Dlg 2", 14);
        private readonly TimeSpan _endUpdateDelay = TimeSpan.FromMilliseconds(REFRESH_DELAY);
        private Label _errorMessageLabel;
        private Panel _errorMessagePanel;
        private Label _headerLabel;
        private LightningChart _lightningChart;
        /// <summary>
        /// Guards all three counters and doubles as the monitor that the deferred EndUpdate waits
        /// on.
        /// </summary>
        private readonly object _lockUpdate = new object();
        /// <summary>
        /// Current nesting depth of BeginUpdate/EndUpdate; the chart's own BeginUpdate is called
        /// only on the 0 to 1 transition.
        /// </summary>
        private uint _updateCount;
        /// <summary>
        /// Running totals of Begin and End calls, used only in log messages to trace unbalanced
        /// pairs.
        /// </summary>
        private uint _beginUpdateCount;
        private uint _endUpdateCount;
        /// <summary>
        /// Set first in Dispose so that a deferred EndUpdate still queued afterwards skips calling
        /// into the disposed chart.
        /// </summary>
        private bool _isDisposed;

        /// <summary>
        /// Runs once per type, before any adapter instance exists, so the LightningChart deployment
        /// key is applied before a chart is used.
        /// </summary>
        static LightningChartAdapter()
        {
            LightningChart.SetDeploymentKey(LigthningChartSettings.Default.LightningChartLicenseKey);
        }

        /// <summary>
        /// True only when the element's header flag is on and its header text is non-empty; a blank
        /// title hides the header row.
        /// </summary>
        protected bool HeaderVisible
        {
            get
            {
                IChartPageLayoutElement chartElement = Chart;
                return (chartElement.HeaderVisible && !string.IsNullOrEmpty(chartElement.HeaderText));
            }
        }

        public LightningChart LightningChart
        {
            get
            {
                return _lightningChart;
            }

            // Moves event subscriptions from the old chart to the new one. Assigning the same
            // instance returns early, so handlers are never attached twice.
            protected set
            {
                if (ReferenceEquals(_lightningChart, value))
                {
                    return;
                }

                if (_lightningChart != null)
                {
                    UnregisterLightningChartEvents();
                }

                _lightningChart = value;

                if (_lightningChart != null)
                {
                    RegisterLightningChartEvents();
                }
            }
        }
        /// <summary>
        /// The percentage setters move or resize the chart's parent container relative to that
        /// container's own parent. Example: a grandparent 800 px wide and a value of 25 gives Left
        /// = 800 * 25 / 100 = 200 px. The field is only stored inside the invoked action.
        /// </summary>
        public float LeftLocationInPercent
        {
            get => _leftLocationInPercent;
            set
            {
                Control parentControl = LightningChart.Parent;
                InvokeIfRequired(() =>
                {
                    _leftLocationInPercent = value;
                    parentControl.Left = (int)(parentControl.Parent.Width * _leftLocationInPercent / 100f);
                });
            }
        }


        public float TopLocationInPercent
        {
            get => _topLocationInPercent;
            set
            {
                Control parentControl = LightningChart.Parent;
                InvokeIfRequired(() =>
                {
                    _topLocationInPercent = value;
                    parentControl.Top = (int)(parentControl.Parent.Height * _topLocationInPercent / 100f);
                });
            }
        }


        /// <summary>
        /// Height changes also rerun UpdateHeader, because the chart and error panel heights inside
        /// the container depend on whether the 14 px header is present.
        /// </summary>
        public float HeightInPercent
        {
            get => _heightInPercent;
            set
            {
                Control parentControl = LightningChart.Parent;
                InvokeIfRequired(() =>
                {
                    _heightInPercent = value;
                    parentControl.Height = (int)(parentControl.Parent.Height * _heightInPercent / 100f);
                    UpdateHeader();
                });
            }
        }

        public float WidthInPercent
        {
            get => _widthInPercent;
            set
            {
                Control parentControl = LightningChart.Parent;
                InvokeIfRequired(() =>
                {
                    _widthInPercent = value;
                    parentControl.Width = (int)(parentControl.Parent.Width * _widthInPercent / 100f);
                });
            }
        }

        public Margins Margins { get; set; }
        public Margins Padding { get; set; }
        public BoundsMode BoundsMode { get; set; }

        public event MouseEventHandler MouseClick;
        public event MouseEventHandler MouseDoubleClick;
        public event MouseEventHandler MouseDown;
        public event MouseEventHandler MouseUp;
        public event MouseEventHandler MouseMove;
        public event EventHandler MouseLeave;
        public event KeyEventHandler KeyUp;
        public event KeyEventHandler KeyDown;
        public event EventHandler ChartResized;

        /// <summary>
        /// Does nothing until InitializeErrorMessage has created the panel, that is, before the
        /// chart is attached to a layout.
        /// </summary>
        public virtual void UpdateComponentVisibility()
        {
            if (_errorMessagePanel == null)
            {
                return;
            }

            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    // The container follows Chart.Visible. Inside it, the chart and the error
                    // panel are shown alternately depending on HasError, so exactly one of them
                    // shows when the chart is visible.
                    LightningChart.Parent.Visible = Chart.Visible;
                    LightningChart.Visible = Chart.Visible && Chart.HasError == false;

                    if (_errorMessagePanel != null)
                    {
                        _errorMessagePanel.Visible = Chart.Visible && Chart.HasError;
                    }
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        /// <summary>
        /// Needs the label created by InitializeErrorMessage; visibility is left to
        /// UpdateComponentVisibility.
        /// </summary>
        public virtual void SetErrorMessage(string errorMessage)
        {
            InvokeIfRequired(() =>
            {
                _errorMessageLabel.Text = errorMessage;
            });
        }

        public virtual void HandleChartAttachedToLayout()
        {
            InitializeErrorMessage();
        }

        public virtual void HandleChartDetachedFromLayout()
        {
            RemoveErrorMessage();
        }

        /// <summary>
        /// Creates the header label on first need at the container's current width, or removes it
        /// when the header is hidden. It then repositions the chart and error panel to match, all
        /// inside one batched update.
        /// </summary>
        public void UpdateHeader()
        {
            Control parentControl = LightningChart.Parent;
            InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    if (HeaderVisible)
                    {
                        if (_headerLabel == null)
                        {
                            InitializeHeaderLabel(parentControl.Width);
                        }

                        _headerLabel.Text = ((IChartPageLayoutElement) Chart).HeaderText;
                        // Brings the label to the front so it sits above the chart in the
                        // container's z-order.
                        _headerLabel.BringToFront();
                    }
                    else
                    {
                        RemoveHeaderLabel();
                    }

                    UpdateLightningChartPosition();
                    UpdateErrorMessagePanelPosition();
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        //Allow to handle simple scenarios as adding created a serie
        public void ImmediateBeginUpdate()
        {
            try
            {
                LightningChart.BeginUpdate();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error while calling the [ImmediateBeginUpdate] on the LightningChartAdapter with hashcode : {LightningChartAdapterHashCode}.", GetHashCode());
                throw;
            }
        }

        public void ImmediateEndUpdate()
        {
            try
            {
                LightningChart.EndUpdate();
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error while calling the [ImmediateEndUpdate] on the LightningChartAdapter with hashcode : {LightningChartAdapterHashCode}.", GetHashCode());
                throw;
            }
        }

        /// <summary>
        /// Increments the nesting depth under the lock; only the outermost call puts the chart
        /// itself into update mode. Failures are logged and rethrown.
        /// </summary>
        public void BeginUpdate()
        {
            try
            {
                lock (_lockUpdate)
                {
                    _beginUpdateCount++;

                    if (_updateCount == 0)
                    {
                        LightningChart.BeginUpdate();
                    }

                    _updateCount++;
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error while calling the [BeginUpdate] on the LightningChartAdapter with hashcode : {LightningChartAdapterHashCode}.", GetHashCode());
                throw;
            }
        }

        /// <summary>
        /// Inner calls (depth above 1) only decrement. The outermost call (depth 1) leaves the
        /// depth at 1 and schedules a delayed finish, so a BeginUpdate arriving meanwhile sees a
        /// non-zero depth and does not call the chart again. An EndUpdate at depth 0 has no
        /// matching BeginUpdate and throws NotSupportedException.
        /// </summary>
        public void EndUpdate()
        {
            try
            {
                lock (_lockUpdate)
                {
                    _endUpdateCount++;

                    if (_updateCount == 1)
                    {
                        MonitoredTask.ExecuteTask(() =>
                        {
                            _logger.Trace($"{nameof(EndUpdate)} will delay the LightningChart EndUpdate call, updateCount {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}", Array.Empty<object>());

                            lock (_lockUpdate)
                            {
                                // Wait releases the lock for up to 200 ms, or until the lock is
                                // pulsed, so other threads can call BeginUpdate in that window,
                                // then reacquires it.
                                Monitor.Wait(_lockUpdate, _endUpdateDelay);

                                _logger.Trace($"{nameof(EndUpdate)} with delay and waiting for LockUpdate to call EndUpdate on LightningChart, result updateCount {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}", Array.Empty<object>());

                                ((Control)(object)Chart.Owner).BeginInvokeInMainThread(() =>
                                {
                                    lock (_lockUpdate)
                                    {
                                        _logger.Debug($"Delayed LightningChart EndUpdate executing, updateCount {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}", Array.Empty<object>());

                                        // Example: Begin (0 to 1, chart.BeginUpdate), End
                                        // (schedules), Begin within 200 ms (1 to 2). The delayed
                                        // part then sees 2, flushes with EndUpdate plus
                                        // BeginUpdate so the chart stays in update mode for the
                                        // open batch, and drops the depth to 1. The next End
                                        // schedules the final chart EndUpdate.
                                        if (_updateCount == 1)
                                        {
                                            if (!_isDisposed)
                                            {
                                                LightningChart.EndUpdate();
                                            }
                                        }
                                        else
                                        {
                                            if (!_isDisposed)
                                            {
                                                LightningChart.EndUpdate();
                                                LightningChart.BeginUpdate();
                                                _logger.Trace($"The LightningChart EndUpdate call is delayed and executed by re-calling BeginUpdate to be sure to not miss updates, updateCount {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}", Array.Empty<object>());
                                            }
                                        }

                                        // The depth is decremented here, not in the outer call, so
                                        // it stays non-zero until the chart's EndUpdate has
                                        // actually run on the main thread.
                                        _updateCount--;
                                        _logger.Trace($"BeginUpdatesCommandModel now {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}", Array.Empty<object>());
                                    }
                                });
                            }
                        }, nameof(MonitoredTask.ExecuteTask));
                    }
                    else if (_updateCount > 1)
                    {
                        _updateCount--;
                    }
                    else
                    {
                        throw new NotSupportedException($"Wrong updateCount value in the LightningChartAdapter EndUpdate method, updateCount {_updateCount}, beginUpdateCount {_beginUpdateCount}, _endUpdateCount {_endUpdateCount}");
                    }
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error while calling the [EndUpdate] on the LightningChartAdapter with hashcode : {LightningChartAdapterHashCode}.", GetHashCode());
                throw;
            }
        }

        public virtual void HandleAxisAdapterInitialized(LightningAxisAdapter axisAdapter)
        {

        }

        public virtual void HandleBeforeAxisAdapterDisposed(LightningAxisAdapter axisAdapter)
        {

        }

        /// <summary>
        /// Handlers are detached and the error panel removed before the chart is disposed. The
        /// header label, the chart and then its parent container are disposed together in one
        /// invoked action.
        /// </summary>
        public virtual void Dispose()
        {
            _isDisposed = true;
            UnregisterLightningChartEvents();
            UnregisterErrorMessageEvents();
            RemoveErrorMessage();

            InvokeIfRequired(() =>
            {
                RemoveHeaderLabel();
                Control parent = LightningChart.Parent;
                LightningChart.Dispose();
                _logger.Debug("LightningChart with hashCode {@ChartHashCode} disposed.", LightningChart.GetHashCode());
                parent.Dispose();
            });

            _logger.Debug("[{LightningChartAdapter}] disposed.", GetHashCode());
        }

        public abstract ChartAxis GetChartAxis(HitTestResult hitTestResult);

        public abstract int GetViewHeight();

        /// <summary>
        /// Every control change routed through here needs Chart.Owner, which is only present once
        /// the chart belongs to a layout; otherwise it throws.
        /// </summary>
        protected void InvokeIfRequired(Action action)
        {
            if (Chart?.Owner == null)
            {
                throw new NotSupportedException("The chart must be added to a layout before any call to Begin/EndUpdate");
            }

            Chart.Owner.InvokeIfRequired(action);
        }

        /// <summary>
        /// Uses the chart control's own invoke helper rather than the owner's. Exceptions from the
        /// action are logged and swallowed, and EndUpdate runs in finally so the nesting depth
        /// stays balanced.
        /// </summary>
        protected void InvokeInChartControlWithBeginEndUpdate(Action action)
        {
            LightningChart.InvokeIfRequired(() =>
            {
                BeginUpdate();

                try
                {
                    action();
                }
                catch (Exception exception)
                {
                    _logger.Error(exception);
                }
                finally
                {
                    EndUpdate();
                }
            });
        }

        /// <summary>
        /// Without a header the chart simply fills the container. With a header it is placed
        /// manually below the label, for example a 300 px tall container gives a chart 286 px tall
        /// starting at 14 px. Anchoring on all sides keeps it sized with the container.
        /// </summary>
        protected void UpdateLightningChartPosition()
        {
            if (!HeaderVisible)
            {
                LightningChart.Dock = DockStyle.Fill;
                return;
            }

            int labelHeight = HeaderVisible ? ELEMENT_HEADER_HEIGHT_PIXEL : 0;
            LightningChart.Dock = DockStyle.None;
            LightningChart.Left = 0;
            LightningChart.Top = labelHeight;
            LightningChart.Width = LightningChart.Parent.Width;
            LightningChart.Height = LightningChart.Parent.Height - labelHeight;
            LightningChart.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom; // this prevent artefact on last row, and last column of the chart
        }

        /// <summary>
        /// Applies the same header-dependent layout to the error panel, but only while its label
        /// exists and is visible.
        /// </summary>
        protected void UpdateErrorMessagePanelPosition()
        {
            if (_errorMessageLabel == null || !_errorMessageLabel.Visible)
            {
                return;
            }

            if (HeaderVisible)
            {
                _errorMessagePanel.Dock = DockStyle.None;
                _errorMessagePanel.Left = 0;
                _errorMessagePanel.Top = ELEMENT_HEADER_HEIGHT_PIXEL;
                _errorMessagePanel.Width = LightningChart.Parent.Width;
                _errorMessagePanel.Height = LightningChart.Parent.Height - ELEMENT_HEADER_HEIGHT_PIXEL;
                _errorMessagePanel.Anchor = AnchorStyles.Left | AnchorStyles.Top | AnchorStyles.Right | AnchorStyles.Bottom; // this prevent artefact on last row, and last column of the chart
            }
            else
            {
                _errorMessagePanel.Dock = DockStyle.Fill;
            }
        }

        /// <summary>
        /// The label is anchored left, top and right, so it keeps the container's width on resize
        /// while staying 14 px tall.
        /// </summary>
        private void InitializeHeaderLabel(int width)
        {

            _headerLabel = new Label
            {
                Top = 0,
                Left = 0,
                Width = width,
                Height = ELEMENT_HEADER_HEIGHT_PIXEL,
                Margin = System.Windows.Forms.Padding.Empty,
                Anchor = (AnchorStyles.Top | AnchorStyles.Left | AnchorStyles.Right),
                TextAlign = ContentAlignment.MiddleCenter
            };

            // Its mouse and key events are hooked before it is added, so input on the header
            // reaches the adapter's events like input on the chart.
            RegisterHeaderLabelEvents();
            LightningChart.Parent.Controls.Add(_headerLabel);
        }

        /// <summary>
        /// Unhooks, detaches and disposes the label, then clears the field so UpdateHeader creates
        /// a fresh one the next time the header is shown.
        /// </summary>
        private void RemoveHeaderLabel()
        {
            if (_headerLabel != null)
            {
                UnregisterHeaderLabelEvents();
                LightningChart.Parent.Controls.Remove(_headerLabel);
                _headerLabel.Dispose();
                _headerLabel = null;
            }
        }

        /// <summary>
        /// Builds the error panel hidden and docked to fill the container, with the bordered label
        /// filling the panel inside its 5 px padding. It is only made visible by
        /// UpdateComponentVisibility.
        /// </summary>
        private void InitializeErrorMessage()
        {
            InvokeIfRequired(() =>
            {
                _errorMessageLabel = new Label
                {
                    Dock = DockStyle.Fill,
                    AutoSize = false,
                    Font = _errorFont,
                    ForeColor = _errorColor,
                    TextAlign = ContentAlignment.MiddleCenter,
                    BorderStyle = BorderStyle.FixedSingle
                };

                _errorMessagePanel = new Panel
                {
                    Dock = DockStyle.Fill,
                    Padding = new System.Windows.Forms.Padding(ERROR_BORDER_MARGIN),
                    Visible = false
                };                

                _errorMessagePanel.Controls.Add(_errorMessageLabel);
                LightningChart.Parent.Controls.Add(_errorMessagePanel);

                RegisterErrorMessageEvents();
            });
        }

        /// <summary>
        /// When Chart.ChartControl is null the removal runs directly on the calling thread;
        /// otherwise it goes through InvokeIfRequired. The null-conditional calls tolerate a chart
        /// or container that is already gone.
        /// </summary>
        private void RemoveErrorMessage()
        {
            if (_errorMessagePanel != null)
            {
                Action action = () =>
                {
                    LightningChart?.Parent?.Controls.Remove(_errorMessagePanel);
                    _errorMessagePanel.Dispose();
                };

                if (Chart.ChartControl == null)
                {
                    action();
                }
                else
                {
                    InvokeIfRequired(action);
                }
            }
        }

        /// <summary>
        /// The error label and panel forward the same input events as the chart, so clicks remain
        /// visible to subscribers while an error is shown.
        /// </summary>
        private void RegisterErrorMessageEvents()
        {
            RegisterCommonMouseEvents(_errorMessageLabel);
            RegisterCommonMouseEvents(_errorMessagePanel);
        }

        private void UnregisterErrorMessageEvents()
        {
            UnregisterCommonMouseEvents(_errorMessageLabel);
            UnregisterCommonMouseEvents(_errorMessagePanel);
        }

        private void RegisterHeaderLabelEvents()
        {
            RegisterCommonMouseEvents(_headerLabel);
        }

        private void UnregisterHeaderLabelEvents()
        {
            if (_headerLabel != null)
            {
                UnregisterCommonMouseEvents(_headerLabel);
            }
        }

        /// <summary>
        /// Besides the shared forwarding, the chart's mouse, resize, wheel and ChartMessage events
        /// go to the protected hooks and log handler; UnregisterLightningChartEvents must detach
        /// exactly this set.
        /// </summary>
        private void RegisterLightningChartEvents()
        {
            RegisterCommonMouseEvents(LightningChart);
            _lightningChart.MouseUp += OnLightningChartMouseUp;
            _lightningChart.MouseDown += OnLightningChartMouseDown;
            _lightningChart.MouseMove += OnLightningChartMouseMove;
            _lightningChart.Resize += OnLightningChartResize;
            _lightningChart.ChartMessage += OnLightningChartChartMessage;
            _lightningChart.MouseWheel += OnLightningChartMouseWheel;
        }

        private void UnregisterLightningChartEvents()
        {
            UnregisterCommonMouseEvents(LightningChart);
            _lightningChart.MouseUp -= OnLightningChartMouseUp;
            _lightningChart.MouseDown -= OnLightningChartMouseDown;
            _lightningChart.MouseMove -= OnLightningChartMouseMove;
            _lightningChart.Resize -= OnLightningChartResize;
            _lightningChart.ChartMessage -= OnLightningChartChartMessage;
            _lightningChart.MouseWheel -= OnLightningChartMouseWheel;
        }

        /// <summary>
        /// Subscribing the same handler methods on each control means every input event is
        /// re-raised by the adapter with itself as sender, whichever child control received it.
        /// </summary>
        private void RegisterCommonMouseEvents(Control control)
        {
            control.MouseClick += OnMouseClick;
            control.MouseDoubleClick += OnMouseDoubleClick;
            control.MouseDown += OnMouseDown;
            control.MouseUp += OnMouseUp;
            control.MouseMove += OnMouseMove;
            control.MouseLeave += OnMouseLeave;
            control.KeyUp += OnKeyUp;
            control.KeyDown += OnKeyDown;
        }

        private void UnregisterCommonMouseEvents(Control control)
        {
            control.MouseClick -= OnMouseClick;
            control.MouseDoubleClick -= OnMouseDoubleClick;
            control.MouseDown -= OnMouseDown;
            control.MouseUp -= OnMouseUp;
            control.MouseMove -= OnMouseMove;
            control.MouseLeave -= OnMouseLeave;
            control.KeyUp -= OnKeyUp;
            control.KeyDown -= OnKeyDown;
        }

        private void NotifyMouseClick(MouseEventArgs args)
        {
            MouseClick?.Invoke(this, args);
        }

        private void NotifyMouseDoubleClick(MouseEventArgs args)
        {
            MouseDoubleClick?.Invoke(this, args);
        }

        private void NotifyMouseDown(MouseEventArgs args)
        {
            MouseDown?.Invoke(this, args);
        }

        private void NotifyMouseUp(MouseEventArgs args)
        {
            MouseUp?.Invoke(this, args);
        }

        private void NotifyMouseMove(MouseEventArgs args)
        {
            MouseMove?.Invoke(this, args);
        }

        private void NotifyMouseLeave(EventArgs args)
        {
            MouseLeave?.Invoke(this, args);
        }

        private void NotifyKeyUp(KeyEventArgs args)
        {
            KeyUp?.Invoke(this, args);
        }

        private void NotifyKeyDown(KeyEventArgs args)
        {
            KeyDown?.Invoke(this, args);
        }

        private void OnMouseClick(object sender, MouseEventArgs e)
        {
            NotifyMouseClick(e);
        }

        private void OnMouseDoubleClick(object sender, MouseEventArgs e)
        {
            NotifyMouseDoubleClick(e);
        }

        private void OnMouseDown(object sender, MouseEventArgs args)
        {
            NotifyMouseDown(args);
        }

        private void OnMouseUp(object sender, MouseEventArgs args)
        {
            NotifyMouseUp(args);
        }

        private void OnMouseMove(object sender, MouseEventArgs e)
        {
            NotifyMouseMove(e);
        }

        private void OnMouseLeave(object sender, EventArgs e)
        {
            NotifyMouseLeave(e);
        }

        private void OnKeyUp(object sender, KeyEventArgs args)
        {
            NotifyKeyUp(args);
        }

        private void OnKeyDown(object sender, KeyEventArgs args)
        {
            NotifyKeyDown(args);
        }

        /// <summary>
        /// Runs the subclass hook before raising ChartResized, so subscribers see the state after
        /// the subclass has reacted to the new size.
        /// </summary>
        private void OnLightningChartResize(object sender, EventArgs eventArgs)
        {
            HandleLightningChartResize();
            ChartResized?.Invoke(this, EventArgs.Empty);
        }

        protected virtual void HandleLightningChartResize()
        {

        }

        /// <summary>
        /// Maps each chart message severity to a log level; Debug, Status and Info all log as
        /// Information. Any exception, including the one thrown for an unknown severity, is caught
        /// and logged so none escapes back into the chart.
        /// </summary>
        private void OnLightningChartChartMessage(ChartMessageInfo chartMessageInfo)
        {
            try
            {
                var message = "Message received : " + chartMessageInfo;

                switch (chartMessageInfo.MessageSeverity)
                {
                    case MessageSeverity.Debug:
                    case MessageSeverity.Status:
                    case MessageSeverity.Info:
                        _logger.Information(chartMessageInfo.InternalError, message);
                        break;
                    case MessageSeverity.Warning:
                        // The substring test runs on the full formatted message, so an ignored
                        // name anywhere in the message text suppresses it.
                        if (!_ignoredLogs.Any(il => message.Contains(il)))
                        {
                            _logger.Warning(_lightningChartChartMessageLogMessageIdentifier, TimeSpan.FromMinutes(5), chartMessageInfo.InternalError, message);
                        }
                        break;
                    case MessageSeverity.Error:
                    case MessageSeverity.Exception:
                    case MessageSeverity.Fatal:
                        _logger.Error(chartMessageInfo.InternalError, message);
                        break;
                    default:
                        throw new ArgumentOutOfRangeException();
                }
            }
            catch (Exception exception)
            {
                _logger.Error(exception, "Error while handling LightningChart ChartMessage.");
            }
        }

        protected virtual void OnLightningChartMouseUp(object sender, MouseEventArgs mouseEventArgs)
        {

        }

        protected virtual void OnLightningChartMouseDown(object sender, MouseEventArgs mouseEventArgs)
        {

        }

        protected virtual void OnLightningChartMouseMove(object sender, MouseEventArgs mouseEventArgs)
        {

        }

        protected virtual void OnLightningChartMouseWheel(object sender, MouseEventArgs mouseEventArgs)
        {

        }
    }
}
