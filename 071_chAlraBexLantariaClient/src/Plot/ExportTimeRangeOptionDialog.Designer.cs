namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class ExportTimeRangeOptionDialog
    {
        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_labelControlFrom = new DevExpress.XtraEditors.LabelControl();
            this.m_labelControlTo = new DevExpress.XtraEditors.LabelControl();
            this.m_flowLayoutPanelAbsoluteTimeRangeFrom = new System.Windows.Forms.FlowLayoutPanel();
            this.m_dateEditAbsoluteTimeRangeFrom = new DevExpress.XtraEditors.DateEdit();
            this.m_timeEditAbsoluteTimeRangeFrom = new DevExpress.XtraEditors.TimeEdit();
            this.m_flowLayoutPanelAbsoluteTimeRangeTo = new System.Windows.Forms.FlowLayoutPanel();
            this.m_dateEditAbsoluteTimeRangeTo = new DevExpress.XtraEditors.DateEdit();
            this.m_timeEditAbsoluteTimeRangeTo = new DevExpress.XtraEditors.TimeEdit();
            this.m_flowLayoutPanelButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.m_simpleButtonCancel = new DevExpress.XtraEditors.SimpleButton();
            this.m_simpleButtonOk = new DevExpress.XtraEditors.SimpleButton();
            this.m_radioButtonAbsoluteTimeRange = new DevExpress.XtraEditors.CheckEdit();
            this.m_radioButtonTimeRangeAll = new DevExpress.XtraEditors.CheckEdit();
            this.m_durationControlRelativeTimeRangeLast = new ch.AlraBex.Lantaria.Controls.DurationControl();
            this.m_labelControlLast = new DevExpress.XtraEditors.LabelControl();
            this.m_radioButtonRelativeTimeRange = new DevExpress.XtraEditors.CheckEdit();
            this.m_radioButtonTimeRangeDefault = new DevExpress.XtraEditors.CheckEdit();
            this.m_dxErrorProvider = new DevExpress.XtraEditors.DXErrorProvider.DXErrorProvider(this.components);
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 7;
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlFrom, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlTo, 1, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelAbsoluteTimeRangeFrom, 0, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelAbsoluteTimeRangeTo, 1, 1);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelButtons, 0, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonAbsoluteTimeRange, 1, 2);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonTimeRangeAll, 0, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_durationControlRelativeTimeRangeLast, 1, 3);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlLast, 0, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonRelativeTimeRange, 1, 4);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_radioButtonTimeRangeDefault, 0, 5);
            // 
            // m_labelControlFrom
            // 
            this.m_labelControlFrom.Name = "m_labelControlFrom";
            this.m_labelControlFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlTo
            // 
            this.m_labelControlTo.Name = "m_labelControlTo";
            this.m_labelControlTo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_flowLayoutPanelAbsoluteTimeRangeFrom
            // 
            this.m_flowLayoutPanelAbsoluteTimeRangeFrom.Name = "m_flowLayoutPanelAbsoluteTimeRangeFrom";
            this.m_flowLayoutPanelAbsoluteTimeRangeFrom.AutoSize = true;
            // 
            // m_dateEditAbsoluteTimeRangeFrom
            // 
            this.m_dateEditAbsoluteTimeRangeFrom.Name = "m_dateEditAbsoluteTimeRangeFrom";
            this.m_dateEditAbsoluteTimeRangeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_timeEditAbsoluteTimeRangeFrom
            // 
            this.m_timeEditAbsoluteTimeRangeFrom.Name = "m_timeEditAbsoluteTimeRangeFrom";
            this.m_timeEditAbsoluteTimeRangeFrom.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_flowLayoutPanelAbsoluteTimeRangeTo
            // 
            this.m_flowLayoutPanelAbsoluteTimeRangeTo.Name = "m_flowLayoutPanelAbsoluteTimeRangeTo";
            this.m_flowLayoutPanelAbsoluteTimeRangeTo.AutoSize = true;
            // 
            // m_dateEditAbsoluteTimeRangeTo
            // 
            this.m_dateEditAbsoluteTimeRangeTo.Name = "m_dateEditAbsoluteTimeRangeTo";
            this.m_dateEditAbsoluteTimeRangeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_timeEditAbsoluteTimeRangeTo
            // 
            this.m_timeEditAbsoluteTimeRangeTo.Name = "m_timeEditAbsoluteTimeRangeTo";
            this.m_timeEditAbsoluteTimeRangeTo.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_flowLayoutPanelButtons
            // 
            this.m_flowLayoutPanelButtons.Name = "m_flowLayoutPanelButtons";
            this.m_flowLayoutPanelButtons.AutoSize = true;
            // 
            // m_simpleButtonCancel
            // 
            this.m_simpleButtonCancel.Name = "m_simpleButtonCancel";
            this.m_simpleButtonCancel.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_simpleButtonOk
            // 
            this.m_simpleButtonOk.Name = "m_simpleButtonOk";
            this.m_simpleButtonOk.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_radioButtonAbsoluteTimeRange
            // 
            this.m_radioButtonAbsoluteTimeRange.Name = "m_radioButtonAbsoluteTimeRange";
            this.m_radioButtonAbsoluteTimeRange.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_radioButtonTimeRangeAll
            // 
            this.m_radioButtonTimeRangeAll.Name = "m_radioButtonTimeRangeAll";
            this.m_radioButtonTimeRangeAll.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_durationControlRelativeTimeRangeLast
            // 
            this.m_durationControlRelativeTimeRangeLast.Name = "m_durationControlRelativeTimeRangeLast";
            this.m_durationControlRelativeTimeRangeLast.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_labelControlLast
            // 
            this.m_labelControlLast.Name = "m_labelControlLast";
            this.m_labelControlLast.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_radioButtonRelativeTimeRange
            // 
            this.m_radioButtonRelativeTimeRange.Name = "m_radioButtonRelativeTimeRange";
            this.m_radioButtonRelativeTimeRange.Dock = System.Windows.Forms.DockStyle.Fill;
            // 
            // m_radioButtonTimeRangeDefault
            // 
            this.m_radioButtonTimeRangeDefault.Name = "m_radioButtonTimeRangeDefault";
            this.m_radioButtonTimeRangeDefault.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_radioButtonTimeRangeAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_radioButtonTimeRangeAll.Properties.RadioGroupIndex = 1;
            this.m_radioButtonTimeRangeDefault.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_radioButtonTimeRangeDefault.Properties.RadioGroupIndex = 1;
            this.m_radioButtonAbsoluteTimeRange.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_radioButtonAbsoluteTimeRange.Properties.RadioGroupIndex = 1;
            this.m_radioButtonRelativeTimeRange.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
            this.m_radioButtonRelativeTimeRange.Properties.RadioGroupIndex = 1;
            this.m_flowLayoutPanelAbsoluteTimeRangeFrom.Controls.Add(this.m_dateEditAbsoluteTimeRangeFrom);
            this.m_flowLayoutPanelAbsoluteTimeRangeFrom.Controls.Add(this.m_timeEditAbsoluteTimeRangeFrom);
            this.m_flowLayoutPanelAbsoluteTimeRangeTo.Controls.Add(this.m_dateEditAbsoluteTimeRangeTo);
            this.m_flowLayoutPanelAbsoluteTimeRangeTo.Controls.Add(this.m_timeEditAbsoluteTimeRangeTo);
            this.m_flowLayoutPanelButtons.FlowDirection = System.Windows.Forms.FlowDirection.RightToLeft;
            this.m_flowLayoutPanelButtons.Controls.Add(this.m_simpleButtonCancel);
            this.m_flowLayoutPanelButtons.Controls.Add(this.m_simpleButtonOk);
            this.m_simpleButtonOk.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.m_simpleButtonCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.m_dxErrorProvider.ContainerControl = this;
            this.AcceptButton = this.m_simpleButtonOk;
            this.CancelButton = this.m_simpleButtonCancel;
            this.m_radioButtonTimeRangeAll.CheckedChanged += new System.EventHandler(this.OnRadioButtonTimeRangeCheckedChanged);
            this.m_radioButtonTimeRangeDefault.CheckedChanged += new System.EventHandler(this.OnRadioButtonTimeRangeCheckedChanged);
            this.m_radioButtonAbsoluteTimeRange.CheckedChanged += new System.EventHandler(this.OnRadioButtonTimeRangeCheckedChanged);
            this.m_radioButtonRelativeTimeRange.CheckedChanged += new System.EventHandler(this.OnRadioButtonTimeRangeCheckedChanged);
            this.m_dateEditAbsoluteTimeRangeFrom.EditValueChanged += new System.EventHandler(this.OnControlValueChanged);
            this.m_timeEditAbsoluteTimeRangeFrom.EditValueChanged += new System.EventHandler(this.OnControlValueChanged);
            this.m_dateEditAbsoluteTimeRangeTo.EditValueChanged += new System.EventHandler(this.OnControlValueChanged);
            this.m_timeEditAbsoluteTimeRangeTo.EditValueChanged += new System.EventHandler(this.OnControlValueChanged);
            this.m_durationControlRelativeTimeRangeLast.DurationValueChanged += new System.EventHandler(this.OnControlValueChanged);
            // 
            // ExportTimeRangeOptionDialog
            // 
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "ExportTimeRangeOptionDialog";
            this.Size = new System.Drawing.Size(460, 240);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
