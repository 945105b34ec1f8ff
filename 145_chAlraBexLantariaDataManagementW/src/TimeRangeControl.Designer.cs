using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
partial class TimeRangeControl
{
  private void InitializeComponent()
  {
    m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
    m_radioButtonRelativeTimeRangeAll = new DevExpress.XtraEditors.CheckEdit();
    m_radioButtonRelativeTimeRangeLast = new DevExpress.XtraEditors.CheckEdit();
    m_flowLayoutPanelRelativeTimeRangeLast = new System.Windows.Forms.FlowLayoutPanel();
    m_durationControlRelativeTimeRangeLast = new ch.AlraBex.Lantaria.Controls.DurationControl();
    m_flowLayoutPanelAlignOption = new System.Windows.Forms.FlowLayoutPanel();
    m_checkEditAlignToFullPeriods = new DevExpress.XtraEditors.CheckEdit();
    m_labelControlAlignToFullPeriodsTooltip = new DevExpress.XtraEditors.LabelControl();
    m_radioButtonRelativeTimeRangeThis = new DevExpress.XtraEditors.CheckEdit();
    m_flowLayoutPanelRelativeTimeRangeThis = new System.Windows.Forms.FlowLayoutPanel();
    m_imageComboBoxEditRelativeTimeRangeThis = new DevExpress.XtraEditors.ImageComboBoxEdit();
    m_labelControlRelativeTimeRangeThisTooltip = new DevExpress.XtraEditors.LabelControl();
    m_radioButtonAbsoluteTimeRange = new DevExpress.XtraEditors.CheckEdit();
    m_labelControlAbsoluteTimeRangeFrom = new DevExpress.XtraEditors.LabelControl();
    m_flowLayoutPanelAbsoluteTimeRangeFrom = new System.Windows.Forms.FlowLayoutPanel();
    m_dateEditAbsoluteTimeRangeFrom = new DevExpress.XtraEditors.DateEdit();
    m_timeEditAbsoluteTimeRangeFrom = new DevExpress.XtraEditors.TimeEdit();
    m_labelControlAbsoluteTimeRangeTo = new DevExpress.XtraEditors.LabelControl();
    m_flowLayoutPanelAbsoluteTimeRangeTo = new System.Windows.Forms.FlowLayoutPanel();
    m_dateEditAbsoluteTimeRangeTo = new DevExpress.XtraEditors.DateEdit();
    m_timeEditAbsoluteTimeRangeTo = new DevExpress.XtraEditors.TimeEdit();
    m_tableLayoutPanelMain.SuspendLayout();
    m_flowLayoutPanelRelativeTimeRangeLast.SuspendLayout();
    m_flowLayoutPanelAlignOption.SuspendLayout();
    m_flowLayoutPanelRelativeTimeRangeThis.SuspendLayout();
    m_flowLayoutPanelAbsoluteTimeRangeFrom.SuspendLayout();
    m_flowLayoutPanelAbsoluteTimeRangeTo.SuspendLayout();
    SuspendLayout();
    // 
    // m_tableLayoutPanelMain
    // 
    m_tableLayoutPanelMain.ColumnCount = 2;
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonRelativeTimeRangeAll, 0, 0);
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonRelativeTimeRangeLast, 0, 1);
    m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelRelativeTimeRangeLast, 1, 1);
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonRelativeTimeRangeThis, 0, 2);
    m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelRelativeTimeRangeThis, 1, 2);
    m_tableLayoutPanelMain.Controls.Add(m_radioButtonAbsoluteTimeRange, 0, 3);
    m_tableLayoutPanelMain.Controls.Add(m_labelControlAbsoluteTimeRangeFrom, 0, 4);
    m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelAbsoluteTimeRangeFrom, 1, 4);
    m_tableLayoutPanelMain.Controls.Add(m_labelControlAbsoluteTimeRangeTo, 0, 5);
    m_tableLayoutPanelMain.Controls.Add(m_flowLayoutPanelAbsoluteTimeRangeTo, 1, 5);
    m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
    m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
    m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
    m_tableLayoutPanelMain.RowCount = 7;
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.AutoSize));
    m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
    m_tableLayoutPanelMain.Size = new System.Drawing.Size(600, 200);
    m_tableLayoutPanelMain.TabIndex = 0;
    // 
    // m_radioButtonRelativeTimeRangeAll
    // 
    m_radioButtonRelativeTimeRangeAll.Name = "m_radioButtonRelativeTimeRangeAll";
    m_radioButtonRelativeTimeRangeAll.Properties.Caption = Resource.TimeRangeSelection_All;
    m_radioButtonRelativeTimeRangeAll.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonRelativeTimeRangeAll.Properties.RadioGroupIndex = 0;
    m_radioButtonRelativeTimeRangeAll.Size = new System.Drawing.Size(100, 20);
    m_radioButtonRelativeTimeRangeAll.TabIndex = 0;
    // 
    // m_radioButtonRelativeTimeRangeLast
    // 
    m_radioButtonRelativeTimeRangeLast.Name = "m_radioButtonRelativeTimeRangeLast";
    m_radioButtonRelativeTimeRangeLast.Properties.Caption = Resource.TimeRangeSelection_Last;
    m_radioButtonRelativeTimeRangeLast.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonRelativeTimeRangeLast.Properties.RadioGroupIndex = 0;
    m_radioButtonRelativeTimeRangeLast.Size = new System.Drawing.Size(100, 20);
    m_radioButtonRelativeTimeRangeLast.TabIndex = 1;
    // 
    // m_flowLayoutPanelRelativeTimeRangeLast
    // 
    m_flowLayoutPanelRelativeTimeRangeLast.AutoSize = true;
    m_flowLayoutPanelRelativeTimeRangeLast.Controls.Add(m_durationControlRelativeTimeRangeLast);
    m_flowLayoutPanelRelativeTimeRangeLast.Controls.Add(m_flowLayoutPanelAlignOption);
    m_flowLayoutPanelRelativeTimeRangeLast.Margin = new System.Windows.Forms.Padding(0);
    m_flowLayoutPanelRelativeTimeRangeLast.Name = "m_flowLayoutPanelRelativeTimeRangeLast";
    m_flowLayoutPanelRelativeTimeRangeLast.TabIndex = 2;
    // 
    // m_durationControlRelativeTimeRangeLast
    // 
    m_durationControlRelativeTimeRangeLast.Name = "m_durationControlRelativeTimeRangeLast";
    m_durationControlRelativeTimeRangeLast.Size = new System.Drawing.Size(200, 22);
    m_durationControlRelativeTimeRangeLast.TabIndex = 0;
    // 
    // m_flowLayoutPanelAlignOption
    // 
    m_flowLayoutPanelAlignOption.AutoSize = true;
    m_flowLayoutPanelAlignOption.Controls.Add(m_checkEditAlignToFullPeriods);
    m_flowLayoutPanelAlignOption.Controls.Add(m_labelControlAlignToFullPeriodsTooltip);
    m_flowLayoutPanelAlignOption.Margin = new System.Windows.Forms.Padding(0);
    m_flowLayoutPanelAlignOption.Name = "m_flowLayoutPanelAlignOption";
    m_flowLayoutPanelAlignOption.TabIndex = 1;
    // 
    // m_checkEditAlignToFullPeriods
    // 
    m_checkEditAlignToFullPeriods.Name = "m_checkEditAlignToFullPeriods";
    m_checkEditAlignToFullPeriods.Properties.Caption = Resource.TimeRangeSelection_AlignToFullPeriods;
    m_checkEditAlignToFullPeriods.Size = new System.Drawing.Size(150, 20);
    m_checkEditAlignToFullPeriods.TabIndex = 0;
    m_checkEditAlignToFullPeriods.ToolTip = Resource.TimeRangeSelection_AlignToFullPeriods_ToolTip;
    // 
    // m_labelControlAlignToFullPeriodsTooltip
    // 
    m_labelControlAlignToFullPeriodsTooltip.Name = "m_labelControlAlignToFullPeriodsTooltip";
    m_labelControlAlignToFullPeriodsTooltip.Size = new System.Drawing.Size(16, 16);
    m_labelControlAlignToFullPeriodsTooltip.TabIndex = 1;
    // 
    // m_radioButtonRelativeTimeRangeThis
    // 
    m_radioButtonRelativeTimeRangeThis.Name = "m_radioButtonRelativeTimeRangeThis";
    m_radioButtonRelativeTimeRangeThis.Properties.Caption = Resource.TimeRangeSelection_This;
    m_radioButtonRelativeTimeRangeThis.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonRelativeTimeRangeThis.Properties.RadioGroupIndex = 0;
    m_radioButtonRelativeTimeRangeThis.Size = new System.Drawing.Size(100, 20);
    m_radioButtonRelativeTimeRangeThis.TabIndex = 3;
    // 
    // m_flowLayoutPanelRelativeTimeRangeThis
    // 
    m_flowLayoutPanelRelativeTimeRangeThis.AutoSize = true;
    m_flowLayoutPanelRelativeTimeRangeThis.Controls.Add(m_imageComboBoxEditRelativeTimeRangeThis);
    m_flowLayoutPanelRelativeTimeRangeThis.Controls.Add(m_labelControlRelativeTimeRangeThisTooltip);
    m_flowLayoutPanelRelativeTimeRangeThis.Margin = new System.Windows.Forms.Padding(0);
    m_flowLayoutPanelRelativeTimeRangeThis.Name = "m_flowLayoutPanelRelativeTimeRangeThis";
    m_flowLayoutPanelRelativeTimeRangeThis.TabIndex = 4;
    // 
    // m_imageComboBoxEditRelativeTimeRangeThis
    // 
    m_imageComboBoxEditRelativeTimeRangeThis.Name = "m_imageComboBoxEditRelativeTimeRangeThis";
    m_imageComboBoxEditRelativeTimeRangeThis.Size = new System.Drawing.Size(120, 20);
    m_imageComboBoxEditRelativeTimeRangeThis.TabIndex = 0;
    // 
    // m_labelControlRelativeTimeRangeThisTooltip
    // 
    m_labelControlRelativeTimeRangeThisTooltip.Name = "m_labelControlRelativeTimeRangeThisTooltip";
    m_labelControlRelativeTimeRangeThisTooltip.Size = new System.Drawing.Size(16, 16);
    m_labelControlRelativeTimeRangeThisTooltip.TabIndex = 1;
    // 
    // m_radioButtonAbsoluteTimeRange
    // 
    m_tableLayoutPanelMain.SetColumnSpan(m_radioButtonAbsoluteTimeRange, 2);
    m_radioButtonAbsoluteTimeRange.Name = "m_radioButtonAbsoluteTimeRange";
    m_radioButtonAbsoluteTimeRange.Properties.Caption = Resource.TimeRangeSelection_AbsoluteTimeRange;
    m_radioButtonAbsoluteTimeRange.Properties.CheckStyle = DevExpress.XtraEditors.Controls.CheckStyles.Radio;
    m_radioButtonAbsoluteTimeRange.Properties.RadioGroupIndex = 0;
    m_radioButtonAbsoluteTimeRange.Size = new System.Drawing.Size(200, 20);
    m_radioButtonAbsoluteTimeRange.TabIndex = 5;
    // 
    // m_labelControlAbsoluteTimeRangeFrom
    // 
    m_labelControlAbsoluteTimeRangeFrom.Anchor = System.Windows.Forms.AnchorStyles.Right;
    m_labelControlAbsoluteTimeRangeFrom.Name = "m_labelControlAbsoluteTimeRangeFrom";
    m_labelControlAbsoluteTimeRangeFrom.TabIndex = 6;
    m_labelControlAbsoluteTimeRangeFrom.Text = Resource.TimeRangeSelection_From;
    // 
    // m_flowLayoutPanelAbsoluteTimeRangeFrom
    // 
    m_flowLayoutPanelAbsoluteTimeRangeFrom.AutoSize = true;
    m_flowLayoutPanelAbsoluteTimeRangeFrom.Controls.Add(m_dateEditAbsoluteTimeRangeFrom);
    m_flowLayoutPanelAbsoluteTimeRangeFrom.Controls.Add(m_timeEditAbsoluteTimeRangeFrom);
    m_flowLayoutPanelAbsoluteTimeRangeFrom.Margin = new System.Windows.Forms.Padding(0);
    m_flowLayoutPanelAbsoluteTimeRangeFrom.Name = "m_flowLayoutPanelAbsoluteTimeRangeFrom";
    m_flowLayoutPanelAbsoluteTimeRangeFrom.TabIndex = 7;
    // 
    // m_dateEditAbsoluteTimeRangeFrom
    // 
    m_dateEditAbsoluteTimeRangeFrom.Name = "m_dateEditAbsoluteTimeRangeFrom";
    m_dateEditAbsoluteTimeRangeFrom.Size = new System.Drawing.Size(110, 20);
    m_dateEditAbsoluteTimeRangeFrom.TabIndex = 0;
    // 
    // m_timeEditAbsoluteTimeRangeFrom
    // 
    m_timeEditAbsoluteTimeRangeFrom.Name = "m_timeEditAbsoluteTimeRangeFrom";
    m_timeEditAbsoluteTimeRangeFrom.Size = new System.Drawing.Size(90, 20);
    m_timeEditAbsoluteTimeRangeFrom.TabIndex = 1;
    // 
    // m_labelControlAbsoluteTimeRangeTo
    // 
    m_labelControlAbsoluteTimeRangeTo.Anchor = System.Windows.Forms.AnchorStyles.Right;
    m_labelControlAbsoluteTimeRangeTo.Name = "m_labelControlAbsoluteTimeRangeTo";
    m_labelControlAbsoluteTimeRangeTo.TabIndex = 8;
    m_labelControlAbsoluteTimeRangeTo.Text = Resource.TimeRangeSelection_To;
    // 
    // m_flowLayoutPanelAbsoluteTimeRangeTo
    // 
    m_flowLayoutPanelAbsoluteTimeRangeTo.AutoSize = true;
    m_flowLayoutPanelAbsoluteTimeRangeTo.Controls.Add(m_dateEditAbsoluteTimeRangeTo);
    m_flowLayoutPanelAbsoluteTimeRangeTo.Controls.Add(m_timeEditAbsoluteTimeRangeTo);
    m_flowLayoutPanelAbsoluteTimeRangeTo.Margin = new System.Windows.Forms.Padding(0);
    m_flowLayoutPanelAbsoluteTimeRangeTo.Name = "m_flowLayoutPanelAbsoluteTimeRangeTo";
    m_flowLayoutPanelAbsoluteTimeRangeTo.TabIndex = 9;
    // 
    // m_dateEditAbsoluteTimeRangeTo
    // 
    m_dateEditAbsoluteTimeRangeTo.Name = "m_dateEditAbsoluteTimeRangeTo";
    m_dateEditAbsoluteTimeRangeTo.Size = new System.Drawing.Size(110, 20);
    m_dateEditAbsoluteTimeRangeTo.TabIndex = 0;
    // 
    // m_timeEditAbsoluteTimeRangeTo
    // 
    m_timeEditAbsoluteTimeRangeTo.Name = "m_timeEditAbsoluteTimeRangeTo";
    m_timeEditAbsoluteTimeRangeTo.Size = new System.Drawing.Size(90, 20);
    m_timeEditAbsoluteTimeRangeTo.TabIndex = 1;
    // 
    // TimeRangeControl
    // 
    AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
    AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
    Controls.Add(m_tableLayoutPanelMain);
    Name = "TimeRangeControl";
    Size = new System.Drawing.Size(600, 200);
    m_flowLayoutPanelRelativeTimeRangeLast.ResumeLayout(false);
    m_flowLayoutPanelRelativeTimeRangeLast.PerformLayout();
    m_flowLayoutPanelAlignOption.ResumeLayout(false);
    m_flowLayoutPanelAlignOption.PerformLayout();
    m_flowLayoutPanelRelativeTimeRangeThis.ResumeLayout(false);
    m_flowLayoutPanelRelativeTimeRangeThis.PerformLayout();
    m_flowLayoutPanelAbsoluteTimeRangeFrom.ResumeLayout(false);
    m_flowLayoutPanelAbsoluteTimeRangeFrom.PerformLayout();
    m_flowLayoutPanelAbsoluteTimeRangeTo.ResumeLayout(false);
    m_flowLayoutPanelAbsoluteTimeRangeTo.PerformLayout();
    m_tableLayoutPanelMain.ResumeLayout(false);
    m_tableLayoutPanelMain.PerformLayout();
    ResumeLayout(false);
  }
}
}
