/*
 * Shows a dialog that lists the mimic configurations stored in a mimic project archive and lets
 * the user check which ones to import. The constructor builds the controls and then calls
 * TryPopulate, which opens the archive through TryOpenProjectFile and binds the configurations to
 * a grid. If opening fails, the file is marked invalid and Ok is disabled. Ok is also disabled
 * when there are no rows or no selection. The empty-grid painter shows a message explaining why
 * the grid is empty, and the mouse handlers make clicks toggle rows instead of replacing the
 * selection.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Client.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Core;
using ch.AlraBex.Lantaria.Client.Mimic.Properties;
using ch.AlraBex.Lantaria.Client.Winform;
using ch.AlraBex.Lantaria.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;
using Rebex.IO.Compression;

namespace ch.AlraBex.Lantaria.Client.Mimic
{
    public class ImportMimicPagesForm : LantariaForm
    {
        private readonly string _mimicProjectFilename;
        private readonly BindingList<MimicConfiguration> _mimicConfigurations;
        /// <summary>
        /// Set once in the constructor and read by the empty-grid painter to choose between the
        /// invalid-file text and the no-pages text.
        /// </summary>
        private readonly bool _invalidProjectFile;

        private IContainer components;
        private TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraGrid.GridControl m_gridControlMimicPages;
        private GridView m_gridViewMimicPages;
        private GridColumn m_gridColumnPageName;
        private TableLayoutPanel m_tableLayoutPanelButtons;
        private SimpleButton m_simpleButtonCancel;
        private SimpleButton m_simpleButtonOk;
        private LabelControl m_labelControlHelp;

        public IEnumerable<MimicConfiguration> SelectedMimicConfigurations { get; private set; }

        public bool IsProjectFileValid => !_invalidProjectFile;

        public ImportMimicPagesForm(string mimicProjectFilename)
        {
            _mimicProjectFilename = mimicProjectFilename ?? throw new ArgumentNullException("mimicProjectFilename");
            _mimicConfigurations = new BindingList<MimicConfiguration>();
            _invalidProjectFile = false;

            InitializeComponent();

            // Runs after InitializeComponent because populating writes to the grid and the Ok
            // button.
            if (!TryPopulate())
            {
                _invalidProjectFile = true;
                m_simpleButtonOk.Enabled = false;
            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Copies the configurations into the binding list before the core project is disposed in
        /// finally, so the grid keeps its rows afterwards. Returns false only when the archive
        /// cannot be opened. A valid project with no configurations returns true but leaves Ok
        /// disabled. Exceptions thrown after opening are not caught here.
        /// </summary>
        private bool TryPopulate()
        {
            CoreProject coreProject = null;

            try
            {
                if (!TryOpenProjectFile(_mimicProjectFilename, out coreProject))
                {
                    return false;
                }

                _mimicConfigurations.Clear();
                foreach (var configuration in coreProject.MimicConfigurations)
                {
                    _mimicConfigurations.Add(configuration);
                }

                m_gridControlMimicPages.DataSource = _mimicConfigurations;
                m_gridControlMimicPages.RefreshDataSource();

                if (m_gridViewMimicPages.IsEmpty)
                {
                    m_simpleButtonOk.Enabled = false;
                }

                return true;
            }
            finally
            {
                coreProject?.Dispose();
            }
        }

        private void OnSimpleButtonOkClick(object sender, EventArgs e)
        {
            // The iterator is lazy, so the grid's selected rows are read when the caller
            // enumerates this property, not at click time.
            SelectedMimicConfigurations = GetSelectedMimicConfigurations();
            DialogResult = DialogResult.OK;
            Close();
        }

        private IEnumerable<MimicConfiguration> GetSelectedMimicConfigurations()
        {
            foreach (var selectedRow in m_gridViewMimicPages.GetSelectedRows())
            {
                yield return (MimicConfiguration)m_gridViewMimicPages.GetRow(selectedRow);
            }
        }

        private void OnSimpleButtonCancelClick(object sender, EventArgs e)
        {
            DialogResult = DialogResult.Cancel;
            Close();
        }

        /// <summary>
        /// Draws only when the view has no rows. The message is centred within the empty area in an
        /// 11-point font of the grid's font family.
        /// </summary>
        private void OnGridViewMimicPagesCustomDrawEmptyForeground(object sender, CustomDrawEventArgs e)
        {
            if (!m_gridViewMimicPages.IsEmpty)
            {
                return;
            }

            var emptyText = _invalidProjectFile
                ? Properties.Resources.InvalidProjectFile
                : Properties.Resources.MimicPageImport_NoPagesToImport;

            var stringFormat = new StringFormat
            {
                Alignment = StringAlignment.Center,
                LineAlignment = StringAlignment.Center
            };

            var emptyFont = new Font(e.Appearance.Font.FontFamily, 11.0f);

            e.Graphics.DrawString(emptyText, emptyFont, SystemBrushes.ControlDark,
                new RectangleF(e.Bounds.X, e.Bounds.Y, e.Bounds.Width, e.Bounds.Height), stringFormat);
        }

        private void OnGridViewMimicPagesSelectionChanged(object sender, DevExpress.Data.SelectionChangedEventArgs e)
        {
            // Keeps Ok enabled only while at least one row is checked.
            m_simpleButtonOk.Enabled = m_gridViewMimicPages.SelectedRowsCount > 0;
        }

        /// <summary>
        /// Any exception while opening, extracting or parsing yields false with coreProject left
        /// null. The archive and source stream are closed on both paths, while the extracted stream
        /// is disposed only on success.
        /// </summary>
        private static bool TryOpenProjectFile(string mimicProjectFilename, out CoreProject coreProject)
        {
            coreProject = null;
            ZipArchive archive = null;
            Stream sourceStream = null;
            try
            {
                archive = ProjectManager.OpenArchive(mimicProjectFilename, false, true, out sourceStream, out _);
                ProjectManager.ExtractCoreProjectFile(archive, out var coreProjectFile);
                coreProject = MimicCoreManager.CreateNewProjectFromStream(coreProjectFile);
                coreProjectFile.Dispose();
                return true;
            }
            catch (Exception)
            {
                return false;
            }
            finally
            {
                archive?.Close();
                sourceStream?.Close();
            }
        }

        private void OnGridViewMimicPagesMouseUp(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            KeepSelection(e, view);
        }

        private void OnGridViewMimicPagesMouseDown(object sender, MouseEventArgs e)
        {
            GridView view = sender as GridView;
            KeepSelection(e, view);
        }

        /// <summary>
        /// Takes a snapshot of the selection before the grid handles the click, then uses
        /// BeginInvoke to restore it after the grid's own handling has run. Clicks in the column
        /// whose field name is "m_gridColumnId" are left to the grid. For example, with rows 1 and
        /// 3 selected, clicking row 2 ends with {1,2,3}, while clicking row 3 re-selects 1 and 3
        /// and then unselects 3, leaving {1}.
        /// </summary>
        private void KeepSelection(MouseEventArgs e, GridView view)
        {
            var hitInfo = view.CalcHitInfo(e.Location);
            if (hitInfo.InRow && hitInfo.Column.FieldName != "m_gridColumnId")
            {
                int[] selectedRows = view.GetSelectedRows();
                var isSelected = view.IsRowSelected(hitInfo.RowHandle);

                BeginInvoke(new Action(() =>
                {
                    for (var i = 0; i < selectedRows.Length; i++)
                    {
                        view.SelectRow(selectedRows[i]);
                    }

                    // Unselects the clicked row if it was selected before the click; a row that
                    // was unselected stays selected by the grid's own click handling.
                    if (isSelected)
                    {
                        view.UnselectRow(hitInfo.RowHandle);
                    }
                }));
            }
        }

        /// <summary>
        /// Builds a three-row layout: the help label, the grid and the buttons. The grid uses
        /// checkbox multi-select with a header checkbox, and all of its event handlers are wired
        /// here. Ok starts disabled, so only a successful populate followed by a selection can
        /// enable it.
        /// </summary>
        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new TableLayoutPanel();
            m_gridControlMimicPages = new DevExpress.XtraGrid.GridControl();
            m_gridViewMimicPages = new GridView();
            m_gridColumnPageName = new GridColumn();
            m_tableLayoutPanelButtons = new TableLayoutPanel();
            m_simpleButtonCancel = new SimpleButton();
            m_simpleButtonOk = new SimpleButton();
            m_labelControlHelp = new LabelControl();
            m_tableLayoutPanelMain.SuspendLayout();
            ((ISupportInitialize)m_gridControlMimicPages).BeginInit();
            ((ISupportInitialize)m_gridViewMimicPages).BeginInit();
            m_tableLayoutPanelButtons.SuspendLayout();
            SuspendLayout();
            //
            // m_tableLayoutPanelMain
            //
            m_tableLayoutPanelMain.AutoSize = true;
            m_tableLayoutPanelMain.ColumnCount = 1;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.Controls.Add(m_gridControlMimicPages, 0, 1);
            m_tableLayoutPanelMain.Controls.Add(m_tableLayoutPanelButtons, 0, 2);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlHelp, 0, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new Point(0, 0);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 3;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.Size = new Size(391, 312);
            m_tableLayoutPanelMain.TabIndex = 1;
            //
            // m_gridControlMimicPages
            //
            m_gridControlMimicPages.Dock = DockStyle.Fill;
            m_gridControlMimicPages.Location = new Point(3, 33);
            m_gridControlMimicPages.MainView = m_gridViewMimicPages;
            m_gridControlMimicPages.Name = "m_gridControlMimicPages";
            m_gridControlMimicPages.Size = new Size(385, 236);
            m_gridControlMimicPages.TabIndex = 0;
            m_gridControlMimicPages.ViewCollection.AddRange(new BaseView[] { m_gridViewMimicPages });
            //
            // m_gridViewMimicPages
            //
            m_gridViewMimicPages.Columns.AddRange(new GridColumn[] { m_gridColumnPageName });
            m_gridViewMimicPages.GridControl = m_gridControlMimicPages;
            m_gridViewMimicPages.Name = "m_gridViewMimicPages";
            m_gridViewMimicPages.OptionsBehavior.Editable = false;
            m_gridViewMimicPages.OptionsFilter.AllowFilterEditor = false;
            m_gridViewMimicPages.OptionsMenu.EnableColumnMenu = false;
            m_gridViewMimicPages.OptionsMenu.EnableFooterMenu = false;
            m_gridViewMimicPages.OptionsMenu.EnableGroupPanelMenu = false;
            m_gridViewMimicPages.OptionsSelection.CheckBoxSelectorColumnWidth = 30;
            m_gridViewMimicPages.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_gridViewMimicPages.OptionsSelection.MultiSelect = true;
            m_gridViewMimicPages.OptionsSelection.MultiSelectMode = GridMultiSelectMode.CheckBoxRowSelect;
            m_gridViewMimicPages.OptionsSelection.ShowCheckBoxSelectorInColumnHeader = DevExpress.Utils.DefaultBoolean.True;
            m_gridViewMimicPages.OptionsView.ShowGroupPanel = false;
            m_gridViewMimicPages.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            m_gridViewMimicPages.OptionsView.ShowIndicator = false;
            m_gridViewMimicPages.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            m_gridViewMimicPages.SelectionChanged += OnGridViewMimicPagesSelectionChanged;
            m_gridViewMimicPages.CustomDrawEmptyForeground += OnGridViewMimicPagesCustomDrawEmptyForeground;
            m_gridViewMimicPages.MouseDown += OnGridViewMimicPagesMouseDown;
            m_gridViewMimicPages.MouseUp += OnGridViewMimicPagesMouseUp;
            //
            // m_gridColumnPageName
            //
            m_gridColumnPageName.Caption = "Name";
            m_gridColumnPageName.FieldName = "PageName";
            m_gridColumnPageName.Name = "m_gridColumnPageName";
            m_gridColumnPageName.Visible = true;
            m_gridColumnPageName.VisibleIndex = 1;
            //
            // m_tableLayoutPanelButtons
            //
            m_tableLayoutPanelButtons.ColumnCount = 2;
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelButtons.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonCancel, 1, 0);
            m_tableLayoutPanelButtons.Controls.Add(m_simpleButtonOk, 0, 0);
            m_tableLayoutPanelButtons.Dock = DockStyle.Fill;
            m_tableLayoutPanelButtons.Location = new Point(3, 275);
            m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            m_tableLayoutPanelButtons.RowCount = 1;
            m_tableLayoutPanelButtons.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelButtons.Size = new Size(385, 34);
            m_tableLayoutPanelButtons.TabIndex = 1;
            //
            // m_simpleButtonCancel
            //
            m_simpleButtonCancel.Anchor = AnchorStyles.Right;
            m_simpleButtonCancel.Location = new Point(307, 5);
            m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            m_simpleButtonCancel.Size = new Size(75, 23);
            m_simpleButtonCancel.TabIndex = 0;
            m_simpleButtonCancel.Text = "Cancel";
            m_simpleButtonCancel.Click += OnSimpleButtonCancelClick;
            //
            // m_simpleButtonOk
            //
            m_simpleButtonOk.Anchor = AnchorStyles.Right;
            m_simpleButtonOk.Enabled = false;
            m_simpleButtonOk.Location = new Point(226, 5);
            m_simpleButtonOk.Name = "m_simpleButtonOk";
            m_simpleButtonOk.Size = new Size(75, 23);
            m_simpleButtonOk.TabIndex = 1;
            m_simpleButtonOk.Text = "Ok";
            m_simpleButtonOk.Click += OnSimpleButtonOkClick;
            //
            // m_labelControlHelp
            //
            m_labelControlHelp.Anchor = AnchorStyles.Left;
            m_labelControlHelp.Location = new Point(3, 8);
            m_labelControlHelp.Name = "m_labelControlHelp";
            m_labelControlHelp.Size = new Size(228, 13);
            m_labelControlHelp.TabIndex = 2;
            m_labelControlHelp.Text = "Select the mimic pages to import from project:";
            //
            // ImportMimicPagesForm
            //
            AutoScaleDimensions = new SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(391, 312);
            Controls.Add(m_tableLayoutPanelMain);
            MaximizeBox = false;
            MinimizeBox = false;
            MinimumSize = new Size(407, 350);
            Name = "ImportMimicPagesForm";
            Text = "Import mimic pages";
            m_tableLayoutPanelMain.ResumeLayout(false);
            m_tableLayoutPanelMain.PerformLayout();
            ((ISupportInitialize)m_gridControlMimicPages).EndInit();
            ((ISupportInitialize)m_gridViewMimicPages).EndInit();
            m_tableLayoutPanelButtons.ResumeLayout(false);
            ResumeLayout(false);
            PerformLayout();
        }
    }
}
