namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class PlotTimeNavigationControl
    {
        /// <summary> 
        /// Erforderliche Designervariable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        #region Vom Komponenten-Designer generierter Code

        /// <summary> 
        /// Erforderliche Methode für die Designerunterstützung. 
        /// Der Inhalt der Methode darf nicht mit dem Code-Editor geändert werden.
        /// </summary>
        private void InitializeComponent()
        {
            this.m_tableLayoutPanel = new System.Windows.Forms.TableLayoutPanel();
            this.m_previousDataButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_trackBarControl = new DevExpress.XtraEditors.TrackBarControl();
            this.m_nextDataButton = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarControl)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarControl.Properties)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanel
            // 
            this.m_tableLayoutPanel.ColumnCount = 3;
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 33F));
            this.m_tableLayoutPanel.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanel.Controls.Add(this.m_previousDataButton, 0, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_nextDataButton, 1, 0);
            this.m_tableLayoutPanel.Controls.Add(this.m_trackBarControl, 2, 0);
            this.m_tableLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanel.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanel.Name = "m_tableLayoutPanel";
            this.m_tableLayoutPanel.RowCount = 1;
            this.m_tableLayoutPanel.RowStyles.Add(new System.Windows.Forms.RowStyle());
            this.m_tableLayoutPanel.Size = new System.Drawing.Size(420, 21);
            this.m_tableLayoutPanel.TabIndex = 0;
            // 
            // m_previousDataButton
            // 
            this.m_previousDataButton.Location = new System.Drawing.Point(0, 0);
            this.m_previousDataButton.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_previousDataButton.Name = "m_previousDataButton";
            this.m_previousDataButton.Size = new System.Drawing.Size(26, 20);
            this.m_previousDataButton.TabIndex = 0;
            this.m_previousDataButton.Image = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.arrow_previous;
            this.m_previousDataButton.Click += new System.EventHandler(this.OnPreviousDataButtonClick);
            this.m_previousDataButton.Enabled = false;
            // 
            // m_nextDataButton
            // 
            this.m_nextDataButton.Location = new System.Drawing.Point(33, 0);
            this.m_nextDataButton.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_nextDataButton.Name = "m_nextDataButton";
            this.m_nextDataButton.Size = new System.Drawing.Size(26, 20);
            this.m_nextDataButton.TabIndex = 1;
            this.m_nextDataButton.Image = global::ch.AlraBex.Lantaria.Client.Plot.Properties.Resources.arrow_next;
            this.m_nextDataButton.Click += new System.EventHandler(this.OnNextDataButtonClick);
            this.m_nextDataButton.Enabled = false;
            // 
            // m_trackBarControl
            // 
            this.m_trackBarControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_trackBarControl.EditValue = null;
            this.m_trackBarControl.Location = new System.Drawing.Point(67, 0);
            this.m_trackBarControl.Margin = new System.Windows.Forms.Padding(0);
            this.m_trackBarControl.Name = "m_trackBarControl";
            this.m_trackBarControl.Properties.Appearance.GradientMode = System.Drawing.Drawing2D.LinearGradientMode.ForwardDiagonal;
            this.m_trackBarControl.Properties.AutoSize = false;
            this.m_trackBarControl.Properties.EditValueChangedDelay = 200;
            this.m_trackBarControl.Properties.EditValueChangedFiringMode = DevExpress.XtraEditors.Controls.EditValueChangedFiringMode.Buffered;
            this.m_trackBarControl.Properties.LabelAppearance.Options.UseTextOptions = true;
            this.m_trackBarControl.Properties.LabelAppearance.TextOptions.HAlignment = DevExpress.Utils.HorzAlignment.Center;
            this.m_trackBarControl.Properties.Maximum = 0;
            this.m_trackBarControl.Properties.TickStyle = System.Windows.Forms.TickStyle.None;
            this.m_trackBarControl.Properties.ValueChanged += new System.EventHandler(this.OnTrackBarControlValueChanged);
            this.m_trackBarControl.Properties.EditValueChanging += new DevExpress.XtraEditors.Controls.ChangingEventHandler(this.OnTrackBarControlEditValueChanging);
            this.m_trackBarControl.Properties.MouseDown += new System.Windows.Forms.MouseEventHandler(this.OnTrackBarControlMouseDown);
            this.m_trackBarControl.Properties.MouseUp += new System.Windows.Forms.MouseEventHandler(this.OnTrackBarControlMouseUp);
            this.m_trackBarControl.Size = new System.Drawing.Size(420, 23);
            this.m_trackBarControl.TabIndex = 2;
            // 
            // PlotTimeNavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tableLayoutPanel);
            this.MaximumSize = new System.Drawing.Size(0, 45);
            this.Name = "PlotTimeNavigationControl";
            this.Size = new System.Drawing.Size(420, 21);
            this.m_tableLayoutPanel.ResumeLayout(false);
            this.m_tableLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarControl.Properties)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.m_trackBarControl)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanel;
        private DevExpress.XtraEditors.TrackBarControl m_trackBarControl;
        private DevExpress.XtraEditors.SimpleButton m_previousDataButton;
        private DevExpress.XtraEditors.SimpleButton m_nextDataButton;
    }
}
