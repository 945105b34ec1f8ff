/*
 * Wizard page that runs the copy job and shows its progress through the base progress control. The
 * base class gets its work from CreateBackgroundWorker, which builds a copy background worker from
 * the data management service and the job options. Progress is logged only when
 * CreateLogReportFile is set. On cancellation the user is asked whether to keep the partial
 * result, and the destination start file is deleted if not.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
using ch.AlraBex.Lantaria.Forms;
using ch.AlraBex.Lantaria.Forms.Wizard;
using ch.AlraBex.Lantaria.Threading;
using DevExpress.XtraEditors;

namespace ch.AlraBex.Lantaria.DataManagement.Winform;

public partial class CopyProgressWizardControl : DataManagementOperationProgressWizardControl
{
    private readonly CopyDataManagementJobOptions _dataRepositoryCopyOptions;
    private IDataManagementCopyJobWorker _jobWorker;
    private readonly ILantariaDataManagementService _dataManagementService;

    protected override string ProgressPageErrorMessage => Resource.CopyProgressPage_Error;

    protected override bool LogProgress => _dataRepositoryCopyOptions.DestinationOptions.CreateLogReportFile;

    public CopyProgressWizardControl(ILantariaDataManagementService dataManagementService, CopyDataManagementJobOptions dataRepositoryCopyOptions) :
        base(Resource.CopyProgressPage_Instruction)
    {
        InitializeComponent();
        
        _dataRepositoryCopyOptions = dataRepositoryCopyOptions;
        _dataManagementService = dataManagementService;
    }

    protected override IBackgroundWorker CreateBackgroundWorker()
    {
        // This runs on every call, before the cached-worker check, so the server requirement
        // always follows the IncrementalCopy setting.
        _dataRepositoryCopyOptions.IsServerRunningRequired = _dataRepositoryCopyOptions.CopyDefinition.IncrementalCopy;

        // The worker is built once and the same instance is returned on later calls.
        if (_jobWorker == null)
        {
            IEnumerable<string> logReportHeaderLines =
                DataManagementHelper.GetLogReportHeaderLines(_dataManagementService.CopyOperations.DataManagementOperationName, Common.Properties.Resources.LogReport_Copying);

            try
            {
                _jobWorker = _dataManagementService.CopyOperations.CreateDataRepositoryCopyBackgroundWorker(_dataRepositoryCopyOptions, null, 
                    0, 1, logReportHeaderLines, null);
            }
            catch (InvalidOperationException ex)
            {
                // On failure the message is shown and the hosting form is closed. _jobWorker stays
                // null, so null is returned.
                LantariaMessageBox.ShowError(ex.Message); 
                ParentForm?.Close();
            }
        }

        return _jobWorker;
    }

    protected override void HandleBackgroundWorkerCancelled()
    {
        base.HandleBackgroundWorkerCancelled();
        // Cancellation can be handled off the UI thread, so the prompt is marshalled through
        // InvokeIfRequired.
        this.InvokeIfRequired(() =>
        {
            if (LantariaMessageBox.Show(
                    this, Resource.CopyProgressPage_KeepPartialResult, Title, MessageBoxButtons.YesNo,
                    MessageBoxIcon.Question) == DialogResult.No)
            {
                // Answering No removes the partially written destination start file.
                FileEx.SafeDelete(_dataRepositoryCopyOptions.DestinationOptions.DataRepositoryIdentifier.StartFilePath, 10000);
            }
        });
    }
}
