/*
 * Request carrying one analysis parameter item to store, under tag 1; it has the same shape as the
 * delete request, and its public constructor refuses a null item.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters
{
	[ProtoContract]
	public class SaveAnalysisParameterRequest
	{
		[ProtoMember(1)]
		public IAnalysisParameterItem Item { get; private set; }

		private SaveAnalysisParameterRequest() { }

		public SaveAnalysisParameterRequest(IAnalysisParameterItem item)
		{
			this.Item = item ?? throw new ArgumentNullException(nameof(item));	
		}

	}
}
