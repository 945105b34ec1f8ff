/*
 * Shows the summary page for a statistics job. It lists the option groups of the shared job
 * options and uses a statistics-specific caption for the dialog's next step.
 */
using System.Collections.Generic;

using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsSummaryWizardControl : SummaryWizardControl
    {
        private readonly StatisticsDataManagementJobOptions _dataRepositoryStatisticsOptions;

        protected override string DialogNextText
        {
            get { return Resource.StatisticsSummaryWizardControl_Statistics; }
        }

        protected override IEnumerable<OptionGroupSummary> OptionGroupSummaries
        {
            get
            {
                // When the options are null, the base class's summaries are used instead.
                return _dataRepositoryStatisticsOptions == null
                           ? base.OptionGroupSummaries
                           : _dataRepositoryStatisticsOptions.GetOptionGroupSummaries();
            }
        }


        public StatisticsSummaryWizardControl(StatisticsDataManagementJobOptions dataRepositoryStatisticsOptions)
        {
            InitializeComponent();
            _dataRepositoryStatisticsOptions = dataRepositoryStatisticsOptions;
        }
    }
}
