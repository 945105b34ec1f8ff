#pragma warning disable GCop

using System;
using System.ComponentModel;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    /// <summary>
    /// This user control allows the user to set the advanced statistics options (time slice duration and number of time slices).
    /// </summary>
    public partial class AdvancedStatisticsOptionsControl : DevExpress.XtraEditors.XtraUserControl
    {
        DataRepositoryAdvancedStatisticsOptions _advancedOptions;

        /// <summary>
        /// Gets or sets the advanced statistics options.
        /// </summary>
        /// <value>The advanced statistics options.</value>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Suspended>")]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRepositoryAdvancedStatisticsOptions AdvancedOptions
        {
            // Reading the property first copies the current view state into the options object, so
            // callers always receive what the user entered. The setter must therefore receive a
            // non-null object before the getter is used.
            get
            {
                PopulateModelFromView();
                return _advancedOptions;
            }
            set
            {
                // The object is stored, not copied, so later reads write into the caller's
                // instance.
                _advancedOptions = value;
                PopulateViewFromModel();
            }
        }

        /// <summary>
        /// Gets or sets the source options.
        /// </summary>
        /// <value>The source options.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public DataRepositorySourceOptions SourceOptions { get; set; }

        /// <summary>
        /// Gets or sets the time range options.
        /// </summary>
        /// <value>The time range options.</value>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden)]
        public TimeRangeOptions TimeRangeOptions { get; set; }

        /// <summary>
        /// Initializes a new instance of the <see cref="AdvancedStatisticsOptionsControl"/> class.
        /// </summary>
        public AdvancedStatisticsOptionsControl()
        {
            InitializeComponent();

            // The slice count starts at 1000 so that the duration can be derived from it when
            // advanced statistics are first switched on.
            m_textEditNumberOfTimeSlices.Text = THOUSAND;

            m_checkEditAdvancedStatistics.CheckedChanged += OnAdvancedStatisticsCheckedChanged;
        }

        /// <summary>
        /// Called when control is validated.
        /// </summary>
        /// <param name="setError">The delegate to set error message.</param>
        /// <returns>True if control is valid; otherwise false.</returns>
        [SuppressMessage("Microsoft.Maintainability", "CA1502:AvoidExcessiveComplexity", Justification = "<Suspended>")]
        public bool OnValidated(Controls.WizardContentPaneBase.SetErrorDelegate setError)
        {
            var hasError = false;

            if (m_checkEditAdvancedStatistics.Checked)
            {
                // A non-numeric or empty entry converts to a value the check rejects together with
                // zero and negative counts.
                if (SafeConvert.ToInt32(m_textEditNumberOfTimeSlices.Text) <= 0)
                {
                    setError(m_textEditNumberOfTimeSlices, Resource.TimeRangeSelection_Error_InvalidValue);
                    hasError = true;
                }

                // More than MAX_TIME_SLICES slices means the chosen duration is too short for the
                // time range, so the error names the duration, not the count.
                if (SafeConvert.ToInt32(m_textEditNumberOfTimeSlices.Text) > MAX_TIME_SLICES)
                {
                    setError(m_textEditNumberOfTimeSlices, string.Format(Resource.StatisticsTimeRangeSelection_Error_TimeSliceDurationTooSmall, m_textEditNumberOfTimeSlices.Text, MAX_TIME_SLICES));
                    hasError = true;
                }

                // The duration is checked on its own, so one pass can flag both fields.
                if (!m_lantariaTimeSpanBoxTimeSliceDuration.IsValidValue)
                {
                    m_lantariaTimeSpanBoxTimeSliceDuration.SetError(Resource.TimeRangeSelection_Error_InvalidValue);
                    hasError = true;
                }
            }

            // All checks run before returning, so every invalid field gets its error mark, not
            // just the first.
            return !hasError;
        }

        /// <summary>
        /// Populate model from view.
        /// </summary>
        public void PopulateModelFromView()
        {
            _advancedOptions.GenerateAdvancedStatistics = m_checkEditAdvancedStatistics.Checked;
            // The duration is stored as float milliseconds, so very long spans lose precision in
            // the low digits.
            _advancedOptions.TimeSliceDuration = new Duration((float)m_lantariaTimeSpanBoxTimeSliceDuration.Value.TotalMilliseconds, DurationUnit.Millisecond);
            // The count comes from EnterValue here, while validation and computation read Text.
            _advancedOptions.TimeSliceCount = (int)m_textEditNumberOfTimeSlices.EnterValue;
        }

         /// <summary>
        /// Called when the advanced statistics check box changes.
        /// </summary>
        /// <param name="sender">The source of the event.</param>
        /// <param name="e">The <see cref="System.EventArgs"/> instance containing the event data.</param>
        void OnAdvancedStatisticsCheckedChanged(object sender, EventArgs e)
        {
            var setIsEnabled = m_checkEditAdvancedStatistics.Checked;

            if (setIsEnabled)
            {
                m_lantariaTimeSpanBoxTimeSliceDuration.Enabled = true;
                m_textEditNumberOfTimeSlices.Enabled = true;
                m_labelNumberOfTimeSlices.Enabled = true;
                m_labelTimeSliceDuration.Enabled = true;

                // Order matters: the duration is derived from the current count first, then the
                // count is recomputed from that rounded duration. For a 1-day range and 1000
                // slices the duration becomes 86 400 000 / 1000 = 86 400 ms, and the count becomes
                // 1000 again. A range that does not divide evenly can give a slightly higher count
                // because of rounding.
                m_lantariaTimeSpanBoxTimeSliceDuration.Value = ComputeTimeSliceDuration();
                m_textEditNumberOfTimeSlices.Text = ComputeResolution().ToString(LantariaCultureInfo.CurrentCulture);
            }
            else
            {
                m_lantariaTimeSpanBoxTimeSliceDuration.Enabled = false;
                m_textEditNumberOfTimeSlices.Enabled = false;
                m_labelNumberOfTimeSlices.Enabled = false;
                m_labelTimeSliceDuration.Enabled = false;
            }
        }

        /// <summary>
        /// Populates the view from the state management model.
        /// </summary>
        void PopulateViewFromModel()
        {
            m_checkEditAdvancedStatistics.Checked = _advancedOptions.GenerateAdvancedStatistics;

            // Setting Checked fires no CheckedChanged when the value is unchanged, so the handler
            // is called directly to make the enabled state and derived values match the model.
            OnAdvancedStatisticsCheckedChanged(this, EventArgs.Empty);
        }

        /// <summary>
        /// Computes the resolution.
        /// </summary>
        /// <returns>The computed number of time slices.</returns>
        double ComputeResolution()
        {
            DateTime utcSpecifiedStartTime;
            DateTime utcSpecifiedEndTime;
            Duration lastXValue;
            TimeRangeOption timeRangeOption;

            // If the range type is unknown, 0 is returned, which validation then rejects as an
            // invalid count.
            if (!GetTimeOptions(TimeRangeOptions, out timeRangeOption, out lastXValue, out utcSpecifiedStartTime, out utcSpecifiedEndTime))
            {
                return 0;
            }

            var timeSpan = utcSpecifiedEndTime - utcSpecifiedStartTime;

            if (!m_lantariaTimeSpanBoxTimeSliceDuration.IsValidValue)
            {
                return 0;
            }

            // A zero duration would divide by zero and give Infinity, so it is treated as no
            // result.
            if (m_lantariaTimeSpanBoxTimeSliceDuration.Value.TotalMilliseconds.Equals(0))
            {
                return 0;
            }

            // Ceiling makes sure a final partial slice is counted. A 10-hour range with 3-hour
            // slices gives 4.
            var resolution = Math.Ceiling(timeSpan.TotalMilliseconds/m_lantariaTimeSpanBoxTimeSliceDuration.Value.TotalMilliseconds);
            // Counts above Int32.MaxValue return 0 so the later integer conversion cannot
            // overflow.
            if (resolution <= Int32.MaxValue)
            {
                return resolution;
            }
            return 0;
        }

        /// <summary>
        /// Computes the time slice duration.
        /// </summary>
        /// <returns>The computed time slice duration as TimeSpan.</returns>
        TimeSpan ComputeTimeSliceDuration()
        {
            DateTime utcSpecifiedStartTime;
            DateTime utcSpecifiedEndTime;
            Duration lastXValue;
            TimeRangeOption timeRangeOption;

            if (!GetTimeOptions(TimeRangeOptions, out timeRangeOption, out lastXValue, out utcSpecifiedStartTime, out utcSpecifiedEndTime))
            {
                return default(TimeSpan);
            }

            var timeSpan = utcSpecifiedEndTime - utcSpecifiedStartTime;

            var numberOfTimeSlices = SafeConvert.ToInt32(m_textEditNumberOfTimeSlices.Text);
            // A zero count would divide by zero and throw, so the default duration is returned.
            if (numberOfTimeSlices == 0)
            {
                return default(TimeSpan);
            }

            // Integer tick division followed by Floor to whole milliseconds makes slices never
            // longer than the exact share. For 1 day and 7 slices, 12 342 857.14 ms becomes 12 342
            // 857 ms.
            var timeSliceDuration = TimeSpan.FromTicks(timeSpan.Ticks/numberOfTimeSlices);
            return TimeSpan.FromMilliseconds(Math.Floor(timeSliceDuration.TotalMilliseconds));
        }

        /// <summary>
        /// Gets the time options.
        /// </summary>
        /// <param name="timeRangeOptions">The time range options.</param>
        /// <param name="timeRangeOption">The time range option.</param>
        /// <param name="lastXValue">The last X value.</param>
        /// <param name="utcSpecifiedStartTime">Start time.</param>
        /// <param name="utcSpecifiedEndTime">End time.</param>
        /// <returns>
        /// True if time options are valid; otherwise false.
        /// </returns>
        static bool GetTimeOptions(TimeRangeOptions timeRangeOptions, out TimeRangeOption timeRangeOption, out Duration lastXValue, out DateTime utcSpecifiedStartTime, out DateTime utcSpecifiedEndTime)
        {
            lastXValue = default(Duration);
            timeRangeOption = default(TimeRangeOption);
            utcSpecifiedStartTime = default(DateTime);
            utcSpecifiedEndTime = default(DateTime);

            // Each range type copies only the inputs it uses. The others keep their defaults
            // before being passed on to the range computation.
            switch (timeRangeOptions.TimeRangeOption)
            {
                case TimeRangeOption.All:
                case TimeRangeOption.Today:
                case TimeRangeOption.ThisMonth:
                case TimeRangeOption.ThisWeek:
                case TimeRangeOption.ThisYear:
                    timeRangeOption = timeRangeOptions.TimeRangeOption;
                    break;

                case TimeRangeOption.LastXDuration:
                    timeRangeOption = timeRangeOptions.TimeRangeOption;
                    lastXValue = timeRangeOptions.LastXValue;
                    break;

                case TimeRangeOption.CustomDate:
                case TimeRangeOption.SpecifiedTimeRange:
                    timeRangeOption = timeRangeOptions.TimeRangeOption;
                    utcSpecifiedStartTime = timeRangeOptions.FromTime;
                    utcSpecifiedEndTime = timeRangeOptions.ToTime;
                    break;

                default:
                    return false;
            }

            // The start and end are computed against the current environment time, so the same
            // options can give different counts on different days.
            Utils.ComputeTimeRangeOnFullTimeIntervalsOnly(LantariaEnvironment.Instance.Now, timeRangeOption, lastXValue, null, ref utcSpecifiedStartTime, ref utcSpecifiedEndTime);

            return true;
        }
    }
}
#pragma warning restore GCop
