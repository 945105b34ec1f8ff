namespace ch.AlraBex.Lantaria.DataManagement.Winform;

partial class CopyDestinationSelectionWizardControl
{
    private System.ComponentModel.IContainer components;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        m_radioButtonWithTooltipList = new ch.AlraBex.Lantaria.Controls.RadioButtonWithTooltipList();
        SuspendLayout();
        // 
        // m_radioButtonWithTooltipList
        // 
        m_radioButtonWithTooltipList.Dock = System.Windows.Forms.DockStyle.Fill;
        m_radioButtonWithTooltipList.Location = new System.Drawing.Point(0, 0);
        m_radioButtonWithTooltipList.Name = nameof(m_radioButtonWithTooltipList);
        m_radioButtonWithTooltipList.Size = new System.Drawing.Size(310, 119);
        m_radioButtonWithTooltipList.TabIndex = 0;
        // 
        // CopyDestinationSelectionWizardControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Controls.Add(m_radioButtonWithTooltipList);
        Name = nameof(CopyDestinationSelectionWizardControl);
        Size = new System.Drawing.Size(310, 119);
        ResumeLayout(false);
    }

    private ch.AlraBex.Lantaria.Controls.RadioButtonWithTooltipList m_radioButtonWithTooltipList;
}
