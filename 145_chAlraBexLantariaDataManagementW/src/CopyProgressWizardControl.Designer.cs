namespace ch.AlraBex.Lantaria.DataManagement.Winform;

partial class CopyProgressWizardControl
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
        // CopyProgressWizardControl
        // 
        AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        Name = nameof(CopyProgressWizardControl);
        ResumeLayout(false);
    }
}
