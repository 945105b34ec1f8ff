/*
 * Wizard pane where the user chooses how a device gets its time: from an NTP server, from a
 * manually entered date and time, or from this PC's clock. OnSelected copies the mode, server name
 * and manual time from the shared action into the controls, then starts a one-second timer. The
 * timer refreshes the PC clock labels and moves the device clock forward from the action's time.
 * Control events go through SetControlState, which enables the inputs of the chosen mode and sets
 * the Finish button from Validate. Finish writes the choice back to the action and stops the
 * timer; Cancel only stops it.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V1.TimeReferenceConfiguration;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.TimeReferenceConfiguration
{
    /// <summary>
    /// Provides the GUI elements for the time reference configuration.
    /// </summary>
    public class TimeReferenceConfigurationPane : WizardContentPaneBaseOld
    {
        /// <summary>  
        /// Date Format when not in multi selection
        /// </summary>
        private const string DATE_FORMAT = "dd MMM yyyy";

        /// <summary> 
        /// Time Format when not in multi selection  
        /// </summary>
        private const string TIME_FORMAT = "HH:mm:ss";

        /// <summary> 
        /// DateTime format when not in multi selection 
        /// </summary> 
        private const string DATE_TIME_FORMAT = "HH:mm:ss - dd MMM yyyy";

        #region Fields


        /// <summary>
        /// Inclusive upper bound checked by ValidateTimeRange; it is also shown, in DATE_FORMAT, in
        /// the range error message.
        /// </summary>
        private readonly DateTime _dateTimeMax = new DateTime(2038, 1, 1);
        /// <summary>
        /// Inclusive lower bound of the accepted range; a value exactly at this instant still
        /// counts as valid.
        /// </summary>
        private readonly DateTime _dateTimeMin = new DateTime(1970, 1, 1);

        /// <summary>
        /// Action instance
        /// </summary>
        private readonly TimeReferenceConfigurationAction _action;

        /// <summary>
        /// Timer ticks
        /// </summary>
        private int _ticks;

        /// <summary>
        /// Timer start. Set when <see cref="OnSelected"/> is called
        /// </summary>
        private DateTime _timerStart;

        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Error provider
        /// </summary>
        private ErrorProvider m_errorProvider;

        /// <summary>
        /// Time updater
        /// </summary>
        private Timer m_tmUpdateTime;

        /// <summary>
        /// Main layout
        /// </summary>
        private TableLayoutPanel m_tlpMainLayout;

        /// <summary>
        /// Configuration options
        /// </summary>
        private NGroupBox m_gbDeviceTimeReference;

        /// <summary>
        /// Shows devices current timings
        /// </summary>
        private TableLayoutPanel m_tlpDeviceTimeGbLayout;

        /// <summary>
        /// Name of the NTP server
        /// </summary>
        private NTextBox m_tbNtpServer;

        /// <summary>
        /// Picker for the manual time
        /// </summary>
        private NDateTimePicker m_timePicker;

        /// <summary>
        /// Radio buton for the ntp server selection
        /// </summary>
        private NRadioButton m_rbNtpServer;

        /// <summary>
        /// Radio button for the locak clock selection
        /// </summary>
        private NRadioButton m_rbLocalClock;

        /// <summary>
        /// Radio button for the manual time selection
        /// </summary>
        private NRadioButton m_rbManual;

        /// <summary>
        /// Picker for the manual date
        /// </summary>
        private NDateTimePicker m_datePicker;

        /// <summary>
        /// Shows local clock times
        /// </summary>
        private TableLayoutPanel m_tlpLockPcClockLayout;

        /// <summary>
        /// Local clock time label
        /// </summary>
        private Label m_lblLocalPcLocalClockTime;

        /// <summary>
        /// Label for the local PC UTC time
        /// </summary>
        private Label m_lblLocalPcUtcClockTime;

        /// <summary>
        /// Holds the local pc utc clock value
        /// </summary>
        private Label m_lblLocalPcUtcClockTimeValue;

        /// <summary>
        /// Uct offset combo box
        /// </summary>
        private NComboBox m_cbTimeZone;

        /// <summary>
        /// Holds the value of the local pc local clock
        /// </summary>
        private Label m_lblLocalPcLocalClockTimeValue;

        /// <summary>
        /// Current time
        /// </summary>
        private NGroupBox m_gbCurrentTimeOnDevice;

        /// <summary>
        /// Shows device times
        /// </summary>
        private TableLayoutPanel m_tblCurrentTimeOnDeviceLayout;

        /// <summary>
        /// Label for the device local clock value
        /// </summary>
        private Label m_lblDeviceLocalClockTimeValue;

        /// <summary>
        /// Label for the device utc clock value
        /// </summary>
        private Label m_lblDeviceUtcClockTimeValue;

        /// <summary>
        /// Label for the device UTC time
        /// </summary>
        private Label m_lblDeviceUtcClockTime;

        /// <summary>
        /// Label for the device local clock
        /// </summary>
        private Label m_lblDeviceLocalClockTime;

        #endregion

        #region Construction and Destruction

        /// <summary>
        /// Initializes a new instance of the <see cref="TimeReferenceConfigurationPane"/> class.
        /// </summary> 
        /// <param name="action">The associated action.</param>
        public TimeReferenceConfigurationPane(TimeReferenceConfigurationAction action)
            : base(TimeReferenceConfigurationResources.ConfigurationPane_ShortDescription, TimeReferenceConfigurationResources.ConfigurationPane_LongDescription)
        {
            // Kept for the pane's lifetime: OnSelected reads the current settings from it and
            // Finish writes the user's choice back to it.
            _action = action;


            // Must run before the next lines, because it creates the combo box, its items and the
            // pickers they configure.
            InitializeComponent();
            // Selects the combo box's first entry; GetManualTime checks for this index to decide
            // whether to convert the entered time.
            m_cbTimeZone.SelectedIndex = 0;

            // Set after InitializeComponent, which leaves CustomFormat empty with Format set to
            // Custom; this makes the date picker show only the date part.
            m_datePicker.CustomFormat = DATE_FORMAT;
            // The time picker gets a time-only format, so the two pickers together edit one value
            // that GetManualTime combines.
            m_timePicker.CustomFormat = TIME_FORMAT;
        }

        #endregion

        #region Overrides of WizardContentPaneBase

        /// <summary>
        /// Cancels the execution of this pane.
        /// </summary>
        /// <returns><c>True</c> if the execution succeeded, otherwise <c>False</c>.</returns>
        public override bool Cancel()
        {
            // Stopping the timer keeps OnUpdateTimeTick from updating labels after the pane is
            // left; OnSelected starts it again.
            if (m_tmUpdateTime.Enabled)
            {
                m_tmUpdateTime.Stop();
            }

            // Cancelling this pane always succeeds.
            return true;
        }

        /// <summary>
        /// Validates the data the user has entered.
        /// </summary>
        /// <returns><c>True</c> if the data has been validated, otherwise <c>False</c>.</returns>
        public override bool Validate()
        {
            // Clears errors from an earlier call, so only problems found in this pass remain
            // shown.
            m_errorProvider.Clear();

            // Stays true when no radio button is checked, since none of the branches below runs
            // then.
            bool isValid = true;

            if (m_rbNtpServer.Checked)
            {
                // Only an empty or null name is rejected; the server text is not checked further.
                if (string.IsNullOrEmpty(m_tbNtpServer.Text))
                {
                    m_errorProvider.SetError(m_tbNtpServer, TimeReferenceConfigurationResources.ErrorMsg_EmptyServerName);
                    isValid = false;
                }
            }
            else if (m_rbManual.Checked)
            {
                // Checks the time the user entered, after any conversion in GetManualTime, against
                // the 1970 to 2038 range.
                isValid = ValidateTimeRange(this.GetManualTime(), m_errorProvider, m_timePicker);
            }
            else if (m_rbLocalClock.Checked)
            {
                // With Manual unchecked, GetManualTime returns DateTime.UtcNow, so this checks the
                // PC's current UTC time and marks the local clock label on failure.
                isValid = ValidateTimeRange(this.GetManualTime(), m_errorProvider, m_lblLocalPcLocalClockTimeValue);
            }

            return isValid;
        }

        /// <summary>
        /// Finishes the execution of this pane.
        /// </summary>
        public override void Finish()
        {
            // Stored in every mode; outside Manual mode this is the UTC time at the moment Finish
            // runs.
            _action.ManualTime = this.GetManualTime();
            // The server text is copied even when NTP is not the chosen mode.
            _action.NtpServer = m_tbNtpServer.Text;

            if (m_rbNtpServer.Checked)
            {
                _action.TimeReference = TimeReferenceConfigurationData.TimeReferenceType.Ntp;
            }
            else if (m_rbManual.Checked)
            {
                _action.TimeReference = TimeReferenceConfigurationData.TimeReferenceType.Manual;
            }
            else
            {
                // Any other state, including no radio button checked, is saved as LocalClock.
                _action.TimeReference = TimeReferenceConfigurationData.TimeReferenceType.LocalClock;
            }

            // The timer is stopped here as in Cancel, so a finished pane stops updating its
            // labels.
            if (m_tmUpdateTime.Enabled)
            {
                m_tmUpdateTime.Stop();
            }
        }


        #endregion

        #region Overrides of WizardContentPaneBase

        /// <summary>
        /// Is called when this pane is selected by the wizard.
        /// </summary>
        public override void OnSelected()
        {
            // The base call runs before the controls are filled from the action.
            base.OnSelected();
            // Each Checked assignment can raise CheckedChanged, which calls SetControlState, so
            // enabled states and the Finish button update while the pane loads. If the action's
            // mode matches none of the three values, all buttons stay unchecked.
            m_rbManual.Checked = _action.TimeReference == TimeReferenceConfigurationData.TimeReferenceType.Manual;
            m_rbLocalClock.Checked = _action.TimeReference == TimeReferenceConfigurationData.TimeReferenceType.LocalClock;
            m_rbNtpServer.Checked = _action.TimeReference == TimeReferenceConfigurationData.TimeReferenceType.Ntp;
            // Setting the text can raise TextChanged, which also runs SetControlState and moves
            // focus to this box.
            m_tbNtpServer.Text = _action.NtpServer;
            // ToLocalTime returns a Local-kind value unchanged and treats an Unspecified one as
            // UTC. Both pickers get the same value, and each shows its own part through its
            // format.
            m_datePicker.Value = _action.ManualTime.ToLocalTime();
            m_timePicker.Value = _action.ManualTime.ToLocalTime();

            // One UtcNow reading is used for both labels, so the local and UTC values shown refer
            // to the same instant.
            var currentTime = DateTime.UtcNow;
            m_lblLocalPcLocalClockTimeValue.Text = currentTime.ToLocalTime().ToString(DATE_TIME_FORMAT);
            m_lblLocalPcUtcClockTimeValue.Text = currentTime.ToString(DATE_TIME_FORMAT);
            // Starts the one-second refresh; the interval is set in InitializeComponent.
            m_tmUpdateTime.Start();

            // With a single device, the device labels start at the action's ManualTime, and later
            // ticks count forward from it.
            if (!_action.MultipleNodesSelected)
            {
                m_lblDeviceUtcClockTimeValue.Text = _action.ManualTime.ToString(DATE_TIME_FORMAT);
                m_lblDeviceLocalClockTimeValue.Text = _action.ManualTime.ToLocalTime().ToString(DATE_TIME_FORMAT);
                // Base for the tick handler's extrapolation: the device time shown is this value
                // plus the ticks counted times the interval.
                _timerStart = _action.ManualTime;
            }
            else
            {
                // With several devices there is no single time to show, so both labels show the
                // same notice and _timerStart is not set.
                m_lblDeviceLocalClockTimeValue.Text = TimeReferenceConfigurationResources.MultipleDevicesSelected;
                m_lblDeviceUtcClockTimeValue.Text = TimeReferenceConfigurationResources.MultipleDevicesSelected;
            }
        }

        #endregion

        #region Event Handling

        /// <summary>
        /// Called when the device time refernce selection has changed
        /// </summary> 
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param> 
        private void OnDeviceTimeReferenceSelectionChanged(object sender, EventArgs e)
        {
            this.SetControlState();
        }

        /// <summary>
        /// Sets the state of the controls based on the user selection
        /// </summary>
        private void SetControlState()
        {
            // Only the input that belongs to the checked mode accepts edits; the others stay
            // visible but disabled.
            m_tbNtpServer.Enabled = m_rbNtpServer.Checked;
            m_timePicker.Enabled = m_rbManual.Checked;
            m_datePicker.Enabled = m_rbManual.Checked;
            m_cbTimeZone.Enabled = m_rbManual.Checked;

            // The PC clock labels are greyed unless the PC clock mode is chosen.
            m_lblLocalPcLocalClockTime.Enabled = m_rbLocalClock.Checked;
            m_lblLocalPcLocalClockTimeValue.Enabled = m_rbLocalClock.Checked;
            m_lblLocalPcUtcClockTime.Enabled = m_rbLocalClock.Checked;
            m_lblLocalPcUtcClockTimeValue.Enabled = m_rbLocalClock.Checked;

            // Each selection, text or date change re-runs Validate, which also refreshes the error
            // icons, and sets the wizard's Finish button to match.
            this.WizardDialog.IsFinishButtonEnabled = this.Validate();
        }

        /// <summary>
        /// Returns the time first converted to UTC if it is based on the local pc
        /// </summary>
        /// <returns></returns>
        private DateTime GetManualTime()
        {
            // Only Manual mode builds a time from the pickers; every other mode returns the
            // current UTC time.
            if (m_rbManual.Checked)
            {
                var time = m_timePicker.Value;
                var date = m_datePicker.Value;
                // Takes the date part from the date picker and the time part from the time picker,
                // drops milliseconds and yields an Unspecified kind. For example, date 05 Mar 2020
                // and time 14:30:15 give 05 Mar 2020 14:30:15.
                var manualTime = new DateTime(date.Year, date.Month, date.Day, time.Hour, time.Minute, time.Second);

                if (m_cbTimeZone.SelectedIndex == 0)
                {
                    // ToUniversalTime treats an Unspecified value as local time. On a PC at UTC+1,
                    // 14:30:15 becomes 13:30:15. When the second entry is selected, the value is
                    // returned unconverted.
                    manualTime = manualTime.ToUniversalTime();
                }

                return manualTime;
            }

            return DateTime.UtcNow;
        }

        /// <summary>
        /// Called when the text of the ntp server has changed. Restores the focust to the control
        /// </summary> 
        /// <param name="sender">sender of the event</param>
        /// <param name="e">Event Args</param>
        private void OnNtpServerTextChanged(object sender, EventArgs e)
        {
            // Text edits re-run validation so the Finish button follows whether the server name is
            // empty.
            this.SetControlState();
            // Puts keyboard focus back on the text box after each edit.
            ActiveControl = m_tbNtpServer;
        }

        /// <summary>
        /// Called whenever the time updater ticks
        /// </summary> 
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param> 
        private void OnUpdateTimeTick(object sender, EventArgs e)
        {
            // Device labels are only extrapolated for a single device; with several devices they
            // keep the notice set in OnSelected.
            if (!_action.MultipleNodesSelected)
            {
                // The pre-increment happens here once per tick; the next line reuses the new
                // count. With _timerStart at 12:00:00 and a 1000 ms interval, the third tick gives
                // 12:00:03.
                m_lblDeviceUtcClockTimeValue.Text = _timerStart.AddMilliseconds(++_ticks * m_tmUpdateTime.Interval).ToString("dd MMM yyyy - HH:mm:ss");
                // Uses the same tick count as the UTC label, so both device labels show the same
                // instant.
                m_lblDeviceLocalClockTimeValue.Text = _timerStart.AddMilliseconds(_ticks * m_tmUpdateTime.Interval).ToLocalTime().ToString("dd MMM yyyy - HH:mm:ss");
            }

            // One reading of the clock serves both PC labels, keeping them consistent within a
            // tick.
            var utcTime = DateTime.UtcNow;

            m_lblLocalPcLocalClockTimeValue.Text = utcTime.ToLocalTime().ToString("dd MMM yyyy - HH:mm:ss");
            m_lblLocalPcUtcClockTimeValue.Text = utcTime.ToString("dd MMM yyyy - HH:mm:ss");

            // In PC clock mode the validated time is the moving current time, so it is checked
            // again on every tick rather than only on user input.
            if (m_rbLocalClock.Checked)
            {
                // Attaches any range error to the UTC value label, while Validate uses the local
                // value label for the same mode.
                this.WizardDialog.IsFinishButtonEnabled = ValidateTimeRange(this.GetManualTime(), m_errorProvider, m_lblLocalPcUtcClockTimeValue);
            }
        }

        /// <summary>
        /// Checks the given date time value to ensure it is in the valid range
        /// </summary> 
        /// <param name="dt">date to check</param>
        /// <param name="errorProvider">Set the given error to the control if the value is not valid</param>
        /// <param name="errorControl">control for the error</param>
        /// <returns>True when the input is valid</returns>
        private bool ValidateTimeRange(DateTime dt, ErrorProvider errorProvider, Control errorControl)
        {
            // the january 2038 bug
            var isValid = dt >= _dateTimeMin && dt <= _dateTimeMax;

            if (!isValid)
            {
                // The message gets the two bounds formatted with DATE_FORMAT as its first and
                // second placeholders.
                errorProvider.SetError(errorControl, string.Format(TimeReferenceConfigurationResources.ErrorMsg_DateRangeValidation, _dateTimeMin.ToString(DATE_FORMAT), _dateTimeMax.ToString(DATE_FORMAT)));
            }
            else
            {
                // Clear removes every error the provider shows, not only the one on errorControl,
                // so a passing check also hides errors on other controls.
                errorProvider.Clear();
                // Explicitly resets the control's error text to empty, which hides its error icon.
                errorProvider.SetError(errorControl, string.Empty);
            }

            // Callers use this result either as Validate's result or directly for the Finish
            // button.
            return isValid;
        }

        /// <summary>
        /// Called when the manual time date picker has changed its value
        /// </summary> 
        /// <param name="sender">Event sender</param>
        /// <param name="e">Event args</param>
        private void OnDatePickerValueChanged(object sender, EventArgs e)
        {
            // A date change re-runs SetControlState, which refreshes the error icons and the
            // Finish button. Time picker changes are not wired to this handler.
            this.SetControlState();
        }

        #endregion

        #region Designer

        /// <summary>
        /// Clean up any resources being used.
        /// </summary> 
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            // The container owns the error provider and the timer, so disposing it releases both;
            // it is skipped during finalization.
            if (disposing && (components != null))
            {
                components.Dispose();
            }

            // The base class disposes the child controls and its own resources after the container
            // is released.
            base.Dispose(disposing);
        }

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_errorProvider = new System.Windows.Forms.ErrorProvider(components);
            m_tmUpdateTime = new System.Windows.Forms.Timer(components);
            m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            m_gbDeviceTimeReference = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tlpDeviceTimeGbLayout = new System.Windows.Forms.TableLayoutPanel();
            m_cbTimeZone = new Nevron.UI.WinForm.Controls.NComboBox();
            m_datePicker = new Nevron.UI.WinForm.Controls.NDateTimePicker();
            m_rbLocalClock = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_tbNtpServer = new Nevron.UI.WinForm.Controls.NTextBox();
            m_rbNtpServer = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_timePicker = new Nevron.UI.WinForm.Controls.NDateTimePicker();
            m_rbManual = new Nevron.UI.WinForm.Controls.NRadioButton();
            m_tlpLockPcClockLayout = new System.Windows.Forms.TableLayoutPanel();
            m_lblLocalPcUtcClockTimeValue = new System.Windows.Forms.Label();
            m_lblLocalPcLocalClockTimeValue = new System.Windows.Forms.Label();
            m_lblLocalPcUtcClockTime = new System.Windows.Forms.Label();
            m_lblLocalPcLocalClockTime = new System.Windows.Forms.Label();
            m_gbCurrentTimeOnDevice = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tblCurrentTimeOnDeviceLayout = new System.Windows.Forms.TableLayoutPanel();
            m_lblDeviceLocalClockTimeValue = new System.Windows.Forms.Label();
            m_lblDeviceUtcClockTimeValue = new System.Windows.Forms.Label();
            m_lblDeviceUtcClockTime = new System.Windows.Forms.Label();
            m_lblDeviceLocalClockTime = new System.Windows.Forms.Label();
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).BeginInit();
            this.m_tlpMainLayout.SuspendLayout();
            this.m_gbDeviceTimeReference.SuspendLayout();
            this.m_tlpDeviceTimeGbLayout.SuspendLayout();
            this.m_tlpLockPcClockLayout.SuspendLayout();
            this.m_gbCurrentTimeOnDevice.SuspendLayout();
            this.m_tblCurrentTimeOnDeviceLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_errorProvider
            // 
            this.m_errorProvider.BlinkStyle = System.Windows.Forms.ErrorBlinkStyle.NeverBlink;
            this.m_errorProvider.ContainerControl = this;
            this.m_errorProvider.RightToLeft = true;
            // 
            // m_tmUpdateTime
            // 
            this.m_tmUpdateTime.Interval = 1000;
            this.m_tmUpdateTime.Tick += new System.EventHandler(this.OnUpdateTimeTick);
            // 
            // m_tlpMainLayout
            // 
            this.m_tlpMainLayout.ColumnCount = 1;
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Controls.Add(this.m_gbDeviceTimeReference, 0, 1);
            this.m_tlpMainLayout.Controls.Add(this.m_gbCurrentTimeOnDevice, 0, 0);
            this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            this.m_tlpMainLayout.RowCount = 3;
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Size = new System.Drawing.Size(506, 212);
            this.m_tlpMainLayout.TabIndex = 4;
            // 
            // m_gbDeviceTimeReference
            // 
            this.m_gbDeviceTimeReference.Controls.Add(this.m_tlpDeviceTimeGbLayout);
            this.m_gbDeviceTimeReference.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbDeviceTimeReference.Location = new System.Drawing.Point(3, 77);
            this.m_gbDeviceTimeReference.Name = "m_gbDeviceTimeReference";
            this.m_gbDeviceTimeReference.Size = new System.Drawing.Size(500, 116);
            this.m_gbDeviceTimeReference.TabIndex = 7;
            this.m_gbDeviceTimeReference.TabStop = false;
            this.m_gbDeviceTimeReference.Text = "Set device time reference";
            // 
            // m_tlpDeviceTimeGbLayout
            // 
            this.m_tlpDeviceTimeGbLayout.ColumnCount = 4;
            this.m_tlpDeviceTimeGbLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpDeviceTimeGbLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpDeviceTimeGbLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpDeviceTimeGbLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_cbTimeZone, 3, 1);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_datePicker, 2, 1);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_rbLocalClock, 0, 2);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_tbNtpServer, 1, 0);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_rbNtpServer, 0, 0);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_timePicker, 1, 1);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_rbManual, 0, 1);
            this.m_tlpDeviceTimeGbLayout.Controls.Add(this.m_tlpLockPcClockLayout, 1, 2);
            this.m_tlpDeviceTimeGbLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpDeviceTimeGbLayout.Location = new System.Drawing.Point(3, 16);
            this.m_tlpDeviceTimeGbLayout.Name = "m_tlpDeviceTimeGbLayout";
            this.m_tlpDeviceTimeGbLayout.RowCount = 4;
            this.m_tlpDeviceTimeGbLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDeviceTimeGbLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDeviceTimeGbLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tlpDeviceTimeGbLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpDeviceTimeGbLayout.Size = new System.Drawing.Size(494, 97);
            this.m_tlpDeviceTimeGbLayout.TabIndex = 2;
            // 
            // m_cbTimeZone
            // 
            this.m_cbTimeZone.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_cbTimeZone.DropDownItems = 2;
            this.m_cbTimeZone.Items.AddRange(new object[] {
            new Nevron.UI.WinForm.Controls.NListBoxItem("UCT", -1, true, 0, new System.Drawing.Size(0, 0)),
            new Nevron.UI.WinForm.Controls.NListBoxItem("Local Time", -1, false, 0, new System.Drawing.Size(0, 0))});
            this.m_cbTimeZone.Location = new System.Drawing.Point(391, 27);
            this.m_cbTimeZone.Margin = new System.Windows.Forms.Padding(2, 3, 3, 0);
            this.m_cbTimeZone.Name = "m_cbTimeZone";
            this.m_cbTimeZone.Size = new System.Drawing.Size(100, 21);
            this.m_cbTimeZone.TabIndex = 11;
            // 
            // m_datePicker
            // 
            this.m_datePicker.BackColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.m_datePicker.CalendarForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_datePicker.CalendarMonthBackground = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(235)), ((byte)(235)));
            this.m_datePicker.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((byte)(76)), ((byte)(76)), ((byte)(76)));
            this.m_datePicker.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_datePicker.CalendarTrailingForeColor = System.Drawing.Color.FromArgb(((byte)(153)), ((byte)(153)), ((byte)(153)));
            this.m_datePicker.CustomFormat = "";
            this.m_datePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_datePicker.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_datePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_datePicker.Location = new System.Drawing.Point(283, 27);
            this.m_datePicker.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_datePicker.Name = "m_datePicker";
            this.m_datePicker.Size = new System.Drawing.Size(103, 21);
            this.m_datePicker.TabIndex = 10;
            this.m_datePicker.ValueChanged += new System.EventHandler(this.OnDatePickerValueChanged);
            // 
            // m_rbLocalClock
            // 
            this.m_rbLocalClock.AutoSize = true;
            this.m_rbLocalClock.ButtonProperties.BorderOffset = 2;
            this.m_rbLocalClock.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbLocalClock.Location = new System.Drawing.Point(3, 51);
            this.m_rbLocalClock.Name = "m_rbLocalClock";
            this.m_rbLocalClock.Size = new System.Drawing.Size(170, 18);
            this.m_rbLocalClock.TabIndex = 9;
            this.m_rbLocalClock.Text = "Lock to this PC clock";
            this.m_rbLocalClock.CheckedChanged += new System.EventHandler(this.OnDeviceTimeReferenceSelectionChanged);
            // 
            // m_tbNtpServer
            // 
            this.m_tlpDeviceTimeGbLayout.SetColumnSpan(this.m_tbNtpServer, 3);
            this.m_tbNtpServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tbNtpServer.Location = new System.Drawing.Point(178, 3);
            this.m_tbNtpServer.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_tbNtpServer.Name = "m_tbNtpServer";
            this.m_tbNtpServer.Size = new System.Drawing.Size(313, 20);
            this.m_tbNtpServer.TabIndex = 6;
            this.m_tbNtpServer.TextChanged += new System.EventHandler(this.OnNtpServerTextChanged);
            // 
            // m_rbNtpServer
            // 
            this.m_rbNtpServer.AutoSize = true;
            this.m_rbNtpServer.ButtonProperties.BorderOffset = 2;
            this.m_rbNtpServer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbNtpServer.Location = new System.Drawing.Point(3, 3);
            this.m_rbNtpServer.Name = "m_rbNtpServer";
            this.m_rbNtpServer.Size = new System.Drawing.Size(170, 18);
            this.m_rbNtpServer.TabIndex = 8;
            this.m_rbNtpServer.Text = "NTP Server";
            this.m_rbNtpServer.CheckedChanged += new System.EventHandler(this.OnDeviceTimeReferenceSelectionChanged);
            // 
            // m_timePicker
            // 
            this.m_timePicker.BackColor = System.Drawing.Color.FromArgb(((byte)(245)), ((byte)(245)), ((byte)(245)));
            this.m_timePicker.CalendarForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_timePicker.CalendarMonthBackground = System.Drawing.Color.FromArgb(((byte)(235)), ((byte)(235)), ((byte)(235)));
            this.m_timePicker.CalendarTitleBackColor = System.Drawing.Color.FromArgb(((byte)(76)), ((byte)(76)), ((byte)(76)));
            this.m_timePicker.CalendarTitleForeColor = System.Drawing.Color.FromArgb(((byte)(242)), ((byte)(242)), ((byte)(242)));
            this.m_timePicker.CalendarTrailingForeColor = System.Drawing.Color.FromArgb(((byte)(153)), ((byte)(153)), ((byte)(153)));
            this.m_timePicker.CustomFormat = "";
            this.m_timePicker.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timePicker.ForeColor = System.Drawing.Color.FromArgb(((byte)(0)), ((byte)(0)), ((byte)(0)));
            this.m_timePicker.Format = System.Windows.Forms.DateTimePickerFormat.Custom;
            this.m_timePicker.Location = new System.Drawing.Point(178, 27);
            this.m_timePicker.Margin = new System.Windows.Forms.Padding(2, 3, 3, 1);
            this.m_timePicker.Name = "m_timePicker";
            this.m_timePicker.ShowUpDown = true;
            this.m_timePicker.Size = new System.Drawing.Size(100, 21);
            this.m_timePicker.TabIndex = 7;
            // 
            // m_rbManual
            // 
            this.m_rbManual.AutoSize = true;
            this.m_rbManual.ButtonProperties.BorderOffset = 2;
            this.m_rbManual.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_rbManual.Location = new System.Drawing.Point(3, 27);
            this.m_rbManual.Name = "m_rbManual";
            this.m_rbManual.Size = new System.Drawing.Size(170, 18);
            this.m_rbManual.TabIndex = 8;
            this.m_rbManual.Text = "Manual";
            this.m_rbManual.CheckedChanged += new System.EventHandler(this.OnDeviceTimeReferenceSelectionChanged);
            // 
            // m_tlpLockPcClockLayout
            // 
            this.m_tlpLockPcClockLayout.ColumnCount = 2;
            this.m_tlpDeviceTimeGbLayout.SetColumnSpan(this.m_tlpLockPcClockLayout, 3);
            this.m_tlpLockPcClockLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpLockPcClockLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpLockPcClockLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpLockPcClockLayout.Controls.Add(this.m_lblLocalPcUtcClockTimeValue, 1, 1);
            this.m_tlpLockPcClockLayout.Controls.Add(this.m_lblLocalPcLocalClockTimeValue, 1, 0);
            this.m_tlpLockPcClockLayout.Controls.Add(this.m_lblLocalPcUtcClockTime, 0, 1);
            this.m_tlpLockPcClockLayout.Controls.Add(this.m_lblLocalPcLocalClockTime, 0, 0);
            this.m_tlpLockPcClockLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpLockPcClockLayout.Location = new System.Drawing.Point(176, 48);
            this.m_tlpLockPcClockLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tlpLockPcClockLayout.Name = "m_tlpLockPcClockLayout";
            this.m_tlpLockPcClockLayout.RowCount = 2;
            this.m_tlpDeviceTimeGbLayout.SetRowSpan(this.m_tlpLockPcClockLayout, 2);
            this.m_tlpLockPcClockLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpLockPcClockLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tlpLockPcClockLayout.Size = new System.Drawing.Size(318, 49);
            this.m_tlpLockPcClockLayout.TabIndex = 12;
            // 
            // m_lblLocalPcUtcClockTimeValue
            // 
            this.m_lblLocalPcUtcClockTimeValue.AutoSize = true;
            this.m_lblLocalPcUtcClockTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLocalPcUtcClockTimeValue.Location = new System.Drawing.Point(71, 24);
            this.m_lblLocalPcUtcClockTimeValue.Name = "m_lblLocalPcUtcClockTimeValue";
            this.m_lblLocalPcUtcClockTimeValue.Size = new System.Drawing.Size(244, 25);
            this.m_lblLocalPcUtcClockTimeValue.TabIndex = 12;
            this.m_lblLocalPcUtcClockTimeValue.Text = "-";
            this.m_lblLocalPcUtcClockTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLocalPcLocalClockTimeValue
            // 
            this.m_lblLocalPcLocalClockTimeValue.AutoSize = true;
            this.m_lblLocalPcLocalClockTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLocalPcLocalClockTimeValue.Location = new System.Drawing.Point(71, 0);
            this.m_lblLocalPcLocalClockTimeValue.Name = "m_lblLocalPcLocalClockTimeValue";
            this.m_lblLocalPcLocalClockTimeValue.Size = new System.Drawing.Size(244, 24);
            this.m_lblLocalPcLocalClockTimeValue.TabIndex = 11;
            this.m_lblLocalPcLocalClockTimeValue.Text = "-";
            this.m_lblLocalPcLocalClockTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLocalPcUtcClockTime
            // 
            this.m_lblLocalPcUtcClockTime.AutoSize = true;
            this.m_lblLocalPcUtcClockTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLocalPcUtcClockTime.Location = new System.Drawing.Point(3, 24);
            this.m_lblLocalPcUtcClockTime.Name = "m_lblLocalPcUtcClockTime";
            this.m_lblLocalPcUtcClockTime.Size = new System.Drawing.Size(62, 25);
            this.m_lblLocalPcUtcClockTime.TabIndex = 10;
            this.m_lblLocalPcUtcClockTime.Text = "UTC Time:";
            this.m_lblLocalPcUtcClockTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblLocalPcLocalClockTime
            // 
            this.m_lblLocalPcLocalClockTime.AutoSize = true;
            this.m_lblLocalPcLocalClockTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblLocalPcLocalClockTime.Location = new System.Drawing.Point(3, 0);
            this.m_lblLocalPcLocalClockTime.Name = "m_lblLocalPcLocalClockTime";
            this.m_lblLocalPcLocalClockTime.Size = new System.Drawing.Size(62, 24);
            this.m_lblLocalPcLocalClockTime.TabIndex = 9;
            this.m_lblLocalPcLocalClockTime.Text = "Local Time:";
            this.m_lblLocalPcLocalClockTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_gbCurrentTimeOnDevice
            // 
            this.m_gbCurrentTimeOnDevice.Controls.Add(this.m_tblCurrentTimeOnDeviceLayout);
            this.m_gbCurrentTimeOnDevice.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gbCurrentTimeOnDevice.Location = new System.Drawing.Point(3, 3);
            this.m_gbCurrentTimeOnDevice.Name = "m_gbCurrentTimeOnDevice";
            this.m_gbCurrentTimeOnDevice.Size = new System.Drawing.Size(500, 68);
            this.m_gbCurrentTimeOnDevice.TabIndex = 8;
            this.m_gbCurrentTimeOnDevice.TabStop = false;
            this.m_gbCurrentTimeOnDevice.Text = "Current time on device";
            // 
            // m_tblCurrentTimeOnDeviceLayout
            // 
            this.m_tblCurrentTimeOnDeviceLayout.ColumnCount = 2;
            this.m_tblCurrentTimeOnDeviceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tblCurrentTimeOnDeviceLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblCurrentTimeOnDeviceLayout.Controls.Add(this.m_lblDeviceLocalClockTimeValue, 1, 0);
            this.m_tblCurrentTimeOnDeviceLayout.Controls.Add(this.m_lblDeviceUtcClockTimeValue, 1, 1);
            this.m_tblCurrentTimeOnDeviceLayout.Controls.Add(this.m_lblDeviceUtcClockTime, 0, 1);
            this.m_tblCurrentTimeOnDeviceLayout.Controls.Add(this.m_lblDeviceLocalClockTime, 0, 0);
            this.m_tblCurrentTimeOnDeviceLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tblCurrentTimeOnDeviceLayout.Location = new System.Drawing.Point(3, 16);
            this.m_tblCurrentTimeOnDeviceLayout.Name = "m_tblCurrentTimeOnDeviceLayout";
            this.m_tblCurrentTimeOnDeviceLayout.RowCount = 3;
            this.m_tblCurrentTimeOnDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblCurrentTimeOnDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 24F));
            this.m_tblCurrentTimeOnDeviceLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tblCurrentTimeOnDeviceLayout.Size = new System.Drawing.Size(494, 49);
            this.m_tblCurrentTimeOnDeviceLayout.TabIndex = 0;
            // 
            // m_lblDeviceLocalClockTimeValue
            // 
            this.m_lblDeviceLocalClockTimeValue.AutoSize = true;
            this.m_lblDeviceLocalClockTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDeviceLocalClockTimeValue.Location = new System.Drawing.Point(67, 0);
            this.m_lblDeviceLocalClockTimeValue.Name = "m_lblDeviceLocalClockTimeValue";
            this.m_lblDeviceLocalClockTimeValue.Size = new System.Drawing.Size(424, 24);
            this.m_lblDeviceLocalClockTimeValue.TabIndex = 21;
            this.m_lblDeviceLocalClockTimeValue.Text = "-";
            this.m_lblDeviceLocalClockTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDeviceUtcClockTimeValue
            // 
            this.m_lblDeviceUtcClockTimeValue.AutoSize = true;
            this.m_lblDeviceUtcClockTimeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDeviceUtcClockTimeValue.Location = new System.Drawing.Point(67, 24);
            this.m_lblDeviceUtcClockTimeValue.Name = "m_lblDeviceUtcClockTimeValue";
            this.m_lblDeviceUtcClockTimeValue.Size = new System.Drawing.Size(424, 24);
            this.m_lblDeviceUtcClockTimeValue.TabIndex = 20;
            this.m_lblDeviceUtcClockTimeValue.Text = "-";
            this.m_lblDeviceUtcClockTimeValue.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDeviceUtcClockTime
            // 
            this.m_lblDeviceUtcClockTime.AutoSize = true;
            this.m_lblDeviceUtcClockTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDeviceUtcClockTime.Location = new System.Drawing.Point(3, 24);
            this.m_lblDeviceUtcClockTime.Name = "m_lblDeviceUtcClockTime";
            this.m_lblDeviceUtcClockTime.Size = new System.Drawing.Size(58, 24);
            this.m_lblDeviceUtcClockTime.TabIndex = 19;
            this.m_lblDeviceUtcClockTime.Text = "UTC Time:";
            this.m_lblDeviceUtcClockTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_lblDeviceLocalClockTime
            // 
            this.m_lblDeviceLocalClockTime.AutoSize = true;
            this.m_lblDeviceLocalClockTime.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDeviceLocalClockTime.Location = new System.Drawing.Point(3, 0);
            this.m_lblDeviceLocalClockTime.Name = "m_lblDeviceLocalClockTime";
            this.m_lblDeviceLocalClockTime.Size = new System.Drawing.Size(58, 24);
            this.m_lblDeviceLocalClockTime.TabIndex = 18;
            this.m_lblDeviceLocalClockTime.Text = "Local Time:";
            this.m_lblDeviceLocalClockTime.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // TimeReferenceConfigurationPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMainLayout);
            this.Name = "TimeReferenceConfigurationPane";
            this.Size = new System.Drawing.Size(506, 212);
            ((System.ComponentModel.ISupportInitialize)(this.m_errorProvider)).EndInit();
            this.m_tlpMainLayout.ResumeLayout(false);
            this.m_gbDeviceTimeReference.ResumeLayout(false);
            this.m_tlpDeviceTimeGbLayout.ResumeLayout(false);
            this.m_tlpDeviceTimeGbLayout.PerformLayout();
            this.m_tlpLockPcClockLayout.ResumeLayout(false);
            this.m_tlpLockPcClockLayout.PerformLayout();
            this.m_gbCurrentTimeOnDevice.ResumeLayout(false);
            this.m_tblCurrentTimeOnDeviceLayout.ResumeLayout(false);
            this.m_tblCurrentTimeOnDeviceLayout.PerformLayout();
            this.ResumeLayout(false);

        }

        #endregion
    }

}
