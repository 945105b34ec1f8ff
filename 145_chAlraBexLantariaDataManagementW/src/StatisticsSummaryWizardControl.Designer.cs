using System.ComponentModel;
using System.Windows.Forms;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsSummaryWizardControl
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
            this.Name = "StatisticsSummaryWizardControl";
            this.Size = new System.Drawing.Size(689, 429);
            this.ResumeLayout(false);
        }
    }
}
