using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsTimeRangeSelectionWizardControl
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
            this.Name = "StatisticsTimeRangeSelectionWizardControl";
            this.Size = new System.Drawing.Size(1207, 300);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
	}
}
