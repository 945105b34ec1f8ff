using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    public class HdaCopyDestinationWizardControl : CopyDataRepositoryDestinationWizardControl
    {
        private readonly CopyDataManagementJobOptions m_copyOptions;

        private IContainer components;

        public HdaCopyDestinationWizardControl(CopyDataManagementJobOptions copyOptions)
            : base(
                copyOptions,
                "File (.hda)|*.hda",
                Resource.HdaDestination_ArchiveFileName,
                Resource.HdaDestination_ArchiveLocation,
                Resource.HdaDestinationPage_Instruction)
        {
            m_copyOptions = copyOptions;
            InitializeComponent();
        }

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
            this.SuspendLayout();
            this.AutoScaleDimensions = new SizeF(6F, 13F);
            this.AutoScaleMode = AutoScaleMode.Font;
            this.Name = "HdaCopyDestinationWizardControl";
            this.Size = new Size(903, 74);
            this.ResumeLayout(false);
        }
    }
}
