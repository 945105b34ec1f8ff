/*
 * Runs the statistics operation as a background worker on the wizard's progress page and, when the
 * options ask for it, writes a log report file. The base class asks this class for the worker, the
 * optional text writer and the completion handling. The shared job options decide both what is
 * computed and whether logging happens. The log file gets a header when the writer is created and
 * a footer after the worker completes.
 */
using System.IO;

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Properties;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;
using ch.AlraBex.Lantaria.Threading;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsProgressWizardControl : DataManagementOperationProgressWizardControl
    {
        private readonly StatisticsDataManagementJobOptions _dataRepositoryStatisticsOptions;
        private readonly ILantariaDataManagementService _dataManagementService;

        protected override string ProgressPageErrorMessage
        {
            get { return Resource.StatisticsProgressPage_Error; }
        }

        /// <summary>
        /// Logging follows the same CreateLogReportFile option that decides whether a writer is
        /// created below.
        /// </summary>
        protected override bool LogProgress
        {
            get { return _dataRepositoryStatisticsOptions.CreateLogReportFile; }
        }

        public StatisticsProgressWizardControl(
            ILantariaDataManagementService dataManagementService, 
            StatisticsDataManagementJobOptions dataRepositoryStatisticsOptions) : base(Resource.StatisticsProgressPage_Instruction)
        {
            InitializeComponent();
            _dataRepositoryStatisticsOptions = dataRepositoryStatisticsOptions;
            _dataManagementService = dataManagementService;
        }

        protected override IBackgroundWorker CreateBackgroundWorker()
        {
            return _dataManagementService.StatisticsOperations.CreateDataRepositoryStatisticsBackgroundWorker(_dataRepositoryStatisticsOptions);
        }

        /// <summary>
        /// File.Create replaces any existing file of the same name. AutoFlush writes each line to
        /// disk as soon as it is written. The header gives the operation name and the absolute time
        /// range, computed from the time range options and the execution time and shown in local
        /// time.
        /// </summary>
        protected override IBackgroundWorkerTextWriter CreateBackgroundWorkerTextWriter()
        {
            if (_dataRepositoryStatisticsOptions.CreateLogReportFile)
            {
                var stream = File.Create(_dataRepositoryStatisticsOptions.GetLogReportFilename(true, true));
                var textWriterOutput = new StreamWriter(stream) { AutoFlush = true };

                var executionTimeRange = DataManagementHelper.CalculateAbsoluteUtcTimeRange(_dataRepositoryStatisticsOptions.TimeRangeOptions,
                                                                                            _dataRepositoryStatisticsOptions.ExecutionTime);
                textWriterOutput.WriteLine(DataManagementHelper.GetLogReportHeader(_dataManagementService.StatisticsOperations.DataManagementOperationName,
                                                                                   executionTimeRange.ToLocalTime(),
                                                                                   Lantaria.DataManagement.Common.Properties.Resources.LogReport_Summary));
                return new BackgroundWorkerTextWriter(true, textWriterOutput);
            }
            // When no log report file is requested, no writer exists and the base class receives
            // null.
            return null;
        }

        protected override void HandleBackgroundWorkerCompleted()
        {
            base.HandleBackgroundWorkerCompleted();
            // The footer is written after the base completion handling and is skipped when no
            // writer was created.
            BackgroundWorkerTextWriter?.WriteLine(DataManagementHelper.GetLogReportFooter(_dataManagementService.StatisticsOperations.DataManagementOperationName));
        }
    }
}
