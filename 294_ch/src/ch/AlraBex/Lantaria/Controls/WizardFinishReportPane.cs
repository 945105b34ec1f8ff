/*
 * Serves as the last wizard pane, showing its report text through WizardTextPane and turning off
 * Back, Next and Cancel so none of those buttons can move away from it.
 */
using System.ComponentModel;

namespace ch.AlraBex.Lantaria.Controls
{
    public class WizardFinishReportPane : WizardTextPane
    {
        private IContainer components;

        public WizardFinishReportPane(string shortDescription, string longDescription) : base(shortDescription, longDescription)
        {
            InitializeComponent();
            AllowBack = false;
            AllowNext = false;
            AllowCancel = false;
        }

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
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
            // 
            // WizardFinishReportPane
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Name = "WizardFinishReportPane";
            this.Size = new System.Drawing.Size(540, 300);
            this.ResumeLayout(false);
        }
    }
}
