using DevExpress.Utils;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.Client.Scope.Dms.Controls.Xtran
{
    partial class AlarmControl
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
        private LabelControl m_lblDangerMinus;
        private LabelControl m_lblAlarmMinus;
        private LabelControl m_lblNoAlarm;
        private LabelControl m_lblAlarmPlus;
        private LabelControl m_lblDangerPlus;

        /// <summary>
        /// Releases the unmanaged resources used by the AlarmControl and optionally releases the managed resources.
        /// </summary>
        /// <param name="disposing">true to release both managed and unmanaged resources; false to release only unmanaged resources.</param>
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
        /// Initializes the AlarmControl component.
        /// </summary>
        /// <remarks>
        /// This method is automatically generated and should not be modified.
        /// </remarks>
        private void InitializeComponent()
        {
            this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_lblDangerPlus = new LabelControl();
            this.m_lblAlarmPlus = new LabelControl();
            this.m_lblDangerMinus = new LabelControl();
            this.m_lblAlarmMinus = new LabelControl();
            this.m_lblNoAlarm = new LabelControl();
            this.m_tlpMainLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tlpMainLayout
            // 
            this.m_tlpMainLayout.ColumnCount = 10;
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 5F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Controls.Add(m_lblDangerPlus, 0, 0);
            this.m_tlpMainLayout.Controls.Add(m_lblAlarmPlus, 2, 0);
            this.m_tlpMainLayout.Controls.Add(m_lblDangerMinus, 8, 0);
            this.m_tlpMainLayout.Controls.Add(m_lblAlarmMinus, 6, 0);
            this.m_tlpMainLayout.Controls.Add(m_lblNoAlarm, 4, 0);
            this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpMainLayout.MinimumSize = new System.Drawing.Size(140, 0);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            this.m_tlpMainLayout.RowCount = 2;
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.Size = new System.Drawing.Size(140, 20);
            this.m_tlpMainLayout.TabIndex = 5;
            // 
            // m_lblDangerPlus
            // 
            this.m_lblDangerPlus.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblDangerPlus.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.m_lblDangerPlus.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.m_lblDangerPlus.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.m_lblDangerPlus.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_lblDangerPlus.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.m_lblDangerPlus.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.m_lblDangerPlus.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.m_lblDangerPlus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_lblDangerPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDangerPlus.Location = new System.Drawing.Point(0, 0);
            this.m_lblDangerPlus.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblDangerPlus.Name = "m_lblDangerPlus";
            this.m_lblDangerPlus.Size = new System.Drawing.Size(18, 18);
            this.m_lblDangerPlus.TabIndex = 8;
            this.m_lblDangerPlus.Text = "▲";
            // 
            // m_lblAlarmPlus
            // 
            this.m_lblAlarmPlus.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblAlarmPlus.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.m_lblAlarmPlus.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.m_lblAlarmPlus.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.m_lblAlarmPlus.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_lblAlarmPlus.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.m_lblAlarmPlus.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.m_lblAlarmPlus.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.m_lblAlarmPlus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_lblAlarmPlus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlarmPlus.Location = new System.Drawing.Point(23, 0);
            this.m_lblAlarmPlus.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblAlarmPlus.Name = "m_lblAlarmPlus";
            this.m_lblAlarmPlus.Size = new System.Drawing.Size(18, 18);
            this.m_lblAlarmPlus.TabIndex = 7;
            this.m_lblAlarmPlus.Text = "■";
            // 
            // m_lblDangerMinus
            // 
            this.m_lblDangerMinus.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblDangerMinus.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.m_lblDangerMinus.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.m_lblDangerMinus.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.m_lblDangerMinus.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_lblDangerMinus.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.m_lblDangerMinus.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.m_lblDangerMinus.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.m_lblDangerMinus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_lblDangerMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblDangerMinus.Location = new System.Drawing.Point(92, 0);
            this.m_lblDangerMinus.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblDangerMinus.Name = "m_lblDangerMinus";
            this.m_lblDangerMinus.Size = new System.Drawing.Size(18, 18);
            this.m_lblDangerMinus.TabIndex = 6;
            this.m_lblDangerMinus.Text = "▼";
            // 
            // m_lblAlarmMinus
            // 
            this.m_lblAlarmMinus.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblAlarmMinus.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.m_lblAlarmMinus.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.m_lblAlarmMinus.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.m_lblAlarmMinus.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_lblAlarmMinus.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.m_lblAlarmMinus.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.m_lblAlarmMinus.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.m_lblAlarmMinus.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_lblAlarmMinus.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblAlarmMinus.Location = new System.Drawing.Point(69, 0);
            this.m_lblAlarmMinus.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblAlarmMinus.Name = "m_lblAlarmMinus";
            this.m_lblAlarmMinus.Size = new System.Drawing.Size(18, 18);
            this.m_lblAlarmMinus.TabIndex = 5;
            this.m_lblAlarmMinus.Text = "◆";
            // 
            // m_lblNoAlarm
            // 
            this.m_lblNoAlarm.Appearance.BackColor = System.Drawing.SystemColors.Control;
            this.m_lblNoAlarm.Appearance.BackColor2 = System.Drawing.Color.Gainsboro;
            this.m_lblNoAlarm.Appearance.BorderColor = System.Drawing.Color.Gray;
            this.m_lblNoAlarm.Appearance.Font = new System.Drawing.Font("Tahoma", 7F, System.Drawing.FontStyle.Bold);
            this.m_lblNoAlarm.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.Horizontal;
            this.m_lblNoAlarm.Appearance.TextOptions.HAlignment = HorzAlignment.Center;
            this.m_lblNoAlarm.Appearance.TextOptions.VAlignment = VertAlignment.Center;
            this.m_lblNoAlarm.AutoSizeMode = LabelAutoSizeMode.Vertical;
            this.m_lblNoAlarm.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.Simple;
            this.m_lblNoAlarm.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_lblNoAlarm.Location = new System.Drawing.Point(46, 0);
            this.m_lblNoAlarm.Margin = new System.Windows.Forms.Padding(0);
            this.m_lblNoAlarm.Name = "m_lblNoAlarm";
            this.m_lblNoAlarm.Size = new System.Drawing.Size(18, 18);
            this.m_lblNoAlarm.TabIndex = 4;
            this.m_lblNoAlarm.Text = "●";
            // 
            // AlarmControl
            // 
            this.Appearance.BackColor = System.Drawing.Color.White;
            this.Appearance.Options.UseBackColor = true;
            this.Controls.Add(this.m_tlpMainLayout);
            this.DoubleBuffered = true;
            this.MinimumSize = new System.Drawing.Size(140, 0);
            this.Name = "AlarmControl";
            this.Size = new System.Drawing.Size(140, 24);
            this.m_tlpMainLayout.ResumeLayout(false);
            this.ResumeLayout(false);
        }
        #endregion
    }
}
