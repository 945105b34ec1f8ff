#nullable disable
namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class LayoutControl
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_dropDownButtonGrouping = new DevExpress.XtraEditors.DropDownButton();
            this.m_popupMenuGrouping = new DevExpress.XtraBars.PopupMenu(this.components);
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            this.m_layoutMatrixControl = new LayoutMatrixControl();
            this.m_popupControlContainerLayout = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.m_tableLayoutPanelComboBoxes = new System.Windows.Forms.TableLayoutPanel();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuGrouping)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).BeginInit();
            this.m_tableLayoutPanelComboBoxes.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_dropDownButtonGrouping
            // 
            this.m_dropDownButtonGrouping.AllowFocus = false;
            this.m_dropDownButtonGrouping.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_dropDownButtonGrouping.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dropDownButtonGrouping.Appearance.Options.UseFont = true;
            this.m_dropDownButtonGrouping.Appearance.Options.UseTextOptions = true;
            this.m_dropDownButtonGrouping.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_dropDownButtonGrouping.DropDownControl = this.m_popupMenuGrouping;
            this.m_dropDownButtonGrouping.Location = new System.Drawing.Point(0, 0);
            this.m_dropDownButtonGrouping.Margin = new System.Windows.Forms.Padding(0);
            this.m_dropDownButtonGrouping.Name = "m_dropDownButtonGrouping";
            this.m_dropDownButtonGrouping.Size = new System.Drawing.Size(100, 20);
            this.m_dropDownButtonGrouping.TabIndex = 3;
            this.m_dropDownButtonGrouping.Click += new System.EventHandler(this.OnDropDownButtonGroupingClick);
            // 
            // m_popupMenuGrouping
            // 
            this.m_popupMenuGrouping.Manager = this.m_barManager;
            this.m_popupMenuGrouping.Name = "m_popupMenuGrouping";
            this.m_popupMenuGrouping.Popup += new System.EventHandler(this.OnPopupMenuPopup);
            // 
            // m_barManager
            // 
            this.m_barManager.DockControls.Add(this.barDockControlTop);
            this.m_barManager.DockControls.Add(this.barDockControlBottom);
            this.m_barManager.DockControls.Add(this.barDockControlLeft);
            this.m_barManager.DockControls.Add(this.barDockControlRight);
            this.m_barManager.Form = this;
            this.m_barManager.MaxItemId = 0;
            // 
            // barDockControlTop
            // 
            this.barDockControlTop.CausesValidation = false;
            this.barDockControlTop.Dock = System.Windows.Forms.DockStyle.Top;
            this.barDockControlTop.Location = new System.Drawing.Point(0, 0);
            this.barDockControlTop.Size = new System.Drawing.Size(160, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 26);
            this.barDockControlBottom.Size = new System.Drawing.Size(160, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 26);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(160, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 26);
            // 
            // m_layoutMatrixControl
            // 
            this.m_layoutMatrixControl.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_layoutMatrixControl.Appearance.Font = new System.Drawing.Font("Segoe UI", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_layoutMatrixControl.Appearance.Options.UseFont = true;
            this.m_layoutMatrixControl.Appearance.Options.UseTextOptions = true;
            this.m_layoutMatrixControl.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_layoutMatrixControl.AutoSize = true;
            this.m_layoutMatrixControl.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutMatrixControl.Location = new System.Drawing.Point(107, 0);
            this.m_layoutMatrixControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_layoutMatrixControl.Name = "m_layoutMatrixControl";
            this.m_layoutMatrixControl.ParentControl = null;
            this.m_layoutMatrixControl.Plot = null;
            this.m_layoutMatrixControl.Size = new System.Drawing.Size(53, 20);
            this.m_layoutMatrixControl.TabIndex = 4;
            // 
            // m_popupControlContainerLayout
            // 
            this.m_popupControlContainerLayout.AutoSize = true;
            this.m_popupControlContainerLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_popupControlContainerLayout.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_popupControlContainerLayout.Location = new System.Drawing.Point(3, 23);
            this.m_popupControlContainerLayout.Manager = this.m_barManager;
            this.m_popupControlContainerLayout.Name = "m_popupControlContainerLayout";
            this.m_popupControlContainerLayout.Size = new System.Drawing.Size(0, 0);
            this.m_popupControlContainerLayout.TabIndex = 6;
            this.m_popupControlContainerLayout.Visible = false;
            // 
            // m_tableLayoutPanelComboBoxes
            // 
            this.m_tableLayoutPanelComboBoxes.AutoSize = true;
            this.m_tableLayoutPanelComboBoxes.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_tableLayoutPanelComboBoxes.ColumnCount = 3;
            this.m_tableLayoutPanelComboBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelComboBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 7F));
            this.m_tableLayoutPanelComboBoxes.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelComboBoxes.Controls.Add(this.m_layoutMatrixControl, 2, 0);
            this.m_tableLayoutPanelComboBoxes.Controls.Add(this.m_dropDownButtonGrouping, 0, 0);
            this.m_tableLayoutPanelComboBoxes.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelComboBoxes.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelComboBoxes.Name = "m_tableLayoutPanelComboBoxes";
            this.m_tableLayoutPanelComboBoxes.RowCount = 1;
            this.m_tableLayoutPanelComboBoxes.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelComboBoxes.Size = new System.Drawing.Size(160, 20);
            this.m_tableLayoutPanelComboBoxes.TabIndex = 1;
            // 
            // LayoutControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_popupControlContainerLayout);
            this.Controls.Add(this.m_tableLayoutPanelComboBoxes);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LayoutControl";
            this.Size = new System.Drawing.Size(160, 26);
            ((System.ComponentModel.ISupportInitialize)(this.m_popupMenuGrouping)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).EndInit();
            this.m_tableLayoutPanelComboBoxes.ResumeLayout(false);
            this.m_tableLayoutPanelComboBoxes.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
        #endregion

        private DevExpress.XtraEditors.DropDownButton m_dropDownButtonGrouping;
        private LayoutMatrixControl m_layoutMatrixControl;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelComboBoxes;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;
        private DevExpress.XtraBars.PopupMenu m_popupMenuGrouping;
        private DevExpress.XtraBars.PopupControlContainer m_popupControlContainerLayout;
    }
}
