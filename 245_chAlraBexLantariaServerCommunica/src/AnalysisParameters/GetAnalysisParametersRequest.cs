/*
 * Request listing the identifiers of the analysis parameters wanted, under protobuf tag 1.
 */
using System;
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration.AnalysisParameter;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.AnalysisParameters
{
	[ProtoContract]
	public class GetAnalysisParametersRequest
	{
		[ProtoMember(1)]
		public IEnumerable<AnalysisParameterEntityIdentifier> Identifiers { get; private set; }

		private GetAnalysisParametersRequest() { }

		public GetAnalysisParametersRequest(IEnumerable<AnalysisParameterEntityIdentifier> identifiers)
		{
			// Null is refused here, but an empty sequence is accepted and is serialized with no
			// elements written, so it can arrive as null.
			this.Identifiers = identifiers ?? throw new ArgumentNullException(nameof(identifiers));	
		}

	}
}
