/*
 * Edits the output part of the statistics job options: whether a log report file is written, plus
 * the advanced, source and time range settings. The view is filled from the shared options object
 * each time the page is activated and written back when it is deactivated, so changes made on
 * other pages show up here.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsOutputOptionsWizardControl : Controls.WizardContentPaneBase
    {
        private readonly StatisticsDataManagementJobOptions _dataRepositoryStatisticsOptions;

        #region Constructors and Destructor

        public StatisticsOutputOptionsWizardControl(StatisticsDataManagementJobOptions dataRepositoryStatisticsOptions) : base(Resource.StatisticsOutputOptionsPage_Instruction)
        {
            _dataRepositoryStatisticsOptions = dataRepositoryStatisticsOptions;
            InitializeComponent();
        }

        #endregion

        public override void OnActivatedChanged(Forms.Wizard.WizardUserControlChangedEventArgs e)
        {
            base.OnActivatedChanged(e);

            PopulateViewFromModel();
        }

        public override void OnDeactivated(Forms.Wizard.WizardUserControlChangingEventArgs e)
        {
            base.OnDeactivated(e);

            PopulateModelFromView();
        }

        private void PopulateViewFromModel()
        {
            m_checkEditCreateLogReportFile.Checked = _dataRepositoryStatisticsOptions.CreateLogReportFile;
            // The caption appends the log report file name in parentheses to the localized label,
            // for example "label (name)".
            m_checkEditCreateLogReportFile.Text = string.Format("{0} ({1})", 
                Resource.OutputOptions_CreateLogReportFile, 
                _dataRepositoryStatisticsOptions.GetLogReportFilename(false, false));
            m_advancedStatisticsOptionsControl.AdvancedOptions = _dataRepositoryStatisticsOptions.AdvancedStatisticsOptions;
            m_advancedStatisticsOptionsControl.SourceOptions = _dataRepositoryStatisticsOptions.SourceOptions;
            m_advancedStatisticsOptionsControl.TimeRangeOptions = _dataRepositoryStatisticsOptions.TimeRangeOptions;
        }

        private void PopulateModelFromView()
        {
            _dataRepositoryStatisticsOptions.CreateLogReportFile = m_checkEditCreateLogReportFile.Checked;

            // Only the checkbox is copied here. The advanced control was handed the option objects
            // in PopulateViewFromModel and writes its own values back.
            m_advancedStatisticsOptionsControl.PopulateModelFromView();
        }
    }
}
