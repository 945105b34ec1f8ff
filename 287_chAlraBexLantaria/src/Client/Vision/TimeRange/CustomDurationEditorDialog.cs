/*
 * Lets the user choose either a time span (a value plus a unit) or a number of items, using two
 * radio buttons that share group 0. Each Bind overload seeds the binder, fills the unit list and
 * binds the editors, then checks one radio. A change of radio runs OnCheckEditModeCheckedChanged,
 * which repopulates the list and rebinds. Every binder change recomputes the details label, which
 * converts the chosen mode into the other one using the sampling interval. After the dialog
 * closes, callers read Duration, NumberOfItems and IsSizeConfigured.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Globalization;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Client.Vision.Properties;

namespace ch.AlraBex.Lantaria.Client.Vision.TimeRange
{
    using Resources = ch.AlraBex.Lantaria.Client.Vision.Properties.Resources;
    public partial class CustomDurationEditorDialog : LantariaDialogBox
    {
        /// <summary>
        /// Upper bound of 100000 that the constructor applies to the spin editor and that
        /// OnSpinEditValueChanging enforces while the user types.
        /// </summary>
        private const int MAXIMUM_NUMBER_OF_MEASUREMENT = 1000 * 100;

        private readonly Binder _binder = new Binder();

        /// <summary>
        /// Each item's value is a DurationUnit, so the combo's bound EditValue maps directly onto
        /// Binder.DurationUnit; index 0, Day, is the default.
        /// </summary>
        private readonly ImageComboBoxItem[] _timeUnits = new[]
                                                              {
                                                                  new ImageComboBoxItem(DurationUnit.Day.ToLocalizedString(true), DurationUnit.Day),
                                                                  new ImageComboBoxItem(DurationUnit.Hour.ToLocalizedString(true), DurationUnit.Hour),
                                                                  new ImageComboBoxItem(DurationUnit.Minute.ToLocalizedString(true), DurationUnit.Minute)
                                                              };

        /// <summary>
        /// A single label item with no unit value; in size mode the combo is not bound, so its
        /// selection has no effect.
        /// </summary>
        private readonly ImageComboBoxItem[] _sizeUnits = new[]
                                                              {
                                                                  new ImageComboBoxItem(Resources.LiveDataTimeRangeModeUserControl_Items)
                                                              };
        public CustomDurationEditorDialog()
        {
            InitializeComponent();
            // Both events call SetDurationDetails, so the label follows every change made through
            // the binder.
            this._binder.DurationChanged += OnBinderDurationChanged;
            this._binder.NumberOfItemsChanged += OnBinderNumberOfItemsChanged;
            this.m_spinEditValue.Properties.MaxValue = MAXIMUM_NUMBER_OF_MEASUREMENT;
        }

        public bool IsSizeConfigured { get; private set; }

        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Binder is by design")]
        public void Bind(Duration duration, Duration interval)
        {
            // These setters already fire binder events before Interval is assigned; BindComponents
            // recomputes the label once Interval is set.
            NumberOfItems = 1;
            Duration = duration;
            this._binder.Interval = interval;
            this.PopulateUnits();
            BindComponents();
            // The designer starts Time as checked, so this may raise no CheckedChanged; the
            // explicit PopulateUnits and BindComponents calls cover that case.
            this.m_checkEditTime.Checked = true;
        }

        
        [SuppressMessage("Microsoft.Design", "CA1006:DoNotNestGenericTypesInMemberSignatures", Justification = "Binder is by design")]
        public void Bind(int numberOfItems, Duration interval)
        {
            NumberOfItems = numberOfItems;
            // A one-day default gives time mode a value if the user switches to it.
            Duration = new Duration(1, DurationUnit.Day);
            this._binder.Interval = interval;
            this.PopulateUnits();
            this.BindComponents();
            // Checking Size unchecks Time in the shared radio group, and the handler runs and
            // rebinds for size mode.
            this.m_checkEditSize.Checked = true;
        }

        public int NumberOfItems
        {
            get { return this._binder.NumberOfItems; }
            private set { this._binder.NumberOfItems = value; }
        }

        public Duration Duration
        {
            get { return this._binder.Duration; }
            private set { this._binder.Duration = value; }
        }

        private void PopulateUnits()
        {
            this.m_imageComboBoxEditUnit.Properties.Items.Clear();
            // Chooses the list from the current radio state.
            this.m_imageComboBoxEditUnit.Properties.Items.AddRange(this.m_checkEditTime.Checked ? this._timeUnits : this._sizeUnits);
            this.m_imageComboBoxEditUnit.SelectedIndex = 0;
        }

        private void BindComponents()
        {
            // Every mode switch rebinds, and adding a second binding for EditValue on the same
            // control throws, so old bindings are removed first.
            this.m_spinEditValue.DataBindings.Clear();
            this.m_imageComboBoxEditUnit.DataBindings.Clear();
            this.IsSizeConfigured = !this.m_checkEditTime.Checked;
            if (this.m_checkEditTime.Checked)
            {
                // OnPropertyChanged pushes each edit into the binder at once, so the label updates
                // while the user spins or types.
                this.m_spinEditValue.DataBindings.Add(
                    "EditValue",
                    this._binder,
                    "DurationNumberOfItemsText",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged);
                this.m_imageComboBoxEditUnit.DataBindings.Add(
                    "EditValue",
                    this._binder,
                    "DurationUnit",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged);
            }
            else
            {
                // Size mode binds only the count; the unit combo stays unbound.
                this.m_spinEditValue.DataBindings.Add(
                    "EditValue",
                    this._binder,
                    "NumberOfItemsText",
                    false,
                    DataSourceUpdateMode.OnPropertyChanged);
            }
            this.SetDurationDetails();
        }

        private void SetDurationDetails()
        {
            if (this.m_checkEditTime.Checked)
            {
                // Divides the duration by the interval to count items, rounded to whole numbers,
                // e.g. 1 hour with a 1-minute interval gives 3600000 / 60000 = 60 items.
                this.m_labelControlDurationDetails.Text = "(" + Math.Round(Duration.ToTimeSpan().TotalMilliseconds / this._binder.Interval.ToTimeSpan().TotalMilliseconds, 0).ToString(CultureInfo.InvariantCulture) + " " + Resources.LiveDataTimeRangeModeUserControl_Items + ")";
                return;
            }
            this.m_labelControlDurationDetails.Text = "(" + this.DurationToString(NumberOfItems) + ")";
        }

        private string DurationToString(int numberOfItems)
        {
            // Multiplies the interval value by the count and keeps the interval's unit, e.g. 90
            // items at 1 minute gives 90 minutes.
            var duration = (new Duration(numberOfItems * this._binder.Interval.Value, this._binder.Interval.Unit)).ToTimeSpan();
            // Uses the largest unit that reaches at least one, rounded to one decimal, so 90
            // minutes becomes TotalHours 1.5, shown as 1.5 hours.
            if (duration.TotalDays >= 1)
            {
                return $"{Math.Round(duration.TotalDays,1)} {Resources.Duration_Days}";
            }
            
            if (duration.TotalHours >= 1)
            {
                return $"{Math.Round(duration.TotalHours,1)} {Resources.Duration_Hours}";
            }

            if (duration.TotalMinutes >= 1)
            {
                return $"{Math.Round(duration.TotalMinutes,1)} {Resources.Duration_Minutes}";
            }

            // Anything under a minute is shown in seconds.
            return $"{Math.Round(duration.TotalSeconds,1)} {Resources.Duration_Seconds}";
        }

        private void OnBinderDurationChanged(object sender, EventArgs e)
        {
            this.SetDurationDetails();
        }

        private void OnBinderNumberOfItemsChanged(object sender, EventArgs e)
        {
            this.SetDurationDetails();
        }

        private void OnCheckEditModeCheckedChanged(object sender, EventArgs e)
        {
            // On a switch, both radios raise this event, so the mode is logged and rebound twice.
            if (sender is DevExpress.XtraEditors.CheckEdit checkEdit)
            {
                UserActionLogger.Log("Duration mode selection",
                "The new mode for the custom duration dialog is '{0}', its state is '{1}'",
                checkEdit.Text, checkEdit.CheckState);
            }

            // The items are repopulated before rebinding so the combo has entries when the binding
            // sets its EditValue.
            this.PopulateUnits();
            this.BindComponents();
        }

        private void OnSpinEditValueChanging(object sender, ChangingEventArgs e)
        {
            // Null or unparsable values pass through; only numbers above the limit are rejected.
            if (e.NewValue != null && decimal.TryParse(e.NewValue.ToString(), out var newValue) && newValue > MAXIMUM_NUMBER_OF_MEASUREMENT)
            {
                UserActionLogger.Log("Duration numbers", "Old value = {0}, new value {1}", e.OldValue, e.NewValue);
                e.Cancel = true;
                // Cancels the change and restores the old value, so the editor keeps its last
                // valid number.
                e.NewValue = e.OldValue;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // Reports the count or the duration, based on the mode recorded at the last
            // BindComponents call.
            var selection = IsSizeConfigured ? $"Measurements: {NumberOfItems}" : $"Duration: {Duration}";
            UserActionLogger.Log("Duration selected",
                                         "The custom duration selected is " + selection);
        }
    }
}
