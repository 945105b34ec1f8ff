namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class LayoutMatrixControl
    {
        private System.ComponentModel.IContainer components;
        private DevExpress.XtraBars.PopupControlContainer m_popupControlContainerLayout;
        private LayoutPopupControlContainer m_layoutPopupControlContainer;
        private DevExpress.XtraEditors.DropDownButton m_dropDownButtonLayout;
        private DevExpress.XtraBars.BarManager m_barManager;
        private DevExpress.XtraBars.BarDockControl barDockControlTop;
        private DevExpress.XtraBars.BarDockControl barDockControlBottom;
        private DevExpress.XtraBars.BarDockControl barDockControlLeft;
        private DevExpress.XtraBars.BarDockControl barDockControlRight;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_popupControlContainerLayout = new DevExpress.XtraBars.PopupControlContainer(this.components);
            this.m_layoutPopupControlContainer = new LayoutPopupControlContainer();
            this.m_dropDownButtonLayout = new DevExpress.XtraEditors.DropDownButton();
            this.m_barManager = new DevExpress.XtraBars.BarManager(this.components);
            this.barDockControlTop = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlBottom = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlLeft = new DevExpress.XtraBars.BarDockControl();
            this.barDockControlRight = new DevExpress.XtraBars.BarDockControl();
            ((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).BeginInit();
            this.m_popupControlContainerLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).BeginInit();
            this.SuspendLayout();
            // 
            // m_popupControlContainerLayout
            // 
            this.m_popupControlContainerLayout.AutoSize = true;
            this.m_popupControlContainerLayout.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_popupControlContainerLayout.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
            this.m_popupControlContainerLayout.Controls.Add(this.m_layoutPopupControlContainer);
            this.m_popupControlContainerLayout.Location = new System.Drawing.Point(3, 23);
            this.m_popupControlContainerLayout.Manager = this.m_barManager;
            this.m_popupControlContainerLayout.Name = "m_popupControlContainerLayout";
            this.m_popupControlContainerLayout.Size = new System.Drawing.Size(198, 150);
            this.m_popupControlContainerLayout.TabIndex = 8;
            this.m_popupControlContainerLayout.Visible = false;
            // 
            // m_layoutPopupControlContainer
            // 
            this.m_layoutPopupControlContainer.AutoSize = true;
            this.m_layoutPopupControlContainer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_layoutPopupControlContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_layoutPopupControlContainer.Location = new System.Drawing.Point(0, 0);
            this.m_layoutPopupControlContainer.Name = "m_layoutPopupControlContainer";
            this.m_layoutPopupControlContainer.Size = new System.Drawing.Size(198, 150);
            this.m_layoutPopupControlContainer.TabIndex = 0;
            this.m_layoutPopupControlContainer.LayoutChanged += new System.EventHandler<LayoutChangedEventArgs>(this.OnLayoutPopupControlContainerLayoutChanged);
            // 
            // m_dropDownButtonLayout
            // 
            this.m_dropDownButtonLayout.AllowFocus = false;
            this.m_dropDownButtonLayout.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.m_dropDownButtonLayout.Appearance.Options.UseFont = true;
            this.m_dropDownButtonLayout.Appearance.Options.UseTextOptions = true;
            this.m_dropDownButtonLayout.Appearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Near;
            this.m_dropDownButtonLayout.AutoWidthInLayoutControl = true;
            this.m_dropDownButtonLayout.DropDownControl = this.m_popupControlContainerLayout;
            this.m_dropDownButtonLayout.Location = new System.Drawing.Point(0, 0);
            this.m_dropDownButtonLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_dropDownButtonLayout.MenuManager = this.m_barManager;
            this.m_dropDownButtonLayout.Name = "m_dropDownButtonLayout";
            this.m_dropDownButtonLayout.Size = new System.Drawing.Size(53, 20);
            this.m_dropDownButtonLayout.TabIndex = 9;
            this.m_dropDownButtonLayout.Text = "1x1";
            this.m_dropDownButtonLayout.ShowDropDownControl += new DevExpress.XtraEditors.ShowDropDownControlEventHandler(this.OnDropDownButtonLayoutShowDropDownControl);
            this.m_dropDownButtonLayout.Click += new System.EventHandler(this.OnDropDownButtonLayoutClick);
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
            this.barDockControlTop.Size = new System.Drawing.Size(204, 0);
            // 
            // barDockControlBottom
            // 
            this.barDockControlBottom.CausesValidation = false;
            this.barDockControlBottom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barDockControlBottom.Location = new System.Drawing.Point(0, 176);
            this.barDockControlBottom.Size = new System.Drawing.Size(204, 0);
            // 
            // barDockControlLeft
            // 
            this.barDockControlLeft.CausesValidation = false;
            this.barDockControlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.barDockControlLeft.Location = new System.Drawing.Point(0, 0);
            this.barDockControlLeft.Size = new System.Drawing.Size(0, 176);
            // 
            // barDockControlRight
            // 
            this.barDockControlRight.CausesValidation = false;
            this.barDockControlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.barDockControlRight.Location = new System.Drawing.Point(204, 0);
            this.barDockControlRight.Size = new System.Drawing.Size(0, 176);
            // 
            // LayoutMatrixControl
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Inherit;
            this.AutoSize = true;
            this.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.Controls.Add(this.m_dropDownButtonLayout);
            this.Controls.Add(this.m_popupControlContainerLayout);
            this.Controls.Add(this.barDockControlLeft);
            this.Controls.Add(this.barDockControlRight);
            this.Controls.Add(this.barDockControlBottom);
            this.Controls.Add(this.barDockControlTop);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "LayoutMatrixControl";
            this.Size = new System.Drawing.Size(204, 176);
            ((System.ComponentModel.ISupportInitialize)(this.m_popupControlContainerLayout)).EndInit();
            this.m_popupControlContainerLayout.ResumeLayout(false);
            this.m_popupControlContainerLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_barManager)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
