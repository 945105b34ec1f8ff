/*
 * Event data carrying one baseline analysis parameter item, which is checked at construction.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.Series;

public class BaselineChangedEventArgs : EventArgs
{
    private readonly IAnalysisParameterItem m_baselineItem;

    public IAnalysisParameterItem BaselineItem => m_baselineItem;

    public BaselineChangedEventArgs(IAnalysisParameterItem analysisParameterItem)
    {
        if (analysisParameterItem is null)
        {
            throw new ArgumentNullException(nameof(analysisParameterItem));
        }

        // Items of any other definition are rejected, so BaselineItem always holds a non-null
        // baseline item; NotifyBaselineItemChanged depends on its item passing this check.
        if (!analysisParameterItem.DefinitionId.Equals(AnalysisParameterDefinitionProvider.BaseLine.Id))
        {
            throw new ArgumentException(Text.ExpectedNonNull_LZYN);
        }

        m_baselineItem = analysisParameterItem;
    }
}
