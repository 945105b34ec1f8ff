/*
 * Summary page for the copy wizard. The next button shows the copy text, and the summary lists the
 * option groups provided by the copy job options.
 */
using System.Collections.Generic;
using ch.AlraBex.Lantaria.DataManagement.Common;
using ch.AlraBex.Lantaria.DataManagement.Common.Copy;
using ch.AlraBex.Lantaria.DataManagement.Winform.Properties;

namespace ch.AlraBex.Lantaria.DataManagement.Winform;

public partial class CopySummaryWizardControl : SummaryWizardControl
{
    private readonly CopyDataManagementJobOptions m_dataRepositoryCopyOptions;

    public CopySummaryWizardControl(CopyDataManagementJobOptions dataRepositoryCopyOptions)
    {
        InitializeComponent();

        m_dataRepositoryCopyOptions = dataRepositoryCopyOptions;
    }

    protected override string DialogNextText => Resource.CopySummaryWizardControl_Copy;

    /// <summary>
    /// Falls back to the base summaries when the constructor received null options.
    /// </summary>
    protected override IEnumerable<OptionGroupSummary> OptionGroupSummaries => m_dataRepositoryCopyOptions != null ? 
                                                                               m_dataRepositoryCopyOptions.GetOptionGroupSummaries() : 
                                                                               base.OptionGroupSummaries;
}
