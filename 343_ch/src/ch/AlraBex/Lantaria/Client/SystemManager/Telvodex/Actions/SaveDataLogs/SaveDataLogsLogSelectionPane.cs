/*
 * Runs one wizard page where the user picks which device logs to save, a target file for each, and
 * how timestamps are shown. Each check box enables its own filename box and browse button. Every
 * toggle or browse calls SetControlState, which reruns Validate, caches the result in _isValid and
 * pushes it to the wizard's Next button. SaveChanges then copies the time zone choice and the
 * filename of each checked log into the shared action, which later steps read.
 */
using System;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Telvodex.Xnp.V2.GetLogs;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Telvodex.Actions.SaveDataLogs
{
    internal class SaveDataLogsLogSelectionPane : WizardContentPaneBaseOld
    {
        /// <summary>
        /// Shared with the rest of the wizard; this pane only writes into it, and only from
        /// SaveChanges.
        /// </summary>
        private readonly SaveDataLogsAction _action;
        /// <summary>
        /// Holds the result of the last Validate call; AllowNext returns it without validating
        /// again.
        /// </summary>
        private bool _isValid;

        private System.ComponentModel.IContainer components;
        private ErrorProvider m_errorProviderMeasurementValues;
        private ErrorProvider m_errorProviderMeasurementEvents;
        private ErrorProvider m_errorProviderSystemEvents;
        private TableLayoutPanel m_tblMainLayout;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbLogTypeSelection;
        private TableLayoutPanel m_tblLogSelection;
        private Nevron.UI.WinForm.Controls.NTextBox m_tbMeasurementEventsLogFilename;
        private Nevron.UI.WinForm.Controls.NGroupBox m_gbExportOptions;
        private TableLayoutPanel m_tblExportOptions;
        private Label m_lblTimeZone;
        private Nevron.UI.WinForm.Controls.NCheckBox m_cbMeasurementEventsLog;
        private Nevron.UI.WinForm.Controls.NButton m_btnMeasurementEventsLogSave;
        private Nevron.UI.WinForm.Controls.NCheckBox m_cbMeasurementValuesLog;
        private Nevron.UI.WinForm.Controls.NCheckBox m_cbSystemEventsLog;
        private Nevron.UI.WinForm.Controls.NTextBox m_tbMeasurementValuesLogFilename;
        private Nevron.UI.WinForm.Controls.NTextBox m_tbSystemEventsLogFilename;
        private Nevron.UI.WinForm.Controls.NButton m_btnMeasurementValuesLogSave;
        private Nevron.UI.WinForm.Controls.NButton m_btnSystemEventsLogSave;
        private Nevron.UI.WinForm.Controls.NComboBox m_cbTimeZone;

        #region construction and finalization

        public SaveDataLogsLogSelectionPane(SaveDataLogsAction action)
            : base(SaveDataLogsResources.LogSelection_ShortDescription, SaveDataLogsResources.LogSelection_LongDescription)
        {
            InitializeComponent();
            // Index 0 is the entry SaveChanges reads as "convert timestamps to local time", so the
            // page starts with that option.
            m_cbTimeZone.SelectedIndex = 0;
            _action = action;
            // The designer leaves every check box unchecked, so this first pass sets _isValid to
            // false. If WizardDialog is still null here, only the cached flag changes and the Next
            // button is left as it is.
            SetControlState();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

		#endregion

		#region WizardContentPaneBase implementation

		/// <summary>
		/// Reflects the state at the last SetControlState or Validate call, not the current
		/// controls.
		/// </summary>
		public override bool AllowNext()
		{
            return _isValid;
		}

        public override void SaveChanges()
        {
            // Index 0 gives true and index 1 gives false; the combo box holds exactly two items.
            _action.ConvertTimestampToLocalTime = m_cbTimeZone.SelectedIndex == 0;
            // Only checked logs are passed to the action, each with its LogFileId and the path
            // taken from its read-only text box.
            if (m_cbSystemEventsLog.Checked)
            {
                _action.AddDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId.SystemEventsLog, m_tbSystemEventsLogFilename.Text);
            }
            if (m_cbMeasurementEventsLog.Checked)
            {
                _action.AddDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId.MeasurementEventsLog, m_tbMeasurementEventsLogFilename.Text);
            }
            if (m_cbMeasurementValuesLog.Checked)
            {
                _action.AddDataLogFilename(GetLogsRequestTelvodexMessage.LogFileId.MeasurementValuesLog, m_tbMeasurementValuesLogFilename.Text);
            }
        }

        /// <summary>
        /// Clears all three providers first, so a log that was just unchecked loses its error icon.
        /// </summary>
        public override bool Validate()
        {
            // Clear all error messages
            m_errorProviderMeasurementValues.Clear();
            m_errorProviderMeasurementEvents.Clear();
            m_errorProviderSystemEvents.Clear();

			// With nothing checked the page is invalid, but no icon is shown because the providers
			// were just cleared.
			if (!m_cbMeasurementEventsLog.Checked && !m_cbMeasurementValuesLog.Checked && !m_cbSystemEventsLog.Checked)
			{
                _isValid = false;
				return _isValid;
			}
            // An unchecked log counts as valid. Each checked log is checked on its own pass, so
            // every empty box gets its own icon. For example, system events checked with a path
            // and measurement events checked but empty gives true && false, so _isValid is false.
            var isValidFilenameMeasurementEvents = true;
            if (m_cbMeasurementEventsLog.Checked)
            {
                isValidFilenameMeasurementEvents = ValidateFilename(m_tbMeasurementEventsLogFilename, m_errorProviderMeasurementEvents);
            }
            var isValidFilenameMeasurementValues = true;
            if (m_cbMeasurementValuesLog.Checked)
            {
                isValidFilenameMeasurementValues = ValidateFilename(m_tbMeasurementValuesLogFilename, m_errorProviderMeasurementValues);
            }
            var isValidFilenameSystemEvents = true;
            if (m_cbSystemEventsLog.Checked)
            {
                isValidFilenameSystemEvents = ValidateFilename(m_tbSystemEventsLogFilename, m_errorProviderSystemEvents);
            }

            _isValid = isValidFilenameMeasurementEvents && isValidFilenameMeasurementValues && isValidFilenameSystemEvents;
            return _isValid;
		}

		/// <summary>
		/// This is the only place the Next button is updated. Every event handler below ends here.
		/// </summary>
		private void SetControlState()
        {
            Validate();
            if (WizardDialog != null)
            {
                WizardDialog.IsNextButtonEnabled = AllowNext();
            }
        }		
		#endregion
		#region event consumer

        /// <summary>
        /// Keeps the filename box and browse button enabled only while their log is checked.
        /// </summary>
        private void OnMeasurementValuesLogCheckedChanged(object sender, EventArgs e)
        {
            m_tbMeasurementValuesLogFilename.Enabled = m_cbMeasurementValuesLog.Checked;
            m_btnMeasurementValuesLogSave.Enabled = m_cbMeasurementValuesLog.Checked;
            SetControlState();
        }

        private void OnMeasurementEventsLogCheckedChanged(object sender, EventArgs e)
        {
            m_tbMeasurementEventsLogFilename.Enabled = m_cbMeasurementEventsLog.Checked;
            m_btnMeasurementEventsLogSave.Enabled = m_cbMeasurementEventsLog.Checked;
            SetControlState();
        }

        private void OnSystemEventsLogCheckedChanged(object sender, EventArgs e)
        {
            m_tbSystemEventsLogFilename.Enabled = m_cbSystemEventsLog.Checked;
            m_btnSystemEventsLogSave.Enabled = m_cbSystemEventsLog.Checked;
            SetControlState();
        }

        /// <summary>
        /// If the dialog is cancelled, this writes String.Empty over any earlier path, so the
        /// validation pass that follows flags the row.
        /// </summary>
        private void OnMeasurementValuesLogSaveClick(object sender, EventArgs e)
        {
            m_tbMeasurementValuesLogFilename.Text = PromptForLogFilename(SaveDataLogsResources.MachineMeasurementValues_DefaultLogFilename);
            SetControlState();
        }

        private void OnMeasurementEventsLogSaveClick(object sender, EventArgs e)
        {
            m_tbMeasurementEventsLogFilename.Text = PromptForLogFilename(SaveDataLogsResources.MachineMeasurementEvents_DefaultLogFilename);
            SetControlState();
        }

        private void OnSystemEventsLogSaveClick(object sender, EventArgs e)
        {
            m_tbSystemEventsLogFilename.Text = PromptForLogFilename(SaveDataLogsResources.SystemEvents_DefaultLogFilename);
            SetControlState();
        }
		#endregion
		#region methods

        /// <summary>
        /// The using block disposes the dialog on both paths. The chosen path is returned only on
        /// OK; any other result returns String.Empty.
        /// </summary>
        private string PromptForLogFilename(string suggestedFilename)
        {
            using (var saveFileDialog = new SaveFileDialog())
            {
                saveFileDialog.Filter = SaveDataLogsResources.DataLogFileFilter;
                saveFileDialog.FileName = suggestedFilename;
                if (saveFileDialog.ShowDialog(this) == DialogResult.OK)
                {
                    return saveFileDialog.FileName;
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// An empty or null text sets the resource error message and returns false. Otherwise the
        /// provider is cleared and given an empty error, then the method returns true.
        /// </summary>
        private static bool ValidateFilename(Nevron.UI.WinForm.Controls.NTextBox textBox, ErrorProvider errorProvider)
        {
            if (String.IsNullOrEmpty(textBox.Text))
            {
                errorProvider.SetError(textBox, SaveDataLogsResources.DataLogFileNameEmptyErrorMsg);
                return false;
            }
            
            // No errors
            errorProvider.Clear();

            // To get an empty icon
            errorProvider.SetError(textBox, String.Empty);
            return true;
        }
		#endregion

        #region Component Designer generated code

        /// <summary>
        /// All filename boxes are read-only, so a path can only come from PromptForLogFilename.
        /// Boxes and buttons start disabled to match the unchecked boxes. The measurement values
        /// row is created and wired but set to Visible = false.
        /// </summary>
        private void InitializeComponent()
        {
            components = new System.ComponentModel.Container();
            m_errorProviderMeasurementValues = new ErrorProvider(components);
            m_errorProviderMeasurementEvents = new ErrorProvider(components);
            m_errorProviderSystemEvents = new ErrorProvider(components);
            m_tblMainLayout = new TableLayoutPanel();
            m_gbExportOptions = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tblExportOptions = new TableLayoutPanel();
            m_lblTimeZone = new Label();
            m_cbTimeZone = new Nevron.UI.WinForm.Controls.NComboBox();
            m_gbLogTypeSelection = new Nevron.UI.WinForm.Controls.NGroupBox();
            m_tblLogSelection = new TableLayoutPanel();
            m_cbMeasurementEventsLog = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_btnMeasurementEventsLogSave = new Nevron.UI.WinForm.Controls.NButton();
            m_tbMeasurementEventsLogFilename = new Nevron.UI.WinForm.Controls.NTextBox();
            m_cbMeasurementValuesLog = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_cbSystemEventsLog = new Nevron.UI.WinForm.Controls.NCheckBox();
            m_tbMeasurementValuesLogFilename = new Nevron.UI.WinForm.Controls.NTextBox();
            m_tbSystemEventsLogFilename = new Nevron.UI.WinForm.Controls.NTextBox();
            m_btnMeasurementValuesLogSave = new Nevron.UI.WinForm.Controls.NButton();
            m_btnSystemEventsLogSave = new Nevron.UI.WinForm.Controls.NButton();
            ((System.ComponentModel.ISupportInitialize)m_errorProviderMeasurementValues).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_errorProviderMeasurementEvents).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_errorProviderSystemEvents).BeginInit();
            m_tblMainLayout.SuspendLayout();
            m_gbExportOptions.SuspendLayout();
            m_tblExportOptions.SuspendLayout();
            m_gbLogTypeSelection.SuspendLayout();
            m_tblLogSelection.SuspendLayout();
            SuspendLayout();
            // 
            // m_errorProviderMeasurementValues
            // 
            m_errorProviderMeasurementValues.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_errorProviderMeasurementValues.ContainerControl = this;
            m_errorProviderMeasurementValues.RightToLeft = true;
            // 
            // m_errorProviderMeasurementEvents
            // 
            m_errorProviderMeasurementEvents.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_errorProviderMeasurementEvents.ContainerControl = this;
            m_errorProviderMeasurementEvents.RightToLeft = true;
            // 
            // m_errorProviderSystemEvents
            // 
            m_errorProviderSystemEvents.BlinkStyle = ErrorBlinkStyle.NeverBlink;
            m_errorProviderSystemEvents.ContainerControl = this;
            m_errorProviderSystemEvents.RightToLeft = true;
            // 
            // m_tblMainLayout
            // 
            m_tblMainLayout.ColumnCount = 1;
            m_tblMainLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblMainLayout.Controls.Add(m_gbExportOptions, 0, 0);
            m_tblMainLayout.Controls.Add(m_gbLogTypeSelection, 0, 1);
            m_tblMainLayout.Dock = DockStyle.Fill;
            m_tblMainLayout.Location = new System.Drawing.Point(0, 0);
            m_tblMainLayout.Name = "";
            m_tblMainLayout.RowCount = 3;
            m_tblMainLayout.RowStyles.Add(new RowStyle());
            m_tblMainLayout.RowStyles.Add(new RowStyle());
            m_tblMainLayout.RowStyles.Add(new RowStyle());
            m_tblMainLayout.Size = new System.Drawing.Size(542, 216);
            m_tblMainLayout.TabIndex = 0;
            // 
            // m_gbExportOptions
            // 
            m_gbExportOptions.Controls.Add(m_tblExportOptions);
            m_gbExportOptions.Dock = DockStyle.Fill;
            m_gbExportOptions.Location = new System.Drawing.Point(3, 3);
            m_gbExportOptions.Name = "";
            m_gbExportOptions.Size = new System.Drawing.Size(536, 44);
            m_gbExportOptions.TabIndex = 2;
            m_gbExportOptions.TabStop = false;
            m_gbExportOptions.Text = "";
            // 
            // m_tblExportOptions
            // 
            m_tblExportOptions.ColumnCount = 2;
            m_tblExportOptions.ColumnStyles.Add(new ColumnStyle());
            m_tblExportOptions.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblExportOptions.Controls.Add(m_lblTimeZone, 0, 0);
            m_tblExportOptions.Controls.Add(m_cbTimeZone, 1, 0);
            m_tblExportOptions.Dock = DockStyle.Fill;
            m_tblExportOptions.Location = new System.Drawing.Point(3, 16);
            m_tblExportOptions.Name = "";
            m_tblExportOptions.RowCount = 2;
            m_tblExportOptions.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblExportOptions.RowStyles.Add(new RowStyle());
            m_tblExportOptions.Size = new System.Drawing.Size(530, 25);
            m_tblExportOptions.TabIndex = 0;
            // 
            // m_lblTimeZone
            // 
            m_lblTimeZone.AutoSize = true;
            m_lblTimeZone.Dock = DockStyle.Fill;
            m_lblTimeZone.Location = new System.Drawing.Point(3, 0);
            m_lblTimeZone.Name = "";
            m_lblTimeZone.Size = new System.Drawing.Size(61, 24);
            m_lblTimeZone.TabIndex = 5;
            m_lblTimeZone.Text = "";
            m_lblTimeZone.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // m_cbTimeZone
            // 
            m_cbTimeZone.DropDownItems = 2;
            m_cbTimeZone.Items.AddRange(new object[] {
                new Nevron.UI.WinForm.Controls.NListBoxItem("", -1, true, 0, new System.Drawing.Size(0, 0)),
                new Nevron.UI.WinForm.Controls.NListBoxItem("", -1, false, 0, new System.Drawing.Size(0, 0))});
            m_cbTimeZone.Location = new System.Drawing.Point(70, 3);
            m_cbTimeZone.Name = "";
            m_cbTimeZone.Size = new System.Drawing.Size(100, 18);
            m_cbTimeZone.TabIndex = 6;
            // 
            // m_gbLogTypeSelection
            // 
            m_gbLogTypeSelection.Controls.Add(m_tblLogSelection);
            m_gbLogTypeSelection.Dock = DockStyle.Fill;
            m_gbLogTypeSelection.Location = new System.Drawing.Point(3, 53);
            m_gbLogTypeSelection.Name = "";
            m_gbLogTypeSelection.Size = new System.Drawing.Size(536, 92);
            m_gbLogTypeSelection.TabIndex = 1;
            m_gbLogTypeSelection.TabStop = false;
            m_gbLogTypeSelection.Text = "";
            // 
            // m_tblLogSelection
            // 
            m_tblLogSelection.ColumnCount = 3;
            m_tblLogSelection.ColumnStyles.Add(new ColumnStyle());
            m_tblLogSelection.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tblLogSelection.ColumnStyles.Add(new ColumnStyle());
            m_tblLogSelection.Controls.Add(m_cbMeasurementEventsLog, 0, 1);
            m_tblLogSelection.Controls.Add(m_btnMeasurementEventsLogSave, 2, 1);
            m_tblLogSelection.Controls.Add(m_tbMeasurementEventsLogFilename, 1, 1);
            m_tblLogSelection.Controls.Add(m_cbMeasurementValuesLog, 0, 2);
            m_tblLogSelection.Controls.Add(m_cbSystemEventsLog, 0, 0);
            m_tblLogSelection.Controls.Add(m_tbMeasurementValuesLogFilename, 1, 2);
            m_tblLogSelection.Controls.Add(m_tbSystemEventsLogFilename, 1, 0);
            m_tblLogSelection.Controls.Add(m_btnMeasurementValuesLogSave, 2, 2);
            m_tblLogSelection.Controls.Add(m_btnSystemEventsLogSave, 2, 0);
            m_tblLogSelection.Dock = DockStyle.Fill;
            m_tblLogSelection.Location = new System.Drawing.Point(3, 16);
            m_tblLogSelection.Name = "";
            m_tblLogSelection.RowCount = 4;
            m_tblLogSelection.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblLogSelection.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblLogSelection.RowStyles.Add(new RowStyle(SizeType.Absolute, 24F));
            m_tblLogSelection.RowStyles.Add(new RowStyle());
            m_tblLogSelection.Size = new System.Drawing.Size(530, 73);
            m_tblLogSelection.TabIndex = 0;
            // 
            // m_cbMeasurementEventsLog
            // 
            m_cbMeasurementEventsLog.AutoSize = true;
            m_cbMeasurementEventsLog.ButtonProperties.BorderOffset = 2;
            m_cbMeasurementEventsLog.Dock = DockStyle.Fill;
            m_cbMeasurementEventsLog.Location = new System.Drawing.Point(3, 27);
            m_cbMeasurementEventsLog.Name = "";
            m_cbMeasurementEventsLog.Size = new System.Drawing.Size(147, 18);
            m_cbMeasurementEventsLog.TabIndex = 1;
            m_cbMeasurementEventsLog.Text = "";
            m_cbMeasurementEventsLog.CheckedChanged += new EventHandler(OnMeasurementEventsLogCheckedChanged);
            // 
            // m_btnMeasurementEventsLogSave
            // 
            m_btnMeasurementEventsLogSave.Anchor = AnchorStyles.None;
            m_btnMeasurementEventsLogSave.Enabled = false;
            m_btnMeasurementEventsLogSave.Location = new System.Drawing.Point(503, 27);
            m_btnMeasurementEventsLogSave.Name = "";
            m_btnMeasurementEventsLogSave.Size = new System.Drawing.Size(24, 17);
            m_btnMeasurementEventsLogSave.TabIndex = 11;
            m_btnMeasurementEventsLogSave.Text = "";
            m_btnMeasurementEventsLogSave.Click += new EventHandler(OnMeasurementEventsLogSaveClick);
            // 
            // m_tbMeasurementEventsLogFilename
            // 
            m_tbMeasurementEventsLogFilename.Dock = DockStyle.Fill;
            m_tbMeasurementEventsLogFilename.Enabled = false;
            m_tbMeasurementEventsLogFilename.Location = new System.Drawing.Point(156, 27);
            m_tbMeasurementEventsLogFilename.Name = "";
            m_tbMeasurementEventsLogFilename.ReadOnly = true;
            m_tbMeasurementEventsLogFilename.Size = new System.Drawing.Size(341, 18);
            m_tbMeasurementEventsLogFilename.TabIndex = 12;
            // 
            // m_cbMeasurementValuesLog
            // 
            m_cbMeasurementValuesLog.AutoSize = true;
            m_cbMeasurementValuesLog.ButtonProperties.BorderOffset = 2;
            m_cbMeasurementValuesLog.Dock = DockStyle.Fill;
            m_cbMeasurementValuesLog.Location = new System.Drawing.Point(3, 51);
            m_cbMeasurementValuesLog.Name = "";
            m_cbMeasurementValuesLog.Size = new System.Drawing.Size(147, 18);
            m_cbMeasurementValuesLog.TabIndex = 0;
            m_cbMeasurementValuesLog.Text = "";
            m_cbMeasurementValuesLog.Visible = false;
            m_cbMeasurementValuesLog.CheckedChanged += new EventHandler(OnMeasurementValuesLogCheckedChanged);
            // 
            // m_cbSystemEventsLog
            // 
            m_cbSystemEventsLog.AutoSize = true;
            m_cbSystemEventsLog.ButtonProperties.BorderOffset = 2;
            m_cbSystemEventsLog.Dock = DockStyle.Fill;
            m_cbSystemEventsLog.Location = new System.Drawing.Point(3, 3);
            m_cbSystemEventsLog.Name = "";
            m_cbSystemEventsLog.Size = new System.Drawing.Size(147, 18);
            m_cbSystemEventsLog.TabIndex = 7;
            m_cbSystemEventsLog.Text = "";
            m_cbSystemEventsLog.CheckedChanged += new EventHandler(OnSystemEventsLogCheckedChanged);
            // 
            // m_tbMeasurementValuesLogFilename
            // 
            m_tbMeasurementValuesLogFilename.Dock = DockStyle.Fill;
            m_tbMeasurementValuesLogFilename.Enabled = false;
            m_tbMeasurementValuesLogFilename.Location = new System.Drawing.Point(156, 51);
            m_tbMeasurementValuesLogFilename.Name = "";
            m_tbMeasurementValuesLogFilename.ReadOnly = true;
            m_tbMeasurementValuesLogFilename.Size = new System.Drawing.Size(341, 18);
            m_tbMeasurementValuesLogFilename.TabIndex = 13;
            m_tbMeasurementValuesLogFilename.Visible = false;
            // 
            // m_tbSystemEventsLogFilename
            // 
            m_tbSystemEventsLogFilename.Dock = DockStyle.Fill;
            m_tbSystemEventsLogFilename.Enabled = false;
            m_tbSystemEventsLogFilename.Location = new System.Drawing.Point(156, 3);
            m_tbSystemEventsLogFilename.Name = "";
            m_tbSystemEventsLogFilename.ReadOnly = true;
            m_tbSystemEventsLogFilename.Size = new System.Drawing.Size(341, 18);
            m_tbSystemEventsLogFilename.TabIndex = 5;
            // 
            // m_btnMeasurementValuesLogSave
            // 
            m_btnMeasurementValuesLogSave.Anchor = AnchorStyles.None;
            m_btnMeasurementValuesLogSave.Enabled = false;
            m_btnMeasurementValuesLogSave.Location = new System.Drawing.Point(503, 51);
            m_btnMeasurementValuesLogSave.Name = "";
            m_btnMeasurementValuesLogSave.Size = new System.Drawing.Size(24, 17);
            m_btnMeasurementValuesLogSave.TabIndex = 10;
            m_btnMeasurementValuesLogSave.Text = "";
            m_btnMeasurementValuesLogSave.Visible = false;
            m_btnMeasurementValuesLogSave.Click += new EventHandler(OnMeasurementValuesLogSaveClick);
            // 
            // m_btnSystemEventsLogSave
            // 
            m_btnSystemEventsLogSave.Anchor = AnchorStyles.None;
            m_btnSystemEventsLogSave.Enabled = false;
            m_btnSystemEventsLogSave.Location = new System.Drawing.Point(503, 3);
            m_btnSystemEventsLogSave.Name = "";
            m_btnSystemEventsLogSave.Size = new System.Drawing.Size(24, 17);
            m_btnSystemEventsLogSave.TabIndex = 6;
            m_btnSystemEventsLogSave.Text = "";
            m_btnSystemEventsLogSave.Click += new EventHandler(OnSystemEventsLogSaveClick);
            // 
            // SaveDataLogsLogSelectionPane
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(m_tblMainLayout);
            Name = "";
            Size = new System.Drawing.Size(542, 216);
            ((System.ComponentModel.ISupportInitialize)m_errorProviderMeasurementValues).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_errorProviderMeasurementEvents).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_errorProviderSystemEvents).EndInit();
            m_tblMainLayout.ResumeLayout(false);
            m_gbExportOptions.ResumeLayout(false);
            m_tblExportOptions.ResumeLayout(false);
            m_tblExportOptions.PerformLayout();
            m_gbLogTypeSelection.ResumeLayout(false);
            m_tblLogSelection.ResumeLayout(false);
            m_tblLogSelection.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
