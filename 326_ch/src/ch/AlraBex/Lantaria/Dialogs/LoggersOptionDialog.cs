/*
 * Shows a LoggerPreferencesSet in an editable grid and writes the edits back into that same set.
 * The constructor loads one row per preference. While the grid is edited, a browse button picks a
 * log file, name cells suggest existing logger names, and finished edits get a default level. OK
 * clears the set and rebuilds it from the rows that pass validation. Cells are found by the
 * column-name constants, which must match the Name values given in InitializeComponent.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Winform.Properties;
using Nevron.UI.WinForm.Controls;

namespace ch.AlraBex.Lantaria.Dialogs
{
    public class LoggersOptionDialog : NForm
    {
        /// <summary>
        /// These strings must equal the Name properties set on the columns in InitializeComponent,
        /// or lookups by column name fail.
        /// </summary>
        private const string NAME_COLUMN_NAME = "m_colName";
        private const string FILE_COLUMN_NAME = "m_colLogFile";
        private const string BROWSE_COLUMN_NAME = "m_colBrowse";
        private const string LEVEL_COLUMN_NAME = "m_colLogLevel";

        private readonly LoggerPreferencesSet _loggerPreferences;
        private readonly SaveFileDialog m_saveFileDialog;

        public LoggersOptionDialog(LoggerPreferencesSet loggerPreferences)
        {
            if (loggerPreferences == null)
            {
                throw new ArgumentNullException(nameof(loggerPreferences));
            }

            // The grid and its columns are created here, so this must run before
            // SetColumnsTemplate and FillGrid.
            InitializeComponent();

            _loggerPreferences = loggerPreferences;

            m_saveFileDialog = new SaveFileDialog {Filter = ch.AlraBex.Lantaria.Winform.Properties.Resources.LogFileFilter};

            // Runs before FillGrid so that the LoggingLevel values FillGrid assigns are already
            // among the combo column's items.
            SetColumnsTemplate();
            FillGrid();
        }

        private void SetColumnsTemplate()
        {
            // If the level column is missing or is not a combo column, the template is skipped.
            if (m_gridLoggerOptions.Columns[LEVEL_COLUMN_NAME] is DataGridViewComboBoxColumn comboBoxColumn)
            {
                comboBoxColumn.ValueType = typeof(LoggingLevel);
                comboBoxColumn.DataSource = Enum.GetValues(typeof(LoggingLevel));
                // With this style the drop-down arrow is not drawn until the cell is edited.
                comboBoxColumn.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }
        }

        private void FillGrid()
        {
            foreach (LoggerPreferences loggerPreferences in _loggerPreferences.Preferences)
            {
                int index = m_gridLoggerOptions.Rows.Add();
                m_gridLoggerOptions.Rows[index].Cells[NAME_COLUMN_NAME].Value = loggerPreferences.Name;
                m_gridLoggerOptions.Rows[index].Cells[FILE_COLUMN_NAME].Value = loggerPreferences.FileName;
                m_gridLoggerOptions.Rows[index].Cells[LEVEL_COLUMN_NAME].Value = loggerPreferences.Level;
            }
        }

        private void OnBtnOkClick(object sender, EventArgs e)
        {
            // The set is rebuilt from scratch, so any row skipped below disappears from the set.
            _loggerPreferences.Preferences.Clear();
            for (int i = 0; i < m_gridLoggerOptions.Rows.Count; i++)
            {
                // Skips the grid's blank new-row placeholder and rows whose name is null or empty.
                if (m_gridLoggerOptions.Rows[i].IsNewRow || string.IsNullOrEmpty((string) m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME].Value))
                {
                    continue;
                }

                string loggerName = (string) m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME].Value;
                string fileName = m_gridLoggerOptions.Rows[i].Cells[FILE_COLUMN_NAME].Value as string ?? string.Empty;

                // Names that fail the pattern are dropped without any message to the user.
                if (!IsLoggerNameToAddValid(loggerName) && loggerName != string.Empty)
                {
                    continue;
                }

                // A row with no level is dropped; OnGridLoggerOptionsCellEndEdit normally fills in
                // Debug first.
                if (m_gridLoggerOptions.Rows[i].Cells[LEVEL_COLUMN_NAME].Value != null)
                {
                    _loggerPreferences.Preferences.Add(new LoggerPreferences(m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME].Value.ToString(),
                                                                             (LoggingLevel) m_gridLoggerOptions.Rows[i].Cells[LEVEL_COLUMN_NAME].Value, fileName));
                }
            }
            Close();
        }

        private void OnGridLoggerOptionsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // RowIndex is -1 for header clicks; only clicks on the browse column go further.
            if ((e.RowIndex >= 0) && (e.RowIndex < m_gridLoggerOptions.Rows.Count) && (e.ColumnIndex == m_gridLoggerOptions.Columns[BROWSE_COLUMN_NAME].Index))
            {
                if (m_gridLoggerOptions.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
                {
                    // Clears the path left over from an earlier row, so another row's file is
                    // never offered.
                    m_saveFileDialog.FileName = null;

                    try
                    {
                        // A null or malformed cell value makes FileInfo throw; the catches below
                        // swallow it and the dialog opens without a preset path.
                        var fi = new System.IO.FileInfo(m_gridLoggerOptions.Rows[e.RowIndex].Cells[FILE_COLUMN_NAME].Value as string);
                        if (fi.Directory.Exists)
                        {
                            m_saveFileDialog.FileName = fi.FullName;
                        }
                    }
                    catch (ArgumentException)
                    {
                    }
                    catch (System.IO.PathTooLongException)
                    {
                    }
                    catch (NotSupportedException)
                    {
                    }

                    var res = m_saveFileDialog.ShowDialog();
                    // Only a confirmed choice overwrites the file cell; cancelling keeps the old
                    // value.
                    if (res == DialogResult.OK)
                    {
                        m_gridLoggerOptions.Rows[e.RowIndex].Cells[FILE_COLUMN_NAME].Value = m_saveFileDialog.FileName;
                    }
                }
            }
        }

        private void OnGridLoggerOptionsEditingControlShowing(object sender, DataGridViewEditingControlShowingEventArgs e)
        {
            if (m_gridLoggerOptions.Columns[NAME_COLUMN_NAME] == null)
            {
                return;
            }

            if (m_gridLoggerOptions.CurrentCell.ColumnIndex == m_gridLoggerOptions.Columns[NAME_COLUMN_NAME].Index)
            {
                if (e.Control is TextBox tb)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    // A new collection is built on each edit, so the suggestions reflect
                    // LoggerProvider's names at that moment.
                    tb.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                    tb.AutoCompleteCustomSource.AddRange(LoggerProvider.ExistingLoggerNames.ToArray());
                }
            }
        }

        private void OnGridLoggerOptionsCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            if (e.RowIndex != -1)
            {
                // Any finished edit on a row without a level sets Debug, so OK does not drop rows
                // that were given only a name.
                if (m_gridLoggerOptions.Rows[e.RowIndex].Cells[LEVEL_COLUMN_NAME].Value == null)
                {
                    //if no value, set it to the default
                    m_gridLoggerOptions.Rows[e.RowIndex].Cells[LEVEL_COLUMN_NAME].Value = LoggingLevel.Debug;
                }
            }
        }

        /// <summary>
        /// Needs at least one dotted segment before a last segment, which may end in up to two
        /// asterisks: "Core.Net**" matches, "Core" (no dot) and "Core.*" (empty last segment) do
        /// not.
        /// </summary>
        private static bool IsLoggerNameToAddValid(string fileName) => (Regex.IsMatch(fileName, @"^(([A-Z,a-z]|_|_|\d)+\.)+(([A-Z,a-z]|_|_|\d)+\*{0,2})$"));


        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// The outer table gives the grid all spare height above a 43-pixel button row and a
        /// 10-pixel strip. In the button row, a stretching first column pushes OK and Cancel to the
        /// right. Cancel carries DialogResult.Cancel, so it closes the dialog without running
        /// OnBtnOkClick and leaves the set untouched.
        /// </summary>
        private void InitializeComponent()
        {
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.m_btnOk = new NButton();
            this.m_btnCancel = new NButton();
            this.m_gridLoggerOptions = new NDataGridView();
            this.m_colName = new DataGridViewTextBoxColumn();
            this.m_colLogFile = new DataGridViewTextBoxColumn();
            this.m_colBrowse = new DataGridViewButtonColumn();
            this.m_colLogLevel = new DataGridViewComboBoxColumn();
            this.tableLayoutPanel1.SuspendLayout();
            this.tableLayoutPanel2.SuspendLayout();
            ((ISupportInitialize) this.m_gridLoggerOptions).BeginInit();
            this.SuspendLayout();
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.Controls.Add(this.tableLayoutPanel2, 0, 1);
            this.tableLayoutPanel1.Controls.Add(this.m_gridLoggerOptions, 0, 0);
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 3;
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 43f));
            this.tableLayoutPanel1.RowStyles.Add(new RowStyle(SizeType.Absolute, 10f));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(602, 431);
            this.tableLayoutPanel1.TabIndex = 1;
            this.tableLayoutPanel2.ColumnCount = 5;
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 75f));
            this.tableLayoutPanel2.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 10f));
            this.tableLayoutPanel2.Controls.Add(this.m_btnOk, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.m_btnCancel, 3, 0);
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Location = new System.Drawing.Point(0, 378);
            this.tableLayoutPanel2.Margin = new Padding(0);
            this.tableLayoutPanel2.Name = "tableLayoutPanel2";
            this.tableLayoutPanel2.RowCount = 1;
            this.tableLayoutPanel2.RowStyles.Add(new RowStyle(SizeType.Percent, 100f));
            this.tableLayoutPanel2.Size = new System.Drawing.Size(602, 43);
            this.tableLayoutPanel2.TabIndex = 3;
            this.m_btnOk.Dock = DockStyle.Bottom;
            this.m_btnOk.ImeMode = ImeMode.NoControl;
            this.m_btnOk.Location = new System.Drawing.Point(432, 20);
            this.m_btnOk.Margin = new Padding(0);
            this.m_btnOk.Name = "m_btnOk";
            this.m_btnOk.Size = new System.Drawing.Size(75, 23);
            this.m_btnOk.TabIndex = 1;
            this.m_btnOk.Text = "OK";
            this.m_btnOk.UseVisualStyleBackColor = false;
            this.m_btnOk.Click += new EventHandler(this.OnBtnOkClick);
            this.m_btnCancel.CausesValidation = false;
            this.m_btnCancel.DialogResult = DialogResult.Cancel;
            this.m_btnCancel.Dock = DockStyle.Bottom;
            this.m_btnCancel.ImeMode = ImeMode.NoControl;
            this.m_btnCancel.Location = new System.Drawing.Point(517, 20);
            this.m_btnCancel.Margin = new Padding(0);
            this.m_btnCancel.Name = "m_btnCancel";
            this.m_btnCancel.Size = new System.Drawing.Size(75, 23);
            this.m_btnCancel.TabIndex = 0;
            this.m_btnCancel.Text = "Cancel";
            this.m_btnCancel.UseVisualStyleBackColor = false;
            this.m_gridLoggerOptions.BackgroundColor = System.Drawing.Color.FromArgb(225, 225, 225);
            this.m_gridLoggerOptions.ColumnHeadersHeightSizeMode = DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_gridLoggerOptions.Columns.AddRange(this.m_colName, this.m_colLogFile, this.m_colBrowse, this.m_colLogLevel);
            this.m_gridLoggerOptions.Dock = DockStyle.Fill;
            this.m_gridLoggerOptions.GridColor = System.Drawing.Color.FromArgb(180, 180, 180);
            this.m_gridLoggerOptions.Location = new System.Drawing.Point(3, 3);
            this.m_gridLoggerOptions.Name = "m_gridLoggerOptions";
            this.m_gridLoggerOptions.Size = new System.Drawing.Size(596, 372);
            this.m_gridLoggerOptions.TabIndex = 1;
            this.m_gridLoggerOptions.CellEndEdit += new DataGridViewCellEventHandler(this.OnGridLoggerOptionsCellEndEdit);
            this.m_gridLoggerOptions.EditingControlShowing += new DataGridViewEditingControlShowingEventHandler(this.OnGridLoggerOptionsEditingControlShowing);
            this.m_gridLoggerOptions.CellContentClick += new DataGridViewCellEventHandler(this.OnGridLoggerOptionsCellContentClick);
            this.m_colName.HeaderText = "Logger name";
            this.m_colName.Name = "m_colName";
            this.m_colLogFile.AutoSizeMode = DataGridViewAutoSizeColumnMode.Fill;
            this.m_colLogFile.HeaderText = "Log file";
            this.m_colLogFile.Name = "m_colLogFile";
            this.m_colBrowse.HeaderText = "";
            this.m_colBrowse.Name = "m_colBrowse";
            this.m_colBrowse.Text = "...";
            this.m_colBrowse.UseColumnTextForButtonValue = true;
            this.m_colBrowse.Width = 20;
            this.m_colLogLevel.HeaderText = "Log level";
            this.m_colLogLevel.Name = "m_colLogLevel";
            this.AutoScaleDimensions = new System.Drawing.SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(602, 431);
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "LoggersOptionDialog";
            this.Text = "Logger options";
            this.tableLayoutPanel1.ResumeLayout(false);
            this.tableLayoutPanel2.ResumeLayout(false);
            ((ISupportInitialize) this.m_gridLoggerOptions).EndInit();
            this.ResumeLayout(false);
        }

        private IContainer components;
        private TableLayoutPanel tableLayoutPanel1;
        /// <summary>
        /// Columns are added in the order name, file, browse button, level.
        /// </summary>
        private NDataGridView m_gridLoggerOptions;
        private TableLayoutPanel tableLayoutPanel2;
        private NButton m_btnOk;
        private NButton m_btnCancel;

        private DataGridViewTextBoxColumn m_colName;
        private DataGridViewTextBoxColumn m_colLogFile;
        private DataGridViewButtonColumn m_colBrowse;
        private DataGridViewComboBoxColumn m_colLogLevel;
    }
}
