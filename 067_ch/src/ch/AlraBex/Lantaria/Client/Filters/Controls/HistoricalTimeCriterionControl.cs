/*
 * A DevExpress user control that lets the user pick a historical time range: everything, the last
 * N hours, days, weeks, months or years, or a specific period given as from/to dates and times.
 * ShowModelInView loads a HistoricalTimeRangeCriterion into the editors and stores a snapshot of
 * the loaded dates, and ApplyViewToModel writes the editors back into a criterion. Event handlers
 * re-check the input while the user edits, stage error texts in four fields, and push them onto
 * the editors together. Each check raises TimeRangeValidityChanged with the result.
 * RestoreDateTime reverts an invalid from/to pair to the snapshot.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Mask;
using DevExpress.XtraEditors.Repository;
using System.Linq;
using ch.AlraBex.Lantaria.Client.Filters.Properties;
using ch.AlraBex.Lantaria.Common.Configuration.Range;
using ch.AlraBex.Lantaria;

namespace ch.AlraBex.Lantaria.Client.Filters.Controls
{
	using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
	public class HistoricalTimeCriterionControl : UserControl
	{
		#region Constants

        /// <summary>
        /// Text put into a duration box when its value parses to zero or less outside active
        /// validation; the designer also uses it as each box's starting value.
        /// </summary>
        private const string DEFAULT_DURATION = "1";

		#endregion

		#region Fields

        /// <summary>
        /// Staged error texts for the four date/time editors. They reach the editors only through
        /// ApplyTimeRangeValidationMessage, so code that changes them must call it afterwards.
        /// </summary>
        private string m_timeRangeFromDateErrorText;
        private string m_timeRangeToDateErrorText;
        private string m_timeRangeFromTimeErrorText;
        private string m_timeRangeToTimeErrorText;

        private IContainer components = null;
        private PanelControl m_pnlHistoricalTimeCriterionControl;
        private CheckEdit m_optHistSpecificTime;
        private CheckEdit m_optHistLastYear;
        private CheckEdit m_optHistLastMonth;
        private CheckEdit m_optHistLastWeek;
        private CheckEdit m_optHistLastDays;
        private CheckEdit m_optHistLastHours;
        private CheckEdit m_optHistAll;
        private TextEdit m_txtHistLastHours;
        private TextEdit m_txtHistLastWeeks;
        private TextEdit m_txtHistLastYear;
        private TextEdit m_txtHistLastMonth;
        private TextEdit m_txtHistLastDays;
        private DateEdit m_dtpToDate;
        private LabelControl labelControl1;
        private LabelControl m_lblTo;
        private DateEdit m_dtpFromDate;
        private LabelControl m_lblFrom;
        private LabelControl labelControl5;
        private LabelControl labelControl4;
        private LabelControl labelControl3;
        private LabelControl labelControl2;
        private TableLayoutPanel m_tblMain;
        private TableLayoutPanel m_tblTimePeroiod;
        private TimeEdit m_dtpFromTime;
        private TimeEdit m_dtpToTime;

        /// <summary>
        /// Hidden editors that only hold the EditValues copied by SetSelectedDateTime and read back
        /// by RestoreDateTime; they are never added to Controls.
        /// </summary>
        private readonly DateEdit m_defaultFromDateEdit = new DateEdit();
        private readonly DateEdit m_defaultToDateEdit = new DateEdit();
        private readonly TimeEdit m_defaultFromTimeEdit = new TimeEdit();
        private readonly TimeEdit m_defaultToTimeEdit = new TimeEdit();

        #endregion

        #region Events

        /// <summary>
        /// Carries false when the date/time range or the duration text fails its check and true
        /// otherwise; both ValidateTimeRange() and ValidateTimeRange(string, BaseEdit) raise it.
        /// </summary>
        public event EventHandler<ch.AlraBex.Lantaria.EventArgs<bool>> TimeRangeValidityChanged;

		#endregion

		#region Constructor

		public HistoricalTimeCriterionControl()
		{
			InitializeComponent();

			// Runs after InitializeComponent because the time editors must exist first.
			m_dtpFromTime.SetTimeFormat();
			m_dtpToTime.SetTimeFormat();
		}

        #endregion

        #region Methods

        /// <summary>
        /// The mode picks the radio to check: Duration mode uses SelectedDuration.Unit, BufferSize
        /// leaves the radios as they are, and any other unknown mode throws. Checking a radio fires
        /// its CheckedChanged handler and so validation.
        /// </summary>
        public void ShowModelInView(HistoricalTimeRangeCriterion criterion)
		{
		    switch (criterion.HistoricalMode)
		    {
		        case HistoricalTimeRangeCriterionMode.All:
		            m_optHistAll.Checked = true;
		            break;
		        case HistoricalTimeRangeCriterionMode.SpecificPeriod:
		            m_optHistSpecificTime.Checked = true;
		            break;
		        case HistoricalTimeRangeCriterionMode.Duration:
		            switch (criterion.SelectedDuration.Unit)
		            {
		                case DurationUnit.Hour:
		                    m_optHistLastHours.Checked = true;
		                    break;
		                case DurationUnit.Day:
		                    m_optHistLastDays.Checked = true;
		                    break;
		                case DurationUnit.Week:
		                    m_optHistLastWeek.Checked = true;
		                    break;
		                case DurationUnit.Month:
		                    m_optHistLastMonth.Checked = true;
		                    break;
		                case DurationUnit.Year:
		                    m_optHistLastYear.Checked = true;
		                    break;
		            }
		            break;
		        case HistoricalTimeRangeCriterionMode.BufferSize:
		            break;
		        default:
		            throw new NotSupportedException();
		    }

		    // An empty period list throws; when there are several, only the first one is shown.
		    if (!criterion.SpecificPeriods.Any())
            {
                throw new NotSupportedException("The control doesn't support multiple intervals.");
		    }
		    var timeRange = criterion.SpecificPeriods.First();
		    // The model holds UTC; the date and the time editor of each side get the same local
		    // DateTime, and each editor shows its own part.
		    var minimum = timeRange.Min.ToLocalTime();
		    m_dtpFromDate.EditValue = minimum;
		    m_dtpFromTime.EditValue = minimum;
		    var maximum = timeRange.Max.ToLocalTime();
		    m_dtpToDate.EditValue = maximum;
		    m_dtpToTime.EditValue = maximum;
		    // The snapshot is taken after loading, so RestoreDateTime later reverts to the model's
		    // period.
		    SetSelectedDateTime();

            foreach (var selectedDuration in criterion.Durations)
		    {
                var duration = selectedDuration.Value;
                // Values below 1 are shown as 1.
		        if (duration < 1)
		        {
		            duration = 1;
		        }

		        // Units with no matching case are skipped, and a unit missing from Durations
		        // leaves its box text unchanged.
		        switch (selectedDuration.Unit)
		        {
				    case DurationUnit.Hour:
					    m_txtHistLastHours.Text = duration.ToString(LantariaCultureInfo.CurrentCulture);
					    break;
				    case DurationUnit.Day:
					    m_txtHistLastDays.Text = duration.ToString(LantariaCultureInfo.CurrentCulture);
					    break;
				    case DurationUnit.Week:
					    m_txtHistLastWeeks.Text = duration.ToString(LantariaCultureInfo.CurrentCulture);
					    break;
				    case DurationUnit.Month:
					    m_txtHistLastMonth.Text = duration.ToString(LantariaCultureInfo.CurrentCulture);
					    break;
				    case DurationUnit.Year:
					    m_txtHistLastYear.Text = duration.ToString(LantariaCultureInfo.CurrentCulture);
					    break;
		        }
		    }
        }

		/// <summary>
		/// Mode precedence is All, then specific period, else Duration, so any checked
		/// hours-to-years radio counts as Duration. Durations is rebuilt with exactly five entries,
		/// hours to years. Text that does not parse goes in as 0. The method always returns true.
		/// </summary>
		public bool ApplyViewToModel(HistoricalTimeRangeCriterion criterion)
		{
		    criterion.HistoricalMode = m_optHistAll.Checked
                ? HistoricalTimeRangeCriterionMode.All
                : m_optHistSpecificTime.Checked
                    ? HistoricalTimeRangeCriterionMode.SpecificPeriod
                    : HistoricalTimeRangeCriterionMode.Duration;
            criterion.Durations.Clear();
            criterion.Durations.Add(new Duration(TryConvert(m_txtHistLastHours.Text), DurationUnit.Hour));
            criterion.Durations.Add(new Duration(TryConvert(m_txtHistLastDays.Text), DurationUnit.Day));
            criterion.Durations.Add(new Duration(TryConvert(m_txtHistLastWeeks.Text), DurationUnit.Week));
            criterion.Durations.Add(new Duration(TryConvert(m_txtHistLastMonth.Text), DurationUnit.Month));
            criterion.Durations.Add(new Duration(TryConvert(m_txtHistLastYear.Text), DurationUnit.Year));

            Duration selectedDuration;
            if (m_optHistLastHours.Checked)
            {
                selectedDuration = new Duration(TryConvert(m_txtHistLastHours.Text), DurationUnit.Hour);
            }
            else if (m_optHistLastDays.Checked)
            {
                selectedDuration = new Duration(TryConvert(m_txtHistLastDays.Text), DurationUnit.Day);
            }
            else if (m_optHistLastWeek.Checked)
            {
                selectedDuration = new Duration(TryConvert(m_txtHistLastWeeks.Text), DurationUnit.Week);
            }
            else if (m_optHistLastMonth.Checked)
            {
                selectedDuration = new Duration(TryConvert(m_txtHistLastMonth.Text), DurationUnit.Month);
            }
            else if (m_optHistLastYear.Checked)
            {
                selectedDuration = new Duration(TryConvert(m_txtHistLastYear.Text), DurationUnit.Year);
            }
            else
            {
                // All or specific mode is checked, so no duration is selected and a default
                // Duration is stored.
                selectedDuration = new Duration();
            }

            criterion.SelectedDuration = selectedDuration;

            var fromDate = m_dtpFromDate.DateTime;
            var fromTime = m_dtpFromTime.Time;
            var toDate = m_dtpToDate.DateTime;
            var toTime = m_dtpToTime.Time;
            // The day comes from the date editor and the time of day from the time editor. They
            // are joined as local time and converted to UTC, the inverse of ShowModelInView; for
            // example a from day with 14:30:00 becomes that local instant in UTC.
            criterion.SpecificPeriods = new[] { new TimeRange(new DateTime(fromDate.Year, fromDate.Month, fromDate.Day, fromTime.Hour, fromTime.Minute, fromTime.Second, fromTime.Millisecond, DateTimeKind.Local).ToUniversalTime(), new DateTime(toDate.Year, toDate.Month, toDate.Day, toTime.Hour, toTime.Minute, toTime.Second, toTime.Millisecond, DateTimeKind.Local).ToUniversalTime()) };
            
            return true;
		}

        private void SetSelectedDateTime()
        {
            m_defaultFromDateEdit.EditValue = m_dtpFromDate.EditValue;
            m_defaultFromTimeEdit.EditValue = m_dtpFromTime.EditValue;
            m_defaultToTimeEdit.EditValue = m_dtpToTime.EditValue;
            m_defaultToDateEdit.EditValue = m_dtpToDate.EditValue;
        }

        /// <summary>
        /// Only calendar days are compared first. If the from day is later, both dates revert and
        /// the times stay. On the same day with a from time at or after the to time, all four
        /// editors revert; for example 10:00 to 09:00 on one day restores everything. Otherwise
        /// nothing changes. The casts need DateTime EditValues in the time editors.
        /// </summary>
        private void RestoreDateTime()
        {
            var fromDate = Convert.ToDateTime(m_dtpFromDate.EditValue).Date;
            var toDate = Convert.ToDateTime(m_dtpToDate.EditValue).Date;
            if (fromDate > toDate)
            {
                m_dtpFromDate.EditValue = m_defaultFromDateEdit.EditValue;
                m_dtpToDate.EditValue = m_defaultToDateEdit.EditValue;
            }
            else if (fromDate == toDate)
            {
                if (((DateTime)m_dtpFromTime.EditValue).TimeOfDay >= ((DateTime)m_dtpToTime.EditValue).TimeOfDay)
                {
                    m_dtpFromDate.EditValue = m_defaultFromDateEdit.EditValue;
                    m_dtpToDate.EditValue = m_defaultToDateEdit.EditValue;
                    m_dtpFromTime.EditValue = m_defaultFromTimeEdit.EditValue;
                    m_dtpToTime.EditValue = m_defaultToTimeEdit.EditValue;
                }
            }
        }

        /// <summary>
        /// Focusing a duration box checks its radio, so typing in a field selects that mode and
        /// triggers the radio's CheckedChanged validation.
        /// </summary>
        void OnHistLastHoursEnter(object sender, EventArgs e)
        {
            m_optHistLastHours.Checked = true;
        }

        void OnHistLastDaysEnter(object sender, EventArgs e)
        {
            m_optHistLastDays.Checked = true;
        }

        void OnHistLastWeeksEnter(object sender, EventArgs e)
        {
            m_optHistLastWeek.Checked = true;
        }

        void OnHistLastMonthEnter(object sender, EventArgs e)
        {
            m_optHistLastMonth.Checked = true;
        }

        void OnHistLastYearEnter(object sender, EventArgs e)
        {
            m_optHistLastYear.Checked = true;
        }

        /// <summary>
        /// Shared by all four date/time editors: entering any of them selects the specific-period
        /// mode.
        /// </summary>
        void OnDateTimeEnter(object sender, EventArgs e)
        {
            m_optHistSpecificTime.Checked = true;
        }

		/// <summary>
		/// Wired to both CheckedChanged and Click of every radio. Because checking one radio
		/// unchecks another, the radio being unchecked also arrives here and takes the unchecked
		/// path.
		/// </summary>
		private void OnTimeRangeTypeCheckedChanged(object sender, EventArgs e)
		{
            var selectedCheckEdit = sender as CheckEdit;    
            ValidateTimeRange(selectedCheckEdit, true);
		}

        /// <summary>
        /// Runs on the control's own EnabledChanged.
        /// </summary>
        private void OnHistoricalTimeEnableChanged(object sender, EventArgs e)
        {
            ValidateHistoricalTimeRange();
        }

        /// <summary>
        /// Does nothing in All mode. Otherwise it visits each checked radio in the main table. When
        /// enabled, it revalidates normally. When disabled, specific mode only clears and applies
        /// the date/time errors. Duration mode passes false, which resets a non-positive box to the
        /// default and clears its error.
        /// </summary>
        private void ValidateHistoricalTimeRange()
        {
            if (!m_optHistAll.Checked)
            {
                foreach (var selectedCheckEdit in m_tblMain.Controls.OfType<CheckEdit>().Where(selectedCheckEdit => selectedCheckEdit.Checked))
                {
                    if (Enabled)
                    {
                        ValidateTimeRange(selectedCheckEdit, Enabled);
                    }
                    else
                    {
                        if (m_optHistSpecificTime.Checked)
                        {
                            ClearDateRangeErrors();
                            ClearTimeRangeErrors();
                            ApplyTimeRangeValidationMessage();
                        }
                        else
                        {
                            ValidateTimeRange(selectedCheckEdit, Enabled);
                        }
                    }
                }
            }
        }

		/// <summary>
		/// The designer attaches these handlers to the TextChanged of the date and time editors;
		/// both run the same full range check.
		/// </summary>
		private void OnFromDateTimeChanged(object sender, EventArgs e)
		{
            ValidateTimeRange();
		}

		private void OnToDateTimeChanged(object sender, EventArgs e)
		{
            ValidateTimeRange();
		}

        /// <summary>
        /// Checks the box's own text on every text change.
        /// </summary>
        private void OnTextBoxValueChanged(object sender, EventArgs e)
        {
            var selectedTextEdit = sender as TextEdit;
            if (selectedTextEdit != null)
            {
                ValidateTimeRange(selectedTextEdit.Text, selectedTextEdit);
            }
        }

        /// <summary>
        /// Empty, non-numeric or out-of-range text gives 0, which callers treat as invalid; for
        /// example "12a" gives 0 and "007" gives 7.
        /// </summary>
        private static int TryConvert(string value)
        {
            int result;
            return int.TryParse(value, out result) ? result : 0;
        }

        /// <summary>
        /// For the specific-period radio, checking it runs the date/time check; unchecking it
        /// clears the errors and reverts an invalid range so no stale markers stay on hidden input.
        /// </summary>
        private void ValidateTimeRange(CheckEdit selectedCheckEdit, bool isHistoricalEnabled)
        {
            if (selectedCheckEdit == m_optHistSpecificTime)
            {
                if (m_optHistSpecificTime.CheckState == CheckState.Checked)
                {
                    ValidateTimeRange();
                }
                else
                {
                    ClearDateRangeErrors();
                    ClearTimeRangeErrors();
                    RestoreDateTime();
                    ApplyTimeRangeValidationMessage();
                }
            }
            else
            {
                // Any duration radio change first reverts an invalid specific range.
                RestoreDateTime();
                var selectedTextEdit = this.GetSelectedTextEditControl(selectedCheckEdit);
                // The & on two bools here gives the same result as &&, since neither side has side
                // effects.
                if (selectedCheckEdit.CheckState == CheckState.Checked & isHistoricalEnabled)
                {
                    ValidateTimeRange(selectedTextEdit.Text, selectedTextEdit);
                }
                else
                {
                    // When unchecked or disabled, a bad value is reset to the default instead of
                    // showing an error.
                    if (TryConvert(selectedTextEdit.Text) <= 0)
                    {
                        selectedTextEdit.Text = DEFAULT_DURATION;
                        selectedTextEdit.ErrorText = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Maps a radio to its duration box. Any CheckEdit other than days, weeks, months or years
        /// falls back to the hours box, including All and specific period.
        /// </summary>
        private TextEdit GetSelectedTextEditControl(CheckEdit selectedCheckEdit)
        {
            var selectedTextEdit = m_txtHistLastHours;
            if (selectedCheckEdit == m_optHistLastDays)
            {
                selectedTextEdit = m_txtHistLastDays;
            }
            else if (selectedCheckEdit == m_optHistLastWeek)
            {
                selectedTextEdit = m_txtHistLastWeeks;
            }
            else if (selectedCheckEdit == m_optHistLastMonth)
            {
                selectedTextEdit = m_txtHistLastMonth;
            }
            else if (selectedCheckEdit == m_optHistLastYear)
            {
                selectedTextEdit = m_txtHistLastYear;
            }

            return selectedTextEdit;
        }

        /// <summary>
        /// Dates are compared by day. On the same day, a from time at or after the to time is an
        /// error, so a zero-length range is rejected and the date errors are cleared. A later from
        /// day sets the date errors and clears the time errors. Otherwise all errors clear. For
        /// example, day 3 at 23:00 to day 4 at 01:00 is valid because the times are not compared.
        /// </summary>
        private void ValidateTimeRange()
        {
            var fromDate = Convert.ToDateTime(m_dtpFromDate.EditValue).Date;
            var toDate = Convert.ToDateTime(m_dtpToDate.EditValue).Date;
            var result = true;

            if (fromDate.Date == toDate)
            {
                if (((DateTime) m_dtpFromTime.EditValue).TimeOfDay >= ((DateTime) m_dtpToTime.EditValue).TimeOfDay)
                {
                    m_timeRangeFromTimeErrorText = Resources.HistoricalTimeCriterionControl_FromTimeBiggerThanToTime;
                    m_timeRangeToTimeErrorText = Resources.HistoricalTimeCriterionControl_ToTimeSmallerThanFromTime;
                    result = false;
                }
                else
                {
                    ClearTimeRangeErrors();
                }

                ClearDateRangeErrors();
            }
            else if (fromDate > toDate)
            {
                m_timeRangeFromDateErrorText = Resources.HistoricalTimeCriterionControl_FromDateBiggerThanToDate;
                m_timeRangeToDateErrorText = Resources.HistoricalTimeCriterionControl_ToDateSmallerThanFromDate;
                ClearTimeRangeErrors();
                result = false;
            }
            else
            {
                ClearDateRangeErrors();
                ClearTimeRangeErrors();
            }

            // Staged texts are pushed before the event so listeners see the editors already
            // marked.
            ApplyTimeRangeValidationMessage();

            if (TimeRangeValidityChanged != null)
            {
                TimeRangeValidityChanged(this, new ch.AlraBex.Lantaria.EventArgs<bool>(result));
            }
        }

        private void ClearDateRangeErrors()
        {
            m_timeRangeFromDateErrorText = string.Empty;
            m_timeRangeToDateErrorText = string.Empty;
        }

        private void ClearTimeRangeErrors()
        {
            m_timeRangeFromTimeErrorText = string.Empty;
            m_timeRangeToTimeErrorText = string.Empty;
        }

        /// <summary>
        /// Empty strings clear any error shown on that editor.
        /// </summary>
        private void ApplyTimeRangeValidationMessage()
        {
            m_dtpFromTime.ErrorText = m_timeRangeFromTimeErrorText;
            m_dtpFromDate.ErrorText = m_timeRangeFromDateErrorText;
            m_dtpToTime.ErrorText = m_timeRangeToTimeErrorText;
            m_dtpToDate.ErrorText = m_timeRangeToDateErrorText;
        }

        /// <summary>
        /// Null, empty, or a parsed value of zero or less sets the InvalidDuration error on the box
        /// and reports false.
        /// </summary>
        private void ValidateTimeRange(string duration, BaseEdit selectedTextEdit)
        {
            var result = true;

            if (string.IsNullOrEmpty(duration) || (TryConvert(duration) <= 0))
            {
                result = false;
                selectedTextEdit.ErrorText = Resources.InvalidDuration;
            }
            else
            {
                if (TryConvert(selectedTextEdit.Text) <= 0)
                {
                    selectedTextEdit.Text = DEFAULT_DURATION;
                    selectedTextEdit.ErrorText = string.Empty;
                }
            }

            if (TimeRangeValidityChanged != null)
            {
                TimeRangeValidityChanged(this, new ch.AlraBex.Lantaria.EventArgs<bool>(result));
            }
        }

        /// <summary>
        /// Wired to the main table's VisibleChanged. In specific mode, the staged errors are
        /// cleared and an invalid range is reverted. In duration mode, a non-positive box is reset
        /// to the default with its error cleared. No validity event is raised here.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            foreach (var selectedCheckEdit in m_tblMain.Controls.OfType<CheckEdit>().Where(selectedCheckEdit => selectedCheckEdit.Checked))
            {
                if (m_optHistSpecificTime.Checked)
                {
                    ClearDateRangeErrors();
                    ClearTimeRangeErrors();
                    RestoreDateTime();    
                }
                else
                {
                    var selectedTextEdit = this.GetSelectedTextEditControl(selectedCheckEdit);
                    if (TryConvert(selectedTextEdit.Text) <= 0)
                    {
                        selectedTextEdit.Text = DEFAULT_DURATION;
                        selectedTextEdit.ErrorText = string.Empty;
                    }
                }
            }
        }

        /// <summary>
        /// Disposes the components container when the control is disposed explicitly, then lets the
        /// base class release the rest.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #endregion

        #region Designer

        /// <summary>
        /// Builds a three-column table: row 0 holds All, rows 1 to 5 hold a radio, a box and a
        /// label for hours through years, row 6 holds the specific-period radio, and row 7 holds a
        /// nested table with the from/to date and time editors. All radios share RadioGroupIndex 2,
        /// so checking one unchecks the others, and each duration radio's Tag holds its
        /// DurationUnit. The duration boxes take at most 5 characters, so the largest value, 99999,
        /// fits in an int. The hours radio starts checked.
        /// </summary>
        private void InitializeComponent()
        {
            m_pnlHistoricalTimeCriterionControl = new PanelControl();
            m_tblMain = new TableLayoutPanel();
            m_optHistAll = new CheckEdit();
            m_optHistLastHours = new CheckEdit();
            m_txtHistLastHours = new TextEdit();
            labelControl1 = new LabelControl();
            m_optHistLastDays = new CheckEdit();
            m_txtHistLastDays = new TextEdit();
            labelControl2 = new LabelControl();
            labelControl5 = new LabelControl();
            m_optHistLastWeek = new CheckEdit();
            m_txtHistLastWeeks = new TextEdit();
            m_optHistSpecificTime = new CheckEdit();
            labelControl4 = new LabelControl();
            labelControl3 = new LabelControl();
            m_optHistLastMonth = new CheckEdit();
            m_txtHistLastYear = new TextEdit();
            m_txtHistLastMonth = new TextEdit();
            m_optHistLastYear = new CheckEdit();
            m_tblTimePeroiod = new TableLayoutPanel();
            m_lblFrom = new LabelControl();
            m_dtpFromDate = new DateEdit();
            m_dtpFromTime = new TimeEdit();
            m_lblTo = new LabelControl();
            m_dtpToTime = new TimeEdit();
            m_dtpToDate = new DateEdit();
            ((ISupportInitialize)m_pnlHistoricalTimeCriterionControl).BeginInit();
            m_pnlHistoricalTimeCriterionControl.SuspendLayout();
            m_tblMain.SuspendLayout();
            ((ISupportInitialize)m_optHistAll.Properties).BeginInit();
            ((ISupportInitialize)m_optHistLastHours.Properties).BeginInit();
            ((ISupportInitialize)m_txtHistLastHours.Properties).BeginInit();
            ((ISupportInitialize)m_optHistLastDays.Properties).BeginInit();
            ((ISupportInitialize)m_txtHistLastDays.Properties).BeginInit();
            ((ISupportInitialize)m_optHistLastWeek.Properties).BeginInit();
            ((ISupportInitialize)m_txtHistLastWeeks.Properties).BeginInit();
            ((ISupportInitialize)m_optHistSpecificTime.Properties).BeginInit();
            ((ISupportInitialize)m_optHistLastMonth.Properties).BeginInit();
            ((ISupportInitialize)m_txtHistLastYear.Properties).BeginInit();
            ((ISupportInitialize)m_txtHistLastMonth.Properties).BeginInit();
            ((ISupportInitialize)m_optHistLastYear.Properties).BeginInit();
            m_tblTimePeroiod.SuspendLayout();
            ((ISupportInitialize)m_dtpFromDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)m_dtpFromDate.Properties).BeginInit();
            ((ISupportInitialize)m_dtpFromTime.Properties).BeginInit();
            ((ISupportInitialize)m_dtpToTime.Properties).BeginInit();
            ((ISupportInitialize)m_dtpToDate.Properties.CalendarTimeProperties).BeginInit();
            ((ISupportInitialize)m_dtpToDate.Properties).BeginInit();
            SuspendLayout();
            // 
            // m_pnlHistoricalTimeCriterionControl
            // 
            m_pnlHistoricalTimeCriterionControl.Appearance.BackColor = Color.FromArgb(235, 236, 239);
            m_pnlHistoricalTimeCriterionControl.Appearance.BackColor2 = Color.FromArgb(235, 236, 239);
            m_pnlHistoricalTimeCriterionControl.Appearance.BorderColor = Color.FromArgb(235, 236, 239);
            m_pnlHistoricalTimeCriterionControl.Appearance.Options.UseBackColor = true;
            m_pnlHistoricalTimeCriterionControl.Appearance.Options.UseBorderColor = true;
            m_pnlHistoricalTimeCriterionControl.BorderStyle = BorderStyles.NoBorder;
            m_pnlHistoricalTimeCriterionControl.Controls.Add(m_tblMain);
            m_pnlHistoricalTimeCriterionControl.Dock = DockStyle.Fill;
            m_pnlHistoricalTimeCriterionControl.Location = new Point(0, 0);
            m_pnlHistoricalTimeCriterionControl.Name = "m_pnlHistoricalTimeCriterionControl";
            m_pnlHistoricalTimeCriterionControl.Size = new Size(262, 373);
            m_pnlHistoricalTimeCriterionControl.TabIndex = 0;
            // 
            // m_tblMain
            // 
            m_tblMain.ColumnCount = 3;
            m_tblMain.ColumnStyles.Add(new ColumnStyle());
            m_tblMain.ColumnStyles.Add(new ColumnStyle());
            m_tblMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tblMain.Controls.Add(m_optHistAll, 0, 0);
            m_tblMain.Controls.Add(m_optHistLastHours, 0, 1);
            m_tblMain.Controls.Add(m_txtHistLastHours, 1, 1);
            m_tblMain.Controls.Add(labelControl1, 2, 1);
            m_tblMain.Controls.Add(m_optHistLastDays, 0, 2);
            m_tblMain.Controls.Add(m_txtHistLastDays, 1, 2);
            m_tblMain.Controls.Add(labelControl2, 2, 2);
            m_tblMain.Controls.Add(labelControl5, 2, 5);
            m_tblMain.Controls.Add(m_optHistLastWeek, 0, 3);
            m_tblMain.Controls.Add(m_txtHistLastWeeks, 1, 3);
            m_tblMain.Controls.Add(m_optHistSpecificTime, 0, 6);
            m_tblMain.Controls.Add(labelControl4, 2, 4);
            m_tblMain.Controls.Add(labelControl3, 2, 3);
            m_tblMain.Controls.Add(m_optHistLastMonth, 0, 4);
            m_tblMain.Controls.Add(m_txtHistLastYear, 1, 5);
            m_tblMain.Controls.Add(m_txtHistLastMonth, 1, 4);
            m_tblMain.Controls.Add(m_optHistLastYear, 0, 5);
            m_tblMain.Controls.Add(m_tblTimePeroiod, 0, 7);
            m_tblMain.Dock = DockStyle.Fill;
            m_tblMain.Location = new Point(0, 0);
            m_tblMain.Name = "m_tblMain";
            m_tblMain.RowCount = 9;
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle());
            m_tblMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            m_tblMain.Size = new Size(262, 373);
            m_tblMain.TabIndex = 32;
            m_tblMain.VisibleChanged += OnVisibleChanged;
            // 
            // m_optHistAll
            // 
            m_optHistAll.AutoSizeInLayoutControl = true;
            m_tblMain.SetColumnSpan(m_optHistAll, 3);
            m_optHistAll.Location = new Point(3, 3);
            m_optHistAll.Name = "m_optHistAll";
            m_optHistAll.Properties.Caption = "";
            m_optHistAll.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistAll.Properties.RadioGroupIndex = 2;
            m_optHistAll.Size = new Size(152, 19);
            m_optHistAll.TabIndex = 7;
            m_optHistAll.TabStop = false;
            m_optHistAll.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistAll.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_optHistLastHours
            // 
            m_optHistLastHours.EditValue = true;
            m_optHistLastHours.Location = new Point(3, 28);
            m_optHistLastHours.Name = "m_optHistLastHours";
            m_optHistLastHours.Properties.AutoWidth = true;
            m_optHistLastHours.Properties.Caption = "";
            m_optHistLastHours.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistLastHours.Properties.RadioGroupIndex = 2;
            m_optHistLastHours.Size = new Size(42, 19);
            m_optHistLastHours.TabIndex = 8;
            m_optHistLastHours.Tag = DurationUnit.Hour;
            m_optHistLastHours.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistLastHours.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_txtHistLastHours
            // 
            m_txtHistLastHours.EditValue = DEFAULT_DURATION;
            m_txtHistLastHours.Location = new Point(51, 28);
            m_txtHistLastHours.MinimumSize = new Size(50, 0);
            m_txtHistLastHours.Name = "m_txtHistLastHours";
            m_txtHistLastHours.Properties.AllowNullInput = DefaultBoolean.False;
            m_txtHistLastHours.Properties.Mask.EditMask = "";
            m_txtHistLastHours.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtHistLastHours.Properties.MaxLength = 5;
            m_txtHistLastHours.Properties.ValidateOnEnterKey = true;
            m_txtHistLastHours.Size = new Size(50, 20);
            m_txtHistLastHours.TabIndex = 9;
            m_txtHistLastHours.TextChanged += OnTextBoxValueChanged;
            m_txtHistLastHours.Enter += OnHistLastHoursEnter;
            // 
            // labelControl1
            // 
            labelControl1.Location = new Point(107, 28);
            labelControl1.Name = "labelControl1";
            labelControl1.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            labelControl1.Size = new Size(36, 16);
            labelControl1.TabIndex = 26;
            labelControl1.Text = "";
            // 
            // m_optHistLastDays
            // 
            m_optHistLastDays.Location = new Point(3, 54);
            m_optHistLastDays.Name = "m_optHistLastDays";
            m_optHistLastDays.Properties.AutoWidth = true;
            m_optHistLastDays.Properties.Caption = "";
            m_optHistLastDays.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistLastDays.Properties.RadioGroupIndex = 2;
            m_optHistLastDays.Size = new Size(42, 19);
            m_optHistLastDays.TabIndex = 10;
            m_optHistLastDays.TabStop = false;
            m_optHistLastDays.Tag = DurationUnit.Day;
            m_optHistLastDays.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistLastDays.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_txtHistLastDays
            // 
            m_txtHistLastDays.EditValue = DEFAULT_DURATION;
            m_txtHistLastDays.Location = new Point(51, 54);
            m_txtHistLastDays.MaximumSize = new Size(30, 0);
            m_txtHistLastDays.MinimumSize = new Size(50, 0);
            m_txtHistLastDays.Name = "m_txtHistLastDays";
            m_txtHistLastDays.Properties.AllowNullInput = DefaultBoolean.False;
            m_txtHistLastDays.Properties.Mask.EditMask = "";
            m_txtHistLastDays.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtHistLastDays.Properties.MaxLength = 5;
            m_txtHistLastDays.Properties.ValidateOnEnterKey = true;
            m_txtHistLastDays.Size = new Size(50, 20);
            m_txtHistLastDays.TabIndex = 11;
            m_txtHistLastDays.TextChanged += OnTextBoxValueChanged;
            m_txtHistLastDays.Enter += OnHistLastDaysEnter;
            // 
            // labelControl2
            // 
            labelControl2.Location = new Point(107, 54);
            labelControl2.Name = "labelControl2";
            labelControl2.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            labelControl2.Size = new Size(32, 16);
            labelControl2.TabIndex = 27;
            labelControl2.Text = "";
            // 
            // labelControl5
            // 
            labelControl5.Location = new Point(107, 132);
            labelControl5.Name = "labelControl5";
            labelControl5.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            labelControl5.Size = new Size(35, 16);
            labelControl5.TabIndex = 30;
            labelControl5.Text = "";
            // 
            // m_optHistLastWeek
            // 
            m_optHistLastWeek.Location = new Point(3, 80);
            m_optHistLastWeek.Name = "m_optHistLastWeek";
            m_optHistLastWeek.Properties.AutoWidth = true;
            m_optHistLastWeek.Properties.Caption = "";
            m_optHistLastWeek.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistLastWeek.Properties.RadioGroupIndex = 2;
            m_optHistLastWeek.Size = new Size(42, 19);
            m_optHistLastWeek.TabIndex = 12;
            m_optHistLastWeek.TabStop = false;
            m_optHistLastWeek.Tag = DurationUnit.Week;
            m_optHistLastWeek.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistLastWeek.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_txtHistLastWeeks
            // 
            m_txtHistLastWeeks.EditValue = DEFAULT_DURATION;
            m_txtHistLastWeeks.Location = new Point(51, 80);
            m_txtHistLastWeeks.MinimumSize = new Size(50, 0);
            m_txtHistLastWeeks.Name = "m_txtHistLastWeeks";
            m_txtHistLastWeeks.Properties.AllowNullInput = DefaultBoolean.False;
            m_txtHistLastWeeks.Properties.Mask.EditMask = "";
            m_txtHistLastWeeks.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtHistLastWeeks.Properties.MaxLength = 5;
            m_txtHistLastWeeks.Properties.ValidateOnEnterKey = true;
            m_txtHistLastWeeks.Size = new Size(50, 20);
            m_txtHistLastWeeks.TabIndex = 13;
            m_txtHistLastWeeks.TextChanged += OnTextBoxValueChanged;
            m_txtHistLastWeeks.Enter += OnHistLastWeeksEnter;
            // 
            // m_optHistSpecificTime
            // 
            m_tblMain.SetColumnSpan(m_optHistSpecificTime, 3);
            m_optHistSpecificTime.Location = new Point(3, 158);
            m_optHistSpecificTime.Name = "m_optHistSpecificTime";
            m_optHistSpecificTime.Properties.AutoWidth = true;
            m_optHistSpecificTime.Properties.Caption = "";
            m_optHistSpecificTime.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistSpecificTime.Properties.RadioGroupIndex = 2;
            m_optHistSpecificTime.Size = new Size(116, 19);
            m_optHistSpecificTime.TabIndex = 18;
            m_optHistSpecificTime.TabStop = false;
            m_optHistSpecificTime.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistSpecificTime.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // labelControl4
            // 
            labelControl4.Location = new Point(107, 106);
            labelControl4.Name = "labelControl4";
            labelControl4.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            labelControl4.Size = new Size(43, 16);
            labelControl4.TabIndex = 29;
            labelControl4.Text = "";
            // 
            // labelControl3
            // 
            labelControl3.Location = new Point(107, 80);
            labelControl3.Name = "labelControl3";
            labelControl3.Padding = new System.Windows.Forms.Padding(0, 3, 0, 0);
            labelControl3.Size = new Size(40, 16);
            labelControl3.TabIndex = 28;
            labelControl3.Text = "";
            // 
            // m_optHistLastMonth
            // 
            m_optHistLastMonth.Location = new Point(3, 106);
            m_optHistLastMonth.Name = "m_optHistLastMonth";
            m_optHistLastMonth.Properties.AutoWidth = true;
            m_optHistLastMonth.Properties.Caption = "";
            m_optHistLastMonth.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistLastMonth.Properties.RadioGroupIndex = 2;
            m_optHistLastMonth.Size = new Size(42, 19);
            m_optHistLastMonth.TabIndex = 14;
            m_optHistLastMonth.TabStop = false;
            m_optHistLastMonth.Tag = DurationUnit.Month;
            m_optHistLastMonth.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistLastMonth.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_txtHistLastYear
            // 
            m_txtHistLastYear.EditValue = DEFAULT_DURATION;
            m_txtHistLastYear.Location = new Point(51, 132);
            m_txtHistLastYear.MaximumSize = new Size(30, 0);
            m_txtHistLastYear.MinimumSize = new Size(50, 0);
            m_txtHistLastYear.Name = "m_txtHistLastYear";
            m_txtHistLastYear.Properties.AllowNullInput = DefaultBoolean.False;
            m_txtHistLastYear.Properties.Mask.EditMask = "";
            m_txtHistLastYear.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtHistLastYear.Properties.MaxLength = 5;
            m_txtHistLastYear.Properties.ValidateOnEnterKey = true;
            m_txtHistLastYear.Size = new Size(50, 20);
            m_txtHistLastYear.TabIndex = 17;
            m_txtHistLastYear.TextChanged += OnTextBoxValueChanged;
            m_txtHistLastYear.Enter += OnHistLastYearEnter;
            // 
            // m_txtHistLastMonth
            // 
            m_txtHistLastMonth.EditValue = DEFAULT_DURATION;
            m_txtHistLastMonth.Location = new Point(51, 106);
            m_txtHistLastMonth.MaximumSize = new Size(30, 0);
            m_txtHistLastMonth.MinimumSize = new Size(50, 0);
            m_txtHistLastMonth.Name = "m_txtHistLastMonth";
            m_txtHistLastMonth.Properties.AllowNullInput = DefaultBoolean.False;
            m_txtHistLastMonth.Properties.Mask.EditMask = "";
            m_txtHistLastMonth.Properties.Mask.MaskType = MaskType.RegEx;
            m_txtHistLastMonth.Properties.MaxLength = 5;
            m_txtHistLastMonth.Properties.ValidateOnEnterKey = true;
            m_txtHistLastMonth.Size = new Size(50, 20);
            m_txtHistLastMonth.TabIndex = 15;
            m_txtHistLastMonth.TextChanged += OnTextBoxValueChanged;
            m_txtHistLastMonth.Enter += OnHistLastMonthEnter;
            // 
            // m_optHistLastYear
            // 
            m_optHistLastYear.Location = new Point(3, 132);
            m_optHistLastYear.Name = "m_optHistLastYear";
            m_optHistLastYear.Properties.AutoWidth = true;
            m_optHistLastYear.Properties.Caption = "";
            m_optHistLastYear.Properties.CheckStyle = CheckStyles.Radio;
            m_optHistLastYear.Properties.RadioGroupIndex = 2;
            m_optHistLastYear.Size = new Size(42, 19);
            m_optHistLastYear.TabIndex = 16;
            m_optHistLastYear.TabStop = false;
            m_optHistLastYear.Tag = DurationUnit.Year;
            m_optHistLastYear.CheckedChanged += OnTimeRangeTypeCheckedChanged;
            m_optHistLastYear.Click += OnTimeRangeTypeCheckedChanged;
            // 
            // m_tblTimePeroiod
            // 
            m_tblTimePeroiod.ColumnCount = 5;
            m_tblMain.SetColumnSpan(m_tblTimePeroiod, 3);
            m_tblTimePeroiod.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 15f));
            m_tblTimePeroiod.ColumnStyles.Add(new ColumnStyle());
            m_tblTimePeroiod.ColumnStyles.Add(new ColumnStyle());
            m_tblTimePeroiod.ColumnStyles.Add(new ColumnStyle());
            m_tblTimePeroiod.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            m_tblTimePeroiod.Controls.Add(m_lblFrom, 1, 0);
            m_tblTimePeroiod.Controls.Add(m_dtpFromDate, 2, 0);
            m_tblTimePeroiod.Controls.Add(m_dtpFromTime, 3, 0);
            m_tblTimePeroiod.Controls.Add(m_lblTo, 1, 1);
            m_tblTimePeroiod.Controls.Add(m_dtpToTime, 3, 1);
            m_tblTimePeroiod.Controls.Add(m_dtpToDate, 2, 1);
            m_tblTimePeroiod.Dock = DockStyle.Fill;
            m_tblTimePeroiod.Location = new Point(0, 180);
            m_tblTimePeroiod.Margin = new System.Windows.Forms.Padding(0);
            m_tblTimePeroiod.Name = "m_tblTimePeroiod";
            m_tblTimePeroiod.RowCount = 2;
            m_tblTimePeroiod.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            m_tblTimePeroiod.RowStyles.Add(new RowStyle(SizeType.Absolute, 26f));
            m_tblTimePeroiod.Size = new Size(262, 52);
            m_tblTimePeroiod.TabIndex = 31;
            // 
            // m_lblFrom
            // 
            m_lblFrom.Anchor = AnchorStyles.Left;
            m_lblFrom.Location = new Point(18, 6);
            m_lblFrom.Name = "m_lblFrom";
            m_lblFrom.Size = new Size(24, 13);
            m_lblFrom.TabIndex = 22;
            m_lblFrom.Text = "";
            // 
            // m_dtpFromDate
            // 
            m_dtpFromDate.Dock = DockStyle.Fill;
            m_dtpFromDate.EditValue = new DateTime(2011, 8, 22, 0, 0, 0, 0);
            m_dtpFromDate.Location = new Point(48, 3);
            m_dtpFromDate.MaximumSize = new Size(100, 0);
            m_dtpFromDate.Name = "m_dtpFromDate";
            m_dtpFromDate.Properties.AllowNullInput = DefaultBoolean.False;
            m_dtpFromDate.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            m_dtpFromDate.Properties.CalendarTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            m_dtpFromDate.Size = new Size(95, 20);
            m_dtpFromDate.TabIndex = 21;
            m_dtpFromDate.TextChanged += OnToDateTimeChanged;
            m_dtpFromDate.Enter += OnDateTimeEnter;
            // 
            // m_dtpFromTime
            // 
            m_dtpFromTime.Dock = DockStyle.Fill;
            m_dtpFromTime.EditValue = new DateTime(2011, 8, 22, 0, 0, 0, 0);
            m_dtpFromTime.Location = new Point(149, 3);
            m_dtpFromTime.MaximumSize = new Size(95, 0);
            m_dtpFromTime.MinimumSize = new Size(95, 0);
            m_dtpFromTime.Name = "m_dtpFromTime";
            m_dtpFromTime.Properties.Buttons.AddRange(new[] { new EditorButton() });
            m_dtpFromTime.Properties.DisplayFormat.FormatString = "";
            m_dtpFromTime.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            m_dtpFromTime.Properties.EditFormat.FormatString = "";
            m_dtpFromTime.Properties.EditFormat.FormatType = FormatType.DateTime;
            m_dtpFromTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_dtpFromTime.Size = new Size(95, 20);
            m_dtpFromTime.TabIndex = 22;
            m_dtpFromTime.TextChanged += OnFromDateTimeChanged;
            m_dtpFromTime.Enter += OnDateTimeEnter;
            // 
            // m_lblTo
            // 
            m_lblTo.Anchor = AnchorStyles.Left;
            m_lblTo.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            m_lblTo.Location = new Point(18, 32);
            m_lblTo.Name = "m_lblTo";
            m_lblTo.Size = new Size(12, 13);
            m_lblTo.TabIndex = 25;
            m_lblTo.Text = "";
            // 
            // m_dtpToTime
            // 
            m_dtpToTime.Dock = DockStyle.Fill;
            m_dtpToTime.EditValue = new DateTime(2011, 8, 22, 0, 0, 0, 0);
            m_dtpToTime.Location = new Point(149, 29);
            m_dtpToTime.MaximumSize = new Size(95, 0);
            m_dtpToTime.MinimumSize = new Size(95, 0);
            m_dtpToTime.Name = "m_dtpToTime";
            m_dtpToTime.Properties.Buttons.AddRange(new[] { new EditorButton() });
            m_dtpToTime.Properties.DisplayFormat.FormatString = "";
            m_dtpToTime.Properties.DisplayFormat.FormatType = FormatType.DateTime;
            m_dtpToTime.Properties.EditFormat.FormatString = "";
            m_dtpToTime.Properties.EditFormat.FormatType = FormatType.DateTime;
            m_dtpToTime.Properties.Mask.UseMaskAsDisplayFormat = true;
            m_dtpToTime.Size = new Size(95, 20);
            m_dtpToTime.TabIndex = 24;
            m_dtpToTime.TextChanged += OnToDateTimeChanged;
            m_dtpToTime.Enter += OnDateTimeEnter;
            // 
            // m_dtpToDate
            // 
            m_dtpToDate.Dock = DockStyle.Fill;
            m_dtpToDate.EditValue = new DateTime(2011, 8, 30, 0, 0, 0, 0);
            m_dtpToDate.Location = new Point(48, 29);
            m_dtpToDate.MaximumSize = new Size(95, 0);
            m_dtpToDate.Name = "m_dtpToDate";
            m_dtpToDate.Properties.AllowNullInput = DefaultBoolean.False;
            m_dtpToDate.Properties.Buttons.AddRange(new[] { new EditorButton(ButtonPredefines.Combo) });
            m_dtpToDate.Properties.CalendarTimeProperties.Buttons.AddRange(new[] { new EditorButton() });
            m_dtpToDate.Size = new Size(95, 20);
            m_dtpToDate.TabIndex = 23;
            m_dtpToDate.TextChanged += OnToDateTimeChanged;
            m_dtpToDate.Enter += OnDateTimeEnter;
            // 
            // HistoricalTimeCriterionControl
            // 
            AutoScaleDimensions = new SizeF(6f, 13f);
            AutoScaleMode = AutoScaleMode.Font;
            AutoSize = true;
            BackColor = Color.FromArgb(235, 236, 239);
            Controls.Add(m_pnlHistoricalTimeCriterionControl);
            Name = "HistoricalTimeCriterionControl";
            Size = new Size(262, 373);
            EnabledChanged += OnHistoricalTimeEnableChanged;
            ((ISupportInitialize)m_pnlHistoricalTimeCriterionControl).EndInit();
            m_pnlHistoricalTimeCriterionControl.ResumeLayout(false);
            m_tblMain.ResumeLayout(false);
            m_tblMain.PerformLayout();
            ((ISupportInitialize)m_optHistAll.Properties).EndInit();
            ((ISupportInitialize)m_optHistLastHours.Properties).EndInit();
            ((ISupportInitialize)m_txtHistLastHours.Properties).EndInit();
            ((ISupportInitialize)m_optHistLastDays.Properties).EndInit();
            ((ISupportInitialize)m_txtHistLastDays.Properties).EndInit();
            ((ISupportInitialize)m_optHistLastWeek.Properties).EndInit();
            ((ISupportInitialize)m_txtHistLastWeeks.Properties).EndInit();
            ((ISupportInitialize)m_optHistSpecificTime.Properties).EndInit();
            ((ISupportInitialize)m_optHistLastMonth.Properties).EndInit();
            ((ISupportInitialize)m_txtHistLastYear.Properties).EndInit();
            ((ISupportInitialize)m_txtHistLastMonth.Properties).EndInit();
            ((ISupportInitialize)m_optHistLastYear.Properties).EndInit();
            m_tblTimePeroiod.ResumeLayout(false);
            m_tblTimePeroiod.PerformLayout();
            ((ISupportInitialize)m_dtpFromDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)m_dtpFromDate.Properties).EndInit();
            ((ISupportInitialize)m_dtpFromTime.Properties).EndInit();
            ((ISupportInitialize)m_dtpToTime.Properties).EndInit();
            ((ISupportInitialize)m_dtpToDate.Properties.CalendarTimeProperties).EndInit();
            ((ISupportInitialize)m_dtpToDate.Properties).EndInit();
            ResumeLayout(false);
        }

        #endregion
    }
}
