/*
 * Event data carrying one DC gap reference analysis parameter item, which is validated at
 * construction.
 */
using System;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Client.Series;

public class DcGapReferenceChangedEventArgs : EventArgs
{
	private readonly IAnalysisParameterItem m_dcGapReferenceItem;

	public IAnalysisParameterItem DcGapReferenceItem => m_dcGapReferenceItem;

	public DcGapReferenceChangedEventArgs(IAnalysisParameterItem analysisParameterItem)
	{
		if (analysisParameterItem is null)
		{
			throw new ArgumentNullException(nameof(analysisParameterItem));
		}

		// Items of any other definition are rejected, so DcGapReferenceItem always holds a
		// non-null DC gap reference item.
		if (!analysisParameterItem.DefinitionId.Equals(AnalysisParameterDefinitionProvider.DcGapReference.Id))
		{
			throw new ArgumentException(Text.ExpectedNonNull_GCSZ);
		}

		m_dcGapReferenceItem = analysisParameterItem;
	}
}
