using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsProgressWizardControl
    {
        private IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        { 
            this.SuspendLayout();
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "StatisticsProgressWizardControl";
            this.ResumeLayout(false);
        }
    }
}
