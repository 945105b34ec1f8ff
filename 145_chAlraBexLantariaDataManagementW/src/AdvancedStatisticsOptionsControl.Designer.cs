#pragma warning disable GCop
namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    partial class AdvancedStatisticsOptionsControl
    {
        private const int MAX_TIME_SLICES = 100000;
        private const string THOUSAND = "1000";

        global::System.ComponentModel.IContainer components = null;



        /// <summary>
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be
        /// disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify
        /// the contents of this method with the code editor.
        /// </summary>
        void InitializeComponent()
        {
            this.m_tableLayoutPanelMain = new global::System.Windows.Forms.TableLayoutPanel();
            this.m_checkEditAdvancedStatistics = new global::DevExpress.XtraEditors.CheckEdit();
            this.m_flowLayoutPanelTimeSlices = new global::System.Windows.Forms.FlowLayoutPanel();
            this.m_labelTimeSliceDuration = new global::DevExpress.XtraEditors.LabelControl();
            this.m_lantariaTimeSpanBoxTimeSliceDuration = new ch.AlraBex.Lantaria.Controls.SettingsPanes.LantariaTimeSpanBox();
            this.m_labelNumberOfTimeSlices = new global::DevExpress.XtraEditors.LabelControl();
            this.m_textEditNumberOfTimeSlices = new ch.AlraBex.Lantaria.Winform.Controls.LantariaIntegerTextEdit();
            this.m_tableLayoutPanelMain.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_checkEditAdvancedStatistics.Properties)).BeginInit();
            this.m_flowLayoutPanelTimeSlices.SuspendLayout();
            ((global::System.ComponentModel.ISupportInitialize)(this.m_textEditNumberOfTimeSlices.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 2;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Absolute, 23F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new global::System.Windows.Forms.ColumnStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_checkEditAdvancedStatistics, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_flowLayoutPanelTimeSlices, 1, 1);
            this.m_tableLayoutPanelMain.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new global::System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 3;
            this.m_tableLayoutPanelMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanelMain.RowStyles.Add(new global::System.Windows.Forms.RowStyle(global::System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new global::System.Drawing.Size(1025, 363);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_checkEditAdvancedStatistics
            // 
            this.m_tableLayoutPanelMain.SetColumnSpan(this.m_checkEditAdvancedStatistics, 2);
            this.m_checkEditAdvancedStatistics.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_checkEditAdvancedStatistics.Location = new global::System.Drawing.Point(3, 3);
            this.m_checkEditAdvancedStatistics.Name = "m_checkEditAdvancedStatistics";
            this.m_checkEditAdvancedStatistics.Properties.Caption = "Generate Advanced Statistics";
            this.m_checkEditAdvancedStatistics.Size = new global::System.Drawing.Size(1019, 19);
            this.m_checkEditAdvancedStatistics.TabIndex = 27;
            // 
            // m_flowLayoutPanelTimeSlices
            // 
            this.m_flowLayoutPanelTimeSlices.Controls.Add(this.m_labelTimeSliceDuration);
            this.m_flowLayoutPanelTimeSlices.Controls.Add(this.m_lantariaTimeSpanBoxTimeSliceDuration);
            this.m_flowLayoutPanelTimeSlices.Controls.Add(this.m_labelNumberOfTimeSlices);
            this.m_flowLayoutPanelTimeSlices.Controls.Add(this.m_textEditNumberOfTimeSlices);
            this.m_flowLayoutPanelTimeSlices.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_flowLayoutPanelTimeSlices.Location = new global::System.Drawing.Point(23, 25);
            this.m_flowLayoutPanelTimeSlices.Margin = new global::System.Windows.Forms.Padding(0);
            this.m_flowLayoutPanelTimeSlices.Name = "m_flowLayoutPanelTimeSlices";
            this.m_flowLayoutPanelTimeSlices.Size = new global::System.Drawing.Size(1002, 20);
            this.m_flowLayoutPanelTimeSlices.TabIndex = 26;
            // 
            // m_labelTimeSliceDuration
            // 
            this.m_labelTimeSliceDuration.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_labelTimeSliceDuration.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_labelTimeSliceDuration.Location = new global::System.Drawing.Point(3, 3);
            this.m_labelTimeSliceDuration.Name = "m_labelTimeSliceDuration";
            this.m_labelTimeSliceDuration.Size = new global::System.Drawing.Size(92, 20);
            this.m_labelTimeSliceDuration.TabIndex = 21;
            this.m_labelTimeSliceDuration.Text = "Time slice duration:";
            // 
            // m_lantariaTimeSpanBoxTimeSliceDuration
            // 
            this.m_lantariaTimeSpanBoxTimeSliceDuration.Location = new global::System.Drawing.Point(101, 3);
            this.m_lantariaTimeSpanBoxTimeSliceDuration.MaxValue = global::System.TimeSpan.Parse("10675199.02:48:05.4758");
            this.m_lantariaTimeSpanBoxTimeSliceDuration.MinValue = global::System.TimeSpan.Parse("-10675199.02:48:05.4758");
            this.m_lantariaTimeSpanBoxTimeSliceDuration.Name = "m_lantariaTimeSpanBoxTimeSliceDuration";
            this.m_lantariaTimeSpanBoxTimeSliceDuration.Size = new global::System.Drawing.Size(277, 20);
            this.m_lantariaTimeSpanBoxTimeSliceDuration.TabIndex = 22;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.UseDays = true;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.UseHours = true;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.UseMilliseconds = true;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.UseMinutes = true;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.UseSeconds = true;
            this.m_lantariaTimeSpanBoxTimeSliceDuration.Value = global::System.TimeSpan.Parse("1.00:00:00");
            // 
            // m_labelNumberOfTimeSlices
            // 
            this.m_labelNumberOfTimeSlices.AutoSizeMode = global::DevExpress.XtraEditors.LabelAutoSizeMode.Horizontal;
            this.m_labelNumberOfTimeSlices.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_labelNumberOfTimeSlices.Location = new global::System.Drawing.Point(384, 3);
            this.m_labelNumberOfTimeSlices.Name = "m_labelNumberOfTimeSlices";
            this.m_labelNumberOfTimeSlices.Size = new global::System.Drawing.Size(105, 20);
            this.m_labelNumberOfTimeSlices.TabIndex = 22;
            this.m_labelNumberOfTimeSlices.Text = "Number of time slices:";
            // 
            // m_textEditNumberOfTimeSlices
            // 
            this.m_textEditNumberOfTimeSlices.Dock = global::System.Windows.Forms.DockStyle.Fill;
            this.m_textEditNumberOfTimeSlices.EnterValue = 0;
            this.m_textEditNumberOfTimeSlices.Location = new global::System.Drawing.Point(495, 3);
            this.m_textEditNumberOfTimeSlices.Name = "m_textEditNumberOfTimeSlices";
            this.m_textEditNumberOfTimeSlices.NotAllowedKeys = null;
            this.m_textEditNumberOfTimeSlices.ReadOnly = false;
            this.m_textEditNumberOfTimeSlices.Size = new global::System.Drawing.Size(136, 20);
            this.m_textEditNumberOfTimeSlices.TabIndex = 23;
            this.m_textEditNumberOfTimeSlices.UseDefaultLookAndFeel = true;
            // 
            // AdvancedStatisticsOptionsControl
            // 
            this.AutoScaleDimensions = new global::System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = global::System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Name = "AdvancedStatisticsOptionsControl";
            this.Size = new global::System.Drawing.Size(1025, 363);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_checkEditAdvancedStatistics.Properties)).EndInit();
            this.m_flowLayoutPanelTimeSlices.ResumeLayout(false);
            ((global::System.ComponentModel.ISupportInitialize)(this.m_textEditNumberOfTimeSlices.Properties)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        #endregion
        private global::System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private global::System.Windows.Forms.FlowLayoutPanel m_flowLayoutPanelTimeSlices;
        private global::DevExpress.XtraEditors.LabelControl m_labelTimeSliceDuration;
        private global::DevExpress.XtraEditors.LabelControl m_labelNumberOfTimeSlices;
        private global::DevExpress.XtraEditors.CheckEdit m_checkEditAdvancedStatistics;
        private global::ch.AlraBex.Lantaria.Controls.SettingsPanes.LantariaTimeSpanBox m_lantariaTimeSpanBoxTimeSliceDuration;
        private global::ch.AlraBex.Lantaria.Winform.Controls.LantariaIntegerTextEdit m_textEditNumberOfTimeSlices;
    }
}
#pragma warning restore GCop
