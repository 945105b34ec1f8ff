/*
 * Wizard page where the user picks the HDF archive file that a copy writes to. Its behaviour comes
 * from the shared repository destination page; this class supplies only an .H5 file filter, its
 * captions and instruction text, and its own designer layout.
 */
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hdf.Winform.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform;

namespace ch.AlraBex.Lantaria.DataManagement.Hdf.Winform
{
    public class HdfCopyDestinationWizardControl : CopyDataRepositoryDestinationWizardControl
    {
        private readonly CopyDataManagementJobOptions m_copyOptions;

        private IContainer components;

        /// <summary>
        /// The filter follows the Windows Forms "label|pattern" form, so the file dialog lists only
        /// files ending in the HDF5 acquisition extension constant.
        /// </summary>
        public HdfCopyDestinationWizardControl(CopyDataManagementJobOptions copyOptions)
            : base(
                copyOptions,
                "File (.H5)|*" + Constants.HDF5_FILE_ACQ_EXTENSION,
                Resource.HdfDestination_ArchiveFileName,
                Resource.HdfDestination_ArchiveLocation,
                Resource.HdfDestinationPage_Instruction)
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
            this.Name = "HdfCopyDestinationWizardControl";
            this.Size = new Size(903, 74);
            this.ResumeLayout(false);
        }
    }
}
