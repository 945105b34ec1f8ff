namespace ch.AlraBex.Lantaria.Client.Configurator.Common.Controls.Alarms;

partial class AlarmsEditorControl
{
    /// <summary>
    /// Required designer variable.
    /// </summary>
    private System.ComponentModel.IContainer components = null;

    /// <summary>
    /// Clean up any resources being used.
    /// </summary>
    /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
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
    private void InitializeComponent()
    {
            this.m_tlpMainLayout = new System.Windows.Forms.TableLayoutPanel();
            this.m_tabsControl = new DevExpress.XtraTab.XtraTabControl();
            this.m_tlpMainLayout.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.m_tabsControl)).BeginInit();
            this.SuspendLayout();
            // 
            // m_tlpMainLayout
            // 
            this.m_tlpMainLayout.ColumnCount = 1;
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.ColumnStyles.Add(new System.Windows.Forms.ColumnStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMainLayout.Controls.Add(this.m_tabsControl, 0, 0);
            this.m_tlpMainLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tlpMainLayout.Location = new System.Drawing.Point(0, 0);
            this.m_tlpMainLayout.Name = "m_tlpMainLayout";
            this.m_tlpMainLayout.RowCount = 1;
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Percent, 100F));
            this.m_tlpMainLayout.RowStyles.Add(new System.Windows.Forms.RowStyle(System.Windows.Forms.SizeType.Absolute, 20F));
            this.m_tlpMainLayout.Size = new System.Drawing.Size(535, 465);
            this.m_tlpMainLayout.TabIndex = 0;
            // 
            // m_tabsControl
            // 
            this.m_tabsControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.m_tabsControl.Location = new System.Drawing.Point(3, 3);
            this.m_tabsControl.Name = "m_tabsControl";
            this.m_tabsControl.Size = new System.Drawing.Size(529, 459);
            this.m_tabsControl.TabIndex = 0;
            // 
            // AlarmsEditorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.m_tlpMainLayout);
            this.Name = "AlarmsEditorControl";
            this.Size = new System.Drawing.Size(535, 465);
            this.m_tlpMainLayout.ResumeLayout(false);
            ((System.ComponentModel.ISupportInitialize)(this.m_tabsControl)).EndInit();
            this.ResumeLayout(false);

    }

    #endregion

    private System.Windows.Forms.TableLayoutPanel m_tlpMainLayout;
    private DevExpress.XtraTab.XtraTabControl m_tabsControl;
}
