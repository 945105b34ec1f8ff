namespace ch.AlraBex.Lantaria.DataManagement.Winform;

partial class CopySummaryWizardControl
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
        SuspendLayout();
        // 
        // CopySummaryWizardControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Name = nameof(CopySummaryWizardControl);
        ResumeLayout(false);
    }
}
