/*
 * Wizard pane that shows the action's logger preferences as grid rows of name, log file and level,
 * and turns the rows back into preferences on Finish. OnSelected sets up the level column and
 * fills the grid from the action's settings. While the user edits, a browse button opens a
 * save-file dialog, the name editor suggests known logger names, and a row left without a level
 * gets Off. Finish clears the action's Preferences and adds back each named row whose name passes
 * the character check and that has a level.
 */
using ch.AlraBex.Lantaria.Settings;

using System;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using Nevron.UI.WinForm.Controls;
using ch.AlraBex.Lantaria.Client.SystemManager;

namespace ch.AlraBex.Lantaria.Client.SystemManager.Standard.Actions.ServerConfigureTechnicalLogFiles
{
    internal class ServerConfigureTechnicalLogFilesAdvancedPane : WizardContentPaneBaseOld
    {
        #region Private Fields

        /// <summary>
        /// Cells are looked up by these strings, so they must match the column Name values set in
        /// InitializeComponent.
        /// </summary>
        private const string NAME_COLUMN_NAME = "m_colName";
        private const string FILE_COLUMN_NAME = "m_colLogFile";
        private const string BROWSE_COLUMN_NAME = "m_colBrowse";
        private const string LEVEL_COLUMN_NAME = "m_colLogLevel";

        private readonly ConfigureTechnicalLogFilesAction m_action;
        private readonly SaveFileDialog m_saveFileDialog;
        private IContainer components;

        #endregion Private Fields

        #region Private Constructors

        /// <summary>
        /// The public constructor chains here, so the grid exists before the action and dialog are
        /// stored.
        /// </summary>
        private ServerConfigureTechnicalLogFilesAdvancedPane()
            : base(
                ServerConfigureTechnicalLogFilesResources.AdvancedPaneShortDescription,
                ServerConfigureTechnicalLogFilesResources.AdvancedPaneLongDescription)
        {
            InitializeComponent();
        }

        #endregion Private Constructors

        #region Public Constructors

        public ServerConfigureTechnicalLogFilesAdvancedPane(ConfigureTechnicalLogFilesAction action)
            : this()
        {
            m_action = action;
            // One dialog is reused for every browse click, so its filter is set only once.
            m_saveFileDialog = new SaveFileDialog { Filter = ServerConfigureTechnicalLogFilesResources.LogFileFilter };
        }

        #endregion Public Constructors

        #region Public Methods

        public override void Finish()
        {
            // Clearing first makes the list match the grid exactly, so rows deleted in the grid
            // disappear from the settings.
            m_action.TechnicalLogSettings.LoggerPreferences.Preferences.Clear();

            // Execute changes
            for (int i = 0; i < m_gridLoggerOptions.Rows.Count; i++)
            {
                // Skips the placeholder new row and rows whose name is empty.
                if (!m_gridLoggerOptions.Rows[i].IsNewRow && !string.IsNullOrEmpty(
                                                              (string)m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME]
                                                                  .Value))
                {
                    var loggerName = (string)m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME].Value;
                    var logFileName = m_gridLoggerOptions.Rows[i].Cells[FILE_COLUMN_NAME].Value as string ?? string.Empty;

                    // Names containing / \ < > * ? | : tab or newline fail the check, and their
                    // rows are dropped without notice; for example "a:b" is not added.
                    if (IsLoggerNameToAddValid(loggerName) || loggerName == string.Empty)
                    {
                        // A row without a level is skipped; OnGridLoggerOptionsCellEndEdit
                        // normally fills in Off once a cell is edited.
                        if (m_gridLoggerOptions.Rows[i].Cells[LEVEL_COLUMN_NAME].Value != null)
                        {
                            m_action.TechnicalLogSettings.LoggerPreferences.Preferences.Add(
                                new LoggerPreferences(
                                    m_gridLoggerOptions.Rows[i].Cells[NAME_COLUMN_NAME].Value.ToString(),
                                    (LoggingLevel)m_gridLoggerOptions.Rows[i].Cells[LEVEL_COLUMN_NAME].Value,
                                    logFileName));
                        }
                    }
                }
            }
        }

        public override void OnSelected()
        {
            SetColumnsTemplate();
            FillGrid();
        }

        #endregion Public Methods

        #region Private Methods

        private void SetColumnsTemplate()
        {
            // The combo column offers every LoggingLevel value and draws no drop-down button until
            // the cell is edited.
            if (m_gridLoggerOptions.Columns[LEVEL_COLUMN_NAME] is DataGridViewComboBoxColumn comboBox)
            {
                comboBox.ValueType = typeof(LoggingLevel);
                comboBox.DataSource = Enum.GetValues(typeof(LoggingLevel));
                comboBox.DisplayStyle = DataGridViewComboBoxDisplayStyle.Nothing;
            }

            // The browse button is shown only when the server's host is the local machine.
            m_gridLoggerOptions.Columns[BROWSE_COLUMN_NAME].Visible = m_action.ServerNode.Host.Host.IsLocalHost;
        }

        private void FillGrid()
        {
            // Fills only while the grid holds just the new-row placeholder, so selecting the pane
            // again neither duplicates rows nor discards the user's edits.
            if (m_gridLoggerOptions.Rows.Count == 1)
            {
                foreach (var item in m_action.TechnicalLogSettings.LoggerPreferences.Preferences)
                {
                    var rowIdx = m_gridLoggerOptions.Rows.Add();
                    m_gridLoggerOptions.Rows[rowIdx].Cells["m_colName"].Value = item.Name;
                    m_gridLoggerOptions.Rows[rowIdx].Cells["m_colLogFile"].Value = item.FileName;
                    m_gridLoggerOptions.Rows[rowIdx].Cells["m_colLogLevel"].Value = item.Level;
                }
            }
        }

        private void OnGridLoggerOptionsCellContentClick(object sender, DataGridViewCellEventArgs e)
        {
            // Reacts only to button clicks in the browse column of a real row; header clicks
            // arrive with RowIndex -1.
            if (e.RowIndex >= 0 && e.RowIndex < m_gridLoggerOptions.Rows.Count &&
                e.ColumnIndex == m_gridLoggerOptions.Columns[BROWSE_COLUMN_NAME].Index &&
                m_gridLoggerOptions.Rows[e.RowIndex].Cells[e.ColumnIndex] is DataGridViewButtonCell)
            {
                // Reset so that a missing or unparsable path opens the dialog without a preset
                // file name.
                m_saveFileDialog.FileName = null;

                try
                {
                    // An empty or null cell makes FileInfo throw an ArgumentException
                    // (ArgumentNullException for null), which is caught below.
                    FileInfo fi = new FileInfo(m_gridLoggerOptions.Rows[e.RowIndex].Cells["m_colLogFile"].Value as string);
                    // For a local host the path is preset only if its directory exists. For a
                    // remote host it is always preset, because a local existence check says
                    // nothing about the server.
                    if (m_action.ServerNode.Host.Host.IsLocalHost && fi.Directory.Exists ||
                        !m_action.ServerNode.Host.Host.IsLocalHost)
                    {
                        m_saveFileDialog.FileName = fi.FullName;
                    }
                }
                catch (ArgumentException)
                {
                    // Then keep file name as is
                }
                catch (PathTooLongException)
                {
                    // Then keep file name as is
                }
                catch (NotSupportedException)
                {
                    // Then keep file name as is
                }

                // Open dialog
                if (m_saveFileDialog.ShowDialog() == DialogResult.OK)
                {
                    // Only OK writes the chosen path; Cancel leaves the cell as it was.
                    m_gridLoggerOptions.Rows[e.RowIndex].Cells["m_colLogFile"].Value = m_saveFileDialog.FileName;
                }
            }
        }

        private void OnGridLoggerOptionsEditingControlShowing(
            object sender,
            DataGridViewEditingControlShowingEventArgs e)
        {
            // Suggestions are attached only to the logger name editor. A fresh collection is built
            // each time, so the list reflects the current ExistingLoggerNames.
            if (m_gridLoggerOptions.Columns["m_colName"] != null &&
                m_gridLoggerOptions.CurrentCell.ColumnIndex == m_gridLoggerOptions.Columns["m_colName"].Index)
            {
                if (e.Control is TextBox tb)
                {
                    tb.AutoCompleteMode = AutoCompleteMode.Suggest;
                    tb.AutoCompleteSource = AutoCompleteSource.CustomSource;
                    tb.AutoCompleteCustomSource = new AutoCompleteStringCollection();
                    tb.AutoCompleteCustomSource.AddRange(LoggerProvider.ExistingLoggerNames.ToArray());
                }
            }
        }

        private void OnGridLoggerOptionsCellEndEdit(object sender, DataGridViewCellEventArgs e)
        {
            // Ensures an edited row has a level, defaulting to Off, so that Finish does not skip
            // it.
            if (e.RowIndex != -1 && m_gridLoggerOptions.Rows[e.RowIndex].Cells["m_colLogLevel"].Value == null)
            {
                m_gridLoggerOptions.Rows[e.RowIndex].Cells["m_colLogLevel"].Value = LoggingLevel.Off;
            }
        }

        #endregion Private Methods

        private static bool IsLoggerNameToAddValid(string fileName)
        {
            // The pattern matches the empty string and any text free of the listed characters.
            return Regex.IsMatch(fileName, @"^[^/\\<>*\?\|:\t\n]*$");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }

            base.Dispose(disposing);
        }

        /// <summary>
        /// The column Name values set here are the keys used by the constants and the handlers, and
        /// the three grid event handlers are wired here.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_colLogFile = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_gridLoggerOptions = new Nevron.UI.WinForm.Controls.NDataGridView();
            this.m_colName = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.m_colBrowse = new System.Windows.Forms.DataGridViewButtonColumn();
            this.m_colLogLevel = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.tableLayoutPanel1 = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridLoggerOptions)).BeginInit();
            this.tableLayoutPanel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_colLogFile
            // 
            this.m_colLogFile.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.m_colLogFile.HeaderText = "LogFile";
            this.m_colLogFile.Name = "m_colLogFile";
            // 
            // m_gridLoggerOptions
            // 
            this.m_gridLoggerOptions.BackgroundColor = System.Drawing.Color.FromArgb(((byte)(225)), ((byte)(225)), ((byte)(225)));
            this.m_gridLoggerOptions.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.m_gridLoggerOptions.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.m_colName,
            this.m_colLogFile,
            this.m_colBrowse,
            this.m_colLogLevel});
            this.m_gridLoggerOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridLoggerOptions.GridColor = System.Drawing.Color.FromArgb(((byte)(180)), ((byte)(180)), ((byte)(180)));
            this.m_gridLoggerOptions.Location = new System.Drawing.Point(3, 3);
            this.m_gridLoggerOptions.Name = "m_gridLoggerOptions";
            this.m_gridLoggerOptions.Size = new System.Drawing.Size(536, 297);
            this.m_gridLoggerOptions.TabIndex = 1;
            this.m_gridLoggerOptions.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridLoggerOptionsCellEndEdit);
            this.m_gridLoggerOptions.EditingControlShowing += new System.Windows.Forms.DataGridViewEditingControlShowingEventHandler(this.OnGridLoggerOptionsEditingControlShowing);
            this.m_gridLoggerOptions.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.OnGridLoggerOptionsCellContentClick);
            // 
            // m_colName
            // 
            this.m_colName.HeaderText = "Logger";
            this.m_colName.Name = "m_colName";
            // 
            // m_colBrowse
            // 
            this.m_colBrowse.HeaderText = "";
            this.m_colBrowse.Name = "m_colBrowse";
            this.m_colBrowse.Text = "...";
            this.m_colBrowse.UseColumnTextForButtonValue = true;
            this.m_colBrowse.Width = 20;
            // 
            // m_colLogLevel
            // 
            this.m_colLogLevel.HeaderText = "Log Level";
            this.m_colLogLevel.Name = "m_colLogLevel";
            // 
            // tableLayoutPanel1
            // 
            this.tableLayoutPanel1.ColumnCount = 1;
            this.tableLayoutPanel1.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.Add(this.m_gridLoggerOptions, 0, 0);
            this.tableLayoutPanel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.tableLayoutPanel1.Location = new System.Drawing.Point(0, 0);
            this.tableLayoutPanel1.Name = "tableLayoutPanel1";
            this.tableLayoutPanel1.RowCount = 1;
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.tableLayoutPanel1.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.tableLayoutPanel1.Size = new System.Drawing.Size(542, 303);
            this.tableLayoutPanel1.TabIndex = 2;
            // 
            // ServerConfigureTechnicalLogFilesAdvancedPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.tableLayoutPanel1);
            this.Name = "ServerConfigureTechnicalLogFilesAdvancedPane";
            ((System.ComponentModel.ISupportInitialize)(this.m_gridLoggerOptions)).EndInit();
            this.tableLayoutPanel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        private DataGridViewTextBoxColumn m_colLogFile;
        private NDataGridView m_gridLoggerOptions;
        private DataGridViewTextBoxColumn m_colName;
        private DataGridViewButtonColumn m_colBrowse;
        private DataGridViewComboBoxColumn m_colLogLevel;
        private TableLayoutPanel tableLayoutPanel1;
    }
}
