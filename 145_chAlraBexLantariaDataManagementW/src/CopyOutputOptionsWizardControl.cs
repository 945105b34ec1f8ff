/*
 * Wizard page for the copy job's output options, with check boxes for the log report and summary
 * files and a compression options control. Activation loads the values from the
 * CopyDataManagementJobOptions into the controls. Deactivation writes the check boxes back, so the
 * options object holds the user's choices once the page is left. A compression mode change runs a
 * check that reports a warning through the event args when the natively compressed output file
 * already exists.
 */
using System.IO;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
using ch.AlraBex.Lantaria.Forms.Wizard;
using DXErrorProvider = DevExpress.XtraEditors.DXErrorProvider;
using ErrorEventArgs = ch.AlraBex.Lantaria.Controls.ErrorEventArgs;

namespace ch.AlraBex.Lantaria.DataManagement.Winform;

public partial class CopyOutputOptionsWizardControl : WizardContentPaneBase
{
    private readonly CopyDataManagementJobOptions m_dataRepositoryCopyOptions;

    public CopyOutputOptionsWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions) :
        base(Resource.CopyOutputOptionsPage_Instruction)
    {
        m_dataRepositoryCopyOptions = dataRepositoryCopyOptions;

        InitializeComponent();
    }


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

    private void PopulateViewFromModel()
    {
        m_checkEditCreateLogReportFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile;
        m_checkEditCreateSummaryFile.Checked = m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile;
        // The caption is the resource text followed by the current log report file name. It is
        // rebuilt on every activation, so the shown name follows the current destination options.
        m_checkEditCreateLogReportFile.Text = Resource.OutputOptions_CreateLogReportFile +
                                              m_dataRepositoryCopyOptions.DestinationOptions.GetLogReportFilename(false, false);
        m_checkEditCreateSummaryFile.Text = Resource.OutputOptions_CreateSummaryFile +
                                            m_dataRepositoryCopyOptions.DestinationOptions.GetSummaryFilename(false, false);
        // Destinations that are not ICompressibleDestination hand null to the compression control.
        m_compressionOptionsControl.CompressionOptions = (m_dataRepositoryCopyOptions.DestinationOptions as ICompressibleDestination)?.CompressionOptions;
    }

    private void PopulateModelFromView()
    {
        m_dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile = m_checkEditCreateLogReportFile.Checked;
        m_dataRepositoryCopyOptions.DestinationOptions.CreateSummaryFile = m_checkEditCreateSummaryFile.Checked;
        // Only the check boxes are written into the destination options here; the compression
        // settings go through the compression control's own refresh.
        m_compressionOptionsControl.RefreshCompressionOptions();
    }

    private bool ValidateCompressionOutput()
    {
        // The check applies only to native compression with no timestamp placeholder; every other
        // combination counts as valid.
        if (m_compressionOptionsControl.CompressionOptions
                .CompressOutputFiles && // The compression mode doesn't matter, because the timestamp placholder and the compressed file name don't change
            m_compressionOptionsControl.CompressionOptions.NativeCompression &&
            string.IsNullOrEmpty(m_dataRepositoryCopyOptions.DestinationOptions.TimestampPlaceholder))
        {
            // Example: the destination file name out.db with the folder C:\Data gives
            // C:\Data\out.dat. GetFileName drops any folder part before the name is joined with
            // DataRepositoryFolder.
            var compressedFileName =
                Path.ChangeExtension(m_dataRepositoryCopyOptions.DestinationOptions.DestinationDataRepositoryFilename,
                    ".dat");
            // ChangeExtension returns null for a null destination file name, and the output then
            // counts as valid.
            if (compressedFileName != null)
            {
                compressedFileName = Path.Combine(
                    m_dataRepositoryCopyOptions.DestinationOptions.DataRepositoryFolder,
                    Path.GetFileName(compressedFileName));
                return !File.Exists(compressedFileName);
            }
        }

        return true; // valid
    }

    private void OnCompressionOptionsControlCompressionModeChanged(object sender, ErrorEventArgs args)
    {
        if (!ValidateCompressionOutput())
        {
            // The existing file is reported as a warning, using the compress-output tooltip text
            // as the message.
            args.HasError = true;
            args.ErrorText = Resource.OutputOptions_CompressOutputFilesTooltip;
            args.ErrorType = DXErrorProvider.ErrorType.Warning;
        }
        else
        {
            args.HasError = false;
        }
    }
}
