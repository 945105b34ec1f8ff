/*
 * Edits a TimeSpan as one whole count in a spin editor plus one time unit chosen from a combo box.
 * The unit list is built from the use flags in the fixed order milliseconds to days, with labels
 * read from resources. Reading Value sets the single TimeStruct property that matches the selected
 * unit through reflection. Writing Value picks the largest unit in which the span is a whole
 * number. Each text or unit change is validated against TimeStruct's range and MinValue/MaxValue;
 * the result sets the combo box error text or raises ValueChanged.
 */
using System;
using System.ComponentModel;
using System.Reflection;
using System.Resources;
using System.Windows.Forms;

using ch.AlraBex.Lantaria.Utility;
using ch.AlraBex.Lantaria.Winform.Properties;


namespace ch.AlraBex.Lantaria.Controls.SettingsPanes
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    /// <summary>
    /// This control accepts user inputs for <see cref="System.TimeSpan"/>.
    /// </summary>
    public partial class LantariaTimeSpanBox : DevExpress.XtraEditors.XtraUserControl
    {
        #region Private Enumerator

        /// <summary>
        /// Member names are used through ToString() as TimeStruct property names, as "Total" + name
        /// TimeSpan properties and inside resource keys, so renaming a member breaks those
        /// reflection and resource lookups.
        /// </summary>
        private enum TimeUnit
        {
            Milliseconds,
            Seconds,
            Minutes,
            Hours,
            Days
        }

        #endregion

        #region Private Class

        /// <summary>
        /// Holds one count per unit; callers here set exactly one of them, chosen by name from the
        /// selected TimeUnit.
        /// </summary>
        private class TimeStruct
        {
            private int m_milliseconds;
            private int m_seconds;
            private int m_minutes;
            private int m_hours;
            private int m_days;

            public int Milliseconds
            {
                get { return m_milliseconds; }
                set { m_milliseconds = value; }
            }

            public int Seconds
            {
                get { return m_seconds; }
                set { m_seconds = value; }
            }

            public int Minutes
            {
                get { return m_minutes; }
                set { m_minutes = value; }
            }

            public int Hours
            {
                get { return m_hours; }
                set { m_hours = value; }
            }

            public int Days
            {
                get { return m_days; }
                set { m_days = value; }
            }

            /// <summary>
            /// Determines whether the time is valid.
            /// </summary>
            public bool IsValidTimeSpan()
            {
                // The long literals promote each product to long, so large day counts do not
                // overflow int; e.g. Days = 2 gives 2 * 86400 * 1000 = 172,800,000 ms.
                long milliseconds = (m_days * 3600L * 24L + m_hours * 3600L + m_minutes * 60L + m_seconds) * 1000L + m_milliseconds;

                // Totals beyond these bounds are rejected before the TimeSpan property is read.
                if (milliseconds > 922337203685477)
                    return false;

                if (milliseconds < (-922337203685477))
                    return false;

                return true;
            }

            public TimeSpan TimeSpan
            {
                // The TimeSpan constructor normalises out-of-range parts, so Minutes = 90 yields
                // 01:30:00.
                get { return new TimeSpan(m_days, m_hours, m_minutes, m_seconds, m_milliseconds); }
            }
        }

        #endregion

        #region Private Fields

        /// <summary>
        /// These flags decide which units PopulateTimeUnits offers; the constructor turns on
        /// everything except milliseconds.
        /// </summary>
        private bool m_useMilliseconds;
        private bool m_useSeconds;
        private bool m_useMinutes;
        private bool m_useHours;
        private bool m_useDays;
        /// <summary>
        /// Backing value for ErrorText, which also pushes the text to the combo box.
        /// </summary>
        private string m_errorText;

        //Provides the default display order for the TimeUnit enumeration.
        private static readonly TimeUnit[] m_defaultUnits = new TimeUnit[] { TimeUnit.Milliseconds,
                                                                             TimeUnit.Seconds,
                                                                             TimeUnit.Minutes,
                                                                             TimeUnit.Hours,
                                                                             TimeUnit.Days};

        #endregion

        #region Constructor

        /// <summary>
        /// Constructor
        /// </summary>
        public LantariaTimeSpanBox()
        {
            InitializeComponent();

            // The full range leaves IsValidTimeSpan as the only limit until a caller narrows these
            // bounds.
            MinValue = TimeSpan.MinValue;
            MaxValue = TimeSpan.MaxValue;

            // Keeping the spin value within 0..Int32.MaxValue lets Convert.ToInt32 in the getters
            // fit; OnSpinEditValueChanging enforces this range while typing.
            m_spinEdit.Properties.MinValue = decimal.Zero;
            m_spinEdit.Properties.MaxValue = new decimal(Int32.MaxValue);

            m_useMilliseconds = false;
            m_useSeconds = true;
            m_useMinutes = true;
            m_useHours = true;
            m_useDays = true;

            // The combo box starts empty, so this first call fills it once; later changes clear it
            // before repopulating.
            PopulateTimeUnits();
        }

        #endregion

        #region Public Properties

        /// <summary>
        /// Gets or sets the <see cref="System.TimeSpan">TimeSpan</see> value.
        /// </summary>
        [Category("Data"), Description("Gets or sets the Value.")]
        public TimeSpan Value
        {
            get
            {
                // Returns TimeSpan.Zero when no unit is selected.
                return GetSelectedValue();
            }

            set
            {
                SetSelectedValue(value);
            }
        }

        /// <summary>
        /// Determines whether the value of <see cref="System.TimeSpan">TimeSpan</see> is valid.
        /// </summary>
        [Category("Data"), Description("Gets or sets the Value.")]
        public bool IsValidValue
        {
            get
            {
                // Also true when no unit is selected, since there is then nothing to check.
                return IsValidDateTime();
            }
        }

        /// <summary>
        /// Gets or sets the use of milliseconds.
        /// </summary>
        [Category("Data"), Description("Gets or sets the use of milliseconds.")]
        public bool UseMilliseconds
        {
            get { return m_useMilliseconds; }

            set
            {
                // Clearing first is required because PopulateTimeUnits only appends items and
                // would otherwise add duplicates.
                if (m_useMilliseconds != value)
                {
                    m_useMilliseconds = value;
                    m_comboBoxEdit.Properties.Items.Clear();
                    PopulateTimeUnits();
                }
            }
        }

        /// <summary>
        /// Gets or sets the use of seconds.
        /// </summary>
        [Category("Data"), Description("Gets or sets the use of seconds.")]
        public bool UseSeconds
        {
            get { return m_useSeconds; }

            set
            {
                if (m_useSeconds != value)
                {
                    m_useSeconds = value;
                    m_comboBoxEdit.Properties.Items.Clear();
                    PopulateTimeUnits();
                }
            }
        }

        /// <summary>
        /// Gets or sets the use of minutes.
        /// </summary>
        [Category("Data"), Description("Gets or sets the use of minutes.")]
        public bool UseMinutes
        {
            get { return m_useMinutes; }

            set
            {
                if (m_useMinutes != value)
                {
                    m_useMinutes = value;
                    m_comboBoxEdit.Properties.Items.Clear();
                    PopulateTimeUnits();
                }
            }
        }

        /// <summary>
        /// Gets or sets the use of hours.
        /// </summary>
        [Category("Data"), Description("Gets or sets the use of hours.")]
        public bool UseHours
        {
            get { return m_useHours; }

            set
            {
                if (m_useHours != value)
                {
                    m_useHours = value;
                    m_comboBoxEdit.Properties.Items.Clear();
                    PopulateTimeUnits();
                }
            }
        }

        /// <summary>
        /// Gets or sets the use of days.
        /// </summary>
        [Category("Data"), Description("Gets or sets the use of days.")]
        public bool UseDays
        {
            get { return m_useDays; }

            set
            {
                if (m_useDays != value)
                {
                    m_useDays = value;
                    m_comboBoxEdit.Properties.Items.Clear();
                    PopulateTimeUnits();
                }
            }
        }

        /// <summary>
        /// Checked only by IsValidDateTime; neither bound limits what the spin editor accepts.
        /// </summary>
        public TimeSpan MaxValue
        {
            get;
            set;
        }

        public TimeSpan MinValue
        {
            get;
            set;
        }

        #endregion

        #region Public Methods

        /// <summary>
        /// Clears any error message associated with this control.
        /// </summary>
        public void ClearErrors()
        {
            // Clearing also blanks the combo box's ErrorText through the private setter.
            ErrorText = string.Empty;
        }

        /// <summary>
        /// Sets the error text.
        /// </summary>
        /// <param name="errorText">Error Text</param>
        public void SetError(string errorText)
        {
            ErrorText = errorText;
        }

        #endregion

        #region Private Properties

        private string ErrorText
        {
            get { return m_errorText; }

            set
            {
                m_errorText = value;
                // The message is shown on the combo box editor rather than on the spin editor.
                m_comboBoxEdit.ErrorText = m_errorText;
            }
        }

        #endregion

        #region Private Methods

        /// <summary>
        /// Example: unit Hours with spin value 5 sets Hours = 5, giving 18,000,000 ms, which passes
        /// the range check and is then compared with MinValue and MaxValue. Any reflection or
        /// conversion exception yields false.
        /// </summary>
        private bool IsValidDateTime()
        {
            TimeStruct value = new TimeStruct();
            var cbItem = m_comboBoxEdit.SelectedItem as ComboBoxItem;
            if (cbItem != null)
            {
                TimeUnit unit = (TimeUnit)cbItem.Tag;
                string propName = unit.ToString();
                try
                {
                    // Looks up the TimeStruct property by the unit's name and stores the spin
                    // value there as an int.
                    typeof(TimeStruct).GetProperty(propName).SetValue(value, Convert.ToInt32(m_spinEdit.Value), null);
                    if (!value.IsValidTimeSpan())
                    {
                        return false;
                    }
                    if (value.TimeSpan < MinValue || value.TimeSpan > MaxValue)
                    {
                        return false;
                    }

                    return true;
                }
                catch (Exception)
                {
                    return false;
                }

            }
            else
            {
                return true;
            }
        }

        private void SetSelectedValue(TimeSpan timeSpan)
        {
            // Zero is shown as 0 seconds; if Seconds is not in the list, SelectTimeUnit leaves no
            // unit selected.
            if (timeSpan == TimeSpan.Zero)
            {
                m_spinEdit.Value = decimal.Zero;
                SelectTimeUnit(TimeUnit.Seconds);
            }
            else
            {
                // Scans from Days down to Milliseconds over m_defaultUnits, not the combo items,
                // and stops at the first whole total. Example: 90 minutes gives TotalDays 0.0625
                // and TotalHours 1.5, then TotalMinutes 90, so the result is 90 Minutes. If no
                // total is whole, neither editor changes.
                for (int idx = m_defaultUnits.Length - 1; idx >= 0; idx--)
                {
                    string propName = "Total" + m_defaultUnits[idx].ToString();
                    double value = (double)typeof(TimeSpan).GetProperty(propName).GetValue(timeSpan, null);
                    if ((value - Math.Floor(value)) == 0)
                    {
                        m_spinEdit.Value = Convert.ToDecimal(value);
                        SelectTimeUnit(m_defaultUnits[idx]);
                        break;
                    }
                }
            }
        }

        private TimeSpan GetSelectedValue()
        {
            // No selected unit means the count has no meaning, so zero is returned.
            if (m_comboBoxEdit.SelectedItem == null)
                return TimeSpan.Zero;

            TimeStruct value = new TimeStruct();
            // The unit comes from the Tag that PopulateTimeUnits stored in each item.
            TimeUnit unit = (TimeUnit)(m_comboBoxEdit.SelectedItem as ComboBoxItem).Tag;
            string propName = unit.ToString();
            typeof(TimeStruct).GetProperty(propName).SetValue(value, Convert.ToInt32(m_spinEdit.Value), null);

            // E.g. 90 with Minutes selected returns 01:30:00.
            return value.TimeSpan;
        }

        private void SelectTimeUnit(TimeUnit timeUnit)
        {
            // Resetting first ensures nothing stays selected when the unit is not among the
            // current items.
            m_comboBoxEdit.SelectedIndex = -1;
            foreach (var item in m_comboBoxEdit.Properties.Items)
            {
                var cbItem = item as ComboBoxItem;
                if (cbItem != null && (TimeUnit)cbItem.Tag == timeUnit)
                {
                    m_comboBoxEdit.SelectedItem = item;
                    break;
                }
            }
        }

        private void PopulateTimeUnits()
        {
            foreach (TimeUnit timeUnit in m_defaultUnits)
            {
                // Only units whose flag is set are added, in m_defaultUnits order.
                if ((m_useMilliseconds && timeUnit == TimeUnit.Milliseconds) ||
                    (m_useSeconds && timeUnit == TimeUnit.Seconds) ||
                    (m_useMinutes && timeUnit == TimeUnit.Minutes) ||
                    (m_useHours && timeUnit == TimeUnit.Hours) ||
                    (m_useDays && timeUnit == TimeUnit.Days))
                {
                    // The TimeUnit passed here is the Tag that later getters cast back.
                    m_comboBoxEdit.Properties.Items.Add(new ComboBoxItem(GetResourceString(timeUnit), timeUnit));
                }
            }
        }

        private static string GetResourceString(TimeUnit timeUnit)
        {
            // A new manager is built on each call; the key is e.g. "LantariaTimeSpanBox_Hours".
            var manager = new ResourceManager(typeof(Resources));
            string key = "LantariaTimeSpanBox_" + timeUnit.ToString();
            string result = manager.GetString(key) ;
            if (result == null)
            {
                // A missing label makes PopulateTimeUnits throw, which also fails the constructor
                // or a Use* setter.
                throw new MissingManifestResourceException(key);
            }
            return result;
        }

        #endregion

        #region Event Handler

        /// <summary>
        /// Runs on spin text changes and on combo selection changes. A valid input clears the error
        /// and raises ValueChanged with the current Value; an invalid one sets the resource error
        /// text and raises no event.
        /// </summary>
        private void OnValueChanged(object sender, EventArgs e)
        {
            if (IsValidDateTime())
            {
                ErrorText = "";
                if (ValueChanged != null)
                    ValueChanged.Invoke(this, new EventArgs<TimeSpan>(Value));
            }
            else
            {
                ErrorText = Resources.LantariaTimeSpanBox_Error;
            }
        }

        /// <summary>
        /// Cancels a new spin value outside MinValue..MaxValue and restores the old one; text that
        /// does not parse as decimal is let through.
        /// </summary>
        private void OnSpinEditValueChanging(object sender, DevExpress.XtraEditors.Controls.ChangingEventArgs e)
        {
            //restrict the scope of user operations
            if (m_spinEdit.Properties.MinValue == m_spinEdit.Properties.MaxValue)
                return;

            decimal decValue;
            if (decimal.TryParse(e.NewValue.ToString(), out decValue))
            {
                if (decValue > m_spinEdit.Properties.MaxValue || decValue < m_spinEdit.Properties.MinValue)
                {
                    e.Cancel = true;
                    e.NewValue = e.OldValue;
                }
            }
        }

        #endregion

        /// <summary>
        /// Raised only from OnValueChanged, and only when the current input passes IsValidDateTime.
        /// </summary>
        public event EventHandler<EventArgs<TimeSpan>> ValueChanged;

    }
}
