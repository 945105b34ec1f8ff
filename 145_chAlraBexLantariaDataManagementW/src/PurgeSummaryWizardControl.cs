/*
 * Summary wizard page for the purge job; it labels the Next button with the purge caption and
 * lists the option group summaries produced by the purge options.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using ch.AlraBex.Lantaria.Controls;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Purge;

namespace ch.AlraBex.Lantaria.DataManagement.Winform
{
    public partial class PurgeSummaryWizardControl : SummaryWizardControl
    {

        private readonly PurgeDataManagementJobOptions m_dataRepositoryPurgeOptions;

        public PurgeSummaryWizardControl(PurgeDataManagementJobOptions dataRepositoryPurgeOptions)
        {
            InitializeComponent();

            m_dataRepositoryPurgeOptions = dataRepositoryPurgeOptions;
        }

        protected override String DialogNextText
        {
            get { return Properties.Resource.PurgeSummaryWizardControl_Purge; }
        }

        protected override IEnumerable<OptionGroupSummary> OptionGroupSummaries
        {
            get
            {
                // Falls back to the base summaries when the constructor received null instead of
                // purge options.
                return m_dataRepositoryPurgeOptions == null
                    ? base.OptionGroupSummaries
                    : m_dataRepositoryPurgeOptions.GetOptionGroupSummaries();
            }
        }

    }
}
