/*
 * Shows a set of logger preferences in an editable grid (name, log file, level) and writes the
 * edited rows back into that same set when OK is pressed. The preferences constructor stores the
 * set; OnLoad then fills the level combo and builds a DataTable from the set. OnOkClick clears the
 * set and rebuilds it from the table, dropping rows whose name fails the naming check. Cancel has
 * no handler, so the set is changed only through OK.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Windows.Forms;

using DevExpress.XtraBars;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

using ch.AlraBex.Lantaria.Localization;
using ch.AlraBex.Lantaria.Settings;
using ch.AlraBex.Lantaria.Winform.Properties;

namespace ch.AlraBex.Lantaria.Forms.Options
{
    using Resources = ch.AlraBex.Lantaria.Winform.Properties.Resources;
    public class LoggersOptionDialog : LantariaDialogBox
    {
        /// <summary>
        /// The caller's set, edited in place: OnOkClick clears it and refills it, so the caller
        /// sees the result without any copy being returned.
        /// </summary>
        private readonly LoggerPreferencesSet _loggerPreferences;

        public LoggersOptionDialog()
        {
            InitializeComponent();
            // Wired here rather than in the designer code; the ellipsis button of the log-file
            // cell opens the save dialog.
            m_repositoryItemButtonEdit.ButtonClick += OnLogFileClick;
            m_fileBrowser.Filter = Resources.LogFileFilter;
            // Known logger names are offered as suggestions in the name cell; typed names are
            // still accepted and only checked by the regex on OK.
            m_repositoryItemMRUEdit.Items.AddRange(LoggerProvider.ExistingLoggerNames.Cast<object>().ToArray());
            // An empty level cell displays "Off", which matches what SafeConvertToLoggingLevel
            // saves for DBNull.
            m_repositoryItemComboBox.NullText = LoggingLevel.Off.ToString();
            // Runs again after this() with the set assigned, so Delete is enabled when the set
            // already holds at least one entry.
            InitializeControlsState();
        }

        public LoggersOptionDialog(LoggerPreferencesSet loggerPreferences) : this()
        {
            if (loggerPreferences == null)
            {
                throw new ArgumentNullException("loggerPreferences");
            }
            _loggerPreferences = loggerPreferences;
            InitializeControlsState();
        }

        protected override void OnLoad(EventArgs e)
        {
            base.OnLoad(e);
            SetColumnsTemplate();
            FillGrid();
        }

        protected override void OnFormLoaded()
        {
            m_gridLoggerOptions.Focus();
        }

        private void OnAddClick(object sender, EventArgs e)
        {
            AddNewRow();
        }

        private void AddNewRow()
        {
            m_gridViewLoggerOptions.AddNewRow();
            // Opens the in-place editor on the focused cell of the new row, so typing starts right
            // away.
            m_gridViewLoggerOptions.ShowEditor();
        }

        private void OnDeleteClick(object sender, EventArgs e)
        {
            m_gridViewLoggerOptions.DeleteSelectedRows();
        }

        private void OnKeyDown(object sender, KeyEventArgs e)
        {
            // Insert and Delete mirror the Add and Delete buttons; Handled stops the grid from
            // also acting on the key.
            if (e.KeyCode == Keys.Insert)
            {
                AddNewRow();
                e.Handled = true;
            }
            else if (e.KeyCode == Keys.Delete)
            {
                m_gridViewLoggerOptions.DeleteSelectedRows();
                e.Handled = true;
            }
        }

        private void OnLogFileClick(object sender, ButtonPressedEventArgs e)
        {
            var editor = (ButtonEdit)sender;
            var logFileValue = editor.Text;
            // Cleared first so an earlier choice never leaks into this cell; the dialog starts
            // empty unless the current text names a file in an existing directory.
            m_fileBrowser.FileName = null;
            try
            {
                // The FileInfo constructor throws on malformed text, which the catches below
                // absorb.
                var file = new FileInfo(logFileValue);
                if (file.Directory != null && file.Directory.Exists)
                {
                    m_fileBrowser.FileName = file.FullName;
                }
            }
            catch (ArgumentException)
            {
                // If file name is not correct, selected file will be empty
            }
            catch (PathTooLongException)
            {
                // If file path is too long, selected file will be empty
            }
            catch (NotSupportedException)
            {
                // If file path contains semi-colon, selected file will be empty
            }

            if (LantariaMessageBox.ShowDialogCentered(ParentForm, m_fileBrowser) == DialogResult.OK)
            {
                // The chosen path goes into the cell editor, and from there into the bound row.
                editor.Text = m_fileBrowser.FileName;
            }
        }

        private void OnOkClick(object sender, EventArgs e)
        {
            // The set is rebuilt from scratch, so rows deleted in the grid vanish from it.
            _loggerPreferences.Preferences.Clear();
            var source = m_gridLoggerOptions.DataSource as DataTable;
            if (source != null)
            {
                // Removes rows marked Deleted from Rows; without this the loop would index deleted
                // rows and throw.
                source.AcceptChanges();
                foreach (DataRow row in source.Rows)
                {
                    var loggerName = SafeConvertToString(row["m_colName"]);
                    var fileName = SafeConvertToString(row["m_colLogFile"]);
                    // An empty level cell becomes Off; any other text is parsed as a LoggingLevel
                    // name.
                    var loggingLevel = SafeConvertToLoggingLevel(row["m_colLogLevel"]);

                    // Check naming convention
                    if (IsLoggerNameToAddValid(loggerName))
                    {
                        var loggerPreferences = new LoggerPreferences(loggerName, loggingLevel, fileName);
                        _loggerPreferences.Preferences.Add(loggerPreferences);
                    }
                }
            }

            Close();
        }

        private void OnGridViewLoggerOptionsSelectionChanged(object sender, FocusedRowChangedEventArgs e)
        {
            // Tied to FocusedRowChanged; Delete is enabled while at least one row is selected.
            m_simpleButtonDelete.Enabled = ((ColumnView)m_gridLoggerOptions.MainView).SelectedRowsCount > 0;
        }

        private void InitializeControlsState()
        {
            m_simpleButtonDelete.Enabled = _loggerPreferences != null && (_loggerPreferences.Preferences != null &&
                                           _loggerPreferences.Preferences.Count > 0);
        }

        private void SetColumnsTemplate()
        {
            // Lists every LoggingLevel name, the same text Enum.Parse accepts in OnOkClick; the
            // combo disallows free typing.
            m_repositoryItemComboBox.Items.AddRange(Enum.GetNames(typeof(LoggingLevel)).Cast<object>().ToArray());
        }

        private void FillGrid()
        {
            var table = new DataTable();
            // These column names must match the FieldName of the grid columns and the keys read in
            // OnOkClick.
            table.Columns.Add(new DataColumn("m_colName", typeof(string)));
            table.Columns.Add(new DataColumn("m_colLogFile", typeof(string)));
            table.Columns.Add(new DataColumn("m_colLogLevel", typeof(string)));
            foreach (var loggerPreferences in _loggerPreferences.Preferences)
            {
                var row = table.NewRow();
                row["m_colName"] = loggerPreferences.Name;
                row["m_colLogFile"] = loggerPreferences.FileName;
                row["m_colLogLevel"] = loggerPreferences.Level;
                table.Rows.Add(row);
            }

            // Loaded rows start Unchanged, so a row deleted in the grid stays in Rows as Deleted
            // until OnOkClick accepts changes.
            table.AcceptChanges();
            m_gridLoggerOptions.DataSource = table;
        }

        /// <summary>
        /// Accepts the empty string or letters, digits and dots only: "App.Core" and "" pass, "App
        /// Core" fails and is silently skipped.
        /// </summary>
        private static bool IsLoggerNameToAddValid(string loggerName)
        {
            // Check naming convention
            return Regex.IsMatch(loggerName, @"^(^$)|^[0-9a-zA-Z\.]+$");
        }

        /// <summary>
        /// Maps null and DBNull to "" so the regex and the LoggerPreferences constructor receive no
        /// null.
        /// </summary>
        private static string SafeConvertToString(object obj)
        {
            if (obj == null || obj is DBNull)
            {
                return string.Empty;
            }

            return obj.ToString();
        }

        private static LoggingLevel SafeConvertToLoggingLevel(object obj)
        {
            if (obj == null || obj is DBNull)
            {
                return LoggingLevel.Off;
            }

            // Throws if the text is not a LoggingLevel name.
            return (LoggingLevel)Enum.Parse(typeof(LoggingLevel), obj.ToString());
        }

        #region Disposable members

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }
        /// <summary>
        /// The three grid columns use FieldName values equal to the DataTable column names;
        /// AllowAddRows and AllowDeleteRows are off, so rows change only through the handlers
        /// above.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_groupControlLoggers = new DevExpress.XtraEditors.GroupControl();
            this.m_tableLayoutPanelLoggers = new System.Windows.Forms.TableLayoutPanel();
            this.m_gridLoggerOptions = new DevExpress.XtraGrid.GridControl();
            this.m_gridViewLoggerOptions = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_colName = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemMRUEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMRUEdit();
            this.m_colLogFile = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemButtonEdit = new DevExpress.XtraEditors.Repository.RepositoryItemButtonEdit();
            this.m_colLogLevel = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemComboBox();
            this.m_tableLayoutPanelLoggersBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutPanelBottom = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_fileBrowser = new System.Windows.Forms.SaveFileDialog();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlLoggers)).BeginInit();
            this.m_groupControlLoggers.SuspendLayout();
            this.m_tableLayoutPanelLoggers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridLoggerOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewLoggerOptions)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMRUEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonEdit)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).BeginInit();
            this.m_tableLayoutPanelLoggersBottom.SuspendLayout();
            this.m_tableLayoutPanelBottom.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 1;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_groupControlLoggers, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_tableLayoutPanelBottom, 0, 1);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(10, 10);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 2;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(564, 372);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_groupControlLoggers
            // 
            this.m_groupControlLoggers.Controls.Add(this.m_tableLayoutPanelLoggers);
            this.m_groupControlLoggers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_groupControlLoggers.Location = new System.Drawing.Point(0, 0);
            this.m_groupControlLoggers.Margin = new System.Windows.Forms.Padding(0);
            this.m_groupControlLoggers.Name = "m_groupControlLoggers";
            this.m_groupControlLoggers.Size = new System.Drawing.Size(564, 336);
            this.m_groupControlLoggers.TabIndex = 2;
            this.m_groupControlLoggers.Text = "Logger Provider";
            // 
            // m_tableLayoutPanelLoggers
            // 
            this.m_tableLayoutPanelLoggers.ColumnCount = 1;
            this.m_tableLayoutPanelLoggers.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLoggers.Controls.Add(this.m_gridLoggerOptions, 0, 0);
            this.m_tableLayoutPanelLoggers.Controls.Add(this.m_tableLayoutPanelLoggersBottom, 0, 1);
            this.m_tableLayoutPanelLoggers.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelLoggers.Location = new System.Drawing.Point(2, 21);
            this.m_tableLayoutPanelLoggers.Name = "m_tableLayoutPanelLoggers";
            this.m_tableLayoutPanelLoggers.RowCount = 2;
            this.m_tableLayoutPanelLoggers.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLoggers.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelLoggers.Size = new System.Drawing.Size(560, 313);
            this.m_tableLayoutPanelLoggers.TabIndex = 2;
            // 
            // m_gridLoggerOptions
            // 
            this.m_gridLoggerOptions.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridLoggerOptions.Location = new System.Drawing.Point(3, 3);
            this.m_gridLoggerOptions.MainView = this.m_gridViewLoggerOptions;
            this.m_gridLoggerOptions.Name = "m_gridLoggerOptions";
            this.m_gridLoggerOptions.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemButtonEdit,
            this.m_repositoryItemComboBox,
            this.m_repositoryItemMRUEdit});
            this.m_gridLoggerOptions.Size = new System.Drawing.Size(554, 267);
            this.m_gridLoggerOptions.TabIndex = 1;
            this.m_gridLoggerOptions.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewLoggerOptions});
            this.m_gridLoggerOptions.KeyDown += new System.Windows.Forms.KeyEventHandler(this.OnKeyDown);
            // 
            // m_gridViewLoggerOptions
            // 
            this.m_gridViewLoggerOptions.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_colName,
            this.m_colLogFile,
            this.m_colLogLevel});
            this.m_gridViewLoggerOptions.GridControl = this.m_gridLoggerOptions;
            this.m_gridViewLoggerOptions.Name = "m_gridViewLoggerOptions";
            this.m_gridViewLoggerOptions.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewLoggerOptions.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewLoggerOptions.OptionsView.ShowGroupPanel = false;
            this.m_gridViewLoggerOptions.OptionsView.ShowIndicator = false;
            this.m_gridViewLoggerOptions.FocusedRowChanged += new DevExpress.XtraGrid.Views.Base.FocusedRowChangedEventHandler(this.OnGridViewLoggerOptionsSelectionChanged);
            // 
            // m_colName
            // 
            this.m_colName.Caption = "Logger name";
            this.m_colName.ColumnEdit = this.m_repositoryItemMRUEdit;
            this.m_colName.FieldName = "m_colName";
            this.m_colName.Name = "m_colName";
            this.m_colName.Visible = true;
            this.m_colName.VisibleIndex = 0;
            this.m_colName.Width = 100;
            // 
            // m_repositoryItemMRUEdit
            // 
            this.m_repositoryItemMRUEdit.AllowRemoveMRUItems = false;
            this.m_repositoryItemMRUEdit.AutoHeight = false;
            this.m_repositoryItemMRUEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemMRUEdit.Name = "m_repositoryItemMRUEdit";
            this.m_repositoryItemMRUEdit.ValidateOnEnterKey = false;
            // 
            // m_colLogFile
            // 
            this.m_colLogFile.Caption = "Log file";
            this.m_colLogFile.ColumnEdit = this.m_repositoryItemButtonEdit;
            this.m_colLogFile.FieldName = "m_colLogFile";
            this.m_colLogFile.Name = "m_colLogFile";
            this.m_colLogFile.Visible = true;
            this.m_colLogFile.VisibleIndex = 1;
            this.m_colLogFile.Width = 228;
            // 
            // m_repositoryItemButtonEdit
            // 
            this.m_repositoryItemButtonEdit.AutoHeight = false;
            this.m_repositoryItemButtonEdit.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_repositoryItemButtonEdit.Name = "m_repositoryItemButtonEdit";
            // 
            // m_colLogLevel
            // 
            this.m_colLogLevel.Caption = "Control level";
            this.m_colLogLevel.ColumnEdit = this.m_repositoryItemComboBox;
            this.m_colLogLevel.FieldName = "m_colLogLevel";
            this.m_colLogLevel.Name = "m_colLogLevel";
            this.m_colLogLevel.Visible = true;
            this.m_colLogLevel.VisibleIndex = 2;
            this.m_colLogLevel.Width = 100;
            // 
            // m_repositoryItemComboBox
            // 
            this.m_repositoryItemComboBox.AutoHeight = false;
            this.m_repositoryItemComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemComboBox.Name = "m_repositoryItemComboBox";
            this.m_repositoryItemComboBox.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            // 
            // m_tableLayoutPanelLoggersBottom
            // 
            this.m_tableLayoutPanelLoggersBottom.ColumnCount = 3;
            this.m_tableLayoutPanelLoggersBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLoggersBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelLoggersBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelLoggersBottom.Controls.Add(this.m_simpleButtonAdd, 1, 0);
            this.m_tableLayoutPanelLoggersBottom.Controls.Add(this.m_simpleButtonDelete, 2, 0);
            this.m_tableLayoutPanelLoggersBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelLoggersBottom.Location = new System.Drawing.Point(0, 273);
            this.m_tableLayoutPanelLoggersBottom.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelLoggersBottom.Name = "m_tableLayoutPanelLoggersBottom";
            this.m_tableLayoutPanelLoggersBottom.RowCount = 1;
            this.m_tableLayoutPanelLoggersBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelLoggersBottom.Size = new System.Drawing.Size(560, 40);
            this.m_tableLayoutPanelLoggersBottom.TabIndex = 3;
            // 
            // m_simpleButtonAdd
            // 
            this.m_simpleButtonAdd.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_simpleButtonAdd.Location = new System.Drawing.Point(401, 8);
            this.m_simpleButtonAdd.Name = "m_simpleButtonAdd";
            this.m_simpleButtonAdd.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonAdd.TabIndex = 3;
            this.m_simpleButtonAdd.Text = "Add";
            this.m_simpleButtonAdd.Click += new System.EventHandler(this.OnAddClick);
            // 
            // m_simpleButtonDelete
            // 
            this.m_simpleButtonDelete.Anchor = System.Windows.Forms.AnchorStyles.None;
            this.m_simpleButtonDelete.Location = new System.Drawing.Point(482, 8);
            this.m_simpleButtonDelete.Name = "m_simpleButtonDelete";
            this.m_simpleButtonDelete.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonDelete.TabIndex = 4;
            this.m_simpleButtonDelete.Text = "Delete";
            this.m_simpleButtonDelete.Click += new System.EventHandler(this.OnDeleteClick);
            // 
            // m_tableLayoutPanelBottom
            // 
            this.m_tableLayoutPanelBottom.ColumnCount = 3;
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBottom.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_simpleButtonOK, 1, 0);
            this.m_tableLayoutPanelBottom.Controls.Add(this.m_simpleButtonCancel, 2, 0);
            this.m_tableLayoutPanelBottom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelBottom.Location = new System.Drawing.Point(3, 339);
            this.m_tableLayoutPanelBottom.Name = "m_tableLayoutPanelBottom";
            this.m_tableLayoutPanelBottom.RowCount = 1;
            this.m_tableLayoutPanelBottom.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelBottom.Size = new System.Drawing.Size(558, 30);
            this.m_tableLayoutPanelBottom.TabIndex = 0;
            // 
            // m_simpleButtonOK
            // 
            this.m_simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonOK.Location = new System.Drawing.Point(399, 3);
            this.m_simpleButtonOK.Name = "m_simpleButtonOK";
            this.m_simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonOK.TabIndex = 1;
            this.m_simpleButtonOK.Text = "OK";
            this.m_simpleButtonOK.Click += new System.EventHandler(this.OnOkClick);
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_simpleButtonCancel.Location = new System.Drawing.Point(480, 3);
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            this.m_simpleButtonCancel.TabIndex = 0;
            this.m_simpleButtonCancel.Text = "Cancel";
            // 
            // LoggersOptionDialog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.m_simpleButtonCancel;
            this.ClientSize = new System.Drawing.Size(584, 392);
            this.Controls.Add(this.m_tableLayoutPanel);
            this.MinimumSize = new System.Drawing.Size(300, 250);
            this.Name = "LoggersOptionDialog";
            this.Padding = new System.Windows.Forms.Padding(10);
            this.Text = "Options";
            this.m_tableLayoutPanel.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_groupControlLoggers)).EndInit();
            this.m_groupControlLoggers.ResumeLayout(false);
            this.m_tableLayoutPanelLoggers.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridLoggerOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewLoggerOptions)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMRUEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemButtonEdit)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemComboBox)).EndInit();
            this.m_tableLayoutPanelLoggersBottom.ResumeLayout(false);
            this.m_tableLayoutPanelBottom.ResumeLayout(false);
            this.ResumeLayout(false);

        }
        #endregion

        private IContainer components;

        private TableLayoutPanel m_tableLayoutPanel;
        private TableLayoutPanel m_tableLayoutPanelBottom;
        private SimpleButton m_simpleButtonCancel;
        private SimpleButton m_simpleButtonOK;
        private DevExpress.XtraGrid.GridControl m_gridLoggerOptions;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewLoggerOptions;
        private GridColumn m_colName;
        private GridColumn m_colLogFile;
        private GridColumn m_colLogLevel;
        private RepositoryItemButtonEdit m_repositoryItemButtonEdit;
        private RepositoryItemComboBox m_repositoryItemComboBox;
        /// <summary>
        /// A save dialog, so a log file that does not exist yet can still be chosen.
        /// </summary>
        private SaveFileDialog m_fileBrowser;
        private DevExpress.XtraEditors.GroupControl m_groupControlLoggers;
        private TableLayoutPanel m_tableLayoutPanelLoggers;
        private TableLayoutPanel m_tableLayoutPanelLoggersBottom;
        private SimpleButton m_simpleButtonDelete;
        private SimpleButton m_simpleButtonAdd;
        private RepositoryItemMRUEdit m_repositoryItemMRUEdit;
    }
}
