using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using ch.AlraBex.Lantaria.Client.Vision.TimeRange;

namespace ch.AlraBex.Lantaria.Client.Vision.Winform.TimeRange
{
    partial class TimeRangeUserControl
    {
        private System.ComponentModel.IContainer components;

        /// <summary>
        /// Required designer method
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_comboBoxEditTimeRangeModes = new DevExpress.XtraEditors.ComboBoxEdit();
            this.m_panelControlTimeRangeMode = new DevExpress.XtraEditors.PanelControl();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeRangeModes.Properties)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlTimeRangeMode)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 1;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_comboBoxEditTimeRangeModes, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_panelControlTimeRangeMode, 0, 1);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 2;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(300, 360);
            this.m_tableLayoutPanelMain.TabIndex = 2;
            // 
            // m_comboBoxEditTimeRangeModes
            // 
            this.m_comboBoxEditTimeRangeModes.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_comboBoxEditTimeRangeModes.Location = new System.Drawing.Point(0, 0);
            this.m_comboBoxEditTimeRangeModes.Margin = new System.Windows.Forms.Padding(0, 0, 0, 3);
            this.m_comboBoxEditTimeRangeModes.Name = "m_comboBoxEditTimeRangeModes";
            this.m_comboBoxEditTimeRangeModes.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
            this.m_comboBoxEditTimeRangeModes.Properties.TextEditStyle = DevExpress.XtraEditors.Controls.TextEditStyles.DisableTextEditor;
            this.m_comboBoxEditTimeRangeModes.Size = new System.Drawing.Size(300, 20);
            this.m_comboBoxEditTimeRangeModes.TabIndex = 0;
            this.m_comboBoxEditTimeRangeModes.EditValueChanged += this.OnTimeRangeModeComboBoxEditValueChanged;
            // 
            // m_panelControlTimeRangeMode
            // 
            this.m_panelControlTimeRangeMode.AutoSize = true;
            this.m_panelControlTimeRangeMode.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.m_panelControlTimeRangeMode.BorderStyle = BorderStyles.NoBorder;
            this.m_panelControlTimeRangeMode.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_panelControlTimeRangeMode.Location = new System.Drawing.Point(0, 23);
            this.m_panelControlTimeRangeMode.Margin = new System.Windows.Forms.Padding(0);
            this.m_panelControlTimeRangeMode.Name = "m_panelControlTimeRangeMode";
            this.m_panelControlTimeRangeMode.Size = new System.Drawing.Size(300, 337);
            this.m_panelControlTimeRangeMode.TabIndex = 1;
            // 
            // TimeRangeUserControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.MinimumSize = new System.Drawing.Size(200, 200);
            this.Name = "TimeRangeUserControl";
            this.Size = new System.Drawing.Size(300, 360);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_comboBoxEditTimeRangeModes.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_panelControlTimeRangeMode)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private ComboBoxEdit m_comboBoxEditTimeRangeModes;
        private PanelControl m_panelControlTimeRangeMode;
        #region
        private class TimeRangeModeInfo
        {
            private readonly string m_name;
            public TimeRangeMode TimeRangeMode { get; }
            public ITimeRangeModeUserControl UserControl { get; }

            public TimeRangeModeInfo(string name, TimeRangeMode timeRangeMode, ITimeRangeModeUserControl userControl)
            {
                this.m_name = name;
                this.TimeRangeMode = timeRangeMode;
                this.UserControl = userControl;
            }

            public override string ToString()
            {
                return this.m_name;
            }
        }

        #endregion
    }
}
