namespace ch.AlraBex.Lantaria.Client.Configurator.Xmc.Documents.ParameterPanes;

partial class SMaxPane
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
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(SMaxPane));
        this.m_groupBoxSMaxOutput = new System.Windows.Forms.GroupBox();
        this.m_staticDataEntitySetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcStaticDataEntitySetup();
        this.m_tblMain = new System.Windows.Forms.TableLayoutPanel();
        this.m_dpsProcessingBlockSetup = new ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDualProcessingBlockSetup();
        this.m_groupBoxSMaxProcessing = new System.Windows.Forms.GroupBox();
        this.m_tableLayoutPanelSMaxProcessing = new System.Windows.Forms.TableLayoutPanel();
        this.m_lblRectifier = new System.Windows.Forms.Label();
        this.m_cbxRectifier = new ch.AlraBex.Lantaria.Controls.LantariaComboBox();
        this.m_groupBoxSMaxOutput.SuspendLayout();
        this.m_tblMain.SuspendLayout();
        this.m_groupBoxSMaxProcessing.SuspendLayout();
        this.m_tableLayoutPanelSMaxProcessing.SuspendLayout();
        this.SuspendLayout();
        // 
        // m_groupBoxSMaxOutput
        // 
        this.m_groupBoxSMaxOutput.Controls.Add(this.m_staticDataEntitySetup);
        resources.ApplyResources(this.m_groupBoxSMaxOutput, "m_groupBoxSMaxOutput");
        this.m_groupBoxSMaxOutput.Name = "m_groupBoxSMaxOutput";
        this.m_groupBoxSMaxOutput.TabStop = false;
        // 
        // m_staticDataEntitySetup
        // 
        resources.ApplyResources(this.m_staticDataEntitySetup, "m_staticDataEntitySetup");
        this.m_staticDataEntitySetup.Name = "m_staticDataEntitySetup";
        // 
        // m_tblMain
        // 
        resources.ApplyResources(this.m_tblMain, "m_tblMain");
        this.m_tblMain.Controls.Add(this.m_groupBoxSMaxOutput, 0, 2);
        this.m_tblMain.Controls.Add(this.m_dpsProcessingBlockSetup, 0, 0);
        this.m_tblMain.Controls.Add(this.m_groupBoxSMaxProcessing, 0, 1);
        this.m_tblMain.Name = "m_tblMain";
        // 
        // m_dpsProcessingBlockSetup
        // 
        resources.ApplyResources(this.m_dpsProcessingBlockSetup, "m_dpsProcessingBlockSetup");
        this.m_dpsProcessingBlockSetup.Name = "m_dpsProcessingBlockSetup";
        // 
        // m_groupBoxSMaxProcessing
        // 
        this.m_groupBoxSMaxProcessing.Controls.Add(this.m_tableLayoutPanelSMaxProcessing);
        resources.ApplyResources(this.m_groupBoxSMaxProcessing, "m_groupBoxSMaxProcessing");
        this.m_groupBoxSMaxProcessing.Name = "m_groupBoxSMaxProcessing";
        this.m_groupBoxSMaxProcessing.TabStop = false;
        // 
        // m_tableLayoutPanelSMaxProcessing
        // 
        resources.ApplyResources(this.m_tableLayoutPanelSMaxProcessing, "m_tableLayoutPanelSMaxProcessing");
        this.m_tableLayoutPanelSMaxProcessing.Controls.Add(this.m_lblRectifier, 0, 0);
        this.m_tableLayoutPanelSMaxProcessing.Controls.Add(this.m_cbxRectifier, 1, 0);
        this.m_tableLayoutPanelSMaxProcessing.Name = "m_tableLayoutPanelSMaxProcessing";
        // 
        // m_lblRectifier
        // 
        resources.ApplyResources(this.m_lblRectifier, "m_lblRectifier");
        this.m_lblRectifier.Name = "m_lblRectifier";
        // 
        // m_cbxRectifier
        // 
        resources.ApplyResources(this.m_cbxRectifier, "m_cbxRectifier");
        this.m_cbxRectifier.DropDownWidth = 0;
        this.m_cbxRectifier.Editable = false;
        this.m_cbxRectifier.FieldReadOnly = false;
        this.m_cbxRectifier.ImageList = null;
        this.m_cbxRectifier.Name = "m_cbxRectifier";
        this.m_cbxRectifier.SelectedIndex = -1;
        this.m_cbxRectifier.SelectedItem = null;
        this.m_cbxRectifier.SelectedValue = null;
        this.m_cbxRectifier.Sorted = true;
        this.m_cbxRectifier.UseAutoDropDownWidth = true;
        this.m_cbxRectifier.UseAutoFill = true;
        // 
        // SMaxPane
        // 
        resources.ApplyResources(this, "$this");
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.Controls.Add(this.m_tblMain);
        this.MinimumSize = new System.Drawing.Size(803, 532);
        this.Name = "SMaxPane";
        this.m_groupBoxSMaxOutput.ResumeLayout(false);
        this.m_tblMain.ResumeLayout(false);
        this.m_groupBoxSMaxProcessing.ResumeLayout(false);
        this.m_tableLayoutPanelSMaxProcessing.ResumeLayout(false);
        this.m_tableLayoutPanelSMaxProcessing.PerformLayout();
        this.ResumeLayout(false);
    }

    #endregion

    private System.Windows.Forms.GroupBox m_groupBoxSMaxOutput;
    private ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcDualProcessingBlockSetup m_dpsProcessingBlockSetup;
    private System.Windows.Forms.TableLayoutPanel m_tblMain;
    private ch.AlraBex.Lantaria.Client.Configurator.Xmc.Controls.XmcStaticDataEntitySetup m_staticDataEntitySetup;
    private System.Windows.Forms.GroupBox m_groupBoxSMaxProcessing;
    private System.Windows.Forms.TableLayoutPanel m_tableLayoutPanelSMaxProcessing;
    private ch.AlraBex.Lantaria.Controls.LantariaComboBox m_cbxRectifier;
    private System.Windows.Forms.Label m_lblRectifier;
}
