/*
 * Request naming the configurations wanted by a sequence of LantariaConfigurationIdentifier under
 * tag 1. Unlike the analysis-parameter and event request constructors, this one does not reject a
 * null sequence.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Common.Configuration;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetSpecificGatewayActiveConfigurationsRequest
	{
		[ProtoMember(1)]
		public IEnumerable<LantariaConfigurationIdentifier> Identifiers { get; private set; }

		private GetSpecificGatewayActiveConfigurationsRequest() { }

		public GetSpecificGatewayActiveConfigurationsRequest(IEnumerable<LantariaConfigurationIdentifier> identifiers)
		{
			this.Identifiers = identifiers; 
		}

	}
}
