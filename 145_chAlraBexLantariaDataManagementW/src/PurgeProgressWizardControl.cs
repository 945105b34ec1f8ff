/*
 * Wizard page that runs the purge and shows its progress. It supplies the base progress page with
 * an error message, a flag for logging progress, and a background worker created by the data
 * management service from the shared purge options.
 */
using System.Windows.Forms;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;
using ch.AlraBex.Lantaria.DataRepository;
using ch.AlraBex.Lantaria.Threading;
using ch.AlraBex.Lantaria.Forms.Wizard;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class PurgeProgressWizardControl : DataManagementOperationProgressWizardControl
    {
        private readonly PurgeDataManagementJobOptions _dataRepositoryPurgeOptions;
        private readonly ILantariaDataManagementService _dataManagementService;

        public PurgeProgressWizardControl(ILantariaDataManagementService dataManagementService, PurgeDataManagementJobOptions dataRepositoryPurgeOptions)
            : base(Properties.Resource.PurgeProgressPage_Instruction)
        {
            InitializeComponent();

            _dataRepositoryPurgeOptions = dataRepositoryPurgeOptions;
            _dataManagementService = dataManagementService;
        }

        protected override string ProgressPageErrorMessage
        {
            get
            {
                return Properties.Resource.PurgeProgressPage_Error;
            }
        }

        /// <summary>
        /// Progress is logged only when the log report file option is set, which the output options
        /// page writes from its check box.
        /// </summary>
        protected override bool LogProgress
        {
            get { return _dataRepositoryPurgeOptions.CreateLogReportFile; }
        }

        protected override IBackgroundWorker CreateBackgroundWorker()
        {
            // The server-running requirement is cleared on the shared options before the worker is
            // built from them, so the worker sees it off.
            _dataRepositoryPurgeOptions.IsServerRunningRequired = false;
            return _dataManagementService.PurgeOperations.CreateDataRepositoryPurgeBackgroundWorker(_dataRepositoryPurgeOptions, null);
        }
    }
}
