/*
 * Reply carrying ConfigurationContainerWrapper values under tag 1, laid out exactly like
 * GetGatewayActiveConfigurationsReply; the sequence is stored as given without any check and may
 * therefore be null.
 */
using System.Collections.Generic;
using ProtoBuf;
using ch.AlraBex.Lantaria.Server.Communication.Common.Data;

namespace ch.AlraBex.Lantaria.Server.Communication.Common.Services.Configuration
{
	[ProtoContract]
	public class GetSpecificGatewayActiveConfigurationsReply
	{
		[ProtoMember(1)]
		public IEnumerable<ConfigurationContainerWrapper>  ConfigurationContainers { get; private set; }

		private GetSpecificGatewayActiveConfigurationsReply() { }

		public GetSpecificGatewayActiveConfigurationsReply(IEnumerable<ConfigurationContainerWrapper> configurationContainers)
		{
			this.ConfigurationContainers = configurationContainers;
		}

	}
}
