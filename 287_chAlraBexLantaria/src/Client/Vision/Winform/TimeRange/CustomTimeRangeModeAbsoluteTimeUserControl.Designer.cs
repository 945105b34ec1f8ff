namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    partial class CustomTimeRangeModeAbsoluteTimeUserControl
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
            this.m_tableLayoutMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_tableLayoutPanelTimeLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_timeEditAbsoluteTimeTo = new DevExpress.XtraEditors.TimeEdit();
            this.m_dateEditAbsoluteTimeTo = new DevExpress.XtraEditors.DateEdit();
            this.m_labelControlAbsoluteTimeTo = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlAbsoluteTimeFrom = new DevExpress.XtraEditors.LabelControl();
            this.m_dateEditAbsoluteTimeFrom = new DevExpress.XtraEditors.DateEdit();
            this.m_timeEditAbsoluteTimeFrom = new DevExpress.XtraEditors.TimeEdit();
            this.m_labelControlLine = new DevExpress.XtraEditors.LabelControl();
            this.m_tableLayoutPanelButtons = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonNew = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonDelete = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutMain.SuspendLayout();
            this.m_tableLayoutPanelTimeLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditAbsoluteTimeTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeTo.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeFrom.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditAbsoluteTimeFrom.Properties)).BeginInit();
            this.m_tableLayoutPanelButtons.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutMain
            // 
            this.m_tableLayoutMain.AutoSize = true;
            this.m_tableLayoutMain.ColumnCount = 1;
            this.m_tableLayoutMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutMain.Controls.Add(this.m_tableLayoutPanelTimeLayout, 0, 0);
            this.m_tableLayoutMain.Controls.Add(this.m_labelControlLine, 0, 2);
            this.m_tableLayoutMain.Controls.Add(this.m_tableLayoutPanelButtons, 0, 1);
            this.m_tableLayoutMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutMain.Name = "m_tableLayoutMain";
            this.m_tableLayoutMain.RowCount = 3;
            this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutMain.Size = new System.Drawing.Size(230, 99);
            this.m_tableLayoutMain.TabIndex = 0;
            // 
            // m_tableLayoutPanelTimeLayout
            // 
            this.m_tableLayoutPanelTimeLayout.AutoSize = true;
            this.m_tableLayoutPanelTimeLayout.ColumnCount = 3;
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelTimeLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_timeEditAbsoluteTimeTo, 2, 1);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_dateEditAbsoluteTimeTo, 1, 1);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_labelControlAbsoluteTimeTo, 0, 1);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_labelControlAbsoluteTimeFrom, 0, 0);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_dateEditAbsoluteTimeFrom, 1, 0);
            this.m_tableLayoutPanelTimeLayout.Controls.Add(this.m_timeEditAbsoluteTimeFrom, 2, 0);
            this.m_tableLayoutPanelTimeLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelTimeLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelTimeLayout.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelTimeLayout.Name = "m_tableLayoutPanelTimeLayout";
            this.m_tableLayoutPanelTimeLayout.RowCount = 2;
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelTimeLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelTimeLayout.Size = new System.Drawing.Size(230, 52);
            this.m_tableLayoutPanelTimeLayout.TabIndex = 3;
            // 
            // m_timeEditAbsoluteTimeTo
            // 
            this.m_timeEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeEditAbsoluteTimeTo.EditValue = new System.DateTime(2012, 8, 24, 0, 0, 0, 0);
            this.m_timeEditAbsoluteTimeTo.Location = new System.Drawing.Point(133, 29);
            this.m_timeEditAbsoluteTimeTo.Name = "m_timeEditAbsoluteTimeTo";
            this.m_timeEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatString = "G";
            this.m_timeEditAbsoluteTimeTo.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditAbsoluteTimeTo.Properties.EditFormat.FormatString = "G";
            this.m_timeEditAbsoluteTimeTo.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_timeEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_timeEditAbsoluteTimeTo.Size = new System.Drawing.Size(94, 20);
            this.m_timeEditAbsoluteTimeTo.TabIndex = 9;
            this.m_timeEditAbsoluteTimeTo.Validating += new System.ComponentModel.CancelEventHandler(this.OnAbsoluteTimeValidating);
            // 
            // m_dateEditAbsoluteTimeTo
            // 
            this.m_dateEditAbsoluteTimeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dateEditAbsoluteTimeTo.EditValue = null;
            this.m_dateEditAbsoluteTimeTo.Location = new System.Drawing.Point(33, 29);
            this.m_dateEditAbsoluteTimeTo.Name = "m_dateEditAbsoluteTimeTo";
            this.m_dateEditAbsoluteTimeTo.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_dateEditAbsoluteTimeTo.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dateEditAbsoluteTimeTo.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_dateEditAbsoluteTimeTo.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_dateEditAbsoluteTimeTo.Size = new System.Drawing.Size(94, 20);
            this.m_dateEditAbsoluteTimeTo.TabIndex = 8;
            // 
            // m_labelControlAbsoluteTimeTo
            // 
            this.m_labelControlAbsoluteTimeTo.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlAbsoluteTimeTo.Location = new System.Drawing.Point(3, 32);
            this.m_labelControlAbsoluteTimeTo.Name = "m_labelControlAbsoluteTimeTo";
            this.m_labelControlAbsoluteTimeTo.Size = new System.Drawing.Size(12, 13);
            this.m_labelControlAbsoluteTimeTo.TabIndex = 0;
            this.m_labelControlAbsoluteTimeTo.Text = "To";
            // 
            // m_labelControlAbsoluteTimeFrom
            // 
            this.m_labelControlAbsoluteTimeFrom.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlAbsoluteTimeFrom.Location = new System.Drawing.Point(3, 6);
            this.m_labelControlAbsoluteTimeFrom.Name = "m_labelControlAbsoluteTimeFrom";
            this.m_labelControlAbsoluteTimeFrom.Size = new System.Drawing.Size(24, 13);
            this.m_labelControlAbsoluteTimeFrom.TabIndex = 0;
            this.m_labelControlAbsoluteTimeFrom.Text = "From";
            // 
            // m_dateEditAbsoluteTimeFrom
            // 
            this.m_dateEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_dateEditAbsoluteTimeFrom.EditValue = null;
            this.m_dateEditAbsoluteTimeFrom.Location = new System.Drawing.Point(33, 3);
            this.m_dateEditAbsoluteTimeFrom.Name = "m_dateEditAbsoluteTimeFrom";
            this.m_dateEditAbsoluteTimeFrom.Properties.AllowNullInput = DevExpress.Utils.DefaultBoolean.False;
            this.m_dateEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_dateEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_dateEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_dateEditAbsoluteTimeFrom.Size = new System.Drawing.Size(94, 20);
            this.m_dateEditAbsoluteTimeFrom.TabIndex = 6;
            // 
            // m_timeEditAbsoluteTimeFrom
            // 
            this.m_timeEditAbsoluteTimeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_timeEditAbsoluteTimeFrom.EditValue = new System.DateTime(2012, 8, 24, 0, 0, 0, 0);
            this.m_timeEditAbsoluteTimeFrom.Location = new System.Drawing.Point(133, 3);
            this.m_timeEditAbsoluteTimeFrom.Name = "m_timeEditAbsoluteTimeFrom";
            this.m_timeEditAbsoluteTimeFrom.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton()});
            this.m_timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatString = "G";
            this.m_timeEditAbsoluteTimeFrom.Properties.DisplayFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatString = "G";
            this.m_timeEditAbsoluteTimeFrom.Properties.EditFormat.FormatType = DevExpress.Utils.FormatType.DateTime;
            this.m_timeEditAbsoluteTimeFrom.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Default;
            this.m_timeEditAbsoluteTimeFrom.Properties.Mask.UseMaskAsDisplayFormat = true;
            this.m_timeEditAbsoluteTimeFrom.Properties.BeforeShowMenu += new DevExpress.XtraEditors.Controls.BeforeShowMenuEventHandler(this.OnBeforeShowMenu);
            this.m_timeEditAbsoluteTimeFrom.Size = new System.Drawing.Size(94, 20);
            this.m_timeEditAbsoluteTimeFrom.TabIndex = 7;
            this.m_timeEditAbsoluteTimeFrom.Validating += new System.ComponentModel.CancelEventHandler(this.OnAbsoluteTimeValidating);
            // 
            // m_labelControlLine
            // 
            this.m_labelControlLine.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_labelControlLine.LineVisible = true;
            this.m_labelControlLine.Location = new System.Drawing.Point(3, 83);
            this.m_labelControlLine.Name = "m_labelControlLine";
            this.m_labelControlLine.Size = new System.Drawing.Size(224, 13);
            this.m_labelControlLine.TabIndex = 4;
            // 
            // m_tableLayoutPanelButtons
            // 
            this.m_tableLayoutPanelButtons.AutoSize = true;
            this.m_tableLayoutPanelButtons.ColumnCount = 2;
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelButtons.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 50F));
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonNew, 0, 0);
            this.m_tableLayoutPanelButtons.Controls.Add(this.m_simpleButtonDelete, 1, 0);
            this.m_tableLayoutPanelButtons.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelButtons.Location = new System.Drawing.Point(0, 52);
            this.m_tableLayoutPanelButtons.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelButtons.Name = "m_tableLayoutPanelButtons";
            this.m_tableLayoutPanelButtons.RowCount = 1;
            this.m_tableLayoutPanelButtons.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelButtons.Size = new System.Drawing.Size(230, 28);
            this.m_tableLayoutPanelButtons.TabIndex = 12;
            // 
            // m_simpleButtonNew
            // 
            this.m_simpleButtonNew.Dock = System.Windows.Forms.DockStyle.Left;
            this.m_simpleButtonNew.Location = new System.Drawing.Point(3, 3);
            this.m_simpleButtonNew.Name = "m_simpleButtonNew";
            this.m_simpleButtonNew.Size = new System.Drawing.Size(73, 22);
            this.m_simpleButtonNew.TabIndex = 12;
            this.m_simpleButtonNew.Text = "New...";
            this.m_simpleButtonNew.Click += new System.EventHandler(this.OnNewClicked);
            // 
            // m_simpleButtonDelete
            // 
            this.m_simpleButtonDelete.Dock = System.Windows.Forms.DockStyle.Right;
            this.m_simpleButtonDelete.Location = new System.Drawing.Point(164, 3);
            this.m_simpleButtonDelete.Name = "m_simpleButtonDelete";
            this.m_simpleButtonDelete.Size = new System.Drawing.Size(63, 22);
            this.m_simpleButtonDelete.TabIndex = 11;
            this.m_simpleButtonDelete.Text = "Delete";
            this.m_simpleButtonDelete.Click += new System.EventHandler(this.OnDeletedClicked);
            // 
            // CustomTimeRangeModeAbsoluteTimeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutMain);
            this.MinimumSize = new System.Drawing.Size(230, 99);
            this.Name = "CustomTimeRangeModeAbsoluteTimeUserControl";
            this.Size = new System.Drawing.Size(230, 99);
            this.m_tableLayoutMain.ResumeLayout(false);
            this.m_tableLayoutMain.PerformLayout();
            this.m_tableLayoutPanelTimeLayout.ResumeLayout(false);
            this.m_tableLayoutPanelTimeLayout.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditAbsoluteTimeTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeTo.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeTo.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeFrom.Properties.CalendarTimeProperties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_dateEditAbsoluteTimeFrom.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_timeEditAbsoluteTimeFrom.Properties)).EndInit();
            this.m_tableLayoutPanelButtons.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutMain;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelTimeLayout;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeTo;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeTo;
        private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeTo;
        private DevExpress.XtraEditors.LabelControl m_labelControlAbsoluteTimeFrom;
        private DevExpress.XtraEditors.DateEdit m_dateEditAbsoluteTimeFrom;
        private DevExpress.XtraEditors.TimeEdit m_timeEditAbsoluteTimeFrom;
        private DevExpress.XtraEditors.LabelControl m_labelControlLine;
        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelButtons;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonNew;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonDelete;
    }
}
