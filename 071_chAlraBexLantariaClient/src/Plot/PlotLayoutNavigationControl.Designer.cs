namespace ch.AlraBex.Lantaria.Client.Plot
{
    partial class PlotLayoutNavigationControl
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
            this.m_tableLayoutPanelMain = new System.Windows.Forms.TableLayoutPanel();
            this.m_simpleButtonNext = new DevExpress.XtraEditors.SimpleButton();
            this.m_labelControlPage = new DevExpress.XtraEditors.LabelControl();
            this.m_simpleButtonPrevious = new DevExpress.XtraEditors.SimpleButton();
            this.m_tableLayoutPanelMain.SuspendLayout();
            this.SuspendLayout();
            // 
            // m_tableLayoutPanelMain
            // 
            this.m_tableLayoutPanelMain.AutoSize = true;
            this.m_tableLayoutPanelMain.ColumnCount = 3;
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle());
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tableLayoutPanelMain.Controls.Add(this.m_simpleButtonNext, 2, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_labelControlPage, 0, 0);
            this.m_tableLayoutPanelMain.Controls.Add(this.m_simpleButtonPrevious, 1, 0);
            this.m_tableLayoutPanelMain.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tableLayoutPanelMain.Location = new System.Drawing.Point(0, 0);
            this.m_tableLayoutPanelMain.Margin = new System.Windows.Forms.Padding(0);
            this.m_tableLayoutPanelMain.Name = "m_tableLayoutPanelMain";
            this.m_tableLayoutPanelMain.RowCount = 1;
            this.m_tableLayoutPanelMain.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tableLayoutPanelMain.Size = new System.Drawing.Size(115, 20);
            this.m_tableLayoutPanelMain.TabIndex = 0;
            // 
            // m_simpleButtonNext
            // 
            this.m_simpleButtonNext.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_simpleButtonNext.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_simpleButtonNext.Appearance.Options.UseFont = true;
            this.m_simpleButtonNext.Location = new System.Drawing.Point(87, 0);
            this.m_simpleButtonNext.Margin = new System.Windows.Forms.Padding(3, 0, 0, 0);
            this.m_simpleButtonNext.Name = "simpleButtonNext";
            this.m_simpleButtonNext.Size = new System.Drawing.Size(20, 20);
            this.m_simpleButtonNext.TabIndex = 3;
            this.m_simpleButtonNext.Text = ">";
            this.m_simpleButtonNext.Click += new System.EventHandler(this.OnSimpleButtonNextClick);
            // 
            // m_labelControlPage
            // 
            this.m_labelControlPage.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_labelControlPage.Location = new System.Drawing.Point(0, 3);
            this.m_labelControlPage.Margin = new System.Windows.Forms.Padding(0, 0, 3, 0);
            this.m_labelControlPage.Name = "m_labelControlPage";
            this.m_labelControlPage.Size = new System.Drawing.Size(55, 13);
            this.m_labelControlPage.TabIndex = 1;
            this.m_labelControlPage.Text = "1 / {n}";
            // 
            // m_simpleButtonPrevious
            // 
            this.m_simpleButtonPrevious.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.m_simpleButtonPrevious.Appearance.Font = new System.Drawing.Font("Tahoma", 8.25F, System.Drawing.FontStyle.Bold);
            this.m_simpleButtonPrevious.Appearance.Options.UseFont = true;
            this.m_simpleButtonPrevious.Location = new System.Drawing.Point(61, 0);
            this.m_simpleButtonPrevious.Margin = new System.Windows.Forms.Padding(3, 0, 3, 0);
            this.m_simpleButtonPrevious.Name = "simpleButtonPrevious";
            this.m_simpleButtonPrevious.Size = new System.Drawing.Size(20, 20);
            this.m_simpleButtonPrevious.TabIndex = 2;
            this.m_simpleButtonPrevious.Text = "<";
            this.m_simpleButtonPrevious.Click += new System.EventHandler(this.OnSimpleButtonPreviousClick);
            // 
            // PlotLayoutNavigationControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoSize = true;
            this.Controls.Add(this.m_tableLayoutPanelMain);
            this.Margin = new System.Windows.Forms.Padding(0);
            this.Name = "PlotLayoutNavigationControl";
            this.Size = new System.Drawing.Size(115, 20);
            this.m_tableLayoutPanelMain.ResumeLayout(false);
            this.m_tableLayoutPanelMain.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelMain;
        private DevExpress.XtraEditors.LabelControl m_labelControlPage;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonPrevious;
        private DevExpress.XtraEditors.SimpleButton m_simpleButtonNext;
    }
}
