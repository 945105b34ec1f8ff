/*
 * Specializes the generic time range selection page for statistics by supplying
 * statistics-specific tooltips and instruction text.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Statistics;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class StatisticsTimeRangeSelectionWizardControl : TimeRangeSelectionWizardControl
    {
        protected override string LabelControlTooltipAlignToFullPeriods
        {
            get
            {
                return Resource.StatisticsTimeRangeSelection_AlignToFullPeriods_Tooltip;
            }
        }

        protected override string LabelControlTooltipRelativeTimeRangeThis
        {
            get
            {
                return Resource.StatisticsTimeRangeSelection_StatisticsThis_Tooltip;
            }
        }

		/// <summary>
		/// statisticsOptions must not be null, because its SourceOptions and TimeRangeOptions are
		/// read for the base constructor call.
		/// </summary>
		public StatisticsTimeRangeSelectionWizardControl(StatisticsDataManagementJobOptions statisticsOptions)
            : base(statisticsOptions.SourceOptions, statisticsOptions.TimeRangeOptions, Resource.StatisticsTimeRangeSelectionPage_Instruction)
        {
            InitializeComponent();
        }
    }
}
