/*
 * Wraps one absolute period model so a view can edit its start and end as display-zone times while
 * the model keeps the values produced by ConvertToUniversalTime and StripMilliseconds. Each write
 * through AbsoluteFromTime or AbsoluteToTime updates the model, rechecks that start is before end,
 * and raises the matching change event on the thread behind the ISynchronizeInvoke. The parent
 * view model owns the list of ranges: this class asks it for position and count, and hands new and
 * delete requests back through the callbacks it was given. It also relays the parent's
 * AbsolutePeriodsChanged as ConfigurationChanged until Dispose.
 */
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;
using ch.AlraBex.Lantaria.TimeDisplay;
using JetBrains.Annotations;
using System;
using System.Linq;

namespace ch.AlraBex.Lantaria.Client.Vision.ViewModel.TimeRange
{
    public class HistoricalDataAbsoluteTimeRangeViewModel : IDisposable
    {
        #region Fields

        private HistoricalDataCustomTimeRangeModelAbsolutePeriod m_absolutePeriodModel;

        /// <summary>
        /// Used to run change notifications through ISynchronizeInvoke.Invoke, which waits until
        /// the handlers have run.
        /// </summary>
        private readonly System.ComponentModel.ISynchronizeInvoke m_uithreadInvoker;
        private readonly Action m_newTimeRangeCallBack;
        private readonly Action<HistoricalDataAbsoluteTimeRangeViewModel> m_deleteTimeRangeCallBack;

        #endregion Fields

        #region Properties

        public HistoricalDataCustomTimeRangeViewModel ParentViewModel { get; }

        /// <summary>
        /// Assigning null keeps the last validity result, because the check runs only for a
        /// non-null model.
        /// </summary>
        public HistoricalDataCustomTimeRangeModelAbsolutePeriod Model
        {
            get
            {
                return m_absolutePeriodModel;
            }
            set
            {
                m_absolutePeriodModel = value;

                if (m_absolutePeriodModel != null)
                {
                    CheckIsValidTimeRange();
                }
            }
        }

        public DateTime AbsoluteFromTime
        {
            get
            {
                // With no model, both getters return the current environment time and both setters
                // do nothing, so the move methods change nothing.
                if (m_absolutePeriodModel != null)
                {
                    return TimestampTimeZoneReferenceManager.Instance.Convert(m_absolutePeriodModel.FromTime);
                }
                return LantariaEnvironment.Instance.Now;
            }
            set
            {
                if (m_absolutePeriodModel != null)
                {
                    var newFromTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value).StripMilliseconds();
                    m_absolutePeriodModel.FromTime = newFromTime;
                    CheckIsValidTimeRange();
                    // Skipping Invoke when nobody listens avoids a needless wait on the invoker;
                    // the lambda checks again because handlers may be removed before it runs.
                    if (AbsoluteFromTimeChanged != null)
                    {
                        m_uithreadInvoker.Invoke(new Action(() => AbsoluteFromTimeChanged?.Invoke(this, EventArgs.Empty)), null);
                    }
                }
            }
        }

        public DateTime AbsoluteToTime
        {
            get
            {
                if (m_absolutePeriodModel != null)
                {
                    return TimestampTimeZoneReferenceManager.Instance.Convert(m_absolutePeriodModel.ToTime);
                }
                return LantariaEnvironment.Instance.Now;
            }
            set
            {
                if (m_absolutePeriodModel != null)
                {
                    var newToTime = TimestampTimeZoneReferenceManager.Instance.ConvertToUniversalTime(value).StripMilliseconds();
                    m_absolutePeriodModel.ToTime = newToTime;
                    CheckIsValidTimeRange();
                    if (AbsoluteToTimeChanged != null)
                    {
                        m_uithreadInvoker.Invoke(new Action(() => AbsoluteToTimeChanged?.Invoke(this, EventArgs.Empty)), null);
                    }
                }
            }
        }

        private bool m_isValidTimeRange;

        public bool IsValidTimeRange
        {
            get
            {
                return m_isValidTimeRange;
            }
            // The event fires only on a real change, so repeated checks with the same outcome stay
            // silent.
            private set
            {
                if (m_isValidTimeRange != value)
                {
                    m_isValidTimeRange = value;
                    // Unlike the time events, this one fires on the calling thread.
                    IsValidTimeRangeChanged?.Invoke(this, EventArgs.Empty);
                }
            }
        }

        /// <summary>
        /// Compares references, so it is true only when this instance is the parent's final entry.
        /// </summary>
        public bool IsLastElement => ParentViewModel.AbsoluteTimeRanges.LastOrDefault() == this;

        /// <summary>
        /// Enumerates the parent's list again on every read.
        /// </summary>
        public int TotalCount => ParentViewModel.AbsoluteTimeRanges.Count();

        #endregion Properties

        #region Constructors

        public HistoricalDataAbsoluteTimeRangeViewModel([NotNull] HistoricalDataCustomTimeRangeViewModel parentViewModel, System.ComponentModel.ISynchronizeInvoke uithreadInvoker
                                                        , [NotNull] Action newTimeRangeCallBack, [NotNull] Action<HistoricalDataAbsoluteTimeRangeViewModel> deleteTimeRangeCallBack)
        {
            this.ParentViewModel = parentViewModel;
            m_uithreadInvoker = uithreadInvoker;
            m_newTimeRangeCallBack = newTimeRangeCallBack;
            m_deleteTimeRangeCallBack = deleteTimeRangeCallBack;
            // This subscription keeps the instance reachable from the parent until Dispose removes
            // it.
            parentViewModel.AbsolutePeriodsChanged += this.OnAbsolutePeriodChanged;
        }

        #endregion Constructors

        #region Event Handlers

        public event EventHandler AbsoluteFromTimeChanged;

        public event EventHandler AbsoluteToTimeChanged;

        public event EventHandler IsValidTimeRangeChanged;

        public event EventHandler ConfigurationChanged;

        #endregion Event Handlers

        #region Implementation

        private void OnAbsolutePeriodChanged(object sender, EventArgs<System.Collections.Generic.IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>, System.Collections.Generic.IEnumerable<HistoricalDataAbsoluteTimeRangeViewModel>> e)
        {
            ConfigurationChanged?.Invoke(this, EventArgs.Empty);
        }

        public override string ToString()
        {
            return $"IsLast: {IsLastElement}, TotalCount: {TotalCount}, From: {AbsoluteFromTime}, To: {AbsoluteToTime}";
        }

        public void Dispose()
        {
            ParentViewModel.AbsolutePeriodsChanged -= OnAbsolutePeriodChanged;
        }

        public void HandleDelete()
        {
            m_deleteTimeRangeCallBack(this);
        }

        public void HandleNew()
        {
            m_newTimeRangeCallBack();
        }

        public void Refresh()
        {
            m_uithreadInvoker.Invoke(new Action(() =>
            {
                AbsoluteFromTimeChanged?.Invoke(this, EventArgs.Empty);
                AbsoluteToTimeChanged?.Invoke(this, EventArgs.Empty);
            }), null);
        }

        /// <summary>
        /// Shifts both ends by the range's own length: from 10:00 to 12:00 gives a duration of 2h
        /// and becomes 08:00 to 10:00. The start is set first, so validity is checked twice; if the
        /// end is before the start, the duration is negative and the range moves the other way.
        /// </summary>
        public void MoveAbsoluteTimeRangeBack()
        {
            var duration = this.AbsoluteToTime - this.AbsoluteFromTime;
            var newFromTime = this.AbsoluteFromTime - duration;
            var newToTime = this.AbsoluteToTime - duration;
            this.AbsoluteFromTime = newFromTime;
            this.AbsoluteToTime = newToTime;
        }

        /// <summary>
        /// From 10:00 to 12:00 becomes 12:00 to 14:00. The start is written first, so for a moment
        /// it equals the end, the check reports invalid, and the end's write makes it valid again,
        /// which can raise IsValidTimeRangeChanged twice.
        /// </summary>
        public void MoveAbsoluteTimeRangeForward()
        {
            var duration = this.AbsoluteToTime - this.AbsoluteFromTime;
            var newFromTime = this.AbsoluteFromTime + duration;
            var newToTime = this.AbsoluteToTime + duration;
            this.AbsoluteFromTime = newFromTime;
            this.AbsoluteToTime = newToTime;
        }

        private void CheckIsValidTimeRange()
        {
            // Equal times count as invalid, so a range of zero length fails the check.
            IsValidTimeRange = AbsoluteFromTime < AbsoluteToTime;
        }

        #endregion Implementation
    }
}
