/*
 * Shows a list of result items, each a type icon and a message, in a read-only DevExpress grid,
 * under a header label and an icon for the most severe item. Callers set Description and Items.
 * Both setters pass their work to InvokeIfRequired, and the Items path refills the BindingList
 * that is bound to the grid. It then updates the header icon and the copy button. The copy button
 * walks the rows in the view's current layout and puts one "Result: Message" line per row on the
 * clipboard.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Linq;
using System.Text;
using System.Windows.Forms;

using DevExpress.XtraGrid;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraGrid.Views.Grid.ViewInfo;


using Result = ch.AlraBex.Lantaria.Result;

namespace ch.AlraBex.Lantaria.Controls
{
    /// <summary>
    /// Provides a simple user control that displays validation results like errors or warnings in a grid.
    /// </summary>
    public class ResultControl : DevExpress.XtraEditors.XtraUserControl
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraGrid.GridControl m_gridControlMessages;
        private DevExpress.XtraGrid.Views.Grid.GridView m_gridViewMain;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnType;
        private DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox m_repositoryItemImageComboBox;
        private DevExpress.XtraGrid.Columns.GridColumn m_gridColumnDescription;
        private System.Windows.Forms.ImageList m_imageList;
        private DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit m_repositoryItemMemoEdit;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelDescription;
        private DevExpress.XtraEditors.LabelControl m_labelControlDescription;
        private DevExpress.XtraEditors.PictureEdit m_pictureEditDescription;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonCopyToClipboard;

        /// <summary>
        /// Bound once as the grid's data source and then cleared and refilled in place, so the grid
        /// keeps the same list instance.
        /// </summary>
        private readonly BindingList<ResultInfo> m_items = new();
        /// <summary>
        /// Empty filter info shared by every instance, assigned to the Type column whenever type
        /// filtering is switched on.
        /// </summary>
        private static readonly ColumnFilterInfo m_typeColumnFilter = new ColumnFilterInfo(string.Empty);

        /// <summary>
        /// Initializes an instance of the <see cref="ResultControl"/> class.
        /// </summary>
        public ResultControl()
        {
            InitializeComponent();

            // Must follow InitializeComponent, which creates m_imageList and attaches it to the
            // Type column's image combo box.
            InitializeImageList();

            // Set after InitializeComponent because the grid control does not exist before it.
            m_gridControlMessages.DataSource = m_items;
        }

        /// <summary>
        /// Gets or sets the description that describes the result items.
        /// </summary>
        public string Description
        {
            get
            {
                return m_labelControlDescription.Text;
            }
            set
            {
                SetDescription(value);
            }
        }

        /// <summary>
        /// Gets or sets the result items that are shown in the grid.
        /// </summary>
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Hidden), Browsable(false)]
        public IEnumerable<ResultInfo> Items
        {
            get
            {
                return m_items;
            }
            set
            {
                SetItems(value);
            }
        }

        /// <summary>
        /// Gets or sets whether filtering for the result type is allowed.
        /// </summary>
        public bool AllowTypeFiltering
        {
            get
            {
                return m_gridColumnType.OptionsFilter.AllowFilter;
            }
            set
            {
                m_gridColumnType.OptionsFilter.AllowFilter = value;
                if (value)
                {
                    // Enabling filtering assigns the shared empty filter to the column.
                    m_gridColumnType.FilterInfo = m_typeColumnFilter;
                }
                else
                {
                    // Disabling filtering also clears any active filter, so rows hidden by a
                    // previous type filter show again.
                    m_gridColumnType.ClearFilter();
                }
            }
        }

        /// <summary>
        /// Gets or sets whether filtering for result description is allowed.
        /// </summary>
        public bool AllowDescriptionFiltering
        {
            get
            {
                return m_gridColumnDescription.OptionsFilter.AllowFilter;
            }
            set
            {
                m_gridColumnDescription.OptionsFilter.AllowFilter = value;
            }
        }

        private void InitializeImageList()
        {
            // Image order must match the combo items' image indices (Information 0, Warning 1,
            // Error 2); clearing first keeps a repeated call from shifting the indices.
            m_imageList.Images.Clear();
            m_imageList.Images.Add(SystemIcons.Information);
            m_imageList.Images.Add(SystemIcons.Warning);
            m_imageList.Images.Add(SystemIcons.Error);
        }

        private void SetDescription(string description)
        {
            this.InvokeIfRequired(() =>
            {
                m_labelControlDescription.Text = description;
            });
        }

        private void SetItems(IEnumerable<ResultInfo> items)
        {
            var setItems = () =>
            {
                m_items.Clear();

                // Each item is copied into the bound list, which notifies the grid of each change.
                items.ForEach(i => m_items.Add(i));

                // Runs after the refill so the header icon reflects the new items.
                UpdateDescriptionImage();

                // Copying is disabled when no items were given.
                m_simpleButtonCopyToClipboard.Enabled = items.Any();
            };

            // Clearing, refilling and the icon and button updates are handed over as one delegate,
            // so they run together.
            this.InvokeIfRequired(setItems);
        }

        /// <summary>
        /// Picks the most severe result present: one Warning and two Information items give the
        /// warning icon, any Error gives the error icon, and an empty list gives the information
        /// icon.
        /// </summary>
        private void UpdateDescriptionImage()
        {
            if (m_items.Any(i => i.Result == Result.Error))
            {
                m_pictureEditDescription.Image = SystemIcons.Error.ToBitmap();
            }
            else if (m_items.Any(i => i.Result == Result.Warning))
            {
                m_pictureEditDescription.Image = SystemIcons.Warning.ToBitmap();
            }
            else
            {
                m_pictureEditDescription.Image = SystemIcons.Information.ToBitmap();
            }
        }

        private void OnSimpleButtonCopyToClipboardClick(object sender, EventArgs e)
        {
            var gridViewInfo = (GridViewInfo)m_gridViewMain.GetViewInfo();
            // Only rows in the view's current layout info are collected, so rows excluded by an
            // active filter are not copied.
            var visibleRowHandles = gridViewInfo.RowsInfo.Cast<GridRowInfo>().Select(i => i.RowHandle);
            // Row handles are view positions; they are mapped back to indices into m_items before
            // reading the data.
            var dataSourceRowIndices = visibleRowHandles.Select(m_gridViewMain.GetDataSourceRowIndex).ToList();

            var stringBuilder = new StringBuilder();
            foreach (var dataSourceRowIndex in dataSourceRowIndices)
            {
                // Skips handles that map to no data row (negative index) or past the end of the
                // list.
                if (dataSourceRowIndex < 0 || dataSourceRowIndex >= m_items.Count)
                {
                    continue;
                }

                var resultInfo = m_items[dataSourceRowIndex];
                
                // Result is appended through its ToString, giving lines such as "Warning: text".
                stringBuilder.Append(resultInfo.Result);
                stringBuilder.Append(": ");
                stringBuilder.Append(resultInfo.Message);
                stringBuilder.AppendLine();
            }

            // Clipboard.SetText rejects an empty string, so nothing is written when no row was
            // collected.
            if (stringBuilder.Length > 0)
            {
                Clipboard.SetText(stringBuilder.ToString());
            }
        }

        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Lays out three rows: description icon and label, a grid filling the remaining height,
        /// and the button row. The grid is read-only with sorting, grouping and column moving
        /// turned off. Type binds the Result field through the image combo box, and Description
        /// binds Message through a memo editor with auto row height.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonCopyToClipboard = new DevExpress.XtraEditors.SimpleButton();
            this.m_gridControlMessages = new DevExpress.XtraGrid.GridControl();
            this.m_gridViewMain = new DevExpress.XtraGrid.Views.Grid.GridView();
            this.m_gridColumnType = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemImageComboBox = new DevExpress.XtraEditors.Repository.RepositoryItemImageComboBox();
            this.m_imageList = new System.Windows.Forms.ImageList();
            this.m_gridColumnDescription = new DevExpress.XtraGrid.Columns.GridColumn();
            this.m_repositoryItemMemoEdit = new DevExpress.XtraEditors.Repository.RepositoryItemMemoEdit();
            this.m_tableLayoutPanelDescription = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlDescription = new DevExpress.XtraEditors.LabelControl();
            this.m_pictureEditDescription = new DevExpress.XtraEditors.PictureEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.m_tableLayoutPanelButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlMessages)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewMain)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBox)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMemoEdit)).BeginInit();
            this.m_tableLayoutPanelDescription.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureEditDescription.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_gridControlMessages, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_tableLayoutPanelDescription, 0, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.Padding = new System.Windows.Forms.Padding(10);
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 29F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(784, 562);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelButtons
            // 
            this.m_tableLayoutPanelButtons.AutoSize = true;
            this.m_tableLayoutPanelButtons.ColumnCount = 2;
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonCopyToClipboard, 0, 0);
            this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(10, 523);
            this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            this.m_tableLayoutPanelButtons.RowCount = 1;
            this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(764, 29);
            this.m_tableLayoutPanelButtons.TabIndex = 0;
            // 
            // m_simpleButtonCopyToClipboard
            // 
            this.m_simpleButtonCopyToClipboard.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButtonCopyToClipboard.Name = "m_simpleButtonCopyToClipboard";
            this.m_simpleButtonCopyToClipboard.Size = new System.Drawing.Size(104, 23);
            this.m_simpleButtonCopyToClipboard.TabIndex = 1;
            this.m_simpleButtonCopyToClipboard.Text = "Copy to Clipboard";
            this.m_simpleButtonCopyToClipboard.Click += new System.EventHandler(this.OnSimpleButtonCopyToClipboardClick);
            // 
            // m_gridControlMessages
            // 
            this.m_gridControlMessages.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_gridControlMessages.Location = new System.Drawing.Point(13, 59);
            this.m_gridControlMessages.MainView = this.m_gridViewMain;
            this.m_gridControlMessages.Name = "m_gridControlMessages";
            this.m_gridControlMessages.RepositoryItems.AddRange(new DevExpress.XtraEditors.Repository.RepositoryItem[] {
            this.m_repositoryItemImageComboBox,
            this.m_repositoryItemMemoEdit});
            this.m_gridControlMessages.Size = new System.Drawing.Size(758, 461);
            this.m_gridControlMessages.TabIndex = 2;
            this.m_gridControlMessages.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.m_gridViewMain});
            // 
            // m_gridViewMain
            // 
            this.m_gridViewMain.Columns.AddRange(new DevExpress.XtraGrid.Columns.GridColumn[] {
            this.m_gridColumnType,
            this.m_gridColumnDescription});
            this.m_gridViewMain.GridControl = this.m_gridControlMessages;
            this.m_gridViewMain.Name = "m_gridViewMain";
            this.m_gridViewMain.OptionsBehavior.AllowAddRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewMain.OptionsBehavior.AllowDeleteRows = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewMain.OptionsBehavior.AllowFixedGroups = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewMain.OptionsBehavior.Editable = false;
            this.m_gridViewMain.OptionsCustomization.AllowColumnMoving = false;
            this.m_gridViewMain.OptionsCustomization.AllowGroup = false;
            this.m_gridViewMain.OptionsCustomization.AllowQuickHideColumns = false;
            this.m_gridViewMain.OptionsCustomization.AllowSort = false;
            this.m_gridViewMain.OptionsDetail.EnableMasterViewMode = false;
            this.m_gridViewMain.OptionsDetail.ShowDetailTabs = false;
            this.m_gridViewMain.OptionsDetail.SmartDetailExpand = false;
            this.m_gridViewMain.OptionsSelection.EnableAppearanceFocusedCell = false;
            this.m_gridViewMain.OptionsSelection.EnableAppearanceFocusedRow = false;
            this.m_gridViewMain.OptionsSelection.UseIndicatorForSelection = false;
            this.m_gridViewMain.OptionsView.RowAutoHeight = true;
            this.m_gridViewMain.OptionsView.ShowDetailButtons = false;
            this.m_gridViewMain.OptionsView.ShowGroupPanel = false;
            this.m_gridViewMain.OptionsView.ShowHorizontalLines = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridViewMain.OptionsView.ShowIndicator = false;
            this.m_gridViewMain.OptionsView.ShowVerticalLines = DevExpress.Utils.DefaultBoolean.False;
            // 
            // m_gridColumnType
            // 
            this.m_gridColumnType.AppearanceCell.Options.UseTextOptions = true;
            this.m_gridColumnType.AppearanceCell.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_gridColumnType.Caption = "Type";
            this.m_gridColumnType.ColumnEdit = this.m_repositoryItemImageComboBox;
            this.m_gridColumnType.FieldName = "Result";
            this.m_gridColumnType.ImageAlignment = System.Drawing.StringAlignment.Center;
            this.m_gridColumnType.Name = "m_gridColumnType";
            this.m_gridColumnType.OptionsColumn.AllowEdit = false;
            this.m_gridColumnType.OptionsColumn.AllowFocus = false;
            this.m_gridColumnType.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColumnType.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColumnType.OptionsColumn.AllowMove = false;
            this.m_gridColumnType.OptionsColumn.AllowShowHide = false;
            this.m_gridColumnType.OptionsColumn.AllowSize = false;
            this.m_gridColumnType.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColumnType.OptionsFilter.AllowFilter = false;
            this.m_gridColumnType.Visible = true;
            this.m_gridColumnType.VisibleIndex = 0;
            this.m_gridColumnType.Width = 20;
            // 
            // m_repositoryItemImageComboBox
            // 
            this.m_repositoryItemImageComboBox.AutoHeight = false;
            this.m_repositoryItemImageComboBox.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_repositoryItemImageComboBox.GlyphAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_repositoryItemImageComboBox.Items.AddRange(new DevExpress.XtraEditors.Controls.ImageComboBoxItem[] {
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Information", Result.Information, 0),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Warning", Result.Warning, 1),
            new DevExpress.XtraEditors.Controls.ImageComboBoxItem("Error", Result.Error, 2)});
            this.m_repositoryItemImageComboBox.Name = "m_repositoryItemImageComboBox";
            this.m_repositoryItemImageComboBox.SmallImages = this.m_imageList;
            // 
            // m_imageList
            // 
            this.m_imageList.TransparentColor = System.Drawing.Color.Transparent;
            // 
            // m_gridColumnDescription
            // 
            this.m_gridColumnDescription.Caption = "Description";
            this.m_gridColumnDescription.ColumnEdit = this.m_repositoryItemMemoEdit;
            this.m_gridColumnDescription.FieldName = "Message";
            this.m_gridColumnDescription.Name = "m_gridColumnDescription";
            this.m_gridColumnDescription.OptionsColumn.AllowEdit = false;
            this.m_gridColumnDescription.OptionsColumn.AllowFocus = false;
            this.m_gridColumnDescription.OptionsColumn.AllowGroup = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColumnDescription.OptionsColumn.AllowMerge = DevExpress.Utils.DefaultBoolean.False;
            this.m_gridColumnDescription.OptionsColumn.AllowMove = false;
            this.m_gridColumnDescription.OptionsColumn.AllowShowHide = false;
            this.m_gridColumnDescription.OptionsColumn.AllowSize = false;
            this.m_gridColumnDescription.OptionsFilter.AllowAutoFilter = false;
            this.m_gridColumnDescription.OptionsFilter.AllowFilter = false;
            this.m_gridColumnDescription.Visible = true;
            this.m_gridColumnDescription.VisibleIndex = 1;
            this.m_gridColumnDescription.Width = 426;
            // 
            // m_repositoryItemMemoEdit
            // 
            this.m_repositoryItemMemoEdit.Name = "m_repositoryItemMemoEdit";
            // 
            // m_tableLayoutPanelDescription
            // 
            this.m_tableLayoutPanelDescription.AutoSize = true;
            this.m_tableLayoutPanelDescription.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelDescription.ColumnCount = 3;
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 40F));
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 10F));
            this.m_tableLayoutPanelDescription.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_labelControlDescription, 2, 0);
            this.m_tableLayoutPanelDescription.Controls.Add(this.m_pictureEditDescription, 0, 0);
            this.m_tableLayoutPanelDescription.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelDescription.Location = new System.Drawing.Point(13, 13);
            this.m_tableLayoutPanelDescription.Name = "m_tableLayoutPanelDescription";
            this.m_tableLayoutPanelDescription.RowCount = 1;
            this.m_tableLayoutPanelDescription.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelDescription.Size = new System.Drawing.Size(758, 40);
            this.m_tableLayoutPanelDescription.TabIndex = 3;
            // 
            // m_labelControlDescription
            // 
            this.m_labelControlDescription.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlDescription.Location = new System.Drawing.Point(53, 13);
            this.m_labelControlDescription.Name = "m_labelControlDescription";
            this.m_labelControlDescription.Size = new System.Drawing.Size(53, 13);
            this.m_labelControlDescription.TabIndex = 2;
            this.m_labelControlDescription.Text = "Description";
            // 
            // m_pictureEditDescription
            // 
            this.m_pictureEditDescription.Location = new System.Drawing.Point(3, 3);
            this.m_pictureEditDescription.Name = "m_pictureEditDescription";
            this.m_pictureEditDescription.Properties.Appearance.BackColor = System.Drawing.Color.Transparent;
            this.m_pictureEditDescription.Properties.Appearance.Options.UseBackColor = true;
            this.m_pictureEditDescription.Properties.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_pictureEditDescription.Size = new System.Drawing.Size(34, 34);
            this.m_pictureEditDescription.TabIndex = 3;
            // 
            // ResultControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "ResultControl";
            this.Size = new System.Drawing.Size(784, 562);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.m_tableLayoutPanelButtons.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_gridControlMessages)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_gridViewMain)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemImageComboBox)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_repositoryItemMemoEdit)).EndInit();
            this.m_tableLayoutPanelDescription.ResumeLayout(false);
            this.m_tableLayoutPanelDescription.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_pictureEditDescription.Properties)).EndInit();
            this.ResumeLayout(false);
        }
    }
}
