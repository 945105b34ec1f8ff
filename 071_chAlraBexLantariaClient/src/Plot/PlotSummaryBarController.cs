/*
 * Keeps a document's summary bar in step with its series document, pushing summary text, global
 * quality, quality errors and decimation information to it. Document events only set change flags
 * under a lock. A background thread calls Update about every 200 ms, or sooner when woken. Update
 * copies the flagged values, clears the flags and hands them to the bar on its own thread. Dispose
 * stops the loop, detaches the handlers and wakes the thread so it can leave.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.Threading;

using ch.AlraBex.Lantaria.Common.Configuration.Items;
using ch.AlraBex.Lantaria.Configuration.Utils;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.Client.Plot
{
    public class PlotSummaryBarController : IDisposable
    {
        private readonly ISeriesDocument _seriesDocument;
        private readonly SeriesDocumentSummaryBar _plotSummaryBar;
        /// <summary>
        /// Guards the four change flags and the cached values, so a flag set by an event cannot be
        /// lost between Update reading it and clearing it.
        /// </summary>
        private readonly object _updateLock = new();
        /// <summary>
        /// Monitor used only to sleep the update thread between cycles and to wake it early, from
        /// Dispose or when the document becomes active.
        /// </summary>
        private readonly object _updateWaiterLock = new();
        private const string SUMMARY_SEPARATOR = " | ";

        private static readonly Logger _logger = LoggerProvider.GetLogger(StringTable.Get("HB4CCQMcHg0XSAcKDw0KSCknHgMRBg"));

        private bool _updateThreadRunning = true;
        private MonitoredThread _updateThread;
        /// <summary>
        /// Longest wait between two update cycles; a pulse on the waiter lock cuts it short.
        /// </summary>
        private readonly TimeSpan _updateFrequency = TimeSpan.FromMilliseconds(200);

        private bool _summaryTextChanged = false;
        private string _summaryText = null;

        private bool _globalQualityChanged = false;
        private LantariaQuality _globalQuality;

        private bool _qualityErrorsChanged = false;
        private IEnumerable<string> _qualityErrors;

        private bool _decimationInformationChanged;
        private IEnumerable<DecimationInformation> _decimationInformation;

        public ISeriesDocument SeriesDocument => _seriesDocument;

        public PlotSummaryBarController(ISeriesDocument seriesDocument, SeriesDocumentSummaryBar plotSummaryBar)
        {
            // Both dependencies are required: the constructor reads the document's model name
            // right away, and Update uses the bar on every cycle.
            _seriesDocument = seriesDocument ?? throw new ArgumentNullException(StringTable.Get("BwYPCAcDCE0qDR8IGw0NDANIHA4AElUdARwCTw8a"));
            _plotSummaryBar = plotSummaryBar ?? throw new ArgumentNullException(StringTable.Get("BwYPCAcDCE0hCxkdGBgNCBNIHA4AElUdARwCTw8a"));

            _updateThread = new MonitoredThread(
                UpdateThread,
                StringTable.Get("bw4CAQswHQADBBkcAxhSHDwGHwYBBw0TUBc_FwEBBjoBFQNLAw") + seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Name
                , true);

            // The thread starts before the handlers are attached and the flags are set, so its
            // first pass may find nothing to do; the set flags are picked up on a later cycle.
            _updateThread.Thread.Start();

            RegisterSeriesDocumentEvents();

            // Marks every part as changed so the first active Update fills the whole bar without
            // needing forceUpdate.
            SetSummaryText();
            SetGlobalQuality();
            SetQualityErrors();
            SetDecimationInformation();
        }

        #region Update

        /// <summary>
        /// Does nothing until the bar's handle exists and the model is active, so flags raised
        /// while inactive stay set and are applied on the first cycle after activation. forceUpdate
        /// reloads all four parts whatever their flags say.
        /// </summary>
        public void Update(bool forceUpdate = false)
        {
            if (_plotSummaryBar.IsHandleCreated && SeriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Active)
            {
                bool triggerRefresh = false;

                // Local copies of the flags, taken under the lock, tell the UI delegate which
                // parts to push without it having to take the lock again.
                bool globalQualityChanged = false;
                bool summaryTextChanged = false;
                bool qualityErrorsChanged = false;
                bool decimationInformationChanged = false;

                lock (_updateLock)
                {
                    if (_globalQualityChanged | forceUpdate)
                    {
                        _globalQuality = _seriesDocument.SeriesDocumentViewModel.GlobalQuality;
                        _globalQualityChanged = false;
                        globalQualityChanged = true;

                        triggerRefresh = true;
                    }

                    if (_summaryTextChanged | forceUpdate)
                    {
                        _summaryText = GetSummaryText();
                        _summaryTextChanged = false;
                        summaryTextChanged = true;

                        triggerRefresh = true;
                    }

                    if (_qualityErrorsChanged | forceUpdate)
                    {
                        _qualityErrors = _seriesDocument.SeriesDocumentViewModel.QualityErrors;
                        _qualityErrorsChanged = false;
                        qualityErrorsChanged = true;

                        triggerRefresh = true;
                    }

                    if (_decimationInformationChanged || forceUpdate)
                    {
                        _decimationInformationChanged = false;
                        // Copied to an array so the bar gets a fixed snapshot; a missing model or
                        // list becomes an empty array rather than null.
                        _decimationInformation = _seriesDocument?.SeriesDocumentViewModel.SeriesDocumentModel?.DecimationInformation?.ToArray() ?? Array.Empty<DecimationInformation>();
                        decimationInformationChanged = true;

                        triggerRefresh = true;
                    }
                }

                if (triggerRefresh)
                {
                    // Runs outside the lock, so work on the UI thread cannot block event handlers
                    // that are waiting to set flags.
                    _plotSummaryBar.InvokeIfRequired(() =>
                    {
                        if (summaryTextChanged)
                        {
                            _plotSummaryBar.Summary = _summaryText;
                        }

                        if (globalQualityChanged)
                        {
                            _plotSummaryBar.Quality = _globalQuality;
                        }

                        if (qualityErrorsChanged)
                        {
                            _plotSummaryBar.QualityErrors = _qualityErrors;
                        }

                        if (decimationInformationChanged)
                        {
                            _plotSummaryBar.DecimationInformation = _decimationInformation;
                        }

                        // Refresh runs once per cycle, however many parts changed.
                        _plotSummaryBar.Refresh();
                    });
                }
            }
        }

        #endregion

        public void Dispose()
        {
            // Stops the loop on its next check; the pulse below makes that check happen now
            // instead of after the wait ends.
            _updateThreadRunning = false;
            if (_seriesDocument != null)
            {
                UnregisterSeriesDocumentEvents();
            }
            if (_updateThread != null)
            {
                lock (_updateWaiterLock)
                {
                    Monitor.PulseAll(_updateWaiterLock);
                }

                // The thread is not joined, so an Update already running may still finish after
                // Dispose returns.
                _updateThread = null;
            }
        }

        /// <summary>
        /// Every subscription here has a matching removal in UnregisterSeriesDocumentEvents; both
        /// lists must change together, or the document keeps a reference to this controller.
        /// </summary>
        private void RegisterSeriesDocumentEvents()
        {
            if (_seriesDocument != null)
            {
                _seriesDocument.SeriesDocumentViewModel.GlobalTimeRangeChanged += OnPlotGlobalTimeRangeChanged;
                _seriesDocument.SeriesDocumentViewModel.GlobalQualityChanged += OnPlotGlobalQualityChanged;
                _seriesDocument.SeriesDocumentViewModel.QualityErrorsChanged += OnQualityErrorsChanged;

                _seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.HierarchicalNameManager.PathsChanged += OnSeriesDocumentSeriesNameManagerPathsChanged;
                _seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.ActiveStateChanged += OnSeriesDocumentModelActiveStateChanged;
                _seriesDocument.SeriesDocumentViewModel.DecimationInformationChanged += OnSeriesDocumentDecimationInformationChanged;
            }
        }

        private void UnregisterSeriesDocumentEvents()
        {
            if (_seriesDocument != null)
            {
                _seriesDocument.SeriesDocumentViewModel.GlobalTimeRangeChanged -= OnPlotGlobalTimeRangeChanged;
                _seriesDocument.SeriesDocumentViewModel.GlobalQualityChanged -= OnPlotGlobalQualityChanged;
                _seriesDocument.SeriesDocumentViewModel.QualityErrorsChanged -= OnQualityErrorsChanged;

                _seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.HierarchicalNameManager.PathsChanged -= OnSeriesDocumentSeriesNameManagerPathsChanged;
                _seriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.ActiveStateChanged -= OnSeriesDocumentModelActiveStateChanged;
                _seriesDocument.SeriesDocumentViewModel.DecimationInformationChanged -= OnSeriesDocumentDecimationInformationChanged;
            }
        }

        /// <summary>
        /// Joins the machine unit, machine states and time range with " | ", skipping empty parts.
        /// Because timeRange always contains the separator, it is never empty and is always
        /// appended. Example: machine "A", state "B", range "R", extra "X" gives "A | B | R | X";
        /// with no machine or state it gives "R | X".
        /// </summary>
        private string GetSummaryText()
        {
            string machine = SeriesDocument?.Control?.ViewModel?.GetGlobalMachineUnit();
            string state = SeriesDocument?.Control?.ViewModel?.GetCommonMachineUnitStates();
            string timeRange = $"{GetGlobalTimeRange()}{SUMMARY_SEPARATOR}{SeriesDocument?.GlobalTimeRangeAdditionalInformation}";

            StringBuilder builder = new StringBuilder();
            if (!string.IsNullOrEmpty(machine))
            {
                builder.Append(machine);
            }
            if (!string.IsNullOrEmpty(state))
            {
                if (builder.Length > 0)
                {
                    builder.Append(SUMMARY_SEPARATOR);
                }
                builder.Append(state);
            }
            if (!string.IsNullOrEmpty(timeRange))
            {
                if (builder.Length > 0)
                {
                    builder.Append(SUMMARY_SEPARATOR);
                }
                builder.Append(timeRange);
            }
            return builder.ToString();
        }

        /// <summary>
        /// A null range gives an empty string. When Min equals Max, one date text is returned
        /// before the validity check. Other invalid ranges also give an empty string. Otherwise the
        /// min–max text is built.
        /// </summary>
        private string GetGlobalTimeRange()
        {
            var globalTimeRange = _seriesDocument.SeriesDocumentViewModel.GlobalTimeRange;
            if (globalTimeRange == null)
            {
                return string.Empty;
            }

            if (globalTimeRange.Min == globalTimeRange.Max)
            {
                return globalTimeRange.Min.GetDateTimeText();
            }

            if (!globalTimeRange.IsValid)
            {
                return string.Empty;
            }
            return SeriesTextHelper.GetTimeRangeText(globalTimeRange.Min, globalTimeRange.Max, true);
        }

        /// <summary>
        /// Each cycle runs Update, then waits on the waiter lock for at most 200 ms. Ordinary
        /// exceptions from a cycle are logged and the loop goes on. An interruption is rethrown to
        /// the outer handler, which logs it at debug level and ends the thread.
        /// </summary>
        private void UpdateThread()
        {
            try
            {
                while (_updateThreadRunning)
                {
                    try
                    {
                        Update();

                        lock (_updateWaiterLock)
                        {
                            // Monitor.Wait releases the waiter lock while sleeping, so Dispose and
                            // the activation handler can take it to pulse.
                            Monitor.Wait(_updateWaiterLock, (int)_updateFrequency.TotalMilliseconds);
                        }
                    }
                    catch (ThreadInterruptedException)
                    {
                        throw;
                    }
                    catch (Exception exception)
                    {
                        _logger.Error(exception, StringTable.Get("DAEOGw8dDS4JDjwOMAkBQio8HQEaNBYOGxUDDw"));
                    }
                }
            }
            catch (ThreadInterruptedException)
            {
                _logger.Debug(StringTable.Get("DwkBQQSAggEOKBYNFB1KCEEIKBABCw3bU2Q"));
            }
            catch (Exception exception)
            {
                _logger.Error(exception, StringTable.Get("DwkBQQSDnWU8Di4ZDB0NQio6AQObnWTboHWTRX06AQ4wHToEDByDWmfTng"));
            }
        }

        /// <summary>
        /// The four setters only raise a flag, so a burst of events between cycles results in one
        /// read and one refresh.
        /// </summary>
        private void SetSummaryText()
        {
            lock (_updateLock)
            {
                _summaryTextChanged = true;
            }
        }

        private void SetGlobalQuality()
        {
            lock (_updateLock)
            {
                _globalQualityChanged = true;
            }
        }

        private void SetDecimationInformation()
        {
            lock (_updateLock)
            {
                _decimationInformationChanged = true;
            }
        }

        private void SetQualityErrors()
        {
            lock (_updateLock)
            {
                _qualityErrorsChanged = true;
            }
        }

        #region Event handlers

        private void OnSeriesDocumentModelActiveStateChanged(object sender, EventArgs eventArgs)
        {
            // Only a change to active wakes the thread, because Update does nothing while
            // inactive. One pulse is enough since only the update thread waits on this lock.
            if (SeriesDocument.SeriesDocumentViewModel.SeriesDocumentModel.Active)
            {
                //Thread might be waiting to be pulsed
                lock (_updateWaiterLock)
                {
                    Monitor.Pulse(_updateWaiterLock);
                }
            }
        }

        private void OnSeriesDocumentSeriesNameManagerPathsChanged(object sender, bool commonPathChanged)
        {
            // The commonPathChanged argument is not used; any path change rebuilds the whole
            // summary text.
            SetSummaryText();
        }

        private void OnPlotGlobalTimeRangeChanged(object sender, EventArgs args)
        {
            // The time range is part of the summary text, so it sets the summary flag rather than
            // a flag of its own.
            SetSummaryText();
        }

        private void OnPlotGlobalQualityChanged(object sender, EventArgs args)
        {
            SetGlobalQuality();
        }

        private void OnSeriesDocumentDecimationInformationChanged(object sender, EventArgs eventArgs)
        {
            SetDecimationInformation();
        }

        private void OnQualityErrorsChanged(object sender, EventArgs args)
        {
            SetQualityErrors();
        }

        #endregion
    }
}
