/*
 * Event data carrying one slow-roll compensation analysis parameter item, which is validated at
 * construction.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.Series;

public class SlowRollChangedEventArgs : EventArgs
{
	private readonly IAnalysisParameterItem m_slowRollItem;

	public IAnalysisParameterItem SlowRollItem => m_slowRollItem;

	public SlowRollChangedEventArgs(IAnalysisParameterItem analysisParameterItem)
	{
		if (analysisParameterItem is null)
		{
			throw new ArgumentNullException(nameof(analysisParameterItem));
		}

		// Items of any other definition are rejected, so SlowRollItem always holds a non-null
		// slow-roll compensation item.
		if (!analysisParameterItem.DefinitionId.Equals(AnalysisParameterDefinitionProvider.SlowRollCompensation.Id))
		{
			throw new ArgumentException(Text.NonNull_VPEM);
		}

		m_slowRollItem = analysisParameterItem;
	}
}
