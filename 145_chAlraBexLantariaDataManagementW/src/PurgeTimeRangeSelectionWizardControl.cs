/*
 * Time range page for the purge job, passing the purge source options, time range options and
 * purge instruction text to the shared time range page.
 */
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
	public partial class PurgeTimeRangeSelectionWizardControl : TimeRangeSelectionWizardControl
	{

		public PurgeTimeRangeSelectionWizardControl(PurgeDataManagementJobOptions purgeOptions)
			: base(purgeOptions.SourceOptions, purgeOptions.TimeRangeOptions, Properties.Resource.PurgeTimeRangeSelectionPage_Instruction)
		{
			InitializeComponent();
		}

	}
}
