/*
 * Shows a list of data sources in a multi-select grid and lets the user add more through a wizard,
 * remove the selected rows or remove them all. The grid is bound straight to the view model's
 * BindingList, so every change to that list shows up in the grid. Grid row handles are turned back
 * into list indices with GetDataSourceRowIndex, because sorting can put rows in a different order
 * from the list. After each change, UpdateControlStates is called to set which buttons are
 * enabled. Disposing the form also disposes the model passed in.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils.Menu;
using DevExpress.XtraEditors.Repository;
using LantariaCommon = ch.AlraBex.Lantaria.Common.Configuration;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Client.DataInterfaces.Factory;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.Logging;
using DevExpress.Data;
using DevExpress.XtraGrid.Localization;
using DevExpress.XtraGrid.Views.Grid;

namespace ch.AlraBex.Lantaria.Client.DataInterfaces
{
    public class DataSourceManagerForm : LantariaForm
    {
        /// <summary>
        /// Both editors share one image collection: index 0 is the connected image and index 1 the
        /// disconnected one, following the order of the AddImage calls.
        /// </summary>
        private readonly RepositoryItemIconTextEdit m_repositoryItemIconTextEditConnected;
        private readonly RepositoryItemIconTextEdit m_repositoryItemIconTextEditNotConnected;
        private readonly DataSourceManagerViewModel m_model;
        /// <summary>
        /// Optional caller filter; when set, a factory must pass both it and the local filter in
        /// OnSimpleButtonAddClick.
        /// </summary>
        private readonly Func<IGuiDataInterfaceFactoryFactory, bool> m_externalDataInterfaceFactoryFilter;
        private System.ComponentModel.IContainer components;

        public DataSourceManagerForm()
        {
            InitializeComponent();

            var imageCollection = new DevExpress.Utils.ImageCollection(false);
            imageCollection.AddImage(Properties.Resources.connection_connected);
            imageCollection.AddImage(Properties.Resources.connection_disconnected);

            m_repositoryItemIconTextEditConnected = new RepositoryItemIconTextEdit()
            {
                ImageList = imageCollection,
                ImageIndex = 0
            };
            m_repositoryItemIconTextEditNotConnected = new RepositoryItemIconTextEdit()
            {
                ImageList = imageCollection,
                ImageIndex = 1
            };

            // Default editor for the Status column; OnGridViewMainCustomRowCellEdit replaces it
            // row by row with the editor that matches the connection state.
            this.m_gridColumnStatus.ColumnEdit = m_repositoryItemIconTextEditNotConnected;
        }

        public DataSourceManagerForm(DataSourceManagerViewModel model, Func<IGuiDataInterfaceFactoryFactory, bool> externalDataInterfaceFactoryFilter = null) : this()
        {
            if (model is null)
            {
                throw new ArgumentNullException(nameof(model));
            }

            this.m_model = model;
            // Binding to the BindingList means later Add, RemoveAt and Clear calls on the model
            // refresh the grid with no further code here.
            this.m_gridControlDataSources.DataSource = this.m_model.DataSources;

            this.m_externalDataInterfaceFactoryFilter = externalDataInterfaceFactoryFilter;

            // Sets the starting button states, since no SelectionChanged event has fired yet.
            this.UpdateControlStates();
        }

        protected override void Dispose(bool disposing)
        {
            this.m_model?.Dispose();

            this.m_repositoryItemIconTextEditConnected.Dispose();
            this.m_repositoryItemIconTextEditNotConnected.Dispose();

            if (disposing)
            {
                components?.Dispose();
            }
            base.Dispose(disposing);
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Delete anywhere in the form removes the selected rows; returning true stops the key
            // from being handled any further.
            if (keyData == Keys.Delete)
            {
                RemoveSelectedRows();
                return true;
            }
            return base.ProcessCmdKey(ref msg, keyData);
        }

        private void UpdateControlStates()
        {
            var dataInterfaceTypes = m_model.DataSources.Select(s => s.DataInterface.Type);

            // Add stays enabled only while every existing source's type supports multiple data
            // sources; on an empty list All returns true, so Add is enabled.
            this.m_simpleButtonAdd.Enabled = dataInterfaceTypes.All(t => t.SupportMultipleDataSources);
            this.m_simpleButtonRemove.Enabled = this.m_gridViewMain.GetSelectedRows().Any();
            this.m_simpleButtonRemoveAll.Enabled = m_model.DataSources.Any();
        }

        private void RemoveSelectedRows()
        {
            // Row handles become list indices, and they are removed from the highest down so each
            // removal leaves the remaining indices valid. Example: indices 1 and 3 remove 3 first,
            // then 1; going from low to high would remove 1 and then hit the item that used to be
            // at index 4.
            var indicesToRemove = this.m_gridViewMain.GetSelectedRows().Select(h => this.m_gridViewMain.GetDataSourceRowIndex(h)).ToArray();
            foreach (var i in indicesToRemove.OrderByDescending(i => i))
            {
                this.m_model.DataSources.RemoveAt(i);
            }
            this.UpdateControlStates();
        }

        private void RemoveAllRows()
        {
            this.m_model.DataSources.Clear();
            this.UpdateControlStates();
        }

        private void OnSimpleButtonAddClick(object sender, EventArgs e)
        {
            // Snapshot taken before the wizard opens; it feeds both the filter and the duplicate
            // check after the wizard closes.
            var currentDataInterfaceIdentifiers = m_model.DataSources.Select(s => s.DataInterface.Identifier).ToArray();

            // A factory is offered if its type supports multiple data sources, or if the list is
            // still empty.
            var localFilter = new Func<IGuiDataInterfaceFactoryFactory, bool>(f => f.Type.SupportMultipleDataSources ||
                    !currentDataInterfaceIdentifiers.Any());

            using (var dataSelectionWizard = new GuiDataInterfaceCreatorWizard(m_externalDataInterfaceFactoryFilter != null
                ? f => localFilter(f) && this.m_externalDataInterfaceFactoryFilter(f)
                : localFilter, currentDataInterfaceIdentifiers, false))
            {
                // Any result other than OK leaves the list and the button states unchanged.
                if (dataSelectionWizard.ShowDialog(this) != System.Windows.Forms.DialogResult.OK)
                {
                    return;
                }

                // Created interfaces whose identifier is already in the list are skipped; each new
                // one is wrapped with this form as its control.
                dataSelectionWizard.CreatedDataInterfaces.Where(i => !currentDataInterfaceIdentifiers.Contains(i.Identifier)).ForEach(i => this.m_model.DataSources.Add(new DataSourceViewModel(this, i)));
            }

            this.UpdateControlStates();
        }

        private void OnSimpleButtonRemoveClick(object sender, EventArgs e)
        {
            RemoveSelectedRows();
        }

        private void OnSimpleButtonRemoveAllClick(object sender, EventArgs e)
        {
            this.RemoveAllRows();
        }

        private void OnGridViewMainCustomRowCellEdit(object sender, CustomRowCellEditEventArgs e)
        {
            if (e.Column == this.m_gridColumnStatus)
            {
                // Maps the handle to the list index so the correct view model is read even when
                // the grid is sorted.
                int row = this.m_gridViewMain.GetDataSourceRowIndex(e.RowHandle);
                var d = this.m_model.DataSources[row];
                // The editor is chosen on every CustomRowCellEdit call, so the icon follows
                // IsConnected at the moment the cell is shown.
                e.RepositoryItem = d.IsConnected ? m_repositoryItemIconTextEditConnected : m_repositoryItemIconTextEditNotConnected;
            }
        }

        private void OnGridViewMainSelectionChanged(object sender, SelectionChangedEventArgs e)
        {
            this.UpdateControlStates();
        }

        private void InitializeComponent()
        {
            m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            m_simpleButtonRemoveAll = new DevExpress.XtraEditors.SimpleButton();
            m_labelControlSeparator = new DevExpress.XtraEditors.LabelControl();
            m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonOK = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonRemove = new DevExpress.XtraEditors.SimpleButton();
            m_simpleButtonAdd = new DevExpress.XtraEditors.SimpleButton();
            m_gridControlDataSources = new DevExpress.XtraGrid.GridControl();
            m_gridViewMain = new GridView();
            m_gridColumnIcon = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gridColumnName = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gridColumnStatus = new DevExpress.XtraGrid.Columns.GridColumn();
            m_gridColumnLocation = new DevExpress.XtraGrid.Columns.GridColumn();
            m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)m_gridControlDataSources).BeginInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewMain).BeginInit();
            SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            m_tableLayoutPanelMain.ColumnCount = 4;
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.ColumnStyles.Add(new ColumnStyle());
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonRemoveAll, 3, 1);
            m_tableLayoutPanelMain.Controls.Add(m_labelControlSeparator, 0, 2);
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonCancel, 3, 3);
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonOK, 2, 3);
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonRemove, 2, 1);
            m_tableLayoutPanelMain.Controls.Add(m_simpleButtonAdd, 1, 1);
            m_tableLayoutPanelMain.Controls.Add(m_gridControlDataSources, 0, 0);
            m_tableLayoutPanelMain.Dock = DockStyle.Fill;
            m_tableLayoutPanelMain.Location = new System.Drawing.Point(10, 10);
            m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            m_tableLayoutPanelMain.RowCount = 4;
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.RowStyles.Add(new RowStyle());
            m_tableLayoutPanelMain.Size = new System.Drawing.Size(821, 456);
            m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_simpleButtonRemoveAll
            // 
            m_simpleButtonRemoveAll.Location = new System.Drawing.Point(743, 377);
            m_simpleButtonRemoveAll.Name = "m_simpleButtonRemoveAll";
            m_simpleButtonRemoveAll.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonRemoveAll.TabIndex = 18;
            m_simpleButtonRemoveAll.Text = "R&emove all";
            m_simpleButtonRemoveAll.Click += OnSimpleButtonRemoveAllClick;
            // 
            // m_labelControlSeparator
            // 
            m_labelControlSeparator.AutoSizeMode = DevExpress.XtraEditors.LabelAutoSizeMode.Vertical;
            m_tableLayoutPanelMain.SetColumnSpan(this.m_labelControlSeparator, 4);
            m_labelControlSeparator.Dock = DockStyle.Fill;
            m_labelControlSeparator.LineLocation = DevExpress.XtraEditors.LineLocation.Near;
            m_labelControlSeparator.LineOrientation = DevExpress.XtraEditors.LabelLineOrientation.Horizontal;
            m_labelControlSeparator.LineVisible = true;
            m_labelControlSeparator.Location = new System.Drawing.Point(3, 411);
            m_labelControlSeparator.Margin = new Padding(3, 8, 3, 3);
            m_labelControlSeparator.Name = "m_labelControlSeparator";
            m_labelControlSeparator.Size = new System.Drawing.Size(815, 13);
            m_labelControlSeparator.TabIndex = 14;
            m_labelControlSeparator.Text = "separator";
            // 
            // m_simpleButtonCancel
            // 
            m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            m_simpleButtonCancel.Location = new System.Drawing.Point(743, 430);
            m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            m_simpleButtonCancel.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonCancel.TabIndex = 0;
            m_simpleButtonCancel.Text = "&Cancel";
            // 
            // m_simpleButtonOK
            // 
            m_simpleButtonOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            m_simpleButtonOK.Location = new System.Drawing.Point(662, 430);
            m_simpleButtonOK.Name = "m_simpleButtonOK";
            m_simpleButtonOK.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonOK.TabIndex = 1;
            m_simpleButtonOK.Text = "&Ok";
            // 
            // m_simpleButtonRemove
            // 
            m_simpleButtonRemove.Location = new System.Drawing.Point(662, 377);
            m_simpleButtonRemove.Name = "m_simpleButtonRemove";
            m_simpleButtonRemove.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonRemove.TabIndex = 15;
            m_simpleButtonRemove.Text = "Remove";
            m_simpleButtonRemove.Click += OnSimpleButtonRemoveClick;
            // 
            // m_simpleButtonAdd
            // 
            m_simpleButtonAdd.Location = new System.Drawing.Point(581, 377);
            m_simpleButtonAdd.Name = "m_simpleButtonAdd";
            m_simpleButtonAdd.Size = new System.Drawing.Size(75, 23);
            m_simpleButtonAdd.TabIndex = 16;
            m_simpleButtonAdd.Text = "Add...";
            m_simpleButtonAdd.Click += OnSimpleButtonAddClick;
            // 
            // m_gridControlDataSources
            // 
            m_tableLayoutPanelMain.SetColumnSpan(this.m_gridControlDataSources, 4);
            m_gridControlDataSources.Dock = DockStyle.Fill;
            m_gridControlDataSources.Location = new System.Drawing.Point(3, 3);
            m_gridControlDataSources.MainView = this.m_gridViewMain;
            m_gridControlDataSources.Name = "m_gridControlDataSources";
            m_gridControlDataSources.ShowOnlyPredefinedDetails = true;
            m_gridControlDataSources.Size = new System.Drawing.Size(815, 368);
            m_gridControlDataSources.TabIndex = 17;
            m_gridControlDataSources.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] { this.m_gridViewMain });
            // 
            // m_gridViewMain
            // 
            m_gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] { m_gridColumnIcon, m_gridColumnName, m_gridColumnStatus, m_gridColumnLocation });
            m_gridViewMain.FocusRectStyle = DevExpress.XtraGrid.Views.Grid.DrawFocusRectStyle.None;
            m_gridViewMain.GridControl = m_gridControlDataSources;
            m_gridViewMain.Name = "m_gridViewMain";
            m_gridViewMain.OptionsBehavior.AutoPopulateColumns = false;
            m_gridViewMain.OptionsBehavior.Editable = false;
            m_gridViewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            m_gridViewMain.OptionsSelection.MultiSelect = true;
            m_gridViewMain.OptionsView.ShowGroupPanel = false;
            m_gridViewMain.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.True;
            m_gridViewMain.OptionsView.ShowIndicator = false;
            m_gridViewMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.True;
            m_gridViewMain.CustomRowCellEdit += OnGridViewMainCustomRowCellEdit;
            m_gridViewMain.PopupMenuShowing += OnGridViewMainPopupMenuShowing;
            m_gridViewMain.SelectionChanged += OnGridViewMainSelectionChanged;
            // 
            // m_gridColumnIcon
            // 
            m_gridColumnIcon.FieldName = "Icon";
            m_gridColumnIcon.MinWidth = 10;
            m_gridColumnIcon.Name = "m_gridColumnIcon";
            m_gridColumnIcon.OptionsColumn.AllowEdit = false;
            m_gridColumnIcon.OptionsColumn.AllowSort = DevExpress.Utils.DefaultBoolean.True;
            m_gridColumnIcon.OptionsColumn.FixedWidth = true;
            m_gridColumnIcon.OptionsColumn.ShowCaption = false;
            m_gridColumnIcon.Visible = true;
            m_gridColumnIcon.VisibleIndex = 0;
            m_gridColumnIcon.Width = 41;
            // 
            // m_gridColumnName
            // 
            m_gridColumnName.Caption = "Name";
            m_gridColumnName.FieldName = "Name";
            m_gridColumnName.Name = "m_gridColumnName";
            m_gridColumnName.Visible = true;
            m_gridColumnName.VisibleIndex = 1;
            m_gridColumnName.Width = 203;
            // 
            // m_gridColumnStatus
            // 
            m_gridColumnStatus.Caption = "Status";
            m_gridColumnStatus.FieldName = "Status";
            m_gridColumnStatus.Name = "m_gridColumnStatus";
            m_gridColumnStatus.Visible = true;
            m_gridColumnStatus.VisibleIndex = 2;
            m_gridColumnStatus.Width = 203;
            // 
            // m_gridColumnLocation
            // 
            m_gridColumnLocation.Caption = "Location";
            m_gridColumnLocation.FieldName = "Location";
            m_gridColumnLocation.Name = "m_gridColumnLocation";
            m_gridColumnLocation.Visible = true;
            m_gridColumnLocation.VisibleIndex = 3;
            m_gridColumnLocation.Width = 203;
            // 
            // DataSourceManagerForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(841, 476);
            Controls.Add(m_tableLayoutPanelMain);
            Name = "DataSourceManagerForm";
            Padding = new Padding(10);
            Text = "Data Source Manager";
            m_tableLayoutPanelMain.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)m_gridControlDataSources).EndInit();
            ((System.ComponentModel.ISupportInitialize)m_gridViewMain).EndInit();
            ResumeLayout(false);

        }

        /// <summary>
        /// Only the column header menu is changed: items tagged with a GridStringId stay visible
        /// only for sort, clear sorting and best fit. Items without such a tag, and all other menu
        /// types, are left as they are.
        /// </summary>
        void OnGridViewMainPopupMenuShowing(object sender, PopupMenuShowingEventArgs e)
        {
            if (e.MenuType == GridMenuType.Column)
            {
                UserActionLogger.Log("DataSourceManagerForm", "GridViewMainPopupMenuShowing", Array.Empty<object>());

                foreach (DXMenuItem item in e.Menu.Items.OfType<DXMenuItem>().Where(mi => mi.Tag is GridStringId))
                {
                    GridStringId menuId = (GridStringId)item.Tag;

                    switch (menuId)
                    {
                        case GridStringId.MenuColumnSortAscending:
                        case GridStringId.MenuColumnSortDescending:
                        case GridStringId.MenuColumnBestFit:
                        case GridStringId.MenuColumnBestFitAllColumns:
                        case GridStringId.MenuColumnClearSorting:

                            item.Visible = true;
                            break;
                        default:
                            item.Visible = false;
                            break;
                    }
                }
            }
        }

        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnName;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnStatus;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnLocation;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCancel;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonOK;
        private DevExpress.XtraEditors.LabelControl m_labelControlSeparator;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonRemove;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonAdd;
        private DevExpress.XtraGrid.GridControl m_gridControlDataSources;
        private GridView m_gridViewMain;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonRemoveAll;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnIcon;
    }
}
