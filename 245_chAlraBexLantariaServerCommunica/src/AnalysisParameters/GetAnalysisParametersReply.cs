/*
 * Reply carrying a sequence of analysis parameter items under tag 1; the constructor stores the
 * sequence as given, including null, and protobuf-net writes no field for an empty sequence.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters
{
	[ProtoContract]
	public class GetAnalysisParametersReply
	{
		[ProtoMember(1)]
		public IEnumerable<IAnalysisParameterItem> Items { get; private set; }

		private GetAnalysisParametersReply() { }

		public GetAnalysisParametersReply(IEnumerable<IAnalysisParameterItem> items)
		{
			this.Items = items;	
		}

	}
}
