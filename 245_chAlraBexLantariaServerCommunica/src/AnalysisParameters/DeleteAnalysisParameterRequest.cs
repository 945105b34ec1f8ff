/*
 * Request naming one analysis parameter item to delete, sent under tag 1; the item is typed by its
 * interface, and the public constructor refuses null.
 */
using System;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters
{
	[ProtoContract]
	public class DeleteAnalysisParameterRequest
	{
		[ProtoMember(1)]
		public IAnalysisParameterItem Item { get; private set; }

		private DeleteAnalysisParameterRequest() { }

		public DeleteAnalysisParameterRequest(IAnalysisParameterItem item)
		{
			this.Item = item ?? throw new ArgumentNullException(nameof(item));	
		}
	}
}
