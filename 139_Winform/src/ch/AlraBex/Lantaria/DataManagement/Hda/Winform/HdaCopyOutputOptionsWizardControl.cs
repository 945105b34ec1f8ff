/*
 * Wizard page for the HDA copy destination's output options: log report file, summary file,
 * compressed output and the 2 bytes format for dynamic data. Its check boxes are filled from the
 * shared copy job options whenever the page's activation changes. They are written back when the
 * page is deactivated, so later pages see the user's choices. Both transfers cast
 * DestinationOptions to HdaDataCopyDestinationOptions, which relies on the copy destination
 * descriptor having set that type before the page was built.
 */
using System.Drawing;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Hda.Winform.Properties;
using ch.AlraBex.Lantaria.Events;
using ch.AlraBex.Lantaria.Forms.Wizard;
using Lantaria.DataManagement.Hda.Copy.Options;

namespace ch.AlraBex.Lantaria.DataManagement.Hda.Winform
{
    public partial class HdaCopyOutputOptionsWizardControl : WizardContentPaneBase
    {
        /// <summary>
        /// The same job options object is given to every page of the copy wizard, so edits made
        /// here are visible to those pages.
        /// </summary>
        private readonly CopyDataManagementJobOptions m_dataRepositoryCopyOptions;

        public HdaCopyOutputOptionsWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions) : base(Resource.CopyOutputOptionsPage_Instruction)
        {
            m_dataRepositoryCopyOptions = dataRepositoryCopyOptions;

            InitializeComponent();

            // The help icon beside the 2 bytes format option is a 16 by 16 copy of the system
            // question icon. Its tooltip text comes from the loss of precision resource.
            m_labelControlDataFormatHelpIcon.Appearance.Image = SystemIcons.Question.ToBitmap().ResizeImage(16, 16);
            m_labelControlDataFormatHelpIcon.ToolTip = Resource.OutputOptions_LossOfPrecision;
        }

        #region Event Handling

        public override void OnActivatedChanged(WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);
            PopulateViewFromModel();
        }

        public override void OnDeactivated(WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);
            PopulateModelFromView();
        }

        #endregion

        #region Update Methods

        private void PopulateViewFromModel()
        {
            var options = (HdaDataCopyDestinationOptions) m_dataRepositoryCopyOptions.DestinationOptions;

            m_checkEditCreateLogReportFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile;
            m_checkEditCreateSummaryFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile;
            // Each caption is the resource text with the current filename appended. It is rebuilt
            // on every activation, so it reflects the destination options as they stand at that
            // time.
            m_checkEditCreateLogReportFile.Text = Resource.OutputOptions_CreateLogReportFile + m_dataRepositoryCopyOptions.DestinationOptions.GetLogReportFilename(false, false);
            m_checkEditCreateSummaryFile.Text = Resource.OutputOptions_CreateSummaryFile + m_dataRepositoryCopyOptions.DestinationOptions.GetSummaryFilename(false, false);
            m_checkEditCompressOutputFile.Checked = options.DataRepositoryOptions.FileCompressed;
            m_checkEditUse2bytesFormat.Checked = options.Use2BytesDataFormatForDynamicData;
        }

        private void PopulateModelFromView()
        {
            var options = (HdaDataCopyDestinationOptions)m_dataRepositoryCopyOptions.DestinationOptions;
            
            m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile = m_checkEditCreateLogReportFile.Checked;
            m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile = m_checkEditCreateSummaryFile.Checked;
            options.DataRepositoryOptions.FileCompressed = m_checkEditCompressOutputFile.Checked;
            options.Use2BytesDataFormatForDynamicData = m_checkEditUse2bytesFormat.Checked;
        }

        #endregion
    }
}
