/*
 * A WinForms user control that edits a live time-range criterion: the user picks either a
 * buffered-event count from a fixed list or a duration with a unit, and whether to start with an
 * empty buffer. ShowModelInView copies a LiveTimeRangeCriterion into the editors and
 * ApplyViewToModel writes them back; both rely on the combos the constructor fills. Enter, option,
 * text, unit, enabled and visibility handlers keep the duration field usable and raise
 * TimeRangeValidityChanged so a host can react. When the duration option is off, a non-positive
 * duration is reset to DEFAULT_DURATION instead of being reported as invalid.
 */
using System;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Filters.Properties;
using ch.AlraBex.Lantaria.Common.Configuration;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;

namespace ch.AlraBex.Lantaria.Client.Filters.Controls
{
    using Resources = ch.AlraBex.Lantaria.Client.Filters.Properties.Resources;
    public partial class LiveEventTimeCriterionControl : UserControl
    {
        #region Fields
        /// <summary>
        /// Backing value for SupportHistoricalEvents; when false, ShowModelInView forces the
        /// empty-buffer option on.
        /// </summary>
        private bool m_supportHistoricalEvents;
        #endregion

        #region Events
        /// <summary>
        /// Carries true or false each time the duration is checked; a reset to the default always
        /// reports true.
        /// </summary>
        public event EventHandler<EventArgs<bool>> TimeRangeValidityChanged;
        #endregion

        #region Constructors
        public LiveEventTimeCriterionControl()
        {
            InitializeComponent();
            m_lblHelp.Appearance.Image = SystemIcons.Question.ToBitmap().Resize(16, 16);
            // Filling the combos here lets ShowModelInView find model values by their index.
            FillBufferSize();
            FillBufferDurationUnit();
        }
        #endregion

        #region Properties
        public bool IsStartWithEmptyBuffer
        {
            get { return m_optStartWithEmptyBuffer.Checked; }
        }

        public bool SupportHistoricalEvents
        {
            get { return m_supportHistoricalEvents; }
            set
            {
                m_supportHistoricalEvents = value;
                // The empty-buffer option can be toggled only when historical events are
                // supported.
                m_optStartWithEmptyBuffer.Enabled = m_supportHistoricalEvents;
            }
        }
        #endregion

        #region Public Methods
        public void ShowModelInView(LiveTimeRangeCriterion liveEventTimeCriterion)
        {
            // Null falls back to defaults: item-count mode, the first size (10) and a duration of
            // 1 in the unit at index 1 (Minute).
            if (liveEventTimeCriterion == null)
            {
                m_optBufferSize.Checked = true;
                m_optBufferDuration.Checked = false;
                m_optStartWithEmptyBuffer.Checked = false;
                m_cmbBufferSize.SelectedIndex = 0;
                m_txtBufferDuration.Text = 1.ToString(CultureInfo.CurrentCulture);
                m_cmbBufferDurationType.SelectedIndex = 1;
                return;
            }

            m_optBufferSize.Checked = liveEventTimeCriterion.BufferLimitationMode == BufferLimitationMode.ByItemCount;
            m_optBufferDuration.Checked = liveEventTimeCriterion.BufferLimitationMode == BufferLimitationMode.ByTimeSpan;
            // Checked regardless of the model whenever historical events are not supported.
            m_optStartWithEmptyBuffer.Checked = !m_supportHistoricalEvents || liveEventTimeCriterion.IsStartWithEmptyBuffer;
            // A size missing from the list maps to index 0, so a model size of 75 is shown as 10.
            m_cmbBufferSize.SelectedIndex = GetDevXComboBoxIndex(m_cmbBufferSize, liveEventTimeCriterion.BufferSize);
            m_txtBufferDuration.Text = liveEventTimeCriterion.BufferDuration.Value.ToString(CultureInfo.CurrentCulture);
            m_cmbBufferDurationType.SelectedIndex = GetDevXComboBoxIndex(m_cmbBufferDurationType, liveEventTimeCriterion.BufferDuration.Unit);
        }

        public void ApplyViewToModel(LiveTimeRangeCriterion liveEventTimeCriterion)
        {
            // Any state other than the size option being checked is stored as time-span mode.
            liveEventTimeCriterion.BufferLimitationMode = m_optBufferSize.Checked
                ? BufferLimitationMode.ByItemCount
                : BufferLimitationMode.ByTimeSpan;

            int selectedIndex = m_cmbBufferSize.SelectedIndex;
            // With no selection (-1), the first listed size (10) is stored.
            if (selectedIndex > -1 && selectedIndex < m_cmbBufferSize.Properties.Items.Count)
            {
                liveEventTimeCriterion.BufferSize = (int)((ImageComboBoxItem)m_cmbBufferSize.SelectedItem).Value;
            }
            else
            {
                liveEventTimeCriterion.BufferSize = (int)m_cmbBufferSize.Properties.Items[0].Value;
            }

            liveEventTimeCriterion.IsStartWithEmptyBuffer = m_optStartWithEmptyBuffer.Checked;

            // The unit comes from the selected item's value and the number from the text, which
            // the edit mask limits to at most five digits.
            DurationUnit unit = (DurationUnit)((ImageComboBoxItem)m_cmbBufferDurationType.SelectedItem).Value;
            liveEventTimeCriterion.BufferDuration = new Duration(int.Parse(m_txtBufferDuration.Text), unit);
        }
        #endregion

        #region Private Methods
        private void FillBufferSize()
        {
            // The only sizes offered; a model size outside this list cannot be shown as itself.
            int[] bufferSizes = { 10, 25, 50, 100, 250, 500 };
            ComboBoxItemCollection items = m_cmbBufferSize.Properties.Items;
            items.BeginUpdate();
            items.Clear();
            foreach (int bufferSize in bufferSizes)
            {
                ImageComboBoxItem item = new ImageComboBoxItem
                {
                    Description = bufferSize.ToString(CultureInfo.CurrentCulture),
                    Value = bufferSize
                };
                items.Add(item);
            }
            items.EndUpdate();
        }

        private void FillBufferDurationUnit()
        {
            // Order matters: the null case in ShowModelInView selects index 1, which is Minute.
            DurationUnit[] units = { DurationUnit.Second, DurationUnit.Minute, DurationUnit.Hour, DurationUnit.Day };
            ComboBoxItemCollection items = m_cmbBufferDurationType.Properties.Items;
            items.BeginUpdate();
            items.Clear();
            foreach (DurationUnit unit in units)
            {
                items.Add(new ImageComboBoxItem(unit.ToLocalizedString(false), unit));
            }
            items.EndUpdate();
        }

        private static int GetDevXComboBoxIndex(ImageComboBoxEdit comboBox, object value)
        {
            // An empty combo gives -1 (no selection); a value that is not found gives 0, the first
            // item.
            if (comboBox.Properties.Items.Count <= 0)
            {
                return -1;
            }

            int index = 0;
            foreach (object item in comboBox.Properties.Items)
            {
                if (Equals(((ImageComboBoxItem)item).Value, value))
                {
                    return index;
                }
                index++;
            }
            return 0;
        }

        private static int ToDurationValue(string text)
        {
            int value;
            // Empty, non-numeric or overflowing text yields 0, which callers treat as invalid.
            return int.TryParse(text, NumberStyles.Integer, CultureInfo.CurrentCulture, out value) ? value : 0;
        }

        private void ValidateTimeRange(TextEdit textEdit)
        {
            // Only a positive whole number is valid; "0" or "" sets the error text and reports
            // false.
            bool isValid = !string.IsNullOrEmpty(textEdit.Text) && ToDurationValue(textEdit.Text) > 0;
            textEdit.ErrorText = isValid ? string.Empty : Resources.InvalidDuration;
            TimeRangeValidityChanged?.Invoke(this, new EventArgs<bool>(isValid));
        }

        /// <summary>
        /// In duration mode the text is validated; otherwise a non-positive value is replaced with
        /// DEFAULT_DURATION and reported valid, so an unused field does not leave the host blocked.
        /// </summary>
        private void ValidateTimeRangeDuration()
        {
            if (m_optBufferDuration.Checked)
            {
                ValidateTimeRange(m_txtBufferDuration);
                return;
            }

            if (ToDurationValue(m_txtBufferDuration.Text) <= 0)
            {
                // Changing Text raises TextChanged, so OnTextBoxValueChanged also validates "30"
                // and reports true before the explicit event below.
                m_txtBufferDuration.Text = DEFAULT_DURATION;
                m_txtBufferDuration.ErrorText = string.Empty;
                TimeRangeValidityChanged?.Invoke(this, new EventArgs<bool>(true));
            }
        }
        #endregion

        #region Event Handlers
        /// <summary>
        /// Wired to both CheckedChanged and Click of all three check edits, so one click can run it
        /// twice.
        /// </summary>
        private void OnOptionSelected(object sender, EventArgs e)
        {
            ValidateTimeRangeDuration();
        }

        /// <summary>
        /// Entering the duration value or unit editor switches to time-span mode; entering the size
        /// combo switches back.
        /// </summary>
        private void OnBufferDurationValueEnter(object sender, EventArgs e)
        {
            m_optBufferDuration.Checked = true;
        }

        private void OnBufferDurationUnitEnter(object sender, EventArgs e)
        {
            m_optBufferDuration.Checked = true;
        }

        private void OnBufferSizeEnter(object sender, EventArgs e)
        {
            m_optBufferSize.Checked = true;
        }

        /// <summary>
        /// Validates on every text change, whichever option is selected.
        /// </summary>
        private void OnTextBoxValueChanged(object sender, EventArgs e)
        {
            TextEdit textEdit = sender as TextEdit;
            if (textEdit != null)
            {
                ValidateTimeRange(textEdit);
            }
        }

        private void OnDurationTypeChanged(object sender, EventArgs e)
        {
            ValidateTimeRangeDuration();
        }

        /// <summary>
        /// Acts only in duration mode: re-enabling validates, while disabling replaces a
        /// non-positive value with the default without raising the event.
        /// </summary>
        private void OnLiveTimeRangeEnableChanged(object sender, EventArgs e)
        {
            if (!m_optBufferDuration.Checked)
            {
                return;
            }

            if (Enabled)
            {
                ValidateTimeRange(m_txtBufferDuration);
            }
            else if (ToDurationValue(m_txtBufferDuration.Text) <= 0)
            {
                m_txtBufferDuration.Text = DEFAULT_DURATION;
                m_txtBufferDuration.ErrorText = string.Empty;
            }
        }

        /// <summary>
        /// Wired to the inner panel's VisibleChanged; in duration mode a non-positive value is
        /// reset without raising TimeRangeValidityChanged.
        /// </summary>
        private void OnVisibleChanged(object sender, EventArgs e)
        {
            if (m_optBufferDuration.Checked && ToDurationValue(m_txtBufferDuration.Text) <= 0)
            {
                m_txtBufferDuration.Text = DEFAULT_DURATION;
                m_txtBufferDuration.ErrorText = string.Empty;
            }
        }
        #endregion
    }
}
